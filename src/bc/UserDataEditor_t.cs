/*
 * Gates the user-data editing commands behind checks on the current selection and its display
 * group, then hands each permitted command to a Module1 helper. The selection is fetched again
 * from Module1 on every property read, so each query sees the selection as it is at that moment
 * and nothing is cached between calls. The Enabled queries combine per-kind counts (waypoints,
 * routes, tracks, overlays) with the selected group's permission flags. Most commands run their
 * own query again before acting, so a call that arrives after the selection has changed does
 * nothing. Moves and sends between groups go through the same Can... checks, and the message those
 * checks produce is thrown away.
 */
using System;

namespace bc
{
    /// <summary>
    /// The editing commands of the user data: what the Edit menu, the folder and data list context
    /// menus, the toolbars and the properties pages offer for the current selection. Each
    /// ...Enabled query answers from the selected display group and from how many items of each
    /// kind are selected, so menus can be updated cheaply on every selection change; each command
    /// runs in the native editor, which records it for Undo and reports its changes through the
    /// database events.
    /// </summary>
    internal unsafe class UserDataEditor_t : Native.Singleton_t<UserDataEditor_t>
    {
        /// <summary>
        /// The constructor is private, so the only instance comes through the Singleton_t base, as
        /// other singletons here are reached through Instance.
        /// </summary>
        private UserDataEditor_t()
        {
        }

        #region Selection counts

        /// <summary>
        /// Read on each access and never stored, so every query below sees the live selection, and
        /// one expression may fetch it several times.
        /// </summary>
        private static Selection_t Selection
        {
            get { return Module1.GetSelection(); }
        }

        /// <summary>
        /// Null when no display group is selected; every caller tests for null before it reads a
        /// permission flag.
        /// </summary>
        private static DisplayGroup_t Group
        {
            get { return Selection.SelectedDisplayGroup(); }
        }

        /// <summary>
        /// Counts the selected waypoints with a Module1 helper reading the selection's waypoint
        /// index; RouteCount, TrackCount and JnxOverlayCount do the same for their kinds, each with
        /// its own index type and helper.
        /// </summary>
        private static uint WaypointCount
        {
            get { return Module1.GetIndexCountA((boost.multi_index.detail.IndexA*)((byte*)Selection.Wpts() + 9)); }
        }

        private static uint RouteCount
        {
            get { return Module1.GetIndexCountB((boost.multi_index.detail.IndexB*)((byte*)Selection.Rtes() + 9)); }
        }

        private static uint TrackCount
        {
            get { return Module1.GetIndexCountC((boost.multi_index.detail.IndexC*)((byte*)Selection.Trks() + 9)); }
        }

        private static uint JnxOverlayCount
        {
            get { return Module1.GetIndexCountE((boost.multi_index.detail.IndexE*)((byte*)Selection.Jovls() + 9)); }
        }

        /// <summary>
        /// True when an item of any kind is selected; the kind counts above are needed where a
        /// command applies to one kind only.
        /// </summary>
        private static bool HasSelection
        {
            get { return !Selection.Empty(); }
        }

        #endregion

        #region Permissions

        /// <summary>True when the selected group's data may be edited.</summary>
        public bool CanModifyData()
        {
            // Copied into a local so the null test and the flag read use the same group, since
            // each read of Group fetches it again.
            DisplayGroup_t group = Group;
            return group != null && group.CanEditData;
        }

        /// <summary>True when new data may be created in the selected group.</summary>
        public bool CanCreateData()
        {
            DisplayGroup_t group = Group;
            return group != null && group.CanCreateData;
        }

        /// <summary>
        /// True when aSource may be moved under aTarget: the source can be cut, the target takes
        /// children, and the move would not put a group inside itself. aMessage is left as it is.
        /// </summary>
        public bool CanMoveGroup(DisplayGroup_t aSource, DisplayGroup_t aTarget, ref string aMessage)
        {
            // A missing group, or the same group on both sides, is refused before any flag is
            // read.
            if (aSource == null || aTarget == null || aSource == aTarget)
                return false;
            // Moving under the current parent is refused because nothing would change, and moving
            // a folder under one of its own descendants would put it inside itself, which
            // DescendsFrom on the target catches.
            if (aSource.Parent == aTarget || aTarget.DescendsFrom(aSource))
                return false;
            return aSource.CanCut && aTarget.CanCreateChild;
        }

