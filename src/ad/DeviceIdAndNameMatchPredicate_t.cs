/*
 * Matches a device when both its device id and its name equal stored values, ignoring case under
 * the current culture, and wraps that test in a Predicate delegate.
 */
using System;

namespace ad
{
	class DeviceIdAndNameMatchPredicate_t
	{
		public String mDeviceId;
		public String mDisplayName;

		public DeviceIdAndNameMatchPredicate_t(String aDeviceId, String aDisplayName)
		{
			mDeviceId = aDeviceId;
			mDisplayName = aDisplayName;
		}

		public bool Match(bc.Device_t aDevice)
		{
			bool lAnonymous2;
			// Both fields must match, so a device whose id matches but whose name differs is
			// rejected.
			if (aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase) && aDevice.Name.Equals(mDisplayName, StringComparison.CurrentCultureIgnoreCase))
			{
				int lAnonymous = 1;
				lAnonymous2 = 1 == lAnonymous;
			}
			else
			{
				int lAnonymous = 0;
				lAnonymous2 = 1 == lAnonymous;
			}
			return lAnonymous2;
		}

		public static Predicate<bc.Device_t> Create(String aDeviceId, String aDisplayName)
		{
			DeviceIdAndNameMatchPredicate_t lAnonymous2 = new DeviceIdAndNameMatchPredicate_t(aDeviceId, aDisplayName);
			Predicate<bc.Device_t> lAnonymous = new Predicate<bc.Device_t>(lAnonymous2.Match);
			return lAnonymous;
		}
	}
}
