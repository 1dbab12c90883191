/*
 * Matches a device by its display id, comparing case-insensitively under the current culture, so
 * "ABC" and "abc" match. Create returns the bound Match method as a Predicate.
 */
using System;

namespace ad
{
	class DisplayIdsMatchPredicate_t
	{
		public String mDisplayId;

		public DisplayIdsMatchPredicate_t(String aDisplayId)
		{
			mDisplayId = aDisplayId;
		}

		public bool Match(bc.Device_t aDevice)
		{
			bool lAnonymous = aDevice.DisplayId.Equals(mDisplayId, StringComparison.CurrentCultureIgnoreCase);
			return lAnonymous;
		}

		static public Predicate<bc.Device_t> Create(String aDisplayId)
		{
			DisplayIdsMatchPredicate_t lAnonymous2 = new DisplayIdsMatchPredicate_t(aDisplayId);
			Predicate<bc.Device_t> lAnonymous = new Predicate<bc.Device_t>(lAnonymous2.Match);
			return lAnonymous;
		}
	}
}
