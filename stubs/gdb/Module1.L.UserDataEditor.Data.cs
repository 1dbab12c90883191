// Stands in for the native user data editor's commands on the selected data items (see
// Module1.L.UserDataEditor.cs): undo and redo, cut, copy and duplicate, properties and zoom. The
// database stand-in stores none of those items here, so each command changes nothing.

unsafe internal partial class Module1
{
    internal static void UserDataEditor_Undo()
    {
    }

    internal static void UserDataEditor_Redo()
    {
    }

    internal static bool UserDataEditor_Cut() => false;

    internal static void UserDataEditor_Copy()
    {
    }

    internal static void UserDataEditor_PasteTrackpointsToActiveTrack()
    {
    }

    internal static void UserDataEditor_DuplicateSelectedData()
    {
    }

    internal static void UserDataEditor_ShowProperties()
    {
    }

    internal static void UserDataEditor_ZoomToSelection()
    {
    }

    internal static void UserDataEditor_EnsureSelectionVisibleOnMap()
    {
    }

    internal static void UserDataEditor_ZoomToSelectedGroupData()
    {
    }
}
