// Stands in for the native user data editor's transfers to and from a device (see
// Module1.UserDataEditor.cs): the user picks the device in the device selection dialog, whose
// OK sends the selected list or folder to the device, or receives from the device into the
// selected list or folder, through the device (stubs/devices/Module1.FolderDevice.cs). Only the
// folder device takes or gives data: no device protocol runs here for another device.

unsafe internal partial class Module1
{
    // The user picks the device in the device selection dialog (its OK sends or receives);
    // the list holds only the devices the library shows.
    internal static void UserDataEditor_SendDisplayGroupToDevice()
    {
        using (bc.DeviceSelectionDialog_t lDialog = new bc.DeviceSelectionDialog_t(bc.DeviceSelectionDialog_t.Mode_t.eSendGroupTo))
            lDialog.ShowDialog(GetMainForm());
    }

    internal static void UserDataEditor_ReceiveFromDevice()
    {
        // A device selected in the library names no list to receive into.
        if (UserDataEditorSelectedGroup().DescendsFrom(GetDeviceManager().Group))
            return;
        using (bc.DeviceSelectionDialog_t lDialog = new bc.DeviceSelectionDialog_t(bc.DeviceSelectionDialog_t.Mode_t.eRecieveFrom))
            lDialog.ShowDialog(GetMainForm());
    }

    /// <summary>
    /// Sends the items of the list or folder aSource to the device of the device group aTarget.
    /// </summary>
    internal static void UserDataEditor_SendGroupToDevice(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aTarget)
    {
        bc.FolderDevice_t lDevice = DataDeviceOfGroup(aTarget) as bc.FolderDevice_t;
        if (aSource != null && lDevice != null)
            lDevice.Send(aSource.Name, GroupItems(aSource));
    }

    /// <summary>
    /// Receives the data of the device of the device group aSource into the list or folder
    /// aTarget.
    /// </summary>
    internal static void UserDataEditor_ReceiveFromDevice(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aTarget)
    {
        bc.FolderDevice_t lDevice = DataDeviceOfGroup(aSource) as bc.FolderDevice_t;
        if (aTarget != null && lDevice != null)
            lDevice.Receive(aTarget);
    }
}
