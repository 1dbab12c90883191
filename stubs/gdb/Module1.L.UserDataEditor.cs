// Stands in for the native user data editor: the engine code that runs the editing commands of
// bc.UserDataEditor_t on the user database (waypoints, routes, tracks, overlays and photos) and
// records them for Undo. The folder commands (cut, copy, paste, duplicate and remove of a list or
// folder) work on the library's display groups, which the program keeps itself. The database
// stand-in stores no waypoints, routes, tracks or overlays, so the commands on those change
// nothing, no command is recorded (nothing to undo or redo), no download is running, the
// services (BirdsEye imagery, photo sharing, refunds, the globe viewer) are not here (a BirdsEye
// imagery request opens the download dialog on the box of no items: an empty area), and the
// queries answer "none". Sending to and receiving from a device first asks for the device in
// the device selection dialog; no device protocol runs here, so no data moves.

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

    internal static bool UserDataEditor_SelectionHasGeotaggedPhotos() => false;

    internal static bool UserDataEditor_ActiveWaypointHasPhoto() => false;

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

    // ---- the commands on the selected data: no stored data here ----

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

    internal static bool UserDataEditor_DeleteSelectedData() => false;

    internal static void UserDataEditor_DeleteSelectedTrackData()
    {
    }

    internal static bool UserDataEditor_RemoveSelectedData() => false;

    internal static void UserDataEditor_DuplicateSelectedData()
    {
    }

    internal static void UserDataEditor_ShowProperties()
    {
    }

    internal static void UserDataEditor_PrintSelection()
    {
    }

    internal static void UserDataEditor_ZoomToSelection()
    {
    }

    internal static void UserDataEditor_EnsureSelectionVisibleOnMap()
    {
    }

    internal static void UserDataEditor_InvertTrack()
    {
    }

    internal static void UserDataEditor_FilterSelectedTrack()
    {
    }

    internal static void UserDataEditor_SetTrackToMapElevation()
    {
    }

    internal static void UserDataEditor_JoinTracks(boost.multi_index.ContainerB* aTracks)
    {
    }

    internal static void UserDataEditor_CreateTrackFromRoute()
    {
    }

    internal static void UserDataEditor_InvertRoute()
    {
    }

    internal static void UserDataEditor_RecalculateRoutes()
    {
    }

    internal static void UserDataEditor_JoinRoutes(boost.multi_index.ContainerC* aRoutes)
    {
    }

    internal static void UserDataEditor_CreateDirectRoute()
    {
    }

    internal static void UserDataEditor_CreateRouteUsingSelectedWaypoint()
    {
    }

    internal static void UserDataEditor_CreateRouteFromNamedTrail(bc.TrailResult_t aTrail)
    {
    }

    internal static void UserDataEditor_GeoTagPhotos()
    {
    }

    internal static void UserDataEditor_ShareSelectedPhotos()
    {
    }

    internal static void UserDataEditor_ConvertToOccGeoCache()
    {
    }

    internal static bool UserDataEditor_UpdateGeoCacheEnabled() => false;

    internal static void UserDataEditor_UpdateGeoCache()
    {
    }

    internal static void UserDataEditor_MarkAsFound()
    {
    }

    internal static void UserDataEditor_CreateGeotaggedPhotoFromActiveWaypoint()
    {
    }

    internal static void UserDataEditor_SendGroup(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aTarget)
    {
    }

    internal static void UserDataEditor_SendSelectionToGroup(bc.DisplayGroup_t aTarget)
    {
    }

    // ---- the services: not here ----

    internal static void UserDataEditor_CreateBirdsEyeImagery()
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, string.Empty);
    }

    internal static void UserDataEditor_CreateBirdsEyeImagery(bc.Device_t aDevice)
    {
    }

    internal static void UserDataEditor_CreateBirdsEyeImageryFromSelection(string aName)
    {
    }

    internal static void UserDataEditor_CreateBirdsEyeImageryFromSelectedDisplayGroup()
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, UserDataEditorSelectedGroup().Name);
    }

    internal static void UserDataEditor_DownloadOverlayAgain()
    {
    }

    internal static void UserDataEditor_ResumeSelectedDownloads()
    {
    }

    internal static void UserDataEditor_CancelDownloads()
    {
    }

    internal static void UserDataEditor_DownloadIncompleteItems()
    {
    }

    internal static void UserDataEditor_RequestRefund()
    {
    }

    internal static void UserDataEditor_ViewSelectedDataInGoogleEarth()
    {
    }

    internal static void UserDataEditor_ViewScreenCenterInGoogleEarth()
    {
    }

    internal static void UserDataEditor_ViewSelectedFolderInGoogleEarth()
    {
    }

    internal static void UserDataEditor_ZoomToSelectedGroupData()
    {
    }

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
