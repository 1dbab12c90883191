// Stands in for the map product engine's list of the features a map product holds that the find
// engine can search: the point feature types and the area feature types of the product's data.
// No map product data is read here, so a product offers no searchable feature (only the
// always-searchable items of bc.FindController_t.TypeIsSupported remain).

unsafe internal partial class Module1
{
    internal static void CollectProductFindFeatures(uint aProductId, System.Collections.Generic.List<uint> aPointFeatures, System.Collections.Generic.List<uint> aAreaFeatures)
    {
    }
}
