/*
 * Turns a device attribute into a Predicate<Device_t>. Each Create builds a small object holding
 * the value to match and returns its Match method, so callers can pass it to list searches such as
 * List<T>.Find. Unit IDs and volume prefixes match only devices that have them, and IDs and
 * prefixes are compared case-insensitively under the current culture.
 */
using System;

namespace bp
{
    internal class DeviceUnitIdsMatchPredicate_t
    {
        public unsafe DeviceUnitIdsMatchPredicate_t(uint* aDeviceUnitId)
        {
            // The value is copied at construction, so the pointer only needs to be valid during
            // this call.
            mDeviceUnitId = *aDeviceUnitId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            if (!aDevice.HasUnitId)
                return false;
            return aDevice.UnitId() == mDeviceUnitId;
        }

        public static unsafe Predicate<bc.Device_t> Create(uint* aDeviceUnitId)
        {
            var predicate = new Predicate<bc.Device_t>(new DeviceUnitIdsMatchPredicate_t(aDeviceUnitId).Match);
            return predicate;
        }

        public uint mDeviceUnitId;
    }

    internal class DeviceIdsMatchPredicate_t
    {
        public DeviceIdsMatchPredicate_t(String aDeviceId)
        {
            mDeviceId = aDeviceId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            // A null mDeviceId never matches, since String.Equals with a null argument returns
            // false.
            return aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Predicate<bc.Device_t> Create(String aDeviceId)
        {
            var predicate = new Predicate<bc.Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
            return predicate;
        }

        public String mDeviceId;
    }

    internal class DisplayIdsMatchPredicate_t
    {
        public DisplayIdsMatchPredicate_t(String aDisplayId)
        {
            mDisplayId = aDisplayId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            return aDevice.DisplayId.Equals(mDisplayId, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Predicate<bc.Device_t> Create(String aDisplayId)
        {
            var predicate = new Predicate<bc.Device_t>(new DisplayIdsMatchPredicate_t(aDisplayId).Match);
            return predicate;
        }

        public String mDisplayId;
    }

    internal partial class VolumePrefixMatchPredicate_t
    {
        public bool Match(bc.Device_t aDevice)
        {
            // Checked first, so VolumePrefix is read only from devices that report having one.
            if (!aDevice.HasVolumePrefix)
                return false;
            return aDevice.VolumePrefix.Equals(mVolumePrefix, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Predicate<bc.Device_t> Create(char aDriveLetter)
        {
            var predicate = new Predicate<bc.Device_t>(new VolumePrefixMatchPredicate_t(aDriveLetter).Match);
            return predicate;
        }

        public String mVolumePrefix;
    }
}
