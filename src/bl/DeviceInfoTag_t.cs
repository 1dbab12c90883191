/*
 * Immutable pair of a device's name and display id, set once in the constructor and used as a
 * selectable item; the id serves to find the device again.
 */
namespace bl
{
    internal class DeviceInfoTag_t
    {
        private string mDeviceName;

        private string mDisplayId;
        
        public DeviceInfoTag_t(
            string aDeviceName,
            string aDisplayId)
        {
            mDeviceName = aDeviceName;
            
            mDisplayId = aDisplayId;
        }

        public string DeviceName
        {
            get
            {
                return mDeviceName;
            }
        }

        public string DisplayId
        {
            get
            {
                return mDisplayId;
            }
        }

        /// <summary>
        /// A ComboBox shows an item through ToString, so the list displays device names.
        /// </summary>
        public override string ToString()
        {
            return mDeviceName;
        }

    }
}
