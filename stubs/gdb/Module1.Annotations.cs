// Stands in for the native user data database's annotations (notes placed on the map). Like its
// waypoints (Module1.WaypointStore.cs), the database stand-in stores no annotation records: none is
// made.

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores a new annotation at the position, selected and ready to be named; false, as no
    /// record store is here.
    /// </summary>
    internal static bool CreateAnnotationAt(geo.Position_t* aPosition)
    {
        return false;
    }
}
