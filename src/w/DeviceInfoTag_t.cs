/*
 * Holds a device name and a display id, both fixed at construction and read back through
 * properties; ToString returns only the device name, so a list shows the name alone.
 */
namespace w
{
    using std;
    using System;
    using System.Windows.Forms;

    internal class DeviceInfoTag_t
    {
        private string mDeviceName;

        private string mDisplayId;

        public DeviceInfoTag_t(string aDeviceName, string aDisplayId)
        {
            this.mDeviceName = aDeviceName;
            this.mDisplayId = aDisplayId;
        }

        public String DeviceName
        {
            get
            {
                return this.mDeviceName;
            }
        }

        public String DisplayId
        {
            get
            {
                return this.mDisplayId;
            }
        }

        public override string ToString()
        {
            return this.mDeviceName;
        }
    }
}
