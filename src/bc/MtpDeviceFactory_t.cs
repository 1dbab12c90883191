/*
 * Collects the data and map devices for one MTP media or device handle. Each constructor adds the
 * data devices first and the map devices second into mDevices. Devices returns that list itself,
 * not a copy.
 */
using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// Factory for creating various devices from various types of C++
    /// objects
    /// </summary>
    partial class MtpDeviceFactory_t
    {
        private List<Device_t> mDevices = new List<Device_t>();

        unsafe public MtpDeviceFactory_t(Native.MtpMediaHandle aPhysicalDevice,
            bool isInvalidDevice)
        {
            // The same isInvalidDevice flag goes to both add steps.
            AddDataDevices(aPhysicalDevice, isInvalidDevice);
            AddMapDevices(aPhysicalDevice, isInvalidDevice);
        }

        unsafe public MtpDeviceFactory_t(Native.MtpDeviceHandle aPhysicalDevice)
        {
            AddDataDevices(aPhysicalDevice);
            AddMapDevices(aPhysicalDevice);
        }

        unsafe public List<Device_t> Devices()
        {
            return mDevices;
        }
    }
}
