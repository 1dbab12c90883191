// Stand-in for the native geographic engine's regions (geo.Region_t): the engine keeps a region's
// outline, which these sources don't hold, and caches its bounding box at +24 with a stale flag
// at +20. With no outline here, recomputing leaves the cached box as it is and marks it current.

unsafe internal partial class Module1
{
    /// <summary>
    /// Recomputes the region's cached bounding box (GetRegionBounds calls it while the box is stale).
    /// </summary>
    internal static void RecalculateRegionBounds(geo.Region_t* aRegion)
    {
        *(byte*)((byte*)aRegion + 20) = 0;
    }
}
