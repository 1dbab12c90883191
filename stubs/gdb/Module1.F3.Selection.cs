// Stands in for the native selection's Set(id) (gdb::Selection_t), whose indexes of selected
// waypoints, routes, tracks and overlays are part of the native database engine. The stand-in
// keeps no selection, so selecting an item by its id changes nothing.

unsafe internal partial class Module1
{
    internal static void SelectById(bc.SelectionImpl_t* _This, Database.RouteId_t* aId)
    {
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.WaypointId_t* aId)
    {
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.TrackId_t* aId)
    {
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.KmlOverlayDataId_t* aId)
    {
    }

    internal static void SelectById(bc.SelectionImpl_t* _This, Database.JnxOverlayDataId_t* aId)
    {
    }
}
