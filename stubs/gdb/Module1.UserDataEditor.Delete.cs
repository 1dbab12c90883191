// Stands in for the native user data editor's delete and remove of the selected data (see
// Module1.UserDataEditor.cs): once the user confirms (the program's ConfirmSelectionDelete), the
// selected waypoints, routes, tracks and KML overlays are taken out of the database stand-in (and
// so out of every list); a remove takes them out of the selected library list only. The selection
// is emptied after either. The delete of the active track's selected points takes them out of the
// stored track (stubs/gdb/Module1.TrackStore.cs). BirdsEye overlays are not kept by the
// stand-in, so selected ones stay.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The tags of the selected waypoints, routes, tracks and KML overlays that the database
    /// stand-in stores.
    /// </summary>
    static List<bc.NamedIntf_t> SelectedStoredData()
    {
        bc.SelectionImpl_t* lSelection = StoreSelectionImpl();
        List<bc.NamedIntf_t> lTags = new List<bc.NamedIntf_t>();
        foreach (long lId in SelectedIds(lSelection, SelectedWaypoints))
        {
            if (FindWaypoint((gdb.WaypointId_t*)lId) != null)
            {
                lTags.Add(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)lId));
            }
        }
        foreach (long lId in SelectedIds(lSelection, SelectedRoutes))
        {
            if (FindRoute((gdb.RouteId_t*)lId) != null)
            {
                lTags.Add(bc.RouteTag_t.Route((gdb.RouteId_t*)lId));
            }
        }
        foreach (long lId in SelectedIds(lSelection, SelectedTracks))
        {
            if (FindTrack((gdb.TrackId_t*)lId) != null)
            {
                lTags.Add(bc.TrackTag_t.Track((gdb.TrackId_t*)lId));
            }
        }
        foreach (long lId in SelectedIds(lSelection, SelectedKmlOverlays))
        {
            if (FindKmlGroundOverlay((gdb.KmlOverlayDataId_t*)lId) != null)
            {
                lTags.Add(bc.KmlOverlayTag_t.Overlay((gdb.KmlOverlayDataId_t*)lId));
            }
        }
        return lTags;
    }

    /// <summary>
    /// Deletes the selected waypoints, routes, tracks and KML overlays from the database once the user
    /// confirms; false when nothing was deleted.
    /// </summary>
    internal static bool UserDataEditor_DeleteSelectedData()
    {
        List<bc.NamedIntf_t> lTags = SelectedStoredData();
        bool lSonar = false;
        foreach (bc.NamedIntf_t lTag in lTags)
        {
            lSonar |= lTag is bc.TrackTag_t lTrack && lTrack.SonarFilePath.Length > 0;
        }
        if (lTags.Count == 0 || !ConfirmSelectionDelete(false, lSonar))
        {
            return false;
        }
        ClearSelection(StoreSelectionImpl());
        EraseStoredItems(lTags);
        // the active items deleted are active no more
        bc.ActiveData_t lActiveData = GetActiveDataInstance();
        if (lActiveData.ActiveWaypointIsKnown() && FindWaypoint(lActiveData.ActiveWaypointId()) == null)
        {
            lActiveData.SetActiveWaypoint(null);
        }
        if (lActiveData.ActiveRouteIsKnown() && FindRoute(lActiveData.ActiveRouteId()) == null)
        {
            lActiveData.SetActiveRoute(null);
        }
        if (lActiveData.ActiveTrackIsKnown() && FindTrack(lActiveData.ActiveTrackId()) == null)
        {
            lActiveData.SetActiveTrack(null);
        }
        return true;
    }

    /// <summary>
    /// Takes the points of the active track's sub-selection out of the stored track.
    /// </summary>
    internal static void UserDataEditor_DeleteSelectedTrackData()
    {
        bc.ActiveData_t lActiveData = GetActiveDataInstance();
        StoredTrack_t lStored = SubSelectedActiveTrack();
        if (lStored == null)
        {
            return;
        }
        EraseStoredTrackPoints(lStored, StoredTrackPointIndex(lStored, lActiveData.TrackSubSelectionBegin()), StoredTrackPointIndex(lStored, lActiveData.TrackSubSelectionEnd()));
    }

    /// <summary>
    /// Takes the selected waypoints, routes and tracks out of the selected library list (they stay
    /// in the database) and tells the program of each (an update); false when nothing was removed.
    /// </summary>
    internal static bool UserDataEditor_RemoveSelectedData()
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        List<bc.NamedIntf_t> lTags = SelectedStoredData();
        if (lList == null || lTags.Count == 0)
        {
            return false;
        }
        ClearSelection(StoreSelectionImpl());
        foreach (bc.NamedIntf_t lTag in lTags)
        {
            RemoveItemFromList(lList.ListId, lTag);
            NotifyStoredItemUpdate(lTag);
        }
        return true;
    }
}
