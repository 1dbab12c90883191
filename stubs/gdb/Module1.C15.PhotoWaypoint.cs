// Stands in for the native user database's store of a new geotagged photo waypoint, the kin of
// CreateWaypointAt/CreateVideoWaypointAt (stubs/gdb/Module1.L.UserData.cs): the database
// stand-in stores no waypoint records, so the photo waypoint is not made.

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores a new geotagged photo waypoint at the position, linked to the photo file, selected
    /// and active; no waypoint record is stored here, so none is made.
    /// </summary>
    internal static bool CreatePhotoWaypointAt(geo.Position_t* aPosition, string aPhotoPath) => false;
}
