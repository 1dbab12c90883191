// Stands in for the native user data editor's transfers to and from a device (see
// Module1.L.UserDataEditor.cs): the user picks the device in the device selection dialog; no
// device protocol runs here, so no data moves.

unsafe internal partial class Module1
{
    // The user picks the device in the device selection dialog (its OK sends or receives);
    // no device protocol runs here, so the list holds only the devices the library shows.
    internal static void UserDataEditor_SendDisplayGroupToDevice()
    {
        using (bc.DeviceSelectionDialog_t lDialog = new bc.DeviceSelectionDialog_t(bc.DeviceSelectionDialog_t.Mode_t.eSendGroupTo))
            lDialog.ShowDialog(GetMainForm());
    }

    internal static void UserDataEditor_ReceiveFromDevice()
    {
        // From a selected device the transfer receives; no device protocol runs here.
        if (UserDataEditorSelectedGroup().DescendsFrom(GetDeviceManager().Group))
            return;
        using (bc.DeviceSelectionDialog_t lDialog = new bc.DeviceSelectionDialog_t(bc.DeviceSelectionDialog_t.Mode_t.eRecieveFrom))
            lDialog.ShowDialog(GetMainForm());
    }
}
