// Stands in for the native user data editor's delete and remove of the selected data (see
// Module1.L.UserDataEditor.cs): the database stand-in takes nothing out, so nothing is deleted or removed.

unsafe internal partial class Module1
{
    internal static bool UserDataEditor_DeleteSelectedData() => false;

    internal static void UserDataEditor_DeleteSelectedTrackData()
    {
    }

    internal static bool UserDataEditor_RemoveSelectedData() => false;
}
