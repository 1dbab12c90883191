/*
 * Factories that build Predicate<Device_t> delegates for finding devices by device id, display id
 * or volume prefix. Each Create stores the target string in a new instance and returns that
 * instance's bound Match method, so several predicates can exist side by side. All comparisons use
 * the current culture and ignore case.
 */
using System;
using System.Runtime.InteropServices;

namespace bw {
    internal class DeviceIdsMatchPredicate_t {
        public string mDeviceId;
        public DeviceIdsMatchPredicate_t(string aDeviceId) {
            this.mDeviceId = aDeviceId;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Match(bc.Device_t aDevice) {
            // A null mDeviceId simply gives false, but DeviceId itself must not be null, because
            // Equals is called on it.
            return aDevice.DeviceId.Equals(this.mDeviceId, StringComparison.CurrentCultureIgnoreCase);
        }
        public static Predicate<bc.Device_t> Create(string aDeviceId) {
            return new Predicate<bc.Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
        }
    }
    internal class DisplayIdsMatchPredicate_t {
        public string mDisplayId;
        public DisplayIdsMatchPredicate_t(string aDisplayId) {
            this.mDisplayId = aDisplayId;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Match(bc.Device_t aDevice) {
            // This works the same way as the device-id match, except that it compares DisplayId.
            return aDevice.DisplayId.Equals(this.mDisplayId, StringComparison.CurrentCultureIgnoreCase);
        }
        public static Predicate<bc.Device_t> Create(string aDisplayId) {
            return new Predicate<bc.Device_t>(new DisplayIdsMatchPredicate_t(aDisplayId).Match);
        }
    }
    internal partial class VolumePrefixMatchPredicate_t {
        public string mVolumePrefix;
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Match(bc.Device_t aDevice) {
            bool matches;
            // Devices without a volume prefix never match, and their VolumePrefix is not read.
            if (aDevice.HasVolumePrefix) {
                matches = aDevice.VolumePrefix.Equals(this.mVolumePrefix, StringComparison.CurrentCultureIgnoreCase);
            }
            else {
                matches = false;
            }
            return matches;
        }
        /// <summary>
        /// The predicate is built through a constructor that takes the drive letter, and the stored
        /// mVolumePrefix is what Match compares against.
        /// </summary>
        public static Predicate<bc.Device_t> Create([MarshalAs(UnmanagedType.U2)] char aDriveLetter) {
            return new Predicate<bc.Device_t>(new VolumePrefixMatchPredicate_t(aDriveLetter).Match);
        }
    }
}
