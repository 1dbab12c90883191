// Stands in for the route engine's new route from a start waypoint to a destination, stored in a
// list (the empty route dialog's drop of two points). The engine calculates no route and the
// database stand-in stores none, so no route is made.

unsafe internal partial class Module1
{
    /// <summary>
    /// Calculates a route from the start to the destination and stores it in the group; false when
    /// none was made (always here).
    /// </summary>
    internal static bool CreateRouteBetweenWaypoints(gdb.WaypointId_t* aStart, gdb.WaypointId_t* aDestination, bc.DisplayGroup_t aGroup) => false;
}
