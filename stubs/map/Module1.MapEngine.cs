// Stand-in for the native map engine's display layers, product views and renderers, whose code
// these sources don't hold: the parts of Module1 that tear those engine objects down. The engine
// objects here own nothing that the program handed them, so there is nothing to give back.

unsafe internal partial class Module1
{
    /// <summary>
    /// The engine's database display layer base destructor.
    /// </summary>
    internal static void DestructEngineGdbDisplayLayer(map.GdbDisplayLayer_t* aLayer)
    {
    }

    /// <summary>
    /// The engine's map area destructor (flag bit 0: free the area too). An area of the map
    /// products owns nothing the program handed it.
    /// </summary>
    internal static void* DestroyAreaInstance(mpl.Area_t* aArea, uint aFlags)
    {
        if ((aFlags & 1u) != 0u)
        {
            @delete(aArea);
        }
        return aArea;
    }

    /// <summary>
    /// The engine's DIB section is drawn into by the renderer, which is not here: it holds no
    /// pixels, so it is 0 by 0.
    /// </summary>
    internal static uint DibSectionWidth(gdi.DibSection_t* aDib) => 0u;

    internal static uint DibSectionHeight(gdi.DibSection_t* aDib) => 0u;

    /// <summary>
    /// The engine's display collection destructor.
    /// </summary>
    internal static void DestructEngineDisplayCollection(map.DisplayCollection_t* aCollection)
    {
    }

    /// <summary>
    /// The engine's display for a scale of the collection: the engine keeps no displays here.
    /// </summary>
    internal static map.DisplayIntf_t* GetEngineDisplayForScale(map.DisplayCollection_t* aCollection, map.ScaleIntf_t* aScale) => null;

    /// <summary>
    /// The engine's handling of a removed map product: no product views are kept here.
    /// </summary>
    internal static void HandleEngineProductRemoved(map.DisplayCollection_t* aCollection, uint* aProductId)
    {
    }

    /// <summary>
    /// The map product directory holds no installed products, so it has none of the given id.
    /// </summary>
    internal static bool ProductDirectoryHasProduct(tdb.ProductDir_t* aDirectory, uint aProductId) => false;

    /// <summary>
    /// The engine applies a layer's filters to its tiles; there are no tiles to filter here.
    /// </summary>
    internal static void ApplyLayerTileFilters(int aLayer, NativeStd.LayerFilterList* aIncluded, NativeStd.LayerFilterList* aExcluded, mpl.Filter_t* aFilter, map.TileType_t aTileType)
    {
    }

    /// <summary>
    /// The engine's tile descriptors own nothing the program handed them.
    /// </summary>
    internal static void DestroyTileDescriptorRange(map.TileDescriptor_t* aFirst, map.TileDescriptor_t* aLast, NativeStd.TileAllocator* aAllocator)
    {
    }

    /// <summary>
    /// The engine's release of a display layer's display data: none is kept here.
    /// </summary>
    internal static void ReleaseDisplayLayer(map.DisplayLayerIntf_t* aLayer)
    {
    }

    /// <summary>
    /// The engine draws a find result on the printed map; nothing is drawn here.
    /// </summary>
    internal static void ShowFindResult(bc.PrintLayerFindResults_t* aLayer, geo.Position_t* aPosition, NativeStd.NativeString* aText, NativeStd.NativeString* aDescription)
    {
    }

    internal static void ShowFindResult(bc.PrintLayerFindResults_t* aLayer, geo.Region_t* aRegion, NativeStd.NativeString* aText, NativeStd.NativeString* aDescription)
    {
    }

    /// <summary>
    /// The engine makes the print canvas's bitmap for the map extents; it makes none here, so
    /// the canvas holds no bitmap.
    /// </summary>
    internal static void CreateCanvasBitmap(bc.PrintCanvasImageBase_t* aCanvas, gdi.Rect_t* aExtents)
    {
    }

    /// <summary>
    /// The engine renders the map into the canvas's bitmap; there is no map to render here.
    /// </summary>
    internal static void RenderMapBitmap(bc.PrintCanvasMapImage_t* aCanvas, geo.Position_t* aCenter, gdi.Rect_t* aExtents, uint aZoomLevel)
    {
    }

    /// <summary>
    /// Whether the map products allow the map to be printed: a licence check, which refuses.
    /// </summary>
    internal static bool alwl(ref string aErrorMessage, ref string aCaption)
    {
        aCaption = GetResManager().GetString("Print Map");
        aErrorMessage = GetResManager().GetString("Map printing is restricted");
        return false;
    }
}
