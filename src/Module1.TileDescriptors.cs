/*
 * Helpers that read and write fixed byte offsets inside native map, layer, canvas, tile and path
 * structures, storing every pointer as a 4-byte int. Managed objects, a display collection and a
 * Control, are reached from native slots through GCHandles. DisposeDisplayCollection sets the
 * collection target to null without freeing the handle, and the notification helpers test for that
 * null before forwarding. Holders for product selections, view managers, renderers and tiles
 * either overwrite, replace (destroying or releasing the old pointer) or take their stored
 * pointer. The tile-descriptor and path vectors share one layout, with the allocator at byte 8 and
 * the first, last and capacity-end pointers at 12, 16 and 20, and their checked iterators reject
 * stepping or dereferencing at or past the last element.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

unsafe partial class Module1
{
    /// <summary>
    /// Only the first 4 bytes of the selection are zeroed and the rest is left as is.
    /// HandleProductRemoved calls this when the selected product is the one being removed.
    /// </summary>
    internal static void ClearProductSelection(tdb.ProductSelection_t* a)
    {
        *(int*)a = 0;
    }

    internal static void ResetContainerProxy(NativeStd.ContainerProxy* a)
    {
        FreeContainerDataProxy((NativeStd.ContainerData*)a);
    }

    internal static map.GeoScaleIntf_t* GetGeoScaleInterface(map.DisplayCollection_t* a)
    {
        // a - 4 + 100 is a + 96, four bytes before the scale collection that GetScaleCollection
        // returns at a + 100. Both results are interior pointers into the same display collection,
        // not copies.
        map.GeoScaleIntf_t* b = (map.GeoScaleIntf_t*)((byte*)a - 4 + 100);
        return b;
    }

    internal static map.ScaleCollection_t* GetScaleCollection(map.DisplayCollection_t* a)
    {
        map.ScaleCollection_t* b = (map.ScaleCollection_t*)((byte*)a + 100);
        return b;
    }

    internal static void ResetProductViewManagerHolder(Globals.ProductViewManagerHolder* a)
    {
        DestructViewManagerStorage((NativeStd.ProductViewManagerStorage*)a);
    }

    internal static void ResetProductSelectionHolder(Globals.ProductSelectionHolder* a)
    {
        ReleaseProductSelectionPointer((NativeStd.ProductSelectionStorage*)a);
    }

    internal static void DisposeDisplayCollection(bc.MapDisplayCollectionImpl_t* a)
    {
        // The view manager holder at byte 264 is emptied first, through ReplaceViewManagerPointer.
        // This runs before the base part is destructed.
        AssignProductViewManager((Globals.ProductViewManagerHolder*)((byte*)a + 264), null);
        // The GCHandle at byte 260 is retargeted to null, not freed. NotifySetMapViews and
        // NotifyMasterChanged can therefore still convert the slot and see a null target, so they
        // skip their callbacks.
        SetGcHandleTarget((CollectionHandle*)((byte*)a + 260), null);
        // The engine base part at offset 0 is destructed last, after both fields above have been
        // cleared.
        DestructEngineDisplayCollection((map.DisplayCollection_t*)a);
    }

    internal static void NotifyMasterChanged(bc.MapDisplayCollectionImpl_t* a, map.GeoScaleIntf_t* aMaster)
    {
        // Here a points 252 bytes into the object. a - 252 is the object start, and a - 252 + 260
        // reaches the handle slot at object offset 260. A null target, as left by
        // DisposeDisplayCollection, makes the call a no-op.
        if (TryGetCollectionTarget((CollectionHandle*)((byte*)a - 252 + 260)) != null)
        {
            // aMaster is reinterpreted as a ScaleIntf_t pointer and mapped to an engine display
            // through the base collection at a - 252. OnMasterChanged receives that result.
            GetCollectionTarget((CollectionHandle*)((byte*)a - 252 + 260))
                .OnMasterChanged(GetEngineDisplayForScale((map.DisplayCollection_t*)((byte*)a - 252), (map.ScaleIntf_t*)aMaster));
        }
    }

    internal static void NotifySetMapViews(bc.MapDisplayCollectionImpl_t* a, byte aMapViewMask)
    {
        // Unlike NotifyMasterChanged, a is the object start here, so the handle is at a + 260
        // directly. The mask is forwarded unchanged.
        if (TryGetCollectionTarget((CollectionHandle*)((byte*)a + 260)) != null)
        {
            GetCollectionTarget((CollectionHandle*)((byte*)a + 260)).OnSetMapViews(aMapViewMask);
        }
    }

    /// <summary>
    /// Here a points 16 bytes into the implementation object; the selection holder is at object
    /// offset 268 and the base collection at offset 0. The base collection's own handler of the
    /// removal takes the same pointer, 16 bytes into the object.
    /// </summary>
    internal static void HandleProductRemoved(bc.MapDisplayCollectionImpl_t* a, uint* aProductId)
    {
        // a - 16 + 268 is a + 252. The selection is cleared only when the holder reports a product
        // and the low 16 bits of that product's int at byte 156 equal the removed id read as an
        // int. For example, a stored field of 7 matches a removed id of 7.
        if (SelectionHoldsProduct(GetHeldProductSelection((Globals.ProductSelectionHolder*)((byte*)a - 16 + 268)))
            && GetProductIdLowBits(ReadSelectionProduct(GetHeldProductSelection((Globals.ProductSelectionHolder*)((byte*)a - 16 + 268)))) == *(int*)aProductId)
        {
            ClearProductSelection(GetHeldProductSelection((Globals.ProductSelectionHolder*)((byte*)a - 16 + 268)));
        }
        // The base handler runs in every case, after the selection check, with the same pointer a.
        HandleEngineProductRemoved((map.DisplayCollection_t*)a, aProductId);
    }

    internal static void ApplyPendingProductSelection(bc.MapDisplayCollectionImpl_t* a)
    {
        // The FlagState at object offset 272 (a + 256) keeps the pending id in its first 4 bytes
        // and a set byte at offset 4. If the product directory lacks that id, nothing is cleared,
        // so a later call can try again.
        if (HasFlagSet((Globals.FlagState*)((byte*)a - 16 + 272))
            && ProductDirectoryHasProduct(GetProductDirectory(), (uint)(*(int*)GetFlagStateValue((Globals.FlagState*)((byte*)a - 16 + 272)))))
        {
            // SelectProduct is called with true, and the pending state is cleared only after it
            // returns. No null check is made on the collection target here, unlike the
            // notification helpers.
            GetCollectionTarget((CollectionHandle*)((byte*)a - 16 + 260))
                .SelectProduct((uint)(*(int*)GetFlagStateValue((Globals.FlagState*)((byte*)a - 16 + 272))), true);
            ClearPendingSelection((Globals.FlagState*)((byte*)a - 16 + 272));
        }
    }

    /// <summary>
    /// Only the set byte at offset 4 is reset. The id in the first 4 bytes stays until
    /// SetPendingValue overwrites it.
    /// </summary>
    internal static void ClearPendingSelection(Globals.FlagState* a)
    {
        *(sbyte*)((byte*)a + 4) = 0;
    }

    internal static CollectionHandle* CreateGcHandle(CollectionHandle* a, bc.MapDisplayCollection_t t)
    {
        // GCHandle.Alloc with the default Normal type keeps t reachable until FreeGcHandle runs.
        // The handle value is then written into the slot as a 4-byte int.
        IntPtr b = (IntPtr)GCHandle.Alloc((object)t);
        *(int*)a = (int)b.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    internal static void FreeGcHandle(CollectionHandle* a)
    {
        // The slot must hold a live handle. Converting a zero IntPtr to GCHandle throws
        // InvalidOperationException, which is also why the slot is zeroed after Free.
        IntPtr t = new IntPtr(*(int*)a);
        GCHandle b = (GCHandle)t;
        b.Free();
        *(int*)a = 0;
    }

    [DebuggerStepThrough]
    internal static CollectionHandle* SetGcHandleTarget(CollectionHandle* a, bc.MapDisplayCollection_t t)
    {
        // The handle value in the slot stays the same and only its target changes. Passing null is
        // how DisposeDisplayCollection detaches the managed collection.
        IntPtr b = new IntPtr(*(int*)a);
        GCHandle c = (GCHandle)b;
        c.Target = (object)t;
        return a;
    }

    internal static bc.MapDisplayCollection_t TryGetCollectionTarget(CollectionHandle* a)
    {
        IntPtr t = new IntPtr(*(int*)a);
        GCHandle b = (GCHandle)t;
        // Returns null when the target was set to null by SetGcHandleTarget. Callers test this
        // before using GetCollectionTarget.
        return (bc.MapDisplayCollection_t)b.Target;
    }

    /// <summary>
    /// This performs the same lookup as TryGetCollectionTarget, and callers call methods on its
    /// result directly.
    /// </summary>
    internal static bc.MapDisplayCollection_t GetCollectionTarget(CollectionHandle* a)
    {
        IntPtr t = new IntPtr(*(int*)a);
        GCHandle b = (GCHandle)t;
        return (bc.MapDisplayCollection_t)b.Target;
    }

    internal static Globals.ProductViewManagerHolder* SetProductViewManager(Globals.ProductViewManagerHolder* a, map.ProductViewManager_t* aPtr)
    {
        // The new pointer is stored without touching the old one. AssignProductViewManager is the
        // variant that goes through ReplaceViewManagerPointer instead.
        SetViewManagerPointer((NativeStd.ProductViewManagerStorage*)a, aPtr);
        return a;
    }

    internal static map.ProductViewManager_t* GetProductViewManager(Globals.ProductViewManagerHolder* a)
    {
        map.ProductViewManager_t* b;
        b = GetViewManagerPointer((NativeStd.ProductViewManagerStorage*)a);
        return b;
    }

    internal static void AssignProductViewManager(Globals.ProductViewManagerHolder* a, map.ProductViewManager_t* aPtr)
    {
        ReplaceViewManagerPointer((NativeStd.ProductViewManagerStorage*)a, aPtr);
    }

    internal static Globals.ProductSelectionHolder* SetProductSelection(Globals.ProductSelectionHolder* a, tdb.ProductSelection_t* aPtr)
    {
        // This overwrites the slot without destroying the previous selection.
        // AssignProductSelection destroys the old one.
        SetSelectionPointer((NativeStd.ProductSelectionStorage*)a, aPtr);
        return a;
    }

    internal static void AssignProductSelection(Globals.ProductSelectionHolder* a, tdb.ProductSelection_t* aPtr)
    {
        ReplaceSelectionPointer((NativeStd.ProductSelectionStorage*)a, aPtr);
    }

    internal static void ReleaseProductSelectionPointer(NativeStd.ProductSelectionStorage* a)
    {
        tdb.ProductSelection_t* _Ptr;
        // The slot is read as a 4-byte address. A null address skips destruction. The slot is not
        // zeroed afterwards, so it still holds the freed address.
        _Ptr = (tdb.ProductSelection_t*)*(int*)a;
        if (_Ptr != null)
        {
            // Passing 1 runs the destructor and also deletes the memory.
            DestroyProductSelection(_Ptr, 1u);
        }
    }

    /// <summary>
    /// This forwards through DestroyNodeHead, DestroyNodeTree and DestroyNodeHeader down to
    /// FreeNodeBaseProxy, reinterpreting the same pointer at each step.
    /// </summary>
    internal static void DestroyNodeList(NativeStd.NodeList* a)
    {
        DestroyNodeHead((NativeStd.NodeHead*)a);
    }

    internal static void* DestroyProductSelection(tdb.ProductSelection_t* a, uint b)
    {
        // The destructor always runs. Bit 0 of b decides whether the memory is deleted as well.
        // Every caller here passes 1, and the same address is returned either way.
        DestructProductSelection(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        void* c = (void*)a;
        return c;
    }

    internal static void DestroyNodeHead(NativeStd.NodeHead* a)
    {
        DestroyNodeTree((NativeStd.NodeTree*)a);
    }

    internal static void DestroyNodeTree(NativeStd.NodeTree* a)
    {
        DestroyNodeHeader((NativeStd.NodeHeader*)a);
    }

    internal static void DestroyNodeHeader(NativeStd.NodeHeader* a)
    {
        FreeNodeBaseProxy((NativeStd.NodeBase*)a);
    }

    internal static NativeStd.NativeValue* PassThroughNodeHandle(NativeStd.NativeValue* a)
    {
        return a;
    }

    internal static NativeStd.ProductViewManagerStorage* SetViewManagerPointer(NativeStd.ProductViewManagerStorage* a, map.ProductViewManager_t* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static map.ProductViewManager_t* GetViewManagerPointer(NativeStd.ProductViewManagerStorage* a)
    {
        map.ProductViewManager_t* b;
        b = (map.ProductViewManager_t*)*(int*)a;
        return b;
    }

    internal static NativeStd.ProductSelectionStorage* SetSelectionPointer(NativeStd.ProductSelectionStorage* a, tdb.ProductSelection_t* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static void ReplaceSelectionPointer(NativeStd.ProductSelectionStorage* a, tdb.ProductSelection_t* _Ptr)
    {
        // When the new pointer equals the stored one, nothing is destroyed, so reassigning the
        // current selection keeps it alive. Assigning null destroys the old selection and leaves
        // the slot at zero.
        if ((int)_Ptr != *(int*)a)
        {
            tdb.ProductSelection_t* _Old;
            _Old = (tdb.ProductSelection_t*)*(int*)a;
            if (_Old != null)
            {
                DestroyProductSelection(_Old, 1u);
            }
        }
        *(int*)a = (int)_Ptr;
    }

    internal static void InitializeContainerData(NativeStd.ContainerData* a)
    {
        // This builds an empty tree. The head node is stored at byte 24 and its nil flag is set to
        // 1. The head, left and right slots all receive the head's own address, and the element
        // count at byte 28 becomes zero.
        var head = CreateContainerDataHeadNode(a);
        *(int*)((byte*)a + 24) = (int)head;
        *GetNilFlagAddress(head) = 1;
        *(int*)GetHeadSlot(a) = *(int*)((byte*)a + 24);
        *(int*)GetHeadLeftSlot(a) = *(int*)((byte*)a + 24);
        *(int*)GetHeadRightSlot(a) = *(int*)((byte*)a + 24);
        *(int*)((byte*)a + 28) = 0;
    }

    internal static void InitNodePointer(NativeStd.NodeInitializer* a, NativeStd.NodeTree._Node** _Ptr)
    {
        // InitNodePointer ignores the initializer a, and its placeholder does nothing for a
        // node-pointer element.
        NodeInitPlaceholder(_Ptr);
    }

    internal static void InsertNodeWithValue(NativeStd.NodeInitializer* a, NativeStd.NodeTree._Node** _Ptr, NativeStd.NodeTree._Node** _Val)
    {
        // The initializer a is ignored. The copy goes straight to placement allocation at _Ptr.
        AllocateNodeAndCopy(_Ptr, _Val);
    }

    internal static void NodeInitPlaceholder(NativeStd.NodeTree._Node** _Ptr)
    {
    }

    internal static NativeStd.NodeInitializer* ResolveNodeInitializer(NativeStd.NodeInitializer* a, NativeStd.NativeValue* b)
    {
        return a;
    }

    internal static NativeStd.NodeIteratorBase* ResolveIteratorBase(NativeStd.NodeIteratorBase* a, NativeStd.NativeValue* b)
    {
        return a;
    }

    internal static void AllocateNodeAndCopy(NativeStd.NodeTree._Node** _Ptr, NativeStd.NodeTree._Node** _Val)
    {
        NativeStd.NodeTree._Node** node;
        // This is a placement allocation of 4 bytes at _Ptr. When the result is non-null, the
        // single pointer value in _Val is copied into it.
        node = (NativeStd.NodeTree._Node**)PlacementAllocate(4u, (void*)_Ptr);
        if (node != null)
        {
            *(int*)node = *(int*)_Val;
        }
    }

    internal static NativeStd.AllocatorHolder* ResolveAllocatorHelper(NativeStd.AllocatorHolder* a, NativeStd.NativeValue* b)
    {
        return a;
    }

    internal static ushort GetProductLowWord(uint aProductId)
    {
        ushort p;
        // Masks to the low 16 bits. For example, 0x00012345 gives 0x2345.
        p = (ushort)(aProductId & 65535u);
        return p;
    }

    internal static ushort GetProductIdLowBits(tdb.Product_t* a)
    {
        ushort b;
        // The product's id field is the 32-bit int at byte 156, and only its low word is returned.
        b = GetProductLowWord((uint)(*(int*)((byte*)a + 156)));
        return b;
    }

    /// <summary>
    /// The value goes into the first 4 bytes and the set byte at offset 4 becomes 1.
    /// ClearPendingSelection undoes only that byte.
    /// </summary>
    internal static void SetPendingValue(Globals.FlagState* a, uint* aValue)
    {
        *(int*)a = *(int*)aValue;
        *(sbyte*)((byte*)a + 4) = 1;
    }

    internal static Globals.CreditBalance* AssignPendingValue(Globals.CreditBalance* a, uint* rhs)
    {
        // The balance is written with the same layout as FlagState, value first and then the set
        // byte.
        SetPendingValue((Globals.FlagState*)a, rhs);
        return a;
    }

    internal static map.GeoProjectorIntf_t* GetScaleProjector(map.Scale_t* a)
    {
        map.GeoProjectorIntf_t* b;
        // The projector storage starts at byte 12 of the scale. GetProjectorPointer reads the
        // pointer from its first 4 bytes.
        b = GetGeoProjectorFromStorage((Globals.ProjectorStorage*)((byte*)a + 12));
        return b;
    }

    internal static void DrawLayerAtPosition(bc.MapDisplayLayer_t* a, geo.Position_t* b, Globals.LegendItem* c)
    {
    }

    internal static void DrawLayerInCircle(bc.MapDisplayLayer_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* d)
    {
    }

    /// <summary>
    /// The byte at 384 drives both this and GetLayerPriority's sibling, GetLayerRenderPhase.
    /// Nonzero gives priority 5 and phase 1, while zero gives priority 0 and phase 0.
    /// </summary>
    internal static int GetLayerPriority(bc.MapDisplayLayer_t* a)
    {
        int result;
        int use_2d;
        use_2d = *((byte*)a + 384);

        if (use_2d != 0)
            result = 5;
        else
            result = 0;

        return result;
    }

    internal static map.RenderPhase_t GetLayerRenderPhase(bc.MapDisplayLayer_t* a)
    {
        map.RenderPhase_t result;
        if (*((byte*)a + 384) != 0)
            result = (map.RenderPhase_t)1;
        else
            result = (map.RenderPhase_t)0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCanvasReady(bc.PrintCanvas_t* a)
    {
        // Always true; the canvas is not inspected.
        bool result = true;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCanvasPrintable(bc.PrintCanvas_t* a)
    {
        bool result = true;
        return result;
    }

    internal static gdi.GdiPlusRenderer_t* GetCanvasRenderer(bc.PrintCanvas_t* a)
    {
        // Reads the renderer pointer at byte 4 of the canvas without taking ownership.
        // GetPrintRenderer reads the same field.
        gdi.GdiPlusRenderer_t* b = (gdi.GdiPlusRenderer_t*)*(int*)((byte*)a + 4);
        return b;
    }

    internal static gdi.GdiPlusRenderer_t* GetPrintRenderer(bc.PrintCanvas_t* a)
    {
        gdi.GdiPlusRenderer_t* b = (gdi.GdiPlusRenderer_t*)*(int*)((byte*)a + 4);
        return b;
    }

    internal static void ResetPrintCanvas(bc.PrintCanvas_t* a)
    {
    }

    internal static gdi.Size_t* InitializeCanvasSize(bc.PrintCanvas_t* a, gdi.Size_t* b)
    {
        // The canvas a is ignored. Only b is zeroed through ZeroSize and returned.
        ZeroSize(b);
        return b;
    }

    internal static gdi.Rect_t* InitializeCanvasRect(bc.PrintCanvas_t* a, gdi.Rect_t* b)
    {
        ZeroRect(b);
        return b;
    }

    internal static void ClearCanvasRect(bc.PrintCanvas_t* a, gdi.Rect_t* b)
    {
    }

    internal static void RefreshLayerFilters(bc.MapDisplayLayer_t* a)
    {
        // Here a points 4 bytes into the layer, so every a - 4 + n is offset n from the layer
        // start. The call receives the int at 152, the filter lists at 300 and 324, the filter at
        // 348, and the tile type stored as an int at 388.
        ApplyLayerTileFilters(*(int*)((byte*)a - 4 + 152),
            (NativeStd.LayerFilterList*)((byte*)a - 4 + 300),
            (NativeStd.LayerFilterList*)((byte*)a - 4 + 324),
            (mpl.Filter_t*)((byte*)a - 4 + 348),
            (map.TileType_t)(*(int*)((byte*)a - 4 + 388)));
    }

    internal static void UpdateLayerFilters(bc.MapDisplayLayer_t* a)
    {
        // Passes exactly the same arguments as RefreshLayerFilters.
        ApplyLayerTileFilters(*(int*)((byte*)a - 4 + 152),
            (NativeStd.LayerFilterList*)((byte*)a - 4 + 300),
            (NativeStd.LayerFilterList*)((byte*)a - 4 + 324),
            (mpl.Filter_t*)((byte*)a - 4 + 348),
            (map.TileType_t)(*(int*)((byte*)a - 4 + 388)));
    }

    internal static void ReleaseRendererPointer(Globals.RendererHolder* a)
    {
        DestructRendererStorage((NativeStd.RendererStorage*)a);
    }

    internal static map.Tile_t* GetTilePointer(Globals.TilePointerHolder* a)
    {
        map.Tile_t* b;
        // The tile pointer sits at byte 4 of the holder. Reading it leaves the reference count
        // unchanged.
        b = (map.Tile_t*)*(int*)((byte*)a + 4);
        return b;
    }

    internal static void SetTilePointer(Globals.TilePointerHolder* a, map.Tile_t* aPointee)
    {
        // Storing the pointer already held does nothing, so no reference is released or added
        // twice.
        if (*(int*)((byte*)a + 4) != (int)aPointee)
        {
            if (*(int*)((byte*)a + 4) != 0)
            {
                // The old tile's reference is released before the slot is overwritten. A zero slot
                // skips the release.
                ReleaseTileReference((map.Tile_t*)*(int*)((byte*)a + 4));
            }
            *(int*)((byte*)a + 4) = (int)aPointee;
            // The new pointer is stored first, so AddHeldTileReference reads it from the holder
            // rather than from aPointee.
            AddHeldTileReference(a);
        }
    }

    internal static NativeStd.TileIteratorRange* CreateDescriptorRangeBegin(NativeStd.TileDescriptorVector* a, NativeStd.TileIteratorRange* b)
    {
        // The begin iterator points at the first element (byte 12). CreateDescriptorRangeEnd uses
        // the last pointer at byte 16. Both are bound to the vector for range checking.
        CreateTileIteratorAt(b, (map.TileDescriptor_t*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
        return b;
    }

    internal static NativeStd.TileIteratorRange* CreateDescriptorRangeEnd(NativeStd.TileDescriptorVector* a, NativeStd.TileIteratorRange* b)
    {
        CreateTileIteratorAt(b, (map.TileDescriptor_t*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)a);
        return b;
    }

    internal static map.TileDescriptor_t* GetCurrentTileDescriptor(NativeStd.TileIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        // The position must be strictly below the container's last pointer at byte 16.
        // Dereferencing the end iterator therefore goes to _invalid_parameter_noinfo, as does an
        // iterator with no container.
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        map.TileDescriptor_t* _Ptr;
        _Ptr = (map.TileDescriptor_t*)*(int*)((byte*)a + 4);
        return _Ptr;
    }

    internal static map.TileDescriptor_t* GetTileDescriptorAt(NativeStd.TileIterator* a)
    {
        map.TileDescriptor_t* b = GetCurrentTileDescriptor(a);
        return b;
    }

    internal static NativeStd.TileIterator* AdvanceTileIterator(NativeStd.TileIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        // The same end check as dereferencing applies, so an iterator already at the end cannot be
        // advanced.
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 120;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTileIteratorNotEqual(NativeStd.TileIterator* a, NativeStd.TileIterator* _Right)
    {
        bool conditionalResult8;
        int conditionalResult9;
        // This is the negation of IsTileIteratorEqual, so the same container checks run first.
        if (!IsTileIteratorEqual(a, _Right))
            conditionalResult9 = 1;
        else
            conditionalResult9 = 0;
        conditionalResult8 = conditionalResult9 != 0;
        return conditionalResult8;
    }

    internal static map.MapRendererIntf_t* GetRendererInterface(Globals.RendererHolder* a)
    {
        map.MapRendererIntf_t* b;
        // TakeRendererPointer zeroes the storage, so after this call the holder is empty and a
        // second call returns null. GetMapRendererPointer reads the pointer without clearing it.
        b = TakeRendererPointer((NativeStd.RendererStorage*)a);
        return b;
    }

    internal static void SetRendererInterface(Globals.RendererHolder* a, map.MapRendererIntf_t* aPtr)
    {
        ReplaceRendererPointer((NativeStd.RendererStorage*)a, aPtr);
    }

    internal static void ReleaseRendererNode(NativeStd.RendererNode* a)
    {
        FreeRendererNodeBaseProxy((NativeStd.RendererNodeBase*)a);
    }

    internal static NativeStd.TileAllocator* GetAllocatorSelf(NativeStd.TileAllocator* a)
    {
        return a;
    }

    internal static NativeStd.TileAllocator* AssignAllocator(NativeStd.TileAllocator* a, NativeStd.TileAllocator* b)
    {
        // Nothing is copied from b; a is returned as is.
        return a;
    }

    internal static NativeStd.NativeCopyableEntry* PassThroughResourceHandle(NativeStd.NativeCopyableEntry* a)
    {
        return a;
    }

    internal static map.GeoProjectorIntf_t* GetGeoProjectorFromStorage(Globals.ProjectorStorage* a)
    {
        map.GeoProjectorIntf_t* b;
        b = GetProjectorPointer((NativeStd.ProjectorHolder*)a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReserveTileDescriptors(NativeStd.TileDescriptorVector* a, uint _Capacity)
    {
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
        bool result;
        if (_Capacity == 0u)
            result = false;
        else
        {
            // GetTileCapacity is a fixed count from GetMaxAllocationSize. A larger request goes to
            // ThrowLengthError instead of allocating.
            if (GetTileCapacity(a) < _Capacity)
                ThrowLengthError();
            else
            {
                *(int*)((byte*)a + 12) = (int)AllocateTileDescriptors((NativeStd.TileAllocator*)((byte*)a + 8), _Capacity);
                *(int*)((byte*)a + 16) = *(int*)((byte*)a + 12);
                *(int*)((byte*)a + 20) = *(int*)((byte*)a + 12) + (int)_Capacity * 120;
            }
            // The result is true for any non-zero capacity that reaches this point.
            result = true;
        }
        return result;
    }

    internal static void ReleaseTileDescriptors(NativeStd.TileDescriptorVector* a)
    {
        // An empty vector with a zero first pointer skips destruction and deallocation, but its
        // pointers are still zeroed below.
        if (*(int*)((byte*)a + 12) != 0)
        {
            // Only the built elements from first to last are destroyed. The allocated count is
            // (end - first) / 120, for example 360 bytes gives 3.
            DestroyTileRange(a, (map.TileDescriptor_t*)*(int*)((byte*)a + 12), (map.TileDescriptor_t*)*(int*)((byte*)a + 16));
            DeallocateTileDescriptors((NativeStd.TileAllocator*)((byte*)a + 8), (map.TileDescriptor_t*)*(int*)((byte*)a + 12),
                (uint)((*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) / 120));
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTileIteratorEqual(NativeStd.TileIterator* a, NativeStd.TileIterator* _Right)
    {
        bool conditionalResult10;
        int conditionalResult11;
        // a must be attached and both iterators must share a container. Comparing iterators from
        // different vectors goes to _invalid_parameter_noinfo.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();
        // Once the checks pass, equality is decided only by the position at byte 4.
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4))
            conditionalResult11 = 1;
        else
            conditionalResult11 = 0;
        conditionalResult10 = conditionalResult11 != 0;
        return conditionalResult10;
    }

    internal static NativeStd.TileIteratorRange* CreateTileIteratorAt(NativeStd.TileIteratorRange* a, map.TileDescriptor_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        SetTileIteratorPosition((NativeStd.TileIterator*)a, _Ptr, _Pvector);
        return a;
    }

    internal static map.MapRendererIntf_t* GetMapRendererPointer(Globals.RendererHolder* a)
    {
        map.MapRendererIntf_t* b;
        b = GetRendererStoredPointer((NativeStd.RendererStorage*)a);
        return b;
    }

    internal static NativeStd.RendererStorage* SetRendererPointerStorage(NativeStd.RendererStorage* a, map.MapRendererIntf_t* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static map.MapRendererIntf_t* TakeRendererPointer(NativeStd.RendererStorage* a)
    {
        map.MapRendererIntf_t* b;
        // The pointer is returned and the slot set to zero, which moves ownership to the caller.
        b = (map.MapRendererIntf_t*)*(int*)a;
        *(int*)a = 0;
        return b;
    }

    internal static void DeallocateTileDescriptors(NativeStd.TileAllocator* a, map.TileDescriptor_t* _Ptr, uint __unnamed001)
    {
        // The count is ignored; the whole block is freed by delete.
        delete((void*)_Ptr);
    }

    internal static map.TileDescriptor_t* AllocateTileDescriptors(NativeStd.TileAllocator* a, uint _Count)
    {
        map.TileDescriptor_t* b;
        // Passes a null hint, so the allocation is driven by _Count alone.
        b = AllocateTileDescriptorElements(_Count, null);
        return b;
    }

    internal static map.GeoProjectorIntf_t* GetProjectorPointer(NativeStd.ProjectorHolder* a)
    {
        map.GeoProjectorIntf_t* b;
        b = (map.GeoProjectorIntf_t*)*(int*)a;
        return b;
    }

    internal static uint GetTileCapacity(NativeStd.TileDescriptorVector* a)
    {
        uint b;
        b = GetMaxAllocationSize((NativeStd.TileAllocator*)((byte*)a + 8));
        return b;
    }

    internal static void DestroyTileRange(NativeStd.TileDescriptorVector* a, map.TileDescriptor_t* _First, map.TileDescriptor_t* _Last)
    {
        DestroyTileDescriptorRange(_First, _Last, (NativeStd.TileAllocator*)((byte*)a + 8));
    }

    internal static NativeStd.TileIterator* SetTileIteratorPosition(NativeStd.TileIterator* a, map.TileDescriptor_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ResetIteratorCore((NativeStd.IteratorCore2*)a);
        // A null container is rejected. The position must lie within first and last inclusive, so
        // pointing at the end is allowed here even though dereferencing it is not.
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
            _invalid_parameter_noinfo();
        // The base is reset first, then bound to the container, and only then does the position at
        // byte 4 get written.
        AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pvector);
        *(int*)((byte*)a + 4) = (int)_Ptr;
        return a;
    }

    internal static map.MapRendererIntf_t* GetRendererStoredPointer(NativeStd.RendererStorage* a)
    {
        map.MapRendererIntf_t* b;
        b = (map.MapRendererIntf_t*)*(int*)a;
        return b;
    }

    internal static NativeStd.IteratorCore2* ResetIteratorCore(NativeStd.IteratorCore2* a)
    {
        ResetIteratorState((NativeStd.IteratorState*)a);
        return a;
    }

    internal static NativeStd.IteratorState* ResetIteratorState(NativeStd.IteratorState* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
        return a;
    }

    internal static uint GetMaxAllocationSize(NativeStd.TileAllocator* a)
    {
        uint v2;
        // 35791394 elements of 120 bytes come to 4294967280 bytes, which stays below 2^32. Because
        // 0u < v2 always holds, the method always returns 35791394.
        v2 = 35791394u;
        uint tmp13;
        if (0u < v2)
            tmp13 = v2;
        else
            tmp13 = 1u;
        return tmp13;
    }

    internal static Globals.RendererHolder.RendererAutoPointer* CreateAutoPointerFrom(Globals.RendererHolder* a, Globals.RendererHolder.RendererAutoPointer* b)
    {
        // The auto pointer only records the holder's address in its first 4 bytes; no renderer
        // pointer is moved.
        StoreAutoPointer(b, a);
        return b;
    }

    internal static NativeStd.AllocatorHolder* PassThroughAllocatorHelper(NativeStd.AllocatorHolder* a, NativeStd.TileAllocator* b)
    {
        return a;
    }

    internal static Globals.RendererHolder.RendererAutoPointer* StoreAutoPointer(Globals.RendererHolder.RendererAutoPointer* a, Globals.RendererHolder* aAutoPtr)
    {
        *(int*)a = (int)aAutoPtr;
        return a;
    }

    internal static NativeStd._Nonscalar_ptr_iterator_tag GetIteratorCategory(map.TileDescriptor_t** a, map.TileDescriptor_t** b)
    {
        // The default tag carries no data and only selects which destroy routine handles the
        // range.
        NativeStd._Nonscalar_ptr_iterator_tag c = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return c;
    }

    internal static void DestroyTileRangeElements(map.TileDescriptor_t* _First, map.TileDescriptor_t* _Last, NativeStd.TileAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        // The loop walks 120-byte strides from _First up to, but not including, _Last, so _Last
        // must be reachable from _First in whole elements.
        while (_First != _Last)
        {
            DestroyTileDescriptor(_Al, _First);
            _First = (map.TileDescriptor_t*)((byte*)_First + 120);
        }
    }

    internal static void DestroyTileDescriptor(NativeStd.TileAllocator* a, map.TileDescriptor_t* _Ptr)
    {
        DestroyTileDescriptorObject(_Ptr);
    }

    internal static void DestroyTileDescriptorObject(map.TileDescriptor_t* _Ptr)
    {
        // Passing 0 releases the descriptor's resources but does not delete it. The memory belongs
        // to the vector's block, which DeallocateTileDescriptors frees as a whole.
        DestroyTileDescriptorAndFree(_Ptr, 0u);
    }

    internal static void* DestroyTileDescriptorAndFree(map.TileDescriptor_t* a, uint b)
    {
        ReleaseTileDescriptorResources(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        void* _Ptr;
        _Ptr = (void*)a;
        return _Ptr;
    }

    internal static void ReleaseTileDescriptorResources(map.TileDescriptor_t* a)
    {
        // Only the native string at byte 64 is torn down; the other fields need no release here.
        TidyNativeString((NativeStd.NativeString*)((byte*)a + 64));
    }

    internal static byte GetProductFlagByte(tdb.Product_t* a)
    {
        byte b;
        // Reads the single byte at offset 273 of the product.
        b = *((byte*)a + 273);
        return b;
    }

    internal static Gdiplus.Status SetBitmapResolution(Gdiplus.Bitmap* a, float xdpi, float ydpi)
    {
        // The native GpBitmap handle sits at byte 4 of the wrapper. RecordImageStatus receives
        // GdipBitmapSetResolution's status, and that value is returned.
        Gdiplus.Status b = RecordImageStatus((Gdiplus.Image*)a, GdipBitmapSetResolution((Gdiplus.GpBitmap*)*(int*)((byte*)a + 4), xdpi, ydpi));
        return b;
    }

    internal static void ReleaseBitmap(Gdiplus.Bitmap* a)
    {
        DestructGdiplusImage((Gdiplus.Image*)a);
    }

    internal static void FreeNativeMemory(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    /// <summary>
    /// The handle at byte 4 is overwritten without releasing the image it held before.
    /// </summary>
    internal static void SetNativeImage(Gdiplus.Image* a, Gdiplus.GpImage* nativeImage)
    {
        *(int*)((byte*)a + 4) = (int)nativeImage;
    }

    internal static geo.Position_t* GetTileCenterPosition(map.TileDescriptor_t* a)
    {
        geo.Position_t* b;
        // This is an interior pointer at byte 92, not a copy, so writes through it change the
        // descriptor. It stays valid only while the descriptor exists.
        b = (geo.Position_t*)((byte*)a + 92);
        return b;
    }

    internal static geo.Box_t* GetTileBoundingBox(map.TileDescriptor_t* a)
    {
        geo.Box_t* b;
        // The bounding box is an interior pointer at byte 32 of the same descriptor.
        b = (geo.Box_t*)((byte*)a + 32);
        return b;
    }

    /// <summary>
    /// Width and height are read from bytes 8 and 12, following the GDI+ RectF order of X, Y, Width
    /// and Height.
    /// </summary>
    internal static void CopyRectSize(Gdiplus.RectF* a, Gdiplus.SizeF* size)
    {
        *(float*)size = *(float*)((byte*)a + 8);
        *(float*)((byte*)size + 4) = *(float*)((byte*)a + 12);
    }

    internal static gdi.Rect_t* ZeroRect(gdi.Rect_t* a)
    {
        // gdi.Rect_t is reinterpreted as a Gdiplus.RectF, so both must share that four-float
        // layout.
        SetGdiplusRectFields((Gdiplus.RectF*)a, 0f, 0f, 0f, 0f);
        return a;
    }

    internal static void DrawEffectAtPosition(bc.MapEffectsLayer2D_t* a, geo.Position_t* b, Globals.LegendItem* c)
    {
    }

    internal static void DrawEffectInCircle(bc.MapEffectsLayer2D_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* d)
    {
    }

    internal static int GetEffectLayerPriority(bc.MapEffectsLayer2D_t* a)
    {
        // The effect layer always reports priority 1 and render phase 2, unlike the map display
        // layer, which picks these from its flag byte.
        int result = 1;
        return result;
    }

    internal static map.RenderPhase_t GetEffectRenderPhase(bc.MapEffectsLayer2D_t* a)
    {
        map.RenderPhase_t result = (map.RenderPhase_t)2;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEffectLayerVisible(bc.MapEffectsLayer2D_t* a)
    {
        // Always true, with no state checked.
        bool result = true;
        return result;
    }

    internal static ControlHandle* CreateControlHandle(ControlHandle* a, Control t)
    {
        // This mirrors CreateGcHandle for a Control, with a Normal handle stored as a 4-byte int.
        // FreeControlHandle must pair with it.
        IntPtr b = (IntPtr)GCHandle.Alloc((object)t);
        *(int*)a = (int)b.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    internal static void FreeControlHandle(ControlHandle* a)
    {
        IntPtr t = new IntPtr(*(int*)a);
        GCHandle b = (GCHandle)t;
        b.Free();
        *(int*)a = 0;
    }

    internal static Control GetControlFromHandle(ControlHandle* a)
    {
        IntPtr t = new IntPtr(*(int*)a);
        GCHandle b = (GCHandle)t;
        // Throws InvalidOperationException if the slot was zeroed by FreeControlHandle.
        return (Control)b.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSelectionSetEmpty(Globals.SelectionSet* a)
    {
        bool result;
        // The set's path vector starts at byte 4.
        result = IsPathVectorEmpty((NativeStd.PathVector*)((byte*)a + 4));
        return result;
    }

    internal static gdi.GraphicsPath_t* GetIteratorGraphicsPath(Globals.SelectionSet.iterator* a)
    {
        gdi.GraphicsPath_t* result;
        // Returns the GraphicsPath pointer held in the current element. At the end position,
        // GetPathIteratorTarget goes to _invalid_parameter_noinfo.
        result = *GetPathVectorIteratorTarget((NativeStd.PathVectorIterator*)((byte*)a + 4));
        return result;
    }

    /// <summary>
    /// Returns true when the iterators differ, which is what loop conditions over the set use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSelectionIteratorNotEqual(Globals.SelectionSet.iterator* a, Globals.SelectionSet.iterator* rhs)
    {
        bool result;
        result = IsPathIteratorNotEqual((NativeStd.PathIterator*)((byte*)a + 4), (NativeStd.PathIterator*)((byte*)rhs + 4));
        return result;
    }

    /// <summary>
    /// Emptiness is decided by element count (begin at byte 12 equals end at byte 16), so a
    /// reserved but unfilled vector counts as empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPathVectorEmpty(NativeStd.PathVector* a)
    {
        bool conditionalResult12;
        int conditionalResult13;
        if (*(int*)((byte*)a + 12) == *(int*)((byte*)a + 16))
            conditionalResult13 = 1;
        else
            conditionalResult13 = 0;
        conditionalResult12 = conditionalResult13 != 0;
        return conditionalResult12;
    }

    internal static gdi.GraphicsPath_t** GetPathVectorIteratorTarget(NativeStd.PathVectorIterator* a)
    {
        gdi.GraphicsPath_t** _Tmp0;
        _Tmp0 = GetPathIteratorTarget((NativeStd.PathIterator*)a);
        return _Tmp0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPathIteratorNotEqual(NativeStd.PathIterator* a, NativeStd.PathIterator* _Right)
    {
        bool conditionalResult14;
        int conditionalResult15;
        if (!IsPathIteratorEqual(a, _Right))
            conditionalResult15 = 1;
        else
            conditionalResult15 = 0;
        conditionalResult14 = conditionalResult15 != 0;
        return conditionalResult14;
    }

    internal static void ReleasePathVectorHolder(NativeStd.PathVectorHolder* a)
    {
        FreePathVectorProxy((NativeStd.PathVectorProxy*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReservePathVectorCapacity(NativeStd.PathVector* a, uint _Capacity)
    {
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
        bool result;
        if (_Capacity == 0u)
            result = false;
        else
        {
            // Path elements are 4-byte pointers. A capacity of 5, for example, puts the capacity
            // end at start + 20.
            if (GetMaxSize(a) < _Capacity)
                ThrowLengthError();
            else
            {
                *(int*)((byte*)a + 12) = (int)AllocatePathArray((NativeStd.NativeBlock*)((byte*)a + 8), _Capacity);
                *(int*)((byte*)a + 16) = *(int*)((byte*)a + 12);
                *(int*)((byte*)a + 20) = *(int*)((byte*)a + 12) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }

    internal static void ReleasePathVectorStorage(NativeStd.PathVector* a)
    {
        if (*(int*)((byte*)a + 12) != 0)
        {
            // Destroys the built range from first to last, then frees the block. The count is (end
            // - first) >> 2, so 20 bytes gives 5.
            DestroyPathRange(a, (gdi.GraphicsPath_t**)*(int*)((byte*)a + 12), (gdi.GraphicsPath_t**)*(int*)((byte*)a + 16));
            DeallocatePathArray((NativeStd.NativeBlock*)((byte*)a + 8),
                (gdi.GraphicsPath_t**)*(int*)((byte*)a + 12), (uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12) >> 2));
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
    }

    internal static NativeStd.NativeBlock* GetPathAllocatorInstance(NativeStd.NativeBlock* a)
    {
        return a;
    }

    internal static NativeStd.NativeBlock* AssignPathAllocator(NativeStd.NativeBlock* a, NativeStd.NativeBlock* b)
    {
        return a;
    }

    internal static NativeStd.PathVectorIterator* AdvancePathVectorIterator(NativeStd.PathVectorIterator* a)
    {
        // Delegates to IncrementPathIterator, which uses the same end check as dereferencing.
        IncrementPathIterator((NativeStd.PathIterator*)a);
        return a;
    }

    internal static gdi.GraphicsPath_t** GetPathIteratorTarget(NativeStd.PathIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        gdi.GraphicsPath_t** _Ptr;
        _Ptr = (gdi.GraphicsPath_t**)*(int*)((byte*)a + 4);
        return _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPathIteratorEqual(NativeStd.PathIterator* a, NativeStd.PathIterator* _Right)
    {
        bool conditionalResult16;
        int conditionalResult17;
        // Like the tile iterator, this requires a to be attached and both iterators to share one
        // container before comparing positions.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4))
            conditionalResult17 = 1;
        else
            conditionalResult17 = 0;
        conditionalResult16 = conditionalResult17 != 0;
        return conditionalResult16;
    }

    internal static NativeStd.PathIterator* IncrementPathIterator(NativeStd.PathIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 4;
        return a;
    }

    internal static NativeStd.AllocatorHolder* PassThroughPathAllocatorHelper(NativeStd.AllocatorHolder* a, NativeStd.NativeBlock* b)
    {
        return a;
    }
}
