// Stands in for the user database's store of a waypoint made from a find result (its name, symbol
// and position, in the current list): the database stand-in (stubs/gdb/Module1.WaypointStore.cs)
// stores a new waypoint at the result's position in the selected library list, which then takes
// the result's symbol (if it has one) and, through its tag, the result's name; no id comes back
// for a result without a position or when the selected group takes no new data.

unsafe internal partial class Module1
{
    /// <summary>
    /// The id of the waypoint stored for the result; null when none could be stored.
    /// </summary>
    internal static gdb.WaypointId_t* CreateWaypointFromFindResult(fnd.ResultIntf_t* aResult)
    {
        if (FindResultPosition(aResult) == null || !CreateWaypointAt(FindResultPosition(aResult)))
        {
            return null;
        }
        gdb.WaypointId_t* lId = (gdb.WaypointId_t*)sStoredWaypoints[sStoredWaypoints.Count - 1].Key;
        if (FindResultSymbolIndex(aResult) >= 0)
        {
            *GetWaypointSymbol(FindWaypoint(lId)) = (gdb.Symbol_t)FindResultSymbolIndex(aResult);
        }
        bc.WaypointTag_t.Waypoint(lId).Name = FindResultName(aResult);
        return lId;
    }
}