        /// <summary>
        /// True when a copy of aSource's data may be sent to aTarget. A refusal explains itself in
        /// aMessage.
        /// </summary>
        public bool CanSendGroup(DisplayGroup_t aSource, DisplayGroup_t aTarget, ref string aMessage)
        {
            if (aSource == null || aTarget == null || aSource == aTarget)
                return false;
            // The source's send flag is checked first and fails without a message, so only a
            // refusal by the target fills aMessage.
            if (!aSource.CanSendDataTo)
                return false;
            return CanSendDataToGroup(aTarget, ref aMessage);
        }

        /// <summary>
        /// True when data may be sent into aGroup. A refusal explains itself in aMessage.
        /// </summary>
        public bool CanSendDataToGroup(DisplayGroup_t aGroup, ref string aMessage)
        {
            if (aGroup == null)
                return false;
            if (!aGroup.CanImportData)
            {
                // The string literal is the lookup key in the resource manager, and the looked-up
                // text is what the caller shows.
                aMessage = Module1.GetResManager2().GetString("Data cannot be added to this folder.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the selected data may be sent to another group: something is selected and
        /// the selected group lets its data be sent.
        /// </summary>
        public bool CanSendGroup()
        {
            // Unlike the two-group overload, this one checks only the source side; the target is
            // checked later, when SendSelectionToGroup runs.
            DisplayGroup_t group = Group;
            return HasSelection && group != null && group.CanSendDataTo;
        }

        /// <summary>True when the device takes BirdsEye (JNX) overlays.</summary>
        public bool CanSendJnxToDevice(Device_t aDevice)
        {
            // A null device is answered with false rather than an exception.
            return aDevice != null && aDevice.SupportsReceivingJnxOverlays;
        }

        #endregion

        #region Enabled states

        /// <summary>
        /// size() counts the whole selection, so rename needs exactly one item of any kind.
        /// </summary>
        public bool RenameEnabled() { return Selection.size() == 1 && CanModifyData(); }
        public bool DeleteEnabled() { return HasSelection && Group != null && Group.CanDeleteData; }
        public bool RemoveEnabled() { return HasSelection && Group != null && Group.CanRemoveData; }
        public bool CopyEnabled() { return HasSelection && Group != null && Group.CanCopy; }
        public bool CutEnabled() { return HasSelection && Group != null && Group.CanCut; }
        /// <summary>
        /// Allowed when the group takes new data or new child folders, and the clipboard holds
        /// either items or data; either clipboard form is enough.
        /// </summary>
        public bool PasteEnabled() { return (CanCreateData() || (Group != null && Group.CanCreateChild)) && (Module1.UserDataEditor_ClipboardHasItems() || Module1.UserDataEditor_ClipboardHasData()); }
        public bool DuplicateEnabled() { return HasSelection && CanCreateData(); }
        public bool PropertiesEnabled() { return HasSelection; }
        public bool ShowOnMapEnabled() { return HasSelection; }
        /// <summary>
        /// Both counts must be one: for example one track and one waypoint gives TrackCount 1 but
        /// size() 2, so playback stays disabled.
        /// </summary>
        public bool PlaybackEnabled() { return TrackCount == 1 && Selection.size() == 1; }

        public bool InvertTrackEnabled() { return TrackCount > 0 && CanModifyData(); }
        public bool FilterTrackEnabled() { return TrackCount > 0 && CanModifyData(); }
        public bool SetTrackToMapElevationEnabled() { return TrackCount > 0 && CanModifyData(); }
        /// <summary>
        /// Joining needs at least two tracks and makes a new one, so it checks creation rights
        /// rather than edit rights.
        /// </summary>
        public bool IsJoinTracksAllowed() { return TrackCount > 1 && CanCreateData(); }
        public bool CreateTrackFromRouteEnabled() { return RouteCount == 1 && CanCreateData(); }

        public bool InvertRouteEnabled() { return RouteCount > 0 && CanModifyData(); }
        public bool RecalculateRouteEnabled() { return RouteCount > 0 && CanModifyData(); }
        public bool IsJoinRoutesAllowed() { return RouteCount > 1 && CanCreateData(); }
        /// <summary>
        /// Two or more waypoints, or any selected track, is enough; for example a single waypoint
        /// with no track gives false.
        /// </summary>
        public bool CreateDirectRouteEnabled() { return (WaypointCount > 1 || TrackCount > 0) && CanCreateData(); }
        public bool CreateRouteUsingSelectedWaypointEnabled() { return WaypointCount == 1 && CanCreateData(); }
        public bool CreateRouteFromNamedTrailAllowed() { return CanCreateData(); }
        /// <summary>
        /// Needs a known active route as well as edit rights on the selected group.
        /// </summary>
        public bool CanAddNamedTrailToActiveRoute() { return Module1.GetActiveDataInstance().ActiveRouteIsKnown() && CanModifyData(); }

        public bool GeoTagEnabled() { return TrackCount > 0; }
        public bool ShareSelectedPhotosEnabled() { return WaypointCount > 0 && Module1.UserDataEditor_SelectionHasGeotaggedPhotos(); }
        public bool UpdateGeoCacheEnabled() { return WaypointCount > 0 && CanModifyData() && Module1.UserDataEditor_UpdateGeoCacheEnabled(); }
        public bool MarkAsFoundEnabled() { return WaypointCount > 0 && CanModifyData(); }
        /// <summary>
        /// Needs exactly one item in the whole selection, and that item a waypoint.
        /// </summary>
        public bool ConvertToOccGeoCacheEnabled() { return WaypointCount == 1 && Selection.size() == 1 && CanModifyData(); }
        public bool CreateGeotaggedPhotoFromActiveWaypointVisible() { return Module1.UserDataEditor_ActiveWaypointHasPhoto(); }

        /// <summary>
        /// Imagery can come from selected items, or from a selected group even when nothing in it
        /// is selected.
        /// </summary>
        public bool CreateBirdsEyeImageryEnabled() { return HasSelection || (Group != null && Group.IsGroup); }
        public bool DownloadAgainEnabled() { return JnxOverlayCount > 0 && Module1.UserDataEditor_DownloadAgainEnabled(); }
        public bool ResumeDownloadEnabled() { return JnxOverlayCount > 0 && Module1.UserDataEditor_ResumeDownloadEnabled(); }
        public bool CancelDownloadEnabled() { return JnxOverlayCount > 0 && Module1.UserDataEditor_CancelDownloadEnabled(); }
        public bool DownloadFailedItemsEnabled() { return JnxOverlayCount > 0 && Module1.UserDataEditor_DownloadFailedItemsEnabled(); }
        /// <summary>
        /// Only one overlay at a time; the native side decides the rest.
        /// </summary>
        public bool RequestRefundEnabled() { return JnxOverlayCount == 1 && Module1.UserDataEditor_RequestRefundEnabled(); }

        public bool RenameFolderEnabled() { DisplayGroup_t g = Group; return g != null && g.CanRename; }
        public bool RemoveFolderEnabled() { DisplayGroup_t g = Group; return g != null && g.CanRemove; }

        #endregion

        #region Commands on the selected data

        public void Undo() { Module1.UserDataEditor_Undo(); }
        public void Redo() { Module1.UserDataEditor_Redo(); }
        /// <summary>
        /// Returns false without calling native code when cutting is not enabled; otherwise it
        /// returns what the native cut returns.
        /// </summary>
        public bool Cut() { return CutEnabled() && Module1.UserDataEditor_Cut(); }
        public void Copy() { if (CopyEnabled()) Module1.UserDataEditor_Copy(); }

        /// <summary>
        /// Copies the selected data, and the selected rows' text as plain text, to the clipboard;
        /// the active track's selected points go with it, for pasting into a track.
        /// </summary>
        public void Copy(string aSelectedText)
        {
            // The selected data goes to the clipboard first; the DataObject built next is a
            // separate object.
            Copy();
            System.Windows.Forms.DataObject lData = new System.Windows.Forms.DataObject();
            if (Module1.UserDataEditor_CopyTrackpoints())
                lData.SetData(Module1.TrackPointsClipboardFormat, true);
            if (!string.IsNullOrEmpty(aSelectedText))
            {
                lData.SetText(aSelectedText);
                System.Windows.Forms.Clipboard.SetDataObject(lData);
            }
        }

        /// <summary>
        /// The native item paste is tried first, and the plain data paste runs only when it returns
        /// false, so at most one of them acts per call.
        /// </summary>
        public void Paste() { if (PasteEnabled() && !Module1.UserDataEditor_PasteItems()) Module1.UserDataEditor_Paste(); }
        public void PasteTrackpointsToActiveTrack() { Module1.UserDataEditor_PasteTrackpointsToActiveTrack(); }
        public bool DeleteSelectedData() { return DeleteEnabled() && Module1.UserDataEditor_DeleteSelectedData(); }
        /// <summary>
        /// Guarded by edit rights alone, with no selection test.
        /// </summary>
        public void DeleteSelectedTrackData() { if (CanModifyData()) Module1.UserDataEditor_DeleteSelectedTrackData(); }
        public bool RemoveSelectedData() { return RemoveEnabled() && Module1.UserDataEditor_RemoveSelectedData(); }
        public void DuplicateSelectedData() { if (DuplicateEnabled()) Module1.UserDataEditor_DuplicateSelectedData(); }
        public void ShowProperties() { if (PropertiesEnabled()) Module1.UserDataEditor_ShowProperties(); }
        public void PrintSelection() { Module1.UserDataEditor_PrintSelection(); }
        public void ZoomToSelection() { if (HasSelection) Module1.UserDataEditor_ZoomToSelection(); }
        public void EnsureSelectionVisibleOnMap() { if (HasSelection) Module1.UserDataEditor_EnsureSelectionVisibleOnMap(); }

        public void InvertTrack() { if (InvertTrackEnabled()) Module1.UserDataEditor_InvertTrack(); }
        public void FilterSelectedTrack() { if (FilterTrackEnabled()) Module1.UserDataEditor_FilterSelectedTrack(); }
        public void SetTrackToMapElevation() { if (SetTrackToMapElevationEnabled()) Module1.UserDataEditor_SetTrackToMapElevation(); }
        /// <summary>
        /// The guard reads the current selection's track count, not the contents of aTracks.
        /// </summary>
        public void JoinTracks(boost.multi_index.ContainerB* aTracks) { if (IsJoinTracksAllowed()) Module1.UserDataEditor_JoinTracks(aTracks); }
        public void CreateTrackFromRoute() { if (CreateTrackFromRouteEnabled()) Module1.UserDataEditor_CreateTrackFromRoute(); }

        public void InvertRoute() { if (InvertRouteEnabled()) Module1.UserDataEditor_InvertRoute(); }
        public void RecalculateRoutes() { if (RecalculateRouteEnabled()) Module1.UserDataEditor_RecalculateRoutes(); }
        public void JoinRoutes(boost.multi_index.ContainerC* aRoutes) { if (IsJoinRoutesAllowed()) Module1.UserDataEditor_JoinRoutes(aRoutes); }
        public void CreateDirectRoute() { if (CreateDirectRouteEnabled()) Module1.UserDataEditor_CreateDirectRoute(); }
        public void CreateRouteUsingSelectedWaypoint() { if (CreateRouteUsingSelectedWaypointEnabled()) Module1.UserDataEditor_CreateRouteUsingSelectedWaypoint(); }
        /// <summary>
        /// A null trail is ignored before any permission check.
        /// </summary>
        public void CreateRouteFromNamedTrail(TrailResult_t aTrail) { if (aTrail != null && CreateRouteFromNamedTrailAllowed()) Module1.UserDataEditor_CreateRouteFromNamedTrail(aTrail); }

        public void GeoTagPhotos() { if (GeoTagEnabled()) Module1.UserDataEditor_GeoTagPhotos(); }
        public void ShareSelectedPhotos() { if (ShareSelectedPhotosEnabled()) Module1.UserDataEditor_ShareSelectedPhotos(); }
        public void ConvertToOccGeoCache() { if (ConvertToOccGeoCacheEnabled()) Module1.UserDataEditor_ConvertToOccGeoCache(); }
        public void UpdateGeoCache() { if (UpdateGeoCacheEnabled()) Module1.UserDataEditor_UpdateGeoCache(); }
        public void MarkAsFound() { if (MarkAsFoundEnabled()) Module1.UserDataEditor_MarkAsFound(); }
        public void CreateGeotaggedPhotoFromActiveWaypoint() { if (CreateGeotaggedPhotoFromActiveWaypointVisible()) Module1.UserDataEditor_CreateGeotaggedPhotoFromActiveWaypoint(); }

        public void CreateBirdsEyeImagery() { Module1.UserDataEditor_CreateBirdsEyeImagery(); }
        /// <summary>
        /// Runs only for a device that takes JNX overlays; the overload without a device runs
        /// unguarded.
        /// </summary>
        public void CreateBirdsEyeImagery(Device_t aDevice) { if (CanSendJnxToDevice(aDevice)) Module1.UserDataEditor_CreateBirdsEyeImagery(aDevice); }
        public void CreateBirdsEyeImageryFromSelection(string aName) { Module1.UserDataEditor_CreateBirdsEyeImageryFromSelection(aName); }
        public void CreateBirdsEyeImageryFromSelectedDisplayGroup() { Module1.UserDataEditor_CreateBirdsEyeImageryFromSelectedDisplayGroup(); }
        public void DownloadOverlayAgain() { if (DownloadAgainEnabled()) Module1.UserDataEditor_DownloadOverlayAgain(); }
        public void ResumeSelectedDownloads() { if (ResumeDownloadEnabled()) Module1.UserDataEditor_ResumeSelectedDownloads(); }
        public void CancelDownloads() { if (CancelDownloadEnabled()) Module1.UserDataEditor_CancelDownloads(); }
        public void DownloadIncompleteItems() { if (DownloadFailedItemsEnabled()) Module1.UserDataEditor_DownloadIncompleteItems(); }
        public void RequestRefund() { if (RequestRefundEnabled()) Module1.UserDataEditor_RequestRefund(); }

        public void ViewSelectedDataInGoogleEarth() { if (HasSelection) Module1.UserDataEditor_ViewSelectedDataInGoogleEarth(); }
        public void ViewScreenCenterInGoogleEarth() { Module1.UserDataEditor_ViewScreenCenterInGoogleEarth(); }

        #endregion

        #region Commands on the selected folder

        public void CutFolder() { Module1.UserDataEditor_CutFolder(); }
        public void CopyFolder() { Module1.UserDataEditor_CopyFolder(); }
        public void DuplicateSelectedFolder() { Module1.UserDataEditor_DuplicateSelectedFolder(); }
        /// <summary>
        /// Both removal commands share one native call; the flag is false here and true in the
        /// variant that also deletes the folder's data.
        /// </summary>
        public void RemoveSelectedFolder() { if (RemoveFolderEnabled()) Module1.UserDataEditor_RemoveSelectedFolder(false); }
        public void RemoveSelectedFolderAndDeleteData() { if (RemoveFolderEnabled()) Module1.UserDataEditor_RemoveSelectedFolder(true); }
        /// <summary>
        /// Acts only when a group is selected; the data need not be selected.
        /// </summary>
        public void ZoomToSelectedGroupData() { if (Group != null) Module1.UserDataEditor_ZoomToSelectedGroupData(); }
        public void ViewSelectedFolderInGoogleEarth() { if (Group != null) Module1.UserDataEditor_ViewSelectedFolderInGoogleEarth(); }
        public void SendDisplayGroupToDevice() { if (Group != null) Module1.UserDataEditor_SendDisplayGroupToDevice(); }
        public void ReceiveFromDevice() { Module1.UserDataEditor_ReceiveFromDevice(); }

        #endregion

        #region Commands between groups

        /// <summary>Moves aSource under aTarget, a library list or folder through the folder database.</summary>
        public void MoveGroup(DisplayGroup_t aSource, DisplayGroup_t aTarget)
        {
            // The refusal message is not used; a refused move does nothing.
            string message = null;
            // The library move is tried first, and only when it returns false is the source
            // reparented directly with SetParent.
            if (CanMoveGroup(aSource, aTarget, ref message) && !Module1.MoveLibraryGroup(aSource, aTarget))
                aSource.SetParent(aTarget);
        }

        /// <summary>Copies aSource's data into aTarget.</summary>
        public void SendGroup(DisplayGroup_t aSource, DisplayGroup_t aTarget)
        {
            string message = null;
            // The message from the check is discarded here as well; a refused send does nothing.
            if (CanSendGroup(aSource, aTarget, ref message))
                Module1.UserDataEditor_SendGroup(aSource, aTarget);
        }

        /// <summary>Puts the selected data into aTarget.</summary>
        public void SendSelectionToGroup(DisplayGroup_t aTarget)
        {
            string message = null;
            // Something must be selected and the target must take imported data; the selected
            // group's own send flag is not checked here.
            if (HasSelection && CanSendDataToGroup(aTarget, ref message))
                Module1.UserDataEditor_SendSelectionToGroup(aTarget);
        }

        #endregion
    }
}
