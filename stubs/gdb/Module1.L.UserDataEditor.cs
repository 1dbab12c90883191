// Stands in for the native user data editor: the engine code that runs the editing commands of
// bc.UserDataEditor_t on the user database (waypoints, routes, tracks, overlays and photos) and
// records them for Undo. This file holds the queries, the folder commands (cut, copy, paste,
// duplicate and remove of a list or folder, which work on the library's display groups that the
// program keeps itself) and the sends to a group; the other command families stand beside it in
// Module1.L.UserDataEditor.*.cs. The queries answer "none": no download is running; the photo
// queries are the photo commands' (Module1.L.UserDataEditor.Photos.cs). The database stand-in
// stores nothing to send to a group.

unsafe internal partial class Module1
{
    // The list or folder that Cut/Copy Folder put on the editor's clipboard, and whether it was cut
    // (a paste then moves it) or copied (a paste makes a new child of the same name).
    static bc.DisplayGroup_t sUserDataEditorClipboardGroup;
    static bool sUserDataEditorClipboardGroupIsCut;

    static bc.DisplayGroup_t UserDataEditorSelectedGroup()
    {
        return GetSelection().SelectedDisplayGroup();
    }

    // ---- queries ----

    internal static bool UserDataEditor_ClipboardHasData() => sUserDataEditorClipboardGroup != null;

    internal static bool UserDataEditor_SelectionHasGeotaggedPhotos() => SelectionHasPhotoWaypoints();

    internal static bool UserDataEditor_ActiveWaypointHasPhoto() => ActiveWaypointTakesPhoto();

    internal static bool UserDataEditor_DownloadAgainEnabled() => false;

    internal static bool UserDataEditor_ResumeDownloadEnabled() => false;

    internal static bool UserDataEditor_CancelDownloadEnabled() => false;

    internal static bool UserDataEditor_DownloadFailedItemsEnabled() => false;

    internal static bool UserDataEditor_RequestRefundEnabled() => false;

    // ---- the folder commands ----

    internal static void UserDataEditor_CutFolder()
    {
        bc.DisplayGroup_t lGroup = UserDataEditorSelectedGroup();
        if (lGroup != null && lGroup.CanCut)
        {
            sUserDataEditorClipboardGroup = lGroup;
            sUserDataEditorClipboardGroupIsCut = true;
        }
    }

    internal static void UserDataEditor_CopyFolder()
    {
        bc.DisplayGroup_t lGroup = UserDataEditorSelectedGroup();
        if (lGroup != null && lGroup.CanCopy)
        {
            sUserDataEditorClipboardGroup = lGroup;
            sUserDataEditorClipboardGroupIsCut = false;
        }
    }

    /// <summary>
    /// Pastes the list or folder on the clipboard into the selected group: a cut one moves there
    /// (and leaves the clipboard), a copied one gets a new child of its name there.
    /// </summary>
    internal static void UserDataEditor_Paste()
    {
        bc.DisplayGroup_t lSource = sUserDataEditorClipboardGroup;
        bc.DisplayGroup_t lTarget = UserDataEditorSelectedGroup();
        if (lSource == null || lTarget == null || lSource == lTarget || !lTarget.CanCreateChild || lTarget.DescendsFrom(lSource))
        {
            return;
        }
        if (sUserDataEditorClipboardGroupIsCut)
        {
            lSource.SetParent(lTarget);
            sUserDataEditorClipboardGroup = null;
        }
        else
        {
            lTarget.CreateChild(lSource);
        }
    }

    internal static void UserDataEditor_DuplicateSelectedFolder()
    {
        bc.DisplayGroup_t lGroup = UserDataEditorSelectedGroup();
        if (lGroup != null && lGroup.CanDuplicate)
        {
            lGroup.Duplicate();
        }
    }

    /// <summary>
    /// Removes the selected list or folder from the library; with aDeleteData its data is
    /// deleted too. The user confirms first (the group holds no BirdsEye or sonar data here).
    /// </summary>
    internal static void UserDataEditor_RemoveSelectedFolder(bool aDeleteData)
    {
        bc.DisplayGroup_t lGroup = UserDataEditorSelectedGroup();
        if (lGroup == null || !lGroup.CanRemove)
        {
            return;
        }
        if (sUserDataEditorClipboardGroup == lGroup)
        {
            sUserDataEditorClipboardGroup = null;
        }
        if (aDeleteData && lGroup.CanDelete)
        {
            if (ConfirmGroupDelete(false, false))
                lGroup.Delete();
        }
        else if (ConfirmRemoveFolderList())
        {
            lGroup.Remove();
        }
    }

    // ---- sending to a group ----

    internal static void UserDataEditor_SendGroup(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aTarget)
    {
    }

    internal static void UserDataEditor_SendSelectionToGroup(bc.DisplayGroup_t aTarget)
    {
    }
}
