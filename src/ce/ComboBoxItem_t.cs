/*
 * Wraps a data device for a combo box; ToString shows the device's Name, read through a Device_t
 * cast on each call.
 */
namespace ce
{
    using System.Windows.Forms;
    using bc;

    internal class ComboBoxItem_t
    {
        public DataDevice_t mDataDevice;

        public ComboBoxItem_t(DataDevice_t aDataDevice)
        {
            this.mDataDevice = aDataDevice;
        }

        public override string ToString()
        {
            string r = ((Device_t)this.mDataDevice).Name;
            return r;
        }
    }
}
