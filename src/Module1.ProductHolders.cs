// Module1.ProductHolders.cs: the map display collection's product selection and view manager
// holders, the renderer and tile holders, and the containers behind them.

unsafe internal partial class Module1
{
    // A product selection keeps the selected product in its first word; the holder keeps the
    // selection in its first word.

    internal static tdb.ProductSelection_t* GetHeldProductSelection(Globals.ProductSelectionHolder* aHolder) => *(tdb.ProductSelection_t**)aHolder;

    /// <summary>
    /// True when the selection holds a product.
    /// </summary>
    internal static bool SelectionHoldsProduct(tdb.ProductSelection_t* aSelection) => aSelection != null && *(int*)aSelection != 0;

    internal static tdb.Product_t* ReadSelectionProduct(tdb.ProductSelection_t* aSelection) => *(tdb.Product_t**)aSelection;

    /// <summary>
    /// The selection's destructor: the product it refers to belongs to the product directory, so
    /// nothing is released.
    /// </summary>
    internal static void DestructProductSelection(tdb.ProductSelection_t* aSelection)
    {
    }

    // The pending product id: the id at 0, the pending flag at 4.
    internal static uint* GetFlagStateValue(Globals.FlagState* aState) => (uint*)aState;

    // The owning pointers of the view manager and the renderer: the object in the first word.

    internal static void DestructViewManagerStorage(NativeStd.ProductViewManagerStorage* aStorage) => @delete(*(void**)aStorage);

    internal static void ReplaceViewManagerPointer(NativeStd.ProductViewManagerStorage* aStorage, map.ProductViewManager_t* aManager)
    {
        if (*(map.ProductViewManager_t**)aStorage != aManager)
        {
            @delete(*(void**)aStorage);
        }
        *(map.ProductViewManager_t**)aStorage = aManager;
    }

    internal static void DestructRendererStorage(NativeStd.RendererStorage* aStorage) => @delete(*(void**)aStorage);

    internal static void ReplaceRendererPointer(NativeStd.RendererStorage* aStorage, map.MapRendererIntf_t* aRenderer)
    {
        if (*(map.MapRendererIntf_t**)aStorage != aRenderer)
        {
            @delete(*(void**)aStorage);
        }
        *(map.MapRendererIntf_t**)aStorage = aRenderer;
    }

    // The container bases' destructors free the containers' proxies.
    internal static void FreeContainerDataProxy(NativeStd.ContainerData* aContainer) => FreeContainerProxy(aContainer);

    internal static void FreeNodeBaseProxy(NativeStd.NodeBase* aContainer) => FreeContainerProxy(aContainer);

    internal static void FreeRendererNodeBaseProxy(NativeStd.RendererNodeBase* aContainer) => FreeContainerProxy(aContainer);

    internal static void FreePathVectorProxy(NativeStd.PathVectorProxy* aContainer) => FreeContainerProxy(aContainer);

    /// <summary>
    /// The head node of the set of selection listeners (value 4 bytes: nodes of 20, nil flag at 17).
    /// </summary>
    internal static NativeStd.NodeTree._Node* CreateContainerDataHeadNode(NativeStd.ContainerData* aSet) => (NativeStd.NodeTree._Node*)NewTreeHead(20u, 17);

    // The tile holder keeps a referenced tile after its table pointer.

    internal static void ReleaseTileReference(map.Tile_t* aTile) => ReleaseReference(aTile);

    internal static void AddHeldTileReference(Globals.TilePointerHolder* aHolder)
    {
        map.Tile_t* lTile = *(map.Tile_t**)((byte*)aHolder + 4);
        if (lTile != null)
        {
            AddReference((Globals.RefCounter_t*)lTile);
        }
    }

    internal static map.TileDescriptor_t* AllocateTileDescriptorElements(uint aCount, map.TileDescriptor_t* aType) => (map.TileDescriptor_t*)AllocateElements(aCount, 120u);
}
