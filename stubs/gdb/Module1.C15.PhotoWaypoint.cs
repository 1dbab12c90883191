// Stands in for the native user database's store of a new geotagged photo waypoint, the kin of
// CreateWaypointAt/CreateVideoWaypointAt (stubs/gdb/Module1.L.UserData.cs): the photo waypoint is
// stored in the selected library list (stubs/gdb/Module1.PhotoWaypoints.cs), selected and active.

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores a new geotagged photo waypoint at the position, linked to the photo file, selected
    /// and active; false when the selected group is no library list that takes new data.
    /// </summary>
    internal static bool CreatePhotoWaypointAt(geo.Position_t* aPosition, string aPhotoPath)
    {
        bc.ListTag_t lList = GetSelection().SelectedDisplayGroup() as bc.ListTag_t;
        if (lList == null || !lList.CanCreateData || string.IsNullOrEmpty(aPhotoPath))
        {
            return false;
        }
        GetSelection().Set(StorePhotoWaypoint(lList, aPosition, aPhotoPath));
        return true;
    }
}
