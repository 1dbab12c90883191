// Stands in for the native user data editor's commands on the selected data items (see
// Module1.UserDataEditor.cs): undo and redo, cut, copy, paste and duplicate, properties and zoom.
// The commands work on the waypoints, routes, tracks and KML overlays the database stand-in
// stores: Copy puts the selected items on the editor's clipboard, Cut too and takes them out of
// the selected list, Paste and Duplicate store copies of them (new items) in the selected list.
// Each of these and of the route and track commands is recorded (what it did and how to take it
// back), so Undo takes back the last one and Redo does it again. Show Properties opens the
// properties page; Zoom To Selection fits the map to the selected items' positions. A copy in the
// track points list keeps the active track's selected points, and their paste puts them into the
// active track (before its selected points, else at its end).

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // ---- undo and redo ----

    /// <summary>
    /// One command as the editor records it: how to do it (which gives back how to take it back)
    /// and how to take back what it did last.
    /// </summary>
    sealed class UserDataEdit_t
    {
        public Func<Action> mDo;
        public Action mUndo;
    }

    static readonly List<UserDataEdit_t> sUserDataUndoEdits = new List<UserDataEdit_t>();
    static readonly List<UserDataEdit_t> sUserDataRedoEdits = new List<UserDataEdit_t>();

    /// <summary>
    /// Does a command and records it for Undo; a command that did nothing (no way back) is not
    /// recorded. What was undone before cannot be redone after it.
    /// </summary>
    static void RunUserDataEdit(Func<Action> aDo)
    {
        Action lUndo = aDo();
        if (lUndo == null)
        {
            return;
        }
        sUserDataUndoEdits.Add(new UserDataEdit_t { mDo = aDo, mUndo = lUndo });
        sUserDataRedoEdits.Clear();
    }

    internal static void UserDataEditor_Undo()
    {
        if (sUserDataUndoEdits.Count == 0)
        {
            return;
        }
        UserDataEdit_t lEdit = sUserDataUndoEdits[sUserDataUndoEdits.Count - 1];
        sUserDataUndoEdits.RemoveAt(sUserDataUndoEdits.Count - 1);
        lEdit.mUndo();
        sUserDataRedoEdits.Add(lEdit);
    }

    internal static void UserDataEditor_Redo()
    {
        if (sUserDataRedoEdits.Count == 0)
        {
            return;
        }
        UserDataEdit_t lEdit = sUserDataRedoEdits[sUserDataRedoEdits.Count - 1];
        sUserDataRedoEdits.RemoveAt(sUserDataRedoEdits.Count - 1);
        lEdit.mUndo = lEdit.mDo();
        if (lEdit.mUndo != null)
        {
            sUserDataUndoEdits.Add(lEdit);
        }
    }

    /// <summary>
    /// Erases the stored items of the tags (the way back from a command that made them).
    /// </summary>
    static void EraseStoredItems(List<bc.NamedIntf_t> aTags)
    {
        foreach (bc.NamedIntf_t lTag in aTags)
        {
            if (lTag is bc.WaypointTag_t lWaypoint)
            {
                GetSelection().WaypointErase(lWaypoint.Id);
                EraseStoredWaypoint(lWaypoint.Id);
            }
            else if (lTag is bc.RouteTag_t lRoute)
            {
                GetSelection().RouteErase(lRoute.Id);
                EraseStoredRoute(lRoute.Id);
            }
            else if (lTag is bc.TrackTag_t lTrack)
            {
                GetSelection().TrackErase(lTrack.Id);
                EraseStoredTrack(lTrack.Id);
            }
            else if (lTag is bc.KmlOverlayTag_t lOverlay)
            {
                GetSelection().KmlOverlayDataErase(lOverlay.Id);
                EraseStoredKmlOverlay(lOverlay.Id);
            }
        }
    }

    /// <summary>
    /// The listeners read the item again (its lists changed).
    /// </summary>
    static void NotifyStoredItemUpdate(bc.NamedIntf_t aTag)
    {
        if (aTag is bc.WaypointTag_t lWaypoint && FindWaypoint(lWaypoint.Id) != null)
        {
            OnWaypointUpdate2(StoreSelectionImpl(), lWaypoint.Id, FindWaypoint(lWaypoint.Id));
        }
        else if (aTag is bc.RouteTag_t lRoute && FindRoute(lRoute.Id) != null)
        {
            OnRouteUpdate2(StoreSelectionImpl(), lRoute.Id, FindRoute(lRoute.Id));
        }
        else if (aTag is bc.TrackTag_t lTrack && FindTrack(lTrack.Id) != null)
        {
            OnTrackUpdate2(StoreSelectionImpl(), lTrack.Id, FindTrack(lTrack.Id));
        }
        else if (aTag is bc.KmlOverlayTag_t lOverlay && FindKmlGroundOverlay(lOverlay.Id) != null)
        {
            OnKmlOverlayDataUpdate2(StoreSelectionImpl(), lOverlay.Id, (gdb.KmlOverlayData_t*)FindKmlGroundOverlay(lOverlay.Id).mData);
        }
    }

    // ---- cut, copy, paste and duplicate ----

    // The waypoints, routes and tracks that Cut or Copy put on the editor's clipboard.
    static List<bc.NamedIntf_t> sUserDataEditorClipboardItems = new List<bc.NamedIntf_t>();

    internal static bool UserDataEditor_ClipboardHasItems() => sUserDataEditorClipboardItems.Count > 0;

    /// <summary>
    /// Stores a copy of each item in the list; the copies' tags.
    /// </summary>
    static List<bc.NamedIntf_t> CopyStoredItems(List<bc.NamedIntf_t> aTags, bc.ListTag_t aList)
    {
        List<bc.NamedIntf_t> lCopies = new List<bc.NamedIntf_t>();
        foreach (bc.NamedIntf_t lTag in aTags)
        {
            if (lTag is bc.WaypointTag_t lWaypoint)
            {
                gdb.WaypointId_t* lId = CopyStoredWaypoint(lWaypoint.Id, aList);
                if (lId != null) lCopies.Add(bc.WaypointTag_t.Waypoint(lId));
            }
            else if (lTag is bc.RouteTag_t lRoute)
            {
                gdb.RouteId_t* lId = CopyStoredRoute(lRoute.Id, aList);
                if (lId != null) lCopies.Add(bc.RouteTag_t.Route(lId));
            }
            else if (lTag is bc.TrackTag_t lTrack)
            {
                gdb.TrackId_t* lId = CopyStoredTrack(lTrack.Id, aList);
                if (lId != null) lCopies.Add(bc.TrackTag_t.Track(lId));
            }
            else if (lTag is bc.KmlOverlayTag_t lOverlay)
            {
                gdb.KmlOverlayDataId_t* lId = CopyStoredKmlOverlay(lOverlay.Id, aList);
                if (lId != null) lCopies.Add(bc.KmlOverlayTag_t.Overlay(lId));
            }
        }
        return lCopies;
    }

    /// <summary>
    /// Records a command that stores copies of the items in the list: Undo erases the copies.
    /// </summary>
    static void RunCopyItemsEdit(List<bc.NamedIntf_t> aTags, bc.ListTag_t aList)
    {
        RunUserDataEdit(() =>
        {
            List<bc.NamedIntf_t> lCopies = CopyStoredItems(aTags, aList);
            if (lCopies.Count == 0)
            {
                return null;
            }
            return () => EraseStoredItems(lCopies);
        });
    }

    internal static void UserDataEditor_Copy()
    {
        List<bc.NamedIntf_t> lTags = SelectedStoredData();
        if (lTags.Count == 0)
        {
            return;
        }
        sUserDataEditorClipboardItems = lTags;
        // the items are on the clipboard now, not a list or folder
        sUserDataEditorClipboardGroup = null;
    }

    /// <summary>
    /// Copies the selected items to the clipboard and takes them out of the selected list (out of
    /// every list when that is the 'all data' list); Undo puts them back in the lists they were in.
    /// </summary>
    internal static bool UserDataEditor_Cut()
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        List<bc.NamedIntf_t> lTags = SelectedStoredData();
        if (lList == null || lTags.Count == 0)
        {
            return false;
        }
        UserDataEditor_Copy();
        ClearSelection(StoreSelectionImpl());
        int lListId = lList.ListId;
        RunUserDataEdit(() =>
        {
            Dictionary<bc.NamedIntf_t, List<int>> lHeld = new Dictionary<bc.NamedIntf_t, List<int>>();
            foreach (bc.NamedIntf_t lTag in lTags)
            {
                List<int> lLists = new List<int> { AllDataListId };
                foreach (bc.DisplayGroup_t lGroup in FolderListsHolding(lTag))
                {
                    if (lGroup is bc.ListTag_t lHolding && (lListId == AllDataListId || lHolding.ListId == lListId))
                    {
                        lLists.Add(lHolding.ListId);
                    }
                }
                lHeld[lTag] = lLists;
                RemoveItemFromList(lListId, lTag);
                NotifyStoredItemUpdate(lTag);
            }
            return () =>
            {
                foreach (KeyValuePair<bc.NamedIntf_t, List<int>> lItem in lHeld)
                {
                    foreach (int lId in lItem.Value)
                    {
                        AddItemToList(lId, lItem.Key);
                    }
                    NotifyStoredItemUpdate(lItem.Key);
                }
            };
        });
        return true;
    }

    /// <summary>
    /// Stores copies of the items on the clipboard (those still stored) in the selected list, as
    /// new items; false when the clipboard holds no items (or a list or folder was put on it
    /// since), so the paste is the folder commands'.
    /// </summary>
    internal static bool UserDataEditor_PasteItems()
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        if (sUserDataEditorClipboardGroup != null || sUserDataEditorClipboardItems.Count == 0)
        {
            return false;
        }
        if (lList != null && lList.CanCreateData)
        {
            RunCopyItemsEdit(new List<bc.NamedIntf_t>(sUserDataEditorClipboardItems), lList);
        }
        return true;
    }

    // The points of the active track's sub-selection that the last copy of them kept.
    static byte[] sUserDataEditorClipboardTrackpoints = new byte[0];

    /// <summary>
    /// The stored active track when it has a sub-selection, or null.
    /// </summary>
    static StoredTrack_t SubSelectedActiveTrack()
    {
        gdb.TrackId_t* lId = GetActiveDataInstance().ActiveTrackId();
        StoredTrack_t lStored = lId == null ? null : FindStoredTrack(lId);
        return lStored != null && GetActiveDataInstance().TrackHasSubSelection() ? lStored : null;
    }

    /// <summary>
    /// Keeps a copy of the points of the active track's sub-selection, for pasting into a track;
    /// false when there are none.
    /// </summary>
    internal static bool UserDataEditor_CopyTrackpoints()
    {
        StoredTrack_t lStored = SubSelectedActiveTrack();
        if (lStored == null)
        {
            return false;
        }
        uint lBegin = StoredTrackPointIndex(lStored, GetActiveDataInstance().TrackSubSelectionBegin());
        uint lEnd = StoredTrackPointIndex(lStored, GetActiveDataInstance().TrackSubSelectionEnd());
        sUserDataEditorClipboardTrackpoints = new byte[(lEnd - lBegin) * sizeof(gdb.Trackpoint_t)];
        Marshal.Copy((IntPtr)((byte*)lStored.mPoints + lBegin * sizeof(gdb.Trackpoint_t)), sUserDataEditorClipboardTrackpoints, 0, sUserDataEditorClipboardTrackpoints.Length);
        return lEnd > lBegin;
    }

    /// <summary>
    /// Puts the copied points into the active track: before its sub-selection, else at its end.
    /// </summary>
    internal static void UserDataEditor_PasteTrackpointsToActiveTrack()
    {
        gdb.TrackId_t* lId = GetActiveDataInstance().ActiveTrackId();
        StoredTrack_t lStored = lId == null ? null : FindStoredTrack(lId);
        if (lStored == null || sUserDataEditorClipboardTrackpoints.Length == 0)
        {
            return;
        }
        uint lIndex = SubSelectedActiveTrack() == null ? StoredTrackCount(lStored) : StoredTrackPointIndex(lStored, GetActiveDataInstance().TrackSubSelectionBegin());
        fixed (byte* lPoints = sUserDataEditorClipboardTrackpoints)
        {
            InsertStoredTrackPoints(lStored, lIndex, (gdb.Trackpoint_t*)lPoints, (uint)(sUserDataEditorClipboardTrackpoints.Length / sizeof(gdb.Trackpoint_t)));
        }
    }

    /// <summary>
    /// Stores a copy of each selected item in the selected list.
    /// </summary>
    internal static void UserDataEditor_DuplicateSelectedData()
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        List<bc.NamedIntf_t> lTags = SelectedStoredData();
        if (lList != null && lTags.Count > 0)
        {
            RunCopyItemsEdit(lTags, lList);
        }
    }

    // ---- properties and the map ----

    internal static void UserDataEditor_ShowProperties()
    {
        Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
    }

    /// <summary>
    /// The positions of a stored waypoint, of a stored route's points or of a stored track's points.
    /// </summary>
    static void AddStoredItemPositions(bc.NamedIntf_t aTag, List<bc.PositionTag_t> aPositions)
    {
        if (aTag is bc.WaypointTag_t lWaypoint)
        {
            gdb.Waypoint_t* lRecord = FindWaypoint(lWaypoint.Id);
            if (lRecord != null)
            {
                aPositions.Add(new bc.PositionTag_t(GetWaypointPosition2(lRecord)));
            }
        }
        else if (aTag is bc.RouteTag_t lRoute)
        {
            foreach (long lPoint in GetStoredRoutePoints(lRoute.Id))
            {
                AddStoredItemPositions(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lPoint), aPositions);
            }
        }
        else if (aTag is bc.TrackTag_t lTrack)
        {
            gdb.Track_t* lRecord = FindTrack(lTrack.Id);
            uint lCount = lRecord == null ? 0 : GetTrackFlags(lRecord);
            for (uint i = 0; i < lCount; i++)
            {
                aPositions.Add(new bc.PositionTag_t((geo.Position_t*)GetTrackPoint(lRecord, i)));
            }
        }
    }

    static void ShowStoredItemsOnMap(List<bc.NamedIntf_t> aTags, bool aZoom)
    {
        List<bc.PositionTag_t> lPositions = new List<bc.PositionTag_t>();
        foreach (bc.NamedIntf_t lTag in aTags)
        {
            AddStoredItemPositions(lTag, lPositions);
        }
        ShowPositionsOnMap(lPositions, aZoom);
    }

    internal static void UserDataEditor_ZoomToSelection()
    {
        ShowStoredItemsOnMap(SelectedStoredData(), true);
    }

    internal static void UserDataEditor_EnsureSelectionVisibleOnMap()
    {
        ShowStoredItemsOnMap(SelectedStoredData(), false);
    }

    /// <summary>
    /// Fits the map to the items of the selected library list or folder.
    /// </summary>
    internal static void UserDataEditor_ZoomToSelectedGroupData()
    {
        bc.DisplayGroup_t lGroup = GetSelection().SelectedDisplayGroup();
        if (sLibraryFolderDatabase == null)
        {
            return;
        }
        gfi.Database_t* lDatabase = GetDatabase(sLibraryFolderDatabase);
        if (lGroup is bc.ListTag_t lList)
        {
            ShowStoredItemsOnMap(FolderItemsOf(lDatabase, lList.ListId, false), true);
        }
        else if (lGroup is bc.ListFolderTag_t lFolder)
        {
            ShowStoredItemsOnMap(FolderItemsOf(lDatabase, lFolder.ListFolderId, true), true);
        }
    }
}
