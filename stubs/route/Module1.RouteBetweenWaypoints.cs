// Stands in for the route engine's new route from a start waypoint to a destination, stored in a
// list (the empty route dialog's drop of two points). The engine's road routing is not here: the
// database stand-in stores a straight route with the two waypoints as its points.

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores a route from the start to the destination in the group; false when none was made
    /// (the group takes no new data).
    /// </summary>
    internal static bool CreateRouteBetweenWaypoints(gdb.WaypointId_t* aStart, gdb.WaypointId_t* aDestination, bc.DisplayGroup_t aGroup)
    {
        if (aStart == null || aDestination == null)
        {
            return false;
        }
        return StoreNewRoute(aGroup, new System.Collections.Generic.List<long> { (long)aStart, (long)aDestination }) != null;
    }
}
