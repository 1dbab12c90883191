// Stands in for the native selection's Set(id) (gdb::Selection_t), whose indexes of selected
// waypoints, routes, tracks and overlays are part of the native database engine. The stand-in
// keeps no selection index; the item selected by its id becomes the active item of its kind
// (bc.ActiveData_t), as the engine's active data follows the selection.

unsafe internal partial class Module1
{
    internal static void SelectById(bc.SelectionImpl_t* _This, Database.RouteId_t* aId)
    {
        GetActiveDataInstance().SetActiveRoute(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.WaypointId_t* aId)
    {
        GetActiveDataInstance().SetActiveWaypoint(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.TrackId_t* aId)
    {
        GetActiveDataInstance().SetActiveTrack(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.KmlOverlayDataId_t* aId)
    {
        GetActiveDataInstance().SetActiveKmlOverlayData(aId);
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.JnxOverlayDataId_t* aId)
    {
        GetActiveDataInstance().SetActiveJnxOverlayData(aId);
    }
}
