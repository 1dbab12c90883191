// Stands in for the native selection's Set(id) (gdb::Selection_t), whose indexes of selected
// waypoints, routes, tracks and overlays are part of the native database engine: the item selected
// by its id becomes the one item of the selection's containers (stubs/gdb/Module1.L.Selection.cs)
// and the active item of its kind (bc.ActiveData_t), as the engine's active data follows the
// selection.

unsafe internal partial class Module1
{
    /// <summary>
    /// Empties the selection's containers and puts the id alone into the one at aContainer.
    /// </summary>
    static void SelectOnly(bc.SelectionImpl_t* _This, int aContainer, void* aId)
    {
        EmptySelectionContainers(_This);
        InsertSelected(_This, aContainer, aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.RouteId_t* aId)
    {
        SelectOnly(_This, SelectedRoutes, aId);
        GetActiveDataInstance().SetActiveRoute(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.WaypointId_t* aId)
    {
        SelectOnly(_This, SelectedWaypoints, aId);
        GetActiveDataInstance().SetActiveWaypoint(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.TrackId_t* aId)
    {
        SelectOnly(_This, SelectedTracks, aId);
        GetActiveDataInstance().SetActiveTrack(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.KmlOverlayDataId_t* aId)
    {
        SelectOnly(_This, SelectedKmlOverlays, aId);
        GetActiveDataInstance().SetActiveKmlOverlayData(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.JnxOverlayDataId_t* aId)
    {
        SelectOnly(_This, SelectedJnxOverlays, aId);
        GetActiveDataInstance().SetActiveJnxOverlayData(aId);
    }
}
