// Stands in for the native map engine's product selection of the display collection: putting a
// map product of the product directory into the displays' selection. The engine holds no map
// products here (see Module1.F4.Map.cs), so no product is ever put into the selection.

unsafe internal partial class Module1
{
    /// <summary>
    /// Selects the product with the id for every display of the collection; aForce applies it
    /// even when the same product is already selected. The product directory holds no product,
    /// so nothing is selected and false comes back.
    /// </summary>
    internal static bool MapDisplayCollectionImpl_SelectProduct(bc.MapDisplayCollectionImpl_t* aCollection, uint aProductId, bool aForce)
    {
        return false;
    }
}
