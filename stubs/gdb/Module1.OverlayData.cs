// Stands in for the geographic database engine's parts that module1 reaches from the transfer,
// overlay and selection code: overlay data and map data destructors, waypoint map-id
// bookkeeping, the removal of overlays a device cannot take, the overlay manager's insert, the
// overlay status block, maneuvers and the multi-index links of the selection. The engine's
// storage is not in these sources; the stand-in database holds no overlays, maps or selection
// indexes, so there is nothing to remove, insert, link or release.

unsafe internal partial class Module1
{
    internal static void DestructJnxOverlayData(gdb.JnxOverlayData_t* aOverlay)
    {
    }

    internal static void UpdateWaypointMapIdIndex(gdb.Waypoint_t* aWaypoint)
    {
    }

    internal static void atwz(bc.UserDataObserver_t* aObserver)
    {
    }

    internal static void DestroyMap(gdb.Map_t* aMap)
    {
    }

    internal static void RemoveJnxOverlaysFromDatabase(gdb.Database_t* aDatabase)
    {
    }

    internal static void RemoveKmlOverlaysFromDatabase(gdb.Database_t* aDatabase)
    {
    }

    internal static void InsertOverlay(bc.OverlayManager_t aManager, gdb.Database_t* aDatabase, gdb.KmlOverlayData_t* aOverlay)
    {
    }

    internal static void LinkRouteNodeAt(boost.multi_index.detail.IndexA* aIndex, boost.multi_index.detail.MultiIndexNodeRi* aNode, boost.multi_index.detail.NodeValueA* aPosition)
    {
    }

    /// <summary>An overlay's status map: the stand-in keeps none, so it is an empty map.</summary>
    internal static NativeStd.MapContainer2* GetStatusBlock(gdb.JnxOverlayData_t* aOverlay)
    {
        if (sEmptyStatusMap == null)
        {
            sEmptyStatusMap = (NativeStd.MapContainer2*)NewZeroedBlock(32u);
        }
        return sEmptyStatusMap;
    }

    static NativeStd.MapContainer2* sEmptyStatusMap;

    /// <summary>The turn of a maneuver the route engine made: its first word.</summary>
    internal static gdb.Maneuver_t.Turn_t GetManeuverTurn(gdb.Maneuver_t* aManeuver) => *(gdb.Maneuver_t.Turn_t*)aManeuver;
}
