// Stands in for the user database's store of a waypoint made from a find result (its name, symbol
// and position, in the current list). The database stand-in stores no waypoints
// (stubs/gdb/Module1.L.UserData.cs), so no list takes one and no waypoint id comes back.

unsafe internal partial class Module1
{
    /// <summary>
    /// The id of the waypoint stored for the result; none is stored here.
    /// </summary>
    internal static gdb.WaypointId_t* CreateWaypointFromFindResult(fnd.ResultIntf_t* aResult) => null;
}
