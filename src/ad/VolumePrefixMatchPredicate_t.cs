/*
 * Matches a device by volume prefix, ignoring case under the current culture. Create builds an
 * instance from a drive letter and returns its Match method as a Predicate.
 */
using System;

namespace ad
{
	partial class VolumePrefixMatchPredicate_t
	{
		public string mVolumePrefix = null;

		public bool Match(bc.Device_t aDevice)
		{
			bool lAnonymous2;
			// Devices without a volume prefix never match.
			if (aDevice.HasVolumePrefix())
			{
				bool lAnonymous = aDevice.VolumePrefix().Equals(mVolumePrefix, StringComparison.CurrentCultureIgnoreCase);
				lAnonymous2 = lAnonymous;
			}
			else
			{
				lAnonymous2 = false;
			}
			return lAnonymous2;
		}

		static public Predicate<bc.Device_t> Create(char aDriveLetter)
		{
			VolumePrefixMatchPredicate_t lAnonymous2 = new VolumePrefixMatchPredicate_t(aDriveLetter);
			Predicate<bc.Device_t> lAnonymous3 = new Predicate<bc.Device_t>(lAnonymous2.Match);
			return lAnonymous3;
		}
	}
}
