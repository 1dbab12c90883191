// Stands in for the native geographic engine's regions made from drawn lines (geo.Region_t): the
// engine keeps a region's outline, which these sources don't hold (see Module1.RegionBounds.cs), so
// no region is made from a polyline and none grows with more points.

unsafe internal partial class Module1
{
    /// <summary>
    /// The region enclosed by a drawn polyline, to be freed with @delete; null, as the engine
    /// that keeps outlines is not here.
    /// </summary>
    internal static geo.Region_t* CreateRegionFromPolyline(geo.Polyline_t* aPolyline)
    {
        return null;
    }

    /// <summary>
    /// Adds the points of a polyline to the region's outline; false, nothing is added.
    /// </summary>
    internal static bool AppendPolylineToRegion(geo.Region_t* aRegion, geo.Polyline_t* aPolyline)
    {
        return false;
    }
}
