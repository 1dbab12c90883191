// Stands in for the find engine's outlines of a result: the region of an area result and the
// trail segments of a named trail result, which the map draws around the selected result. The
// engine makes no result here, so a result has no region and no trail segments.

unsafe internal partial class Module1
{
    internal static geo.Region_t* FindResultRegion(fnd.ResultIntf_t* aResult) => null;

    internal static NativeStd.NativeMapObject* FindResultTrailSegments(fnd.ResultIntf_t* aResult) => null;
}
