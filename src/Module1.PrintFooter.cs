using System;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Moves a tree iterator to the in-order next node. If the right subtree is non-empty it goes
    /// to that subtree's leftmost node. Otherwise it climbs while the current node is its parent's
    /// right child and then steps to the parent. An iterator with no container is reported through
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe void IncrementIterator2(NativeStd.LayerTree.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        // The node pointer sits 4 bytes into the iterator, after the iterator base; every step
        // below reads and updates it in place.
        NativeStd.LayerTreeVal._Node** current = (NativeStd.LayerTreeVal._Node**)((byte*)a + 4);
        // Starting on a nil node, the iterator takes that node's left link. If that link is nil
        // too, the move is reported as invalid.
        if (*IsNodeNil(*current) != 0)
        {
            *current = (NativeStd.LayerTreeVal._Node*)(*GetLeftNode((NativeStd.aav._Node*)(*current)));
            if (*IsNodeNil(*current) != 0)
            {
                _invalid_parameter_noinfo();
            }
        }
        else if (*IsNodeNil((NativeStd.LayerTreeVal._Node*)*GetRightNode((NativeStd.aav._Node*)*current)) == 0)
        {
            *current = LeftmostTreeNode2((NativeStd.LayerTreeVal._Node*)*GetRightNode((NativeStd.aav._Node*)*current));
        }
        else
        {
            // Climbs the tree. The loop stops at the first ancestor reached from a left child, or
            // when the parent is the nil node.
            NativeStd.LayerTreeVal._Node* nextpos;
            while (true)
            {
                nextpos = (NativeStd.LayerTreeVal._Node*)(*GetParentNode((NativeStd.aav._Node*)(*current)));
                if (*IsNodeNil(nextpos) != 0 || *current != *GetRightNode((NativeStd.aav._Node*)nextpos))
                    break;
                *current = nextpos;
            }
            // After the climb, a nil current node is rejected; otherwise the iterator lands on the
            // stopping parent.
            if (*IsNodeNil(*current) != 0)
            {
                _invalid_parameter_noinfo();
            }
            else
            {
                *current = nextpos;
            }
        }
    }

    /// <summary>
    /// Fills a node in place with the layout: left link at 0, parent at 4, right at 8, the layer
    /// pointer copied out of _Val at 12, the colour byte at 16, and a nil flag at 17 that is always
    /// cleared. Returns the same node so a call can be chained.
    /// </summary>
    internal static unsafe NativeStd.LayerTreeVal._Node* InitTreeNode(NativeStd.LayerTreeVal._Node* a, NativeStd.LayerTreeVal._Node* _Larg, NativeStd.LayerTreeVal._Node* _Parg, NativeStd.LayerTreeVal._Node* _Rarg, map.DisplayLayerIntf_t** _Val, sbyte _Carg)
    {
        *(NativeStd.LayerTreeVal._Node**)((byte*)a + 0) = _Larg;
        *(NativeStd.LayerTreeVal._Node**)((byte*)a + 4) = _Parg;
        *(NativeStd.LayerTreeVal._Node**)((byte*)a + 8) = _Rarg;
        *(map.DisplayLayerIntf_t**)((byte*)a + 12) = *_Val;
        *(sbyte*)((byte*)a + 16) = _Carg;
        *(sbyte*)((byte*)a + 17) = 0;
        return a;
    }

    /// <summary>
    /// Follows left links until the next one is the nil node, so the result is the leftmost real
    /// node of the subtree. The caller must pass a non-nil node.
    /// </summary>
    internal static unsafe NativeStd.LayerTreeVal._Node* LeftmostTreeNode2(NativeStd.LayerTreeVal._Node* _Pnode)
    {
        // The test is on the left child, not on _Pnode itself, so the loop never steps onto a nil
        // node.
        while (*IsNodeNil((NativeStd.LayerTreeVal._Node*)*GetLeftNode((NativeStd.aav._Node*)_Pnode)) == 0)
        {
            _Pnode = (NativeStd.LayerTreeVal._Node*)(*GetLeftNode((NativeStd.aav._Node*)_Pnode));
        }

        NativeStd.LayerTreeVal._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Ignores the allocator argument and delegates to StoreNodeValue.
    /// </summary>
    internal static unsafe void AssignNodeValue(NativeStd.NodeAllocator* a, NativeStd.LayerTreeVal._Node** _Ptr, NativeStd.LayerTreeVal._Node** _Val)
    {
        StoreNodeValue(_Ptr, _Val);
    }

    internal static unsafe void ReleaseNodeSlot3(NativeStd.LayerTreeVal._Node** _Ptr)
    {
    }

    internal static unsafe NativeStd.NodeAllocator* BindAllocator(NativeStd.NodeAllocator* a, NativeStd.AllocatorSource* b)
    {
        return a;
    }

    internal static unsafe void DestroyTreeNode(NativeStd.LayerTreeVal._Node* _Ptr)
    {
    }

    internal static unsafe NativeStd.TreeAllocator* BindAnnotation(NativeStd.TreeAllocator* a, NativeStd.AllocatorSource* b)
    {
        return a;
    }

    /// <summary>
    /// Constructs a single node pointer inside the slot at _Ptr by copying *_Val into it.
    /// </summary>
    internal static unsafe void StoreNodeValue(NativeStd.LayerTreeVal._Node** _Ptr, NativeStd.LayerTreeVal._Node** _Val)
    {
        NativeStd.LayerTreeVal._Node** _Newptr;
        void* _Vptr = (void*)_Ptr;
        // Requests 4 bytes of placement storage at _Ptr. The write below happens only when that
        // call returns non-null.
        _Newptr = (NativeStd.LayerTreeVal._Node**)PlacementAllocate(4u, _Vptr);
        if (_Newptr != null)
        {
            *_Newptr = *_Val;
        }
    }

    internal static unsafe NativeStd.AllocatorHolder* BindSequence(NativeStd.AllocatorHolder* a, NativeStd.AllocatorSource* b)
    {
        return a;
    }

    /// <summary>
    /// Treats each point as two floats, x then y, and returns their straight-line distance.
    /// Example: (0,0) and (3,4) give deltas 3 and 4, so the result is sqrt(9+16) = 5.
    /// </summary>
    internal static unsafe double DistanceBetweenPoints(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        float* pointA = (float*)aPointA;
        float* pointB = (float*)aPointB;
        // Each difference is worked out in double, narrowed to float, and made absolute. Squaring
        // below would remove the sign anyway, so the absolute value does not change the result.
        double deltaX = AbsoluteDouble((float)((double)pointA[0] - (double)pointB[0]));
        double deltaY = AbsoluteDouble((float)((double)pointA[1] - (double)pointB[1]));
        double distance = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        return distance;
    }

    /// <summary>
    /// Builds an error prompt, shows it as a Yes/No message box over the application's main window,
    /// and returns true only when the user picks Yes.
    /// </summary>
    internal static bool ConfirmErrorLogging(string aMessage)
    {
        string message;

        message = aMessage;
        // Adds a full stop if there is none. For example, "Printer offline" becomes "Printer
        // offline." A null aMessage throws at EndsWith.
        if (!message.EndsWith("."))
        {
            message = message + ".";
        }
        // Two line breaks separate the caller's text from the localized question, which is looked
        // up through GetResManager2.
        message = message + "\n\n" + GetResManager2().GetString("May we log this error");
        // Literal backslash-n pairs in the text become real line breaks before the box is shown.
        // The title is the localized print-error string.
        System.Windows.Forms.DialogResult activeResult = System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)(object)GetApplication().MainWindowHandle, message.Replace("\\n", "\n"), GetResManager2().GetString("Error while printing"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand);
        return activeResult == System.Windows.Forms.DialogResult.Yes;
    }

    /// <summary>
    /// Derives sHalfExtent from sMapExtent and sDegreeUnits. Example: extent 360 with 1 unit gives
    /// 180. A zero sDegreeUnits gives an infinite or NaN double, not an exception.
    /// </summary>
    internal static void UpdateHalfExtent()
    {
        sHalfExtent = sMapExtent / (2.0 * sDegreeUnits);
    }

    /// <summary>
    /// Example: sDegreeUnits of 2 gives sDegreeScale 90.
    /// </summary>
    internal static void UpdateDegreeScale2()
    {
        sDegreeScale = 180.0 / sDegreeUnits;
    }

    /// <summary>
    /// Same formula as UpdateDegreeScale2, but with sGradientUnits feeding sGradientScale.
    /// </summary>
    internal static void UpdateGradientScale()
    {
        sGradientScale = 180.0 / sGradientUnits;
    }

    internal static unsafe void OnCopyrightPoint(bc.PrintLayerCopyright_t* a, geo.Position_t* b, Globals.LegendItem* c) {}

    internal static unsafe void OnCopyrightCircle(bc.PrintLayerCopyright_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* e) {}

    internal static unsafe int GetCopyrightLayerOrder(bc.PrintLayerCopyright_t* a)
    {
        int result = 3;
        return result;
    }

    internal static unsafe map.RenderPhase_t GetCopyrightRenderPhase(bc.PrintLayerCopyright_t* a)
    {
        map.RenderPhase_t result = map.RenderPhase_t.RenderPoi;
        return result;
    }

    /// <summary>
    /// Passes the layer, viewed as its display-layer interface, to ReleaseDisplayLayer.
    /// </summary>
    internal static unsafe void RefreshCopyrightLayer(bc.PrintLayerCopyright_t* a)
    {
        ReleaseDisplayLayer((map.DisplayLayerIntf_t*)a);
    }

    internal static unsafe float GetCopyrightInfoHeight(tdb.Copyright_t.CopyrightInfo_t* a)
    {
        float result = *(float*)((byte*)a + 36);
        return result;
    }

    /// <summary>
    /// The first byte of the record is treated as the visibility flag; any nonzero value counts as
    /// true.
    /// </summary>
    internal static unsafe bool IsCopyrightInfoVisible(tdb.Copyright_t.CopyrightInfo_t* a)
    {
        bool result = *(byte*)a != 0;
        return result;
    }

    /// <summary>
    /// Byte 1 of the same record holds the border flag.
    /// </summary>
    internal static unsafe bool IsCopyrightInfoBorderShown(tdb.Copyright_t.CopyrightInfo_t* a)
    {
        bool result = *((byte*)a + 1) != 0;
        return result;
    }

    /// <summary>
    /// The shadow flag is byte 4, not byte 2, so bytes 2 and 3 are not read by these accessors.
    /// </summary>
    internal static unsafe bool IsCopyrightInfoShadowed(tdb.Copyright_t.CopyrightInfo_t* a)
    {
        bool result = *((byte*)a + 4) != 0;
        return result;
    }

    /// <summary>
    /// Returns the address of the slot 148 bytes into the product, not the value stored there.
    /// Writes through the result change the product.
    /// </summary>
    internal static unsafe Globals.PointerSlot* GetProductLicense(tdb.Product_t* a)
    {
        Globals.PointerSlot* result = (Globals.PointerSlot*)((byte*)a + 148);
        return result;
    }

    /// <summary>
    /// A plain reinterpretation with no pointer adjustment, so the image list must start at the
    /// same address as the broadcaster.
    /// </summary>
    internal static unsafe map.ImageList_t* CastToImageList(map.ImageBroadcaster_t* a)
    {
        map.ImageList_t* result = (map.ImageList_t*)a;
        return result;
    }

    /// <summary>
    /// Fixed order value 4 for the find-results layer.
    /// </summary>
    internal static unsafe int GetFindResultsLayerOrder(bc.PrintLayerFindResults_t* a)
    {
        int result = 4;
        return result;
    }

    /// <summary>
    /// Find results are always drawn in the RenderLabel phase.
    /// </summary>
    internal static unsafe map.RenderPhase_t GetFindResultsRenderPhase(bc.PrintLayerFindResults_t* a)
    {
        map.RenderPhase_t result = map.RenderPhase_t.RenderLabel;
        return result;
    }

    internal static unsafe void OnFindResultsPoint(bc.PrintLayerFindResults_t* a, geo.Position_t* b, Globals.LegendItem* c) {}

    internal static unsafe void OnFindResultsCircle(bc.PrintLayerFindResults_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* e) {}

    internal static unsafe void ResetFindResults(bc.PrintLayerFindResults_t* a)
    {
    }

    /// <summary>
    /// Both Add overloads arrive with a pointing 4 bytes into the find-results layer object. They
    /// step back 4 bytes to the object's start before calling ShowFindResult, which takes position,
    /// text and description in a different order than these parameters.
    /// </summary>
    internal static unsafe void AddFindResultAtPosition(bc.PrintLayerFindResults_t* a, NativeStd.NativeString* aText, geo.Position_t* aPosition, NativeStd.NativeString* aDescription)
    {
        ShowFindResult((bc.PrintLayerFindResults_t*)((byte*)a - 4), aPosition, aText, aDescription);
    }

    /// <summary>
    /// Same adjustment as the position overload, but it passes a region instead of a single
    /// position.
    /// </summary>
    internal static unsafe void AddFindResultInRegion(bc.PrintLayerFindResults_t* a, NativeStd.NativeString* aText, geo.Region_t* aRegion, NativeStd.NativeString* aDescription)
    {
        ShowFindResult((bc.PrintLayerFindResults_t*)((byte*)a - 4), aRegion, aText, aDescription);
    }

    internal static unsafe void ClearPendingRegion(Globals.RegionHolder* a)
    {
        ReleaseRegionHandle((NativeStd.RegionAutoPtr*)a);
    }

    /// <summary>
    /// Destroys the held region when one is set, passing flag 1. The holder keeps its old pointer
    /// afterwards.
    /// </summary>
    internal static unsafe void ReleaseRegionHandle(NativeStd.RegionAutoPtr* a)
    {
        gdi.Region_t* room = *(gdi.Region_t**)a;
        if (room != null)
        {
            DestroyRegion(room, 1u);
        }
    }

    /// <summary>
    /// Frees the handle and leaves the holder null, so IsHandleSet then returns false.
    /// </summary>
    internal static unsafe void ClearRegionHandleHolder(Globals.NativeHandle* a)
    {
        DeleteRegionHandle(a);
    }

    /// <summary>
    /// A handle counts as set when the first 4 bytes of the holder are nonzero.
    /// </summary>
    internal static unsafe bool IsHandleSet(Globals.NativeHandle* a)
    {
        bool result = *(int*)a != 0;
        return result;
    }

    internal static unsafe void ClearVectorBuffer(NativeStd.VectorAlloc* a)
    {
        TidyVectorValues((NativeStd.VectorVal*)a);
    }

    /// <summary>
    /// Capacity is (end - first) / 16, because each rect is 16 bytes. Example: first 1000 and end
    /// 1160 give 160 &gt;&gt; 4 = 10. A null first pointer yields 0 without reading end.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(NativeStd.RectContainer* a)
    {
        int result;
        if (*(int*)((byte*)a + 12) == 0)
        {
            result = 0;
        }
        else
        {
            result = (*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 4;
        }
        return (uint)result;
    }

    /// <summary>
    /// Builds a checked iterator at the first element, tied to this container. The result is
    /// written into b and returned.
    /// </summary>
    internal static unsafe NativeStd.Cyt* GetVectorBegin(NativeStd.RectContainer* a, NativeStd.Cyt* b)
    {
        InitRectIterator(b, *(gdi.Rect_t**)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
        NativeStd.Cyt* result = b;
        return result;
    }

    /// <summary>
    /// Like GetVectorBegin, but positioned at the last pointer, one past the final stored rect.
    /// </summary>
    internal static unsafe NativeStd.Cyt* GetVectorEnd(NativeStd.RectContainer* a, NativeStd.Cyt* b)
    {
        InitRectIterator(b, *(gdi.Rect_t**)((byte*)a + 16), (NativeStd._Container_base_aux*)a);
        NativeStd.Cyt* result = b;
        return result;
    }

    /// <summary>
    /// The limit comes from the allocator that lives 8 bytes into the container.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(NativeStd.RectContainer* a)
    {
        uint result = GetMaxVectorSize((NativeStd.NativeSlot3*)((byte*)a + 8));
        return result;
    }

    /// <summary>
    /// Clears first, last and end before doing anything else, so even a zero request leaves a valid
    /// empty array. Returns false only when _Capacity is 0.
    /// </summary>
    internal static unsafe bool ReserveVector(NativeStd.RectContainer* a, uint _Capacity)
    {
        *(gdi.Rect_t**)((byte*)a + 12) = null;
        *(gdi.Rect_t**)((byte*)a + 16) = null;
        *(gdi.Rect_t**)((byte*)a + 20) = null;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            // Requests above GetMaxVectorSize go to ThrowLengthError and allocate nothing.
            if (GetVectorMaxSize(a) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                // A new block starts empty (last equals first), with end _Capacity rects further
                // on. Example: capacity 4 puts end 64 bytes past first.
                gdi.Rect_t* first = AllocateRects((NativeStd.NativeSlot3*)((byte*)a + 8), _Capacity);
                *(gdi.Rect_t**)((byte*)a + 12) = first;
                *(gdi.Rect_t**)((byte*)a + 16) = first;
                *(gdi.Rect_t**)((byte*)a + 20) = (gdi.Rect_t*)((byte*)first + (int)_Capacity * 16);
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Destroys each 16-byte rect in [_First, _Last) using the container's allocator at offset 8.
    /// </summary>
    internal static unsafe void DestroyRectRange(NativeStd.RectContainer* a, gdi.Rect_t* _First, gdi.Rect_t* _Last)
    {
        DestroyRectRangeLoop(_First, _Last, (NativeStd.NativeSlot3*)((byte*)a + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Destroys the stored rects, returns the block to the allocator, and nulls all three pointers.
    /// The array can then be refilled with ReserveVector.
    /// </summary>
    internal static unsafe void ClearVectorStorage(NativeStd.RectContainer* a)
    {
        gdi.Rect_t* first = *(gdi.Rect_t**)((byte*)a + 12);
        if (first != null)
        {
            DestroyRectRange(a, first, *(gdi.Rect_t**)((byte*)a + 16));
            // The count passed to DeallocateRects is the full capacity, (end - first) / 16, not
            // just the number of stored rects.
            DeallocateRects((NativeStd.NativeSlot3*)((byte*)a + 8), first, (uint)((*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 4));
        }
        *(gdi.Rect_t**)((byte*)a + 12) = null;
        *(gdi.Rect_t**)((byte*)a + 16) = null;
        *(gdi.Rect_t**)((byte*)a + 20) = null;
    }

    /// <summary>
    /// Writes _Count copies of *_Val starting at _Ptr and returns the address just past them.
    /// Example: _Count 3 returns _Ptr + 48 bytes. _Ptr and _Count are not checked against the
    /// container's end here.
    /// </summary>
    internal static unsafe gdi.Rect_t* AppendRects(NativeStd.RectContainer* a, gdi.Rect_t* _Ptr, uint _Count, gdi.Rect_t* _Val)
    {
        FillRects(_Ptr, _Count, _Val, (NativeStd.NativeSlot3*)((byte*)a + 8));
        gdi.Rect_t* room = (gdi.Rect_t*)((byte*)_Ptr + (int)(_Count * 16u));
        return room;
    }

    internal static unsafe NativeStd.NativeSlot3* GetAllocatorSelf(NativeStd.NativeSlot3* a)
    {
        return a;
    }

    internal static unsafe NativeStd.NativeSlot3* AssignAllocator(NativeStd.NativeSlot3* a, NativeStd.NativeSlot3* b)
    {
        return a;
    }

    /// <summary>
    /// Frees the block with delete; the count and allocator arguments are not used.
    /// </summary>
    internal static unsafe void DeallocateRects(NativeStd.NativeSlot3* a, gdi.Rect_t* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocation goes through AllocateRectArray; the null second argument only selects the rect
    /// type.
    /// </summary>
    internal static unsafe gdi.Rect_t* AllocateRects(NativeStd.NativeSlot3* a, uint _Count)
    {
        gdi.Rect_t* result = AllocateRectArray(_Count, (gdi.Rect_t*)null);
        return result;
    }

    /// <summary>
    /// Returns the held region and keeps ownership in the holder.
    /// </summary>
    internal static unsafe gdi.Region_t* GetRegionHandle(Globals.RegionHolder* a)
    {
        gdi.Region_t* result = PeekRegionHandle((NativeStd.RegionAutoPtr*)a);
        return result;
    }

    /// <summary>
    /// Returns the held region and clears the holder, so the caller becomes responsible for freeing
    /// it.
    /// </summary>
    internal static unsafe gdi.Region_t* GetOwnedRegionHandle(Globals.RegionHolder* a)
    {
        gdi.Region_t* result = TakeRegionHandle((NativeStd.RegionAutoPtr*)a);
        return result;
    }

    /// <summary>
    /// Stores the pointer without freeing any region that was held before.
    /// </summary>
    internal static unsafe NativeStd.RegionAutoPtr* SetRegionHandle(NativeStd.RegionAutoPtr* a, gdi.Region_t* _Ptr)
    {
        *(gdi.Region_t**)a = _Ptr;
        return a;
    }

    internal static unsafe void DeleteRegionHandle(Globals.NativeHandle* a)
    {
        delete(*(void**)a);
        *(void**)a = null;
    }

    /// <summary>
    /// The largest rect count ReserveVector accepts. The constant is positive, so the branch that
    /// returns 1 is not taken.
    /// </summary>
    internal static unsafe uint GetMaxVectorSize(NativeStd.NativeSlot3* a)
    {
        uint ems = 268435455u;
        uint result;
        if (0u < ems)
        {
            result = ems;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    internal static unsafe gdi.Region_t* PeekRegionHandle(NativeStd.RegionAutoPtr* a)
    {
        gdi.Region_t* result = *(gdi.Region_t**)a;
        return result;
    }

    /// <summary>
    /// The holder reads as null afterwards, so a later ReleaseRegionHandle on it does nothing.
    /// </summary>
    internal static unsafe gdi.Region_t* TakeRegionHandle(NativeStd.RegionAutoPtr* a)
    {
        gdi.Region_t* result = *(gdi.Region_t**)a;
        *(gdi.Region_t**)a = null;
        return result;
    }

    internal static unsafe NativeStd.Cyt* InitRectIterator(NativeStd.Cyt* a, gdi.Rect_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitVectorIterator((NativeStd.RectIterator*)a, _Ptr, _Pvector);
        return a;
    }

    /// <summary>
    /// Returns how many rects lie between the two iterators, which must share a container. Example:
    /// addresses 1048 and 1016 give 32 &gt;&gt; 4 = 2. The arithmetic shift keeps the sign, so the
    /// reverse order gives -2.
    /// </summary>
    internal static unsafe int SubtractIterators(NativeStd.RectIterator* a, NativeStd.RectIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = (*(int*)((byte*)a + 4) - *(int*)((byte*)_Right + 4)) >> 4;
        return result;
    }

    /// <summary>
    /// Uses the same container check as IsIteratorEqual before inverting its result.
    /// </summary>
    internal static unsafe bool IsIteratorNotEqual(NativeStd.RectIterator* a, NativeStd.RectIterator* _Right)
    {
        bool result = !IsIteratorEqual(a, _Right);
        return result;
    }

    internal static unsafe NativeStd.Cyt* AdvanceIteratorBy(NativeStd.Cyt* a, int _Off)
    {
        AdvanceChecked((NativeStd.RectIterator*)a, _Off);
        NativeStd.Cyt* result = a;
        return result;
    }

    /// <summary>
    /// Binds an iterator to a container at _Ptr. _Ptr must lie in [first, last] of the container,
    /// read at offsets 12 and 16. The comparisons are unsigned, and last itself is allowed as the
    /// end position.
    /// </summary>
    internal static unsafe NativeStd.RectIterator* InitVectorIterator(NativeStd.RectIterator* a, gdi.Rect_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitCheckedIterator((NativeStd.CheckedIteratorBase*)a);
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr
            || !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        // The container is attached before the raw position is stored 4 bytes into the iterator.
        AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pvector);
        *(gdi.Rect_t**)((byte*)a + 4) = _Ptr;
        return a;
    }

    /// <summary>
    /// Two iterators are equal when they share a container and hold the same rect address.
    /// Mismatched containers are reported as invalid rather than treated as unequal.
    /// </summary>
    internal static unsafe bool IsIteratorEqual(NativeStd.RectIterator* a, NativeStd.RectIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        bool result = *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4);
        return result;
    }

    internal static unsafe NativeStd.CheckedIteratorBase* InitCheckedIterator(NativeStd.CheckedIteratorBase* a)
    {
        InitDebugIterator((NativeStd.SecureIteratorBase*)a);
        return a;
    }

    internal static unsafe NativeStd.SecureIteratorBase* InitDebugIterator(NativeStd.SecureIteratorBase* a)
    {
        InitIteratorBase((NativeStd.ResolutionOptionIteratorBase*)((NativeStd._Iterator_base_aux*)a));
        return a;
    }

    /// <summary>
    /// Moves the iterator by _Off rects, but only if the new address stays within [first, last] of
    /// its container. Example: first 1000, last 1048 and position 1016 allow _Off 2 (giving 1048).
    /// _Off 3 gives 1064, which is rejected.
    /// </summary>
    internal static unsafe NativeStd.RectIterator* AdvanceChecked(NativeStd.RectIterator* a, int _Off)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        byte* container = (byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a);
        uint target = (uint)(*(int*)((byte*)a + 4) + _Off * 16);
        // With unsigned comparison, a target below first is caught by the second test, even when
        // _Off is negative.
        if (target > (uint)(*(int*)(container + 16))
            || target < (uint)(*(int*)(container + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + _Off * 16;
        return a;
    }

    /// <summary>
    /// Stores the holder's address in b, so b refers to the holder and does not copy the region
    /// pointer.
    /// </summary>
    internal static unsafe Globals.RegionHolder.RegionRef* WrapRegionHandle(Globals.RegionHolder* a, Globals.RegionHolder.RegionRef* b)
    {
        SetAutoPtrHandle(b, a);
        Globals.RegionHolder.RegionRef* result = b;
        return result;
    }

    internal static unsafe gdi.Rect_t* CopyRectsRange(NativeStd.RectContainer* a, NativeStd.Cyt _First, NativeStd.Cyt _Last, gdi.Rect_t* _Ptr)
    {
        gdi.Rect_t* result = CopyRectsChecked(_First, _Last, _Ptr, (NativeStd.NativeSlot3*)((byte*)a + 8));
        return result;
    }

    internal static unsafe gdi.Rect_t* CopyRectsRangeUnchecked(NativeStd.RectContainer* a, gdi.Rect_t* _First, gdi.Rect_t* _Last, gdi.Rect_t* _Ptr)
    {
        gdi.Rect_t* result = UncheckedCopyRects(_First, _Last, _Ptr, (NativeStd.NativeSlot3*)((byte*)a + 8));
        return result;
    }

    internal static unsafe NativeStd.AllocatorHolder* CastAllocator(NativeStd.AllocatorHolder* a, NativeStd.NativeSlot3* b)
    {
        return a;
    }

    internal static unsafe Globals.RegionHolder.RegionRef* SetAutoPtrHandle(Globals.RegionHolder.RegionRef* a, Globals.RegionHolder* aAutoPtr)
    {
        *(Globals.RegionHolder**)a = aAutoPtr;
        return a;
    }

    /// <summary>
    /// For a raw pointer iterator, the unwrapped value is just the pointer it holds.
    /// </summary>
    internal static unsafe gdi.Rect_t* UnwrapRectIterator(gdi.Rect_t** _It)
    {
        gdi.Rect_t* result;
        NativeStd._Unchanged_checked_iterator_base_type_tag _Checked = new NativeStd._Unchanged_checked_iterator_base_type_tag();
        result = UnwrapRectIteratorTagged(_It, _Checked);
        return result;
    }

    internal static unsafe NativeStd.random_access_iterator_tag* SelectRandomAccessTag(NativeStd.random_access_iterator_tag* a, gdi.Rect_t** b, gdi.Rect_t** c)
    {
        NativeStd.random_access_iterator_tag* result = a;
        return result;
    }

    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag SelectNonscalarPtrTag(gdi.Rect_t** a, gdi.Rect_t** b)
    {
        return new NativeStd._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// The tag argument only selects this overload. An empty range (_First equal to _Last) destroys
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyRectRangeLoop(gdi.Rect_t* _First, gdi.Rect_t* _Last, NativeStd.NativeSlot3* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
    {
        while (_First != _Last)
        {
            DestroyRect(_Al, _First);
            _First = (gdi.Rect_t*)((byte*)_First + 16);
        }
    }

    internal static unsafe NativeStd._Undefined_move_tag SelectUndefinedMoveTag(gdi.Rect_t** a)
    {
        return new NativeStd._Undefined_move_tag();
    }

    internal static unsafe void ConstructRect(NativeStd.NativeSlot3* a, gdi.Rect_t* _Ptr, gdi.Rect_t* _Val)
    {
        ConstructRectAt(_Ptr, _Val);
    }

    internal static unsafe void DestroyRect(NativeStd.NativeSlot3* a, gdi.Rect_t* _Ptr)
    {
        DestroyRectAt(_Ptr);
    }

    /// <summary>
    /// Unwraps a checked iterator to its raw rect address, stored 4 bytes in.
    /// </summary>
    internal static unsafe gdi.Rect_t* UnwrapCheckedIterator(NativeStd.Cyt* _It)
    {
        gdi.Rect_t* result;
        NativeStd._Different_checked_iterator_base_type_tag _Checked = new NativeStd._Different_checked_iterator_base_type_tag();
        result = UnwrapDifferentIterator(_It, _Checked);
        return result;
    }

    /// <summary>
    /// Both tag arguments are ignored; the move is done by UncheckedMoveRects.
    /// </summary>
    internal static unsafe gdi.Rect_t* MoveRectRange(gdi.Rect_t* _First, gdi.Rect_t* _Last, gdi.Rect_t* _Dest, NativeStd.NativeSlot3* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag)
    {
        gdi.Rect_t* result = UncheckedMoveRects(_First, _Last, _Dest, _Al);
        return result;
    }

    internal static unsafe gdi.Rect_t* UnwrapRectIteratorTagged(gdi.Rect_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
    {
        gdi.Rect_t* result = *_It;
        return result;
    }

    internal static unsafe void DestroyRectAt(gdi.Rect_t* _Ptr)
    {
    }

    internal static unsafe gdi.Rect_t* UnwrapDifferentIterator(NativeStd.Cyt* _It, NativeStd._Different_checked_iterator_base_type_tag tag)
    {
        gdi.Rect_t* result = GetIteratorPointer(_It);
        return result;
    }

    internal static unsafe gdi.Rect_t* GetIteratorPointer(NativeStd.Cyt* a)
    {
        gdi.Rect_t* result = *(gdi.Rect_t**)((byte*)a + 4);
        return result;
    }

    /// <summary>
    /// Count of stored rects is (last - first) / 16. Unlike GetVectorCapacity, it does not
    /// special-case a null first pointer; an all-null array still gives 0.
    /// </summary>
    internal static unsafe uint GetVectorCount(NativeStd.RectContainer* a)
    {
        uint result = (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) >> 4);
        return result;
    }

    internal static unsafe void OnFooterPoint(bc.PrintLayerFooter_t* a, geo.Position_t* b, Globals.LegendItem* c)
    {
    }

    internal static unsafe void OnFooterCircle(bc.PrintLayerFooter_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* e) {}

    /// <summary>
    /// The footer always reports layer order 7 and the RenderPoi phase.
    /// </summary>
    internal static unsafe int GetFooterLayerOrder(bc.PrintLayerFooter_t* a)
    {
        int result = 7;
        return result;
    }

    internal static unsafe map.RenderPhase_t GetFooterRenderPhase(bc.PrintLayerFooter_t* a) {
        map.RenderPhase_t result = map.RenderPhase_t.RenderPoi;
        return result;
    }

    /// <summary>
    /// Frees the held font family if there is one; the holder keeps the pointer value.
    /// </summary>
    internal static unsafe void ResetFooterFontFamily(Globals.FontFamilyHolder* a)
    {
        ReleaseFontFamilyHandle((NativeStd.FontFamilyAutoPtr*)a);
    }

    /// <summary>
    /// Each footer area is a 16-byte rect of four floats: x, y, width, height. The left rect starts
    /// at 32, so 32 + 8 is its width. The area exists only when that width is above zero.
    /// </summary>
    internal static unsafe bool HasFooterLeftArea(bc.FooterLayout_t* a)
    {
        bool result;
        if (*(float*)((byte*)a + 32 + 8) > 0d) {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The centre rect starts at 48; this test reads its width at 56.
    /// </summary>
    internal static unsafe bool HasFooterCenterArea(bc.FooterLayout_t* a)
    {
        bool result;
        if (*(float*)((byte*)a + 48 + 8) > 0d) {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The right rect starts at 64; this test reads its width at 72.
    /// </summary>
    internal static unsafe bool HasFooterRightArea(bc.FooterLayout_t* a)
    {
        bool result;
        if (*(float*)((byte*)a + 64 + 8) > 0d) {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns the address of the layout's own rect, so changes made through it affect the layout.
    /// </summary>
    internal static unsafe gdi.Rect_t* GetFooterLeftRect(bc.FooterLayout_t* a)
    {
        gdi.Rect_t* result = (gdi.Rect_t*)((byte*)a + 32);
        return result;
    }

    internal static unsafe gdi.Rect_t* GetFooterCenterRect(bc.FooterLayout_t* a)
    {
        gdi.Rect_t* result = (gdi.Rect_t*)((byte*)a + 48);
        return result;
    }

    internal static unsafe gdi.Rect_t* GetFooterRightRect(bc.FooterLayout_t* a)
    {
        gdi.Rect_t* result = (gdi.Rect_t*)((byte*)a + 64);
        return result;
    }

    /// <summary>
    /// The four display flags are bytes 28 to 31, one byte each, in the order border, text, logo,
    /// date.
    /// </summary>
    internal static unsafe bool IsFooterShowBorder(bc.FooterLayout_t* a)
    {
        bool result = *((byte*)a + 28) != 0;
        return result;
    }

    internal static unsafe bool IsFooterShowText(bc.FooterLayout_t* a)
    {
        bool result = *((byte*)a + 29) != 0;
        return result;
    }

    internal static unsafe bool IsFooterShowLogo(bc.FooterLayout_t* a)
    {
        bool result = *((byte*)a + 30) != 0;
        return result;
    }

    internal static unsafe bool IsFooterShowDate(bc.FooterLayout_t* a)
    {
        bool result = *((byte*)a + 31) != 0;
        return result;
    }

    /// <summary>
    /// Writes three percentages at offsets 16, 20 and 24. The values are not checked for range or
    /// sum.
    /// </summary>
    internal static unsafe void SetFooterAreaPercents(bc.FooterLayout_t* a, int aLeftAreaPercent, int aCenterAreaPercent, int aRightAreaPercent)
    {
        *(int*)((byte*)a + 16) = aLeftAreaPercent;
        *(int*)((byte*)a + 20) = aCenterAreaPercent;
        *(int*)((byte*)a + 24) = aRightAreaPercent;
    }

    internal static unsafe void ReleaseFooterFont(Globals.FontHolder* a)
    {
        ReleaseFontHandle((NativeStd.FontAutoPtr*)a);
    }

    /// <summary>
    /// Draws the footer's image, taken from the image holder 60 bytes into the layer, scaled into
    /// aRect.
    /// </summary>
    internal static unsafe void DrawFooterImage(bc.PrintLayerFooter_t* a, Gdiplus.Graphics* aGraphics, gdi.Rect_t* aRect)
    {
        DrawImageInRect(aGraphics, (Gdiplus.Image*)GetGdiImage(GetGdiImagePointer((NativeStd.GdiImageAutoPtr*)((Globals.ImageHolder*)((byte*)a + 60)))), (Gdiplus.RectF*)aRect);
    }

    internal static unsafe Globals.FontHolder* BindFooterFont(Globals.FontHolder* a, Gdiplus.Font* aPtr)
    {
        SetFontPointer((NativeStd.FontAutoPtr*)a, aPtr);
        return a;
    }

    internal static unsafe Gdiplus.Font* GetFooterFont(Globals.FontHolder* a) {
        Gdiplus.Font* result = GetFontPointer((NativeStd.FontAutoPtr*)a);
        return result;
    }

    internal static unsafe void ReplaceFooterFont(Globals.FontHolder* a, Gdiplus.Font* aPtr)
    {
        ReplaceFontPointer((NativeStd.FontAutoPtr*)a, aPtr);
    }

    /// <summary>
    /// Frees the held font with flag 1, so DeleteFont runs and the memory is also returned.
    /// </summary>
    internal static unsafe void ReleaseFontHandle(NativeStd.FontAutoPtr* a)
    {
        Gdiplus.Font* room = *(Gdiplus.Font**)a;
        if (room != null) {
            FreeFontHandle(room, 1u);
        }
    }

    internal static unsafe Globals.ImageHolder* BindImage(Globals.ImageHolder* a, gdi.GdiPlusImage_t* aPtr)
    {
        SetGdiImagePointer((NativeStd.GdiImageAutoPtr*)((NativeStd.ImageAutoPtr*)a), aPtr);
        return a;
    }

    internal static unsafe void ReplaceImage(Globals.ImageHolder* a, gdi.GdiPlusImage_t* aPtr) {
        ResetGdiImagePointer((NativeStd.ImageAutoPtr*)a, aPtr);
    }

    internal static unsafe Globals.FontFamilyHolder* BindFontFamily(Globals.FontFamilyHolder* a, Gdiplus.FontFamily* aPtr)
    {
        SetFontFamilyPointer((NativeStd.FontFamilyAutoPtr*)a, aPtr);
        return a;
    }

    internal static unsafe Gdiplus.FontFamily* GetFontFamily(Globals.FontFamilyHolder* a)
    {
        Gdiplus.FontFamily* result = GetFontFamilyPointer((NativeStd.FontFamilyAutoPtr*)a);
        return result;
    }

    internal static unsafe void ReplaceFontFamily(Globals.FontFamilyHolder* a, Gdiplus.FontFamily* aPtr)
    {
        ReplaceFontFamilyPointer((NativeStd.FontFamilyAutoPtr*)a, aPtr);
    }

    internal static unsafe void ReleaseFontFamilyHandle(NativeStd.FontFamilyAutoPtr* a)
    {
        Gdiplus.FontFamily* room = *(Gdiplus.FontFamily**)a;
        if (room != null) {
            FreeFontFamilyHandle(room, 1u);
        }
    }

    /// <summary>
    /// Runs DeleteFont first. When bit 0 of b is set, it then also frees the object's memory. Every
    /// call in this file passes 1. The returned address is the same pointer, which is no longer
    /// valid after freeing.
    /// </summary>
    internal static unsafe void* FreeFontHandle(Gdiplus.Font* a, uint b) {
        DeleteFont(a);
        if ((b & 1u) != 0u)
        {
            FreeGdipMemory((void*)a);
        }
        void* result = (void*)a;
        return result;
    }

    internal static unsafe void* FreeFontFamilyHandle(Gdiplus.FontFamily* a, uint b) {
        DeleteFontFamily(a);
        if ((b & 1u) != 0u)
        {
            FreeGdipMemory((void*)a);
        }
        void* result = (void*)a;
        return result;
    }

    internal static unsafe NativeStd.FontAutoPtr* SetFontPointer(NativeStd.FontAutoPtr* a, Gdiplus.Font* _Ptr)
    {
        *(Gdiplus.Font**)a = _Ptr;
        return a;
    }

    internal static unsafe Gdiplus.Font* GetFontPointer(NativeStd.FontAutoPtr* a)
    {
        Gdiplus.Font* result = *(Gdiplus.Font**)a;
        return result;
    }

    /// <summary>
    /// Installs a new font and frees the old one only when they differ. Passing the font already
    /// held therefore keeps it alive instead of freeing and then storing it.
    /// </summary>
    internal static unsafe void ReplaceFontPointer(NativeStd.FontAutoPtr* a, Gdiplus.Font* _Ptr)
    {
        Gdiplus.Font* room = *(Gdiplus.Font**)a;
        if (_Ptr != room) {
            if (room != null) {
                FreeFontHandle(room, 1u);
            }
        }
        *(Gdiplus.Font**)a = _Ptr;
    }

    internal static unsafe NativeStd.FontFamilyAutoPtr* SetFontFamilyPointer(NativeStd.FontFamilyAutoPtr* a, Gdiplus.FontFamily* _Ptr)
    {
        *(Gdiplus.FontFamily**)a = _Ptr;
        return a;
    }

    internal static unsafe Gdiplus.FontFamily* GetFontFamilyPointer(NativeStd.FontFamilyAutoPtr* a)
    {
        Gdiplus.FontFamily* result = *(Gdiplus.FontFamily**)a;
        return result;
    }

    /// <summary>
    /// Same replace rule as ReplaceFontPointer, applied to font families.
    /// </summary>
    internal static unsafe void ReplaceFontFamilyPointer(NativeStd.FontFamilyAutoPtr* a, Gdiplus.FontFamily* _Ptr)
    {
        Gdiplus.FontFamily* room = *(Gdiplus.FontFamily**)a;
        if (_Ptr != room) {
            if (room != null) {
                FreeFontFamilyHandle(room, 1u);
            }
        }
        *(Gdiplus.FontFamily**)a = _Ptr;
    }

    /// <summary>
    /// Draws an image stretched to the given box. The native image handle is read 4 bytes into the
    /// wrapper. A null image sends a null handle to GDI+ rather than being rejected here.
    /// </summary>
    internal static unsafe Gdiplus.Status DrawImageRect(Gdiplus.Graphics* a, Gdiplus.Image* image, float x, float y, float width, float height)
    {
        Gdiplus.GpImage* nativeImage;
        if (image != null)
        {
            nativeImage = *(Gdiplus.GpImage**)((byte*)image + 4);
        }
        else {
            nativeImage = null;
        }
        Gdiplus.Status result = CheckGdiStatus(a, GdipDrawImageRect(*(void**)a, nativeImage, x, y, width, height));
        return result;
    }

    /// <summary>
    /// Unpacks the rect as x, y, width, height and forwards to DrawImageRect.
    /// </summary>
    internal static unsafe Gdiplus.Status DrawImageInRect(Gdiplus.Graphics* a, Gdiplus.Image* image, Gdiplus.RectF* rect)
    {
        float* bounds = (float*)rect;
        Gdiplus.Status result = DrawImageRect(a, image, bounds[0], bounds[1], bounds[2], bounds[3]);
        return result;
    }

    /// <summary>
    /// The pen's native handle is read from offset 0, while brushes and images read theirs at
    /// offset 4.
    /// </summary>
    internal static unsafe Gdiplus.Status DrawRectOutline(Gdiplus.Graphics* a, Gdiplus.Pen* pen, float x, float y, float width, float height)
    {
        Gdiplus.Status result = CheckGdiStatus(a, GdipDrawRectangle(*(void**)a, *(void**)pen, x, y, width, height));
        return result;
    }

    /// <summary>
    /// Example: scale 1.5 and base 100 give sScreenHeight 300. Call this before UpdateScreenRatio,
    /// which reads the result.
    /// </summary>
    internal static void UpdateScreenHeight()
    {
        sScreenHeight = 2.0 * sScreenScale * sScreenBase;
    }

    /// <summary>
    /// A zero sScreenWidth gives an infinite or NaN ratio, not an exception.
    /// </summary>
    internal static void UpdateScreenRatio() {
        sScreenRatio = sScreenHeight / sScreenWidth;
    }

    internal static unsafe Gdiplus.Status ResetGraphicsClip(Gdiplus.Graphics* a)
    {
        Gdiplus.Status result = CheckGdiStatus(a, GdipResetClip(*(void**)a));
        return result;
    }

    /// <summary>
    /// Scales the world transform. order decides whether the scale is applied before or after the
    /// existing transform.
    /// </summary>
    internal static unsafe Gdiplus.Status ScaleGraphicsWorld(Gdiplus.Graphics* a, float sx, float sy, Gdiplus.MatrixOrder order)
    {
        Gdiplus.Status result = CheckGdiStatus(a, GdipScaleWorldTransform(*(void**)a, sx, sy, order));
        return result;
    }

    /// <summary>
    /// Status for matrix calls goes to RecordMatrixStatus, not CheckGdiStatus.
    /// </summary>
    internal static unsafe Gdiplus.Status GetMatrixElements(Gdiplus.Matrix* a, float* m)
    {
        Gdiplus.Status result = RecordMatrixStatus(a, GdipGetMatrixElements(*(void**)a, m));
        return result;
    }

    internal static unsafe Gdiplus.Status GetWorldTransform(Gdiplus.Graphics* a, Gdiplus.Matrix* matrix)
    {
        Gdiplus.Status result = CheckGdiStatus(a, GdipGetWorldTransform(*(void**)a, *(void**)matrix));
        return result;
    }

    /// <summary>
    /// Writes the rect's centre into b and returns b. Example: x 10, y 20, width 100, height 40
    /// give (60, 40).
    /// </summary>
    internal static unsafe gdi.Point_t* GetRectCenter(gdi.Rect_t* a, gdi.Point_t* b)
    {
        float* bounds = (float*)a;
        SetPointCoordinates(
            b
            , (float)((double)bounds[0] + (double)bounds[2] / 2.0), (float)((double)bounds[1] + (double)bounds[3] / 2.0)
        );
        gdi.Point_t* result = b;
        return result;
    }

    /// <summary>
    /// Returns the status stored 4 bytes into the family and resets it to 0, which is GDI+ Ok. A
    /// second call therefore returns Ok.
    /// </summary>
    internal static unsafe Gdiplus.Status TakeFontFamilyStatus(Gdiplus.FontFamily* a)
    {
        Gdiplus.Status originalStatus = (Gdiplus.Status)(*(int*)((byte*)a + 4));
        *(int*)((byte*)a + 4) = 0;
        Gdiplus.Status result = originalStatus;
        return result;
    }

    /// <summary>
    /// The brush's native handle is read 4 bytes into the wrapper before filling.
    /// </summary>
    internal static unsafe Gdiplus.Status FillRect(Gdiplus.Graphics* a, Gdiplus.Brush* brush, float x, float y, float width, float height)
    {
        Gdiplus.Status result = CheckGdiStatus(a
            , GdipFillRectangle(*(void**)a, *(void**)((byte*)brush + 4), x, y, width, height));
        return result;
    }

    /// <summary>
    /// Unpacks x, y, width and height from the RectF and calls the float overload.
    /// </summary>
    internal static unsafe Gdiplus.Status FillRect(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.RectF* rect)
    {
        float* bounds = (float*)rect;
        Gdiplus.Status result = FillRect(a, brush, bounds[0], bounds[1], bounds[2], bounds[3]);
        return result;
    }
}
