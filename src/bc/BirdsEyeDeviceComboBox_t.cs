/*
 * Lists the devices that pass CanSendJnxToDevice as DeviceInfoTag_t items and keeps the chosen
 * device's name in the application options. Fill rebuilds the list and reselects the saved name.
 * Each selection change writes the name back, so the choice survives the next Fill. Items are
 * matched to devices by DisplayId, and SelectedDevice turns the selected item back into a Device_t
 * through the device manager.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    internal class BirdsEyeDeviceComboBox_t : ComboBox
    {
        public BirdsEyeDeviceComboBox_t()
            : base()
        {
        }

        public void SetSelectedDevice(
            Device_t aDevice)
        {
            // A null device, or one not in the list, leaves the current selection unchanged.
            if (ContainsDevice(aDevice))
            {
                SelectedIndex = DeviceIndex(aDevice);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ContainsDevice(
            Device_t aDevice)
        {
            // The null test comes first because DeviceIndex reads aDevice.DisplayId.
            return aDevice != null && DeviceIndex(aDevice) != -1;
        }

        public Device_t SelectedDevice()
        {
            bl.DeviceInfoTag_t deviceInfoTag = null;
            deviceInfoTag = SelectedItem as bl.DeviceInfoTag_t;
            // Null when nothing is selected. Otherwise the device is looked up again by the item's
            // DisplayId, so the result is whatever the device manager holds for that id now.
            Device_t returnDevice = (deviceInfoTag != null) ?
                Module1.GetDeviceManager().Device(deviceInfoTag.DisplayId) :
                null;
            return returnDevice;
        }

        public void Fill()
        {
            Device_t theDevice = null;
            int i = 0;
            int restoreIndex = 0;
            List<string> deviceIds = null;
            bl.DeviceInfoTag_t tag = null;

            Items.Clear();

            deviceIds = new List<string>();
            foreach (Device_t deviceIndex in Module1.GetDeviceManager().Devices)
            {
                theDevice = deviceIndex;
                // Devices sharing a DeviceId are listed once, as the first one met; deviceIds
                // exists only for this check.
                if (!deviceIds.Contains(theDevice.DeviceId) && 
                    Module1.GetUserDataEditor().CanSendJnxToDevice(theDevice))
                {
                    Items.Add(
                        new bl.DeviceInfoTag_t(
                            theDevice.DeviceName, 
                            theDevice.DisplayId));
                    deviceIds.Add(theDevice.DeviceId);
                }
            }

            deviceIds.Clear();

            // Falls back to the first item when no item's name equals the saved name. Names are
            // compared exactly, so if two devices share a name, the first one wins.
            restoreIndex = 0;
            for (i = 0; i < Items.Count; i++)
            {
                tag = Items[i] as bl.DeviceInfoTag_t;
                if (Module1.GetUserSettings().ApplicationOptions.BirdsEyeDeviceSelectionDeviceName.Equals(tag.DeviceName))
                {
                    restoreIndex = i;
                    break;
                }
            }

            if (Items.Count > 0 && restoreIndex < Items.Count)
            {
                // Setting SelectedIndex runs OnSelectedIndexChanged, which saves this item's name
                // back to the options. An empty list selects nothing.
                SelectedIndex = restoreIndex;
            }
        }

        private void EmptyComboBox()
        {
            Items.Clear();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            bl.DeviceInfoTag_t dinfoTag = null;
            // SelectedIndex is -1 when nothing is selected, for example after Items.Clear, so no
            // name is saved then.
            if (SelectedIndex >= 0)
            {
                dinfoTag = Items[SelectedIndex] as bl.DeviceInfoTag_t;
            }
            if (dinfoTag != null)
            {
                Module1.GetUserSettings().ApplicationOptions.BirdsEyeDeviceSelectionDeviceName
                    = dinfoTag.DeviceName;
            }
            // The base call raises SelectedIndexChanged after the name is saved, so handlers read
            // the updated option.
            base.OnSelectedIndexChanged(e);
        }

        private int DeviceIndex(
            Device_t aDevice)
        {
            int i;
            bl.DeviceInfoTag_t infoTag = null;

            for (i = 0; i < Items.Count; ++i)
            {
                infoTag = Items[i] as bl.DeviceInfoTag_t;
                // Linear search by DisplayId; returns the index of the first match, or -1.
                if (infoTag != null && infoTag.DisplayId == aDevice.DisplayId)
                {
                    return i;
                }
            }

            return -1;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally makes sure the base control is disposed even if clearing the items
                // throws.
                try
                {
                    EmptyComboBox();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
