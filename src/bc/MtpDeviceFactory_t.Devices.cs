namespace bc
{
    /// <summary>
    /// The devices an MTP unit holds: a data device per user data folder of its storage and a map
    /// device per map folder. Which folders a unit has is read from its storage through the MTP
    /// device protocol, the engine's part, which reads none here: no device is added to the list.
    /// </summary>
    partial class MtpDeviceFactory_t
    {
        private void AddDataDevices(Native.MtpMediaHandle aPhysicalDevice, bool aIsInvalidDevice)
        {
        }

        private void AddMapDevices(Native.MtpMediaHandle aPhysicalDevice, bool aIsInvalidDevice)
        {
        }

        private void AddDataDevices(Native.MtpDeviceHandle aPhysicalDevice)
        {
        }

        private void AddMapDevices(Native.MtpDeviceHandle aPhysicalDevice)
        {
        }
    }
}
