/*
 * Matches a device whose device id equals the stored id, ignoring case under the current culture.
 * Create binds the Match method of a new instance into a Predicate delegate.
 */
using System;

namespace ad
{
	class DeviceIdsMatchPredicate_t
	{
		public String mDeviceId;

		public DeviceIdsMatchPredicate_t(String aDeviceId)
		{
			mDeviceId = aDeviceId;
		}

		public bool Match(bc.Device_t aDevice)
		{
			bool lAnonymous = aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase);
			return lAnonymous;
		}

		static public Predicate<bc.Device_t> Create(String aDeviceId)
		{
			DeviceIdsMatchPredicate_t lAnonymous2 = new DeviceIdsMatchPredicate_t(aDeviceId);
			Predicate<bc.Device_t> lAnonymous = new Predicate<bc.Device_t>(lAnonymous2.Match);
			return lAnonymous;
		}
	}
}
