// Stands in for the native map engine's product directory and the display collection's product
// selection: listing the map products of the directory and putting one into the displays'
// selection. The engine holds no map products here (see Module1.DisplayCollection.cs), so none is listed and
// none is ever put into the selection.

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

    /// <summary>
    /// Adds to aProducts the map products of the product directory that can be shown, in the
    /// directory's order. The directory holds no product.
    /// </summary>
    internal static void CollectDirectoryProducts(System.Collections.Generic.List<System.IntPtr> aProducts)
    {
    }
}
