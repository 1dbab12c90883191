// Stands in for the native user data editor: the engine code that runs the editing commands of
// bc.UserDataEditor_t on the user database (waypoints, routes, tracks, overlays and photos) and
// records them for Undo. This file holds the queries, the folder commands (cut, copy, paste,
// duplicate and remove of a list or folder, which work on the library's display groups that the
// program keeps itself) and the sends to a group (a list or the selected data put into a library
// list, as the folder store keeps them); the other command families stand beside it in
// Module1.UserDataEditor.*.cs. The queries answer "none": no download is running; the photo
// queries are the photo commands' (Module1.UserDataEditor.Photos.cs).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    // The list or folder that Cut/Copy Folder put on the editor's clipboard, and whether it was cut
    // (a paste then moves it) or copied (a paste makes a copy of it with its items).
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
    /// Pastes the list or folder on the clipboard into the selected group: into a folder or the
    /// 'all data' list a cut one moves (through the folder store) and a copied one gets a new list
    /// of its name holding its items; into a list its items go (a cut one's leave it). A cut one
    /// leaves the clipboard.
    /// </summary>
    internal static void UserDataEditor_Paste()
    {
        bc.DisplayGroup_t lSource = sUserDataEditorClipboardGroup;
        bc.DisplayGroup_t lTarget = UserDataEditorSelectedGroup();
        if (lSource == null || lTarget == null || lSource == lTarget || lTarget.DescendsFrom(lSource))
        {
            return;
        }
        if (!lTarget.CanCreateChild)
        {
            if (lTarget is bc.ListTag_t lTargetList && lTargetList.CanImportData)
            {
                SendItemsToList(GroupItems(lSource), lTargetList, sUserDataEditorClipboardGroupIsCut ? lSource as bc.ListTag_t : null);
            }
        }
        else if (sUserDataEditorClipboardGroupIsCut)
        {
            if (!MoveLibraryGroup(lSource, lTarget))
            {
                lSource.SetParent(lTarget);
            }
        }
        else if (lTarget.CreateChild(lSource.Name) is bc.ListTag_t lCopy)
        {
            SendItemsToList(GroupItems(lSource), lCopy, null);
        }
        if (sUserDataEditorClipboardGroupIsCut)
        {
            sUserDataEditorClipboardGroup = null;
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

    /// <summary>
    /// Puts the items of aSource (a library list, or every list of a folder) into the library
    /// list aTarget.
    /// </summary>
    internal static void UserDataEditor_SendGroup(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aTarget)
    {
        if (aTarget is bc.ListTag_t lTarget)
        {
            SendItemsToList(GroupItems(aSource), lTarget, null);
        }
    }

    /// <summary>
    /// Puts the selected waypoints, routes and tracks into the library list aTarget.
    /// </summary>
    internal static void UserDataEditor_SendSelectionToGroup(bc.DisplayGroup_t aTarget)
    {
        if (aTarget is bc.ListTag_t lTarget)
        {
            SendItemsToList(SelectedStoredData(), lTarget, null);
        }
    }

    /// <summary>
    /// Puts the items into the library list aTarget and, when aFrom is a list, takes them out of
    /// it (a move); each item changed lists, so the program is told of each (an update) and its
    /// views read the lists again.
    /// </summary>
    internal static void SendItemsToList(IEnumerable<bc.NamedIntf_t> aItems, bc.ListTag_t aTarget, bc.ListTag_t aFrom)
    {
        foreach (bc.NamedIntf_t lItem in new List<bc.NamedIntf_t>(aItems))
        {
            if (!AddItemToList(aTarget.ListId, lItem))
            {
                continue;
            }
            if (aFrom != null && aFrom != aTarget && aFrom.ListId != AllDataListId)
            {
                RemoveItemFromList(aFrom.ListId, lItem);
            }
            NotifyStoredItemUpdate(lItem);
        }
    }
}
