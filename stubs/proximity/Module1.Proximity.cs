// Stands in for the native engine's waypoint proximity index (the bounding box a waypoint's
// proximity alarm covers in the map database's spatial index), which these sources don't hold.

unsafe internal partial class Module1
{
    /// <summary>
    /// The proximity box of a waypoint for the engine's spatial index. The index is not here, so
    /// the box is handed back as it came: no area is covered.
    /// </summary>
    internal static MDB_bbox_type* GetWaypointProximityBox(gdb.WaypointProximityBoundingBoxFunctor_t* aThis, MDB_bbox_type* aBoundingBox, gdb.Waypoint_t* aWaypoint)
    {
        return aBoundingBox;
    }
}
