/*
 * Provides low-level helpers over native-layout records: in-order stepping for five families of
 * search-tree nodes, node and registry-key disposal where bit 0 of a flags word decides whether
 * memory is freed, an owning holder for a GDI+ graphics path, and a growable array of path
 * pointers with bounds-checked iterators. GDI+ calls on paths and matrices go through
 * RecordPathStatus or RecordMatrixStatus, which keep the most recent failure in LastStatus. Other
 * helpers compute values into static fields, add the four quarter arcs of a rounded rectangle, map
 * device signal and battery levels to symbol enums, and copy or reset an alert tree. Iterator
 * checks report misuse through _invalid_parameter_noinfo before the pointer is moved.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reinterprets the record and forwards to ReleaseAsc, which resets its iterator base through
    /// InitIteratorBaseAux; returning the same pointer lets callers chain calls on it.
    /// </summary>
    internal static unsafe NativeStd.arx* ReleaseArx(NativeStd.arx* _This)
    {
        ReleaseAsc((NativeStd.asc*)_This);
        return _This;
    }

    /// <summary>
    /// Same forwarding as ReleaseArx, but through ReleaseAsd.
    /// </summary>
    internal static unsafe NativeStd.ary* ReleaseAry(NativeStd.ary* _This)
    {
        ReleaseAsd((NativeStd.asd*)_This);
        return _This;
    }

    /// <summary>
    /// Same forwarding as ReleaseArx, but through ReleaseAse.
    /// </summary>
    internal static unsafe NativeStd.arz* ReleaseArz(NativeStd.arz* _This)
    {
        ReleaseAse((NativeStd.ase*)_This);
        return _This;
    }

    /// <summary>
    /// ReleaseAsa through ReleaseAse each hand their record, reinterpreted as _Iterator_base_aux,
    /// to InitIteratorBaseAux and return the pointer they received.
    /// </summary>
    internal static unsafe NativeStd.asa* ReleaseAsa(NativeStd.asa* _This)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
        return _This;
    }

    internal static unsafe NativeStd.asb* ReleaseAsb(NativeStd.asb* _This)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
        return _This;
    }

    internal static unsafe NativeStd.asc* ReleaseAsc(NativeStd.asc* _This)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
        return _This;
    }

    internal static unsafe NativeStd.asd* ReleaseAsd(NativeStd.asd* _This)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
        return _This;
    }

    internal static unsafe NativeStd.ase* ReleaseAse(NativeStd.ase* _This)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
        return _This;
    }

    /// <summary>
    /// Steps a tree iterator to the next node in order. A node whose flag byte (read through GetWordTreeNodeNilFlagA)
    /// is non-zero marks the head, so stepping from the head is rejected as an invalid parameter.
    /// </summary>
    internal static unsafe void MoveNextTreeA(NativeStd.apv.const_iterator* a)
    {
        // The iterator must be bound to a container before any node is read; an unbound iterator
        // is reported through _invalid_parameter_noinfo.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        // The current node's flag byte is checked first, so stepping from the head is reported
        // before its right link is followed.
        if (*GetWordTreeNodeNilFlagA((NativeStd.TreeMapNodesA._Node*)a->Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetWordTreeNodeNilFlagA((global::NativeStd.TreeMapNodesA._Node*)(*TreeNodeRightLinkSlot((global::NativeStd.OverlayDataTree._Node*)((NativeStd.TreeMapNodesA._Node*)a->Ptr)))) == 0)
        {
            // With a real right subtree, the next node is the one FindWordTreeMinimumA returns for that subtree,
            // and no climb is needed.
            a->Ptr = FindWordTreeMinimumA((global::NativeStd.TreeMapNodesA._Node*)(*TreeNodeRightLinkSlot((global::NativeStd.OverlayDataTree._Node*)((NativeStd.TreeMapNodesA._Node*)a->Ptr))));
        }
        else
        {
            // With no real right subtree, the successor is the first ancestor reached from its
            // left side. For example, take root 5 with left child 3 and a right child 4 under 3:
            // from 4, the parent 3 has 4 as its right child, so the climb moves to 3. The parent 5
            // does not have 3 as its right child, so the loop stops and the iterator lands on 5.
            NativeStd.TreeMapNodesA._Node* _P;
            do
            {
                _P = (global::NativeStd.TreeMapNodesA._Node*)(*WordTreeNodeParentLinkA((global::NativeStd.TreeTraitsA._Node*)((NativeStd.TreeMapNodesA._Node*)a->Ptr)));
                // The climb stops at the first parent whose right link is not the current node, or
                // at a parent whose flag byte is set, which ends the walk upward.
                if (*GetWordTreeNodeNilFlagA(_P) != 0 || (NativeStd.TreeMapNodesA._Node*)a->Ptr != *TreeNodeRightLinkSlot((global::NativeStd.OverlayDataTree._Node*)(_P)))
                {
                    break;
                }

                a->Ptr = _P;
            }
            while (true);

            // If the climb stopped at a flagged node, the iterator now sits on it, and a later
            // call reports an invalid parameter instead of stepping again.
            a->Ptr = _P;
        }
    }

    /// <summary>
    /// Same stepping rules as MoveNextTreeA, applied to TreeMapNodesB nodes.
    /// </summary>
    internal static unsafe void MoveNextTreeB(NativeStd.apw.const_iterator* a)
    {
        // The container check and the head check run in the same order as in MoveNextTreeA.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        if (*GetWordTreeNodeNilFlagB((NativeStd.TreeMapNodesB._Node*)a->Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetWordTreeNodeNilFlagB(*WordTreeNodeRightLinkB((global::NativeStd.TreeTraitsB._Node*)((NativeStd.TreeMapNodesB._Node*)a->Ptr))) == 0)
        {
            // B nodes read their right link through WordTreeNodeRightLinkB; its result goes
            // straight to FindWordTreeMinimumB with no extra cast.
            a->Ptr = FindWordTreeMinimumB(*WordTreeNodeRightLinkB((global::NativeStd.TreeTraitsB._Node*)((NativeStd.TreeMapNodesB._Node*)a->Ptr)));
        }
        else
        {
            NativeStd.TreeMapNodesB._Node* _P;
            do
            {
                // The parent link is read through the TreeTraitsB view of the same node.
                _P = (global::NativeStd.TreeMapNodesB._Node*)(*WordTreeNodeParentLinkB((global::NativeStd.TreeTraitsB._Node*)((NativeStd.TreeMapNodesB._Node*)a->Ptr)));
                if (*GetWordTreeNodeNilFlagB(_P) != 0 || (NativeStd.TreeMapNodesB._Node*)a->Ptr != *WordTreeNodeRightLinkB((global::NativeStd.TreeTraitsB._Node*)(_P)))
                {
                    break;
                }

                a->Ptr = _P;
            }
            while (true);

            // As in MoveNextTreeA, the iterator may end on the flagged node after a climb from the
            // last node.
            a->Ptr = _P;
        }
    }

    /// <summary>
    /// Same stepping rules as MoveNextTreeA, applied to TreeMapNodesC nodes.
    /// </summary>
    internal static unsafe void MoveNextTreeC(NativeStd.apx.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        if (*GetWordTreeNodeNilFlagC((NativeStd.TreeMapNodesC._Node*)a->Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetWordTreeNodeNilFlagC(*WordTreeNodeRightLinkC((global::NativeStd.TreeTraitsC._Node*)((NativeStd.TreeMapNodesC._Node*)a->Ptr))) == 0)
        {
            // The leftmost node of the right subtree becomes the successor.
            a->Ptr = FindWordTreeMinimumC(*WordTreeNodeRightLinkC((global::NativeStd.TreeTraitsC._Node*)((NativeStd.TreeMapNodesC._Node*)a->Ptr)));
        }
        else
        {
            NativeStd.TreeMapNodesC._Node* _P;
            do
            {
                // Each loop pass moves one level up, so the number of passes is at most the depth
                // of the starting node.
                _P = (global::NativeStd.TreeMapNodesC._Node*)(*WordTreeNodeParentLinkC((global::NativeStd.TreeTraitsC._Node*)((NativeStd.TreeMapNodesC._Node*)a->Ptr)));
                if (*GetWordTreeNodeNilFlagC(_P) != 0 || (NativeStd.TreeMapNodesC._Node*)a->Ptr != *WordTreeNodeRightLinkC((global::NativeStd.TreeTraitsC._Node*)(_P)))
                {
                    break;
                }

                a->Ptr = _P;
            }
            while (true);

            a->Ptr = _P;
        }
    }

    /// <summary>
    /// Same stepping rules as MoveNextTreeA, applied to TreeMapNodesD nodes.
    /// </summary>
    internal static unsafe void MoveNextTreeD(NativeStd.apy.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        if (*GetWordTreeNodeNilFlagD((NativeStd.TreeMapNodesD._Node*)a->Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetWordTreeNodeNilFlagD(*WordTreeNodeRightLinkD((global::NativeStd.TreeTraitsD._Node*)((NativeStd.TreeMapNodesD._Node*)a->Ptr))) == 0)
        {
            // The leftmost node of the right subtree becomes the successor.
            a->Ptr = FindWordTreeMinimumD(*WordTreeNodeRightLinkD((global::NativeStd.TreeTraitsD._Node*)((NativeStd.TreeMapNodesD._Node*)a->Ptr)));
        }
        else
        {
            NativeStd.TreeMapNodesD._Node* _P;
            do
            {
                // Each loop pass moves one level up, so the number of passes is at most the depth
                // of the starting node.
                _P = (global::NativeStd.TreeMapNodesD._Node*)(*WordTreeNodeParentLinkD((global::NativeStd.TreeTraitsD._Node*)((NativeStd.TreeMapNodesD._Node*)a->Ptr)));
                if (*GetWordTreeNodeNilFlagD(_P) != 0 || (NativeStd.TreeMapNodesD._Node*)a->Ptr != *WordTreeNodeRightLinkD((global::NativeStd.TreeTraitsD._Node*)(_P)))
                {
                    break;
                }

                a->Ptr = _P;
            }
            while (true);

            a->Ptr = _P;
        }
    }

    /// <summary>
    /// Same stepping rules as MoveNextTreeA, applied to TreeMapNodesE nodes.
    /// </summary>
    internal static unsafe void MoveNextTreeE(NativeStd.apz.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        if (*GetWordTreeNodeNilFlagE((NativeStd.TreeMapNodesE._Node*)a->Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetWordTreeNodeNilFlagE(*WordTreeNodeRightLinkE((global::NativeStd.TreeTraitsE._Node*)((NativeStd.TreeMapNodesE._Node*)a->Ptr))) == 0)
        {
            // The leftmost node of the right subtree becomes the successor.
            a->Ptr = FindWordTreeMinimumE(*WordTreeNodeRightLinkE((global::NativeStd.TreeTraitsE._Node*)((NativeStd.TreeMapNodesE._Node*)a->Ptr)));
        }
        else
        {
            NativeStd.TreeMapNodesE._Node* _P;
            do
            {
                // Each loop pass moves one level up, so the number of passes is at most the depth
                // of the starting node.
                _P = (global::NativeStd.TreeMapNodesE._Node*)(*WordTreeNodeParentLinkE((global::NativeStd.TreeTraitsE._Node*)((NativeStd.TreeMapNodesE._Node*)a->Ptr)));
                if (*GetWordTreeNodeNilFlagE(_P) != 0 || (NativeStd.TreeMapNodesE._Node*)a->Ptr != *WordTreeNodeRightLinkE((global::NativeStd.TreeTraitsE._Node*)(_P)))
                {
                    break;
                }

                a->Ptr = _P;
            }
            while (true);

            a->Ptr = _P;
        }
    }

    /// <summary>
    /// ReleaseNodeHeadA through ReleaseNodeHeadE have empty bodies, so the head pointer they
    /// receive and the memory it refers to are left as they are.
    /// </summary>
    internal static unsafe void ReleaseNodeHeadA(NativeStd.TreeMapNodesA._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseNodeHeadB(NativeStd.TreeMapNodesB._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseNodeHeadC(NativeStd.TreeMapNodesC._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseNodeHeadD(NativeStd.TreeMapNodesD._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseNodeHeadE(NativeStd.TreeMapNodesE._Node** _Ptr)
    {
    }

    /// <summary>
    /// Flags 0 make DisposeNodeA destroy the stored value while leaving the node's memory
    /// allocated.
    /// </summary>
    internal static unsafe void DeleteNodeA(NativeStd.TreeMapNodesA._Node* _Ptr)
    {
        DisposeNodeA(_Ptr, 0);
    }

    internal static unsafe void DeleteNodeB(NativeStd.TreeMapNodesB._Node* _Ptr)
    {
        DisposeNodeB(_Ptr, 0);
    }

    internal static unsafe void DeleteNodeC(NativeStd.TreeMapNodesC._Node* _Ptr)
    {
        DisposeNodeC(_Ptr, 0);
    }

    internal static unsafe void DeleteNodeD(NativeStd.TreeMapNodesD._Node* _Ptr)
    {
        DisposeNodeD(_Ptr, 0);
    }

    internal static unsafe void DeleteNodeE(NativeStd.TreeMapNodesE._Node* _Ptr)
    {
        DisposeNodeE(_Ptr, 0);
    }

    /// <summary>
    /// The stored value is always destroyed first. Bit 0 of _Flags then decides whether the node
    /// memory goes to delete: flags 1 frees it, while flags 0, as DeleteNodeA passes, keeps it. The
    /// same address is returned either way, so after flags 1 it no longer refers to live memory.
    /// </summary>
    internal static unsafe void* DisposeNodeA(NativeStd.TreeMapNodesA._Node* ptr, uint _Flags)
    {
        DestroyNodeValueA(ptr);
        if ((_Flags & 1) != 0)
        {
            delete(ptr);
        }

        return ptr;
    }

    /// <summary>
    /// Same disposal rule as DisposeNodeA, for B nodes.
    /// </summary>
    internal static unsafe void* DisposeNodeB(NativeStd.TreeMapNodesB._Node* ptr, uint _Flags)
    {
        DestroyNodeValueB(ptr);
        if ((_Flags & 1) != 0)
        {
            delete(ptr);
        }

        return ptr;
    }

    /// <summary>
    /// Same disposal rule as DisposeNodeA, for C nodes.
    /// </summary>
    internal static unsafe void* DisposeNodeC(NativeStd.TreeMapNodesC._Node* ptr, uint _Flags)
    {
        DestroyNodeValueC(ptr);
        if ((_Flags & 1) != 0)
        {
            delete(ptr);
        }

        return ptr;
    }

    /// <summary>
    /// Same disposal rule as DisposeNodeA, for D nodes.
    /// </summary>
    internal static unsafe void* DisposeNodeD(NativeStd.TreeMapNodesD._Node* ptr, uint _Flags)
    {
        DestroyNodeValueD(ptr);
        if ((_Flags & 1) != 0)
        {
            delete(ptr);
        }

        return ptr;
    }

    /// <summary>
    /// Same disposal rule as DisposeNodeA, for E nodes.
    /// </summary>
    internal static unsafe void* DisposeNodeE(NativeStd.TreeMapNodesE._Node* ptr, uint _Flags)
    {
        DestroyNodeValueE(ptr);
        if ((_Flags & 1) != 0)
        {
            delete(ptr);
        }

        return ptr;
    }

    /// <summary>
    /// Myval is destroyed in place through its address. The node links are not touched.
    /// </summary>
    internal static unsafe void DestroyNodeValueA(NativeStd.TreeMapNodesA._Node* ptr)
    {
        DestroyWordTreeValueA(&ptr->Myval);
    }

    internal static unsafe void DestroyNodeValueB(NativeStd.TreeMapNodesB._Node* ptr)
    {
        DestroyWordTreeValueB(&ptr->Myval);
    }

    internal static unsafe void DestroyNodeValueC(NativeStd.TreeMapNodesC._Node* ptr)
    {
        DestroyWordTreeValueC(&ptr->Myval);
    }

    internal static unsafe void DestroyNodeValueD(NativeStd.TreeMapNodesD._Node* ptr)
    {
        DestroyWordTreeValueD(&ptr->Myval);
    }

    internal static unsafe void DestroyNodeValueE(NativeStd.TreeMapNodesE._Node* ptr)
    {
        DestroyWordTreeValueE(&ptr->Myval);
    }

    /// <summary>
    /// Only the member that starts 8 bytes into the record is released. The rest of the record is
    /// not touched here.
    /// </summary>
    internal static unsafe void ReleaseDownloadStatus(bc.DownloadStatus_t* ptr)
    {
        ReleaseDownloadOverlayPointer((Globals.OverlayIntfRefPtr*)((byte*)ptr + 8));
    }

    /// <summary>
    /// The same address is passed on, reinterpreted, to DestroyJnxOverlayDataId.
    /// </summary>
    internal static unsafe void ReleaseOverlayDataId(NativeStd.JnxOverlayIdRecord* ptr)
    {
        DestroyJnxOverlayDataId((gdb.JnxOverlayDataId_t*)ptr);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(DisplayGroupHandle* ptr)
    {
        // The first four bytes hold a GCHandle as a 32-bit int. It is rebuilt into a handle and
        // freed, then the slot is set to zero so the record no longer holds the freed value.
        IntPtr _Ptr = new IntPtr(*(int*)ptr);
        GCHandle _Impl = GCHandle.FromIntPtr(_Ptr);
        _Impl.Free();
        *(int*)ptr = 0;
    }

    /// <summary>
    /// Neither argument is read. Only the returned tag's type matters, since it selects which
    /// overload of a range operation is used.
    /// </summary>
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag MakeNonscalarIteratorTag(map.OverlayChangeInfo_t** _First, map.OverlayChangeInfo_t** _Last)
    {
        NativeStd._Nonscalar_ptr_iterator_tag _Tag = default;
        return _Tag;
    }

    /// <summary>
    /// Each element in the half-open range [_First, _Last) is destroyed in order; when _First
    /// equals _Last nothing is called. _Tag only selects this overload.
    /// </summary>
    internal static unsafe void DestroyOverlayRange(map.OverlayChangeInfo_t* _First, map.OverlayChangeInfo_t* _Last, NativeStd.AllocatorRef* _Al, NativeStd._Nonscalar_ptr_iterator_tag _Tag)
    {
        while (_First != _Last)
        {
            DestroyOverlayChange(_Al, _First);
            ++_First;
        }
    }

    /// <summary>
    /// a0 is not read. Each element goes to DestroyOverlayChangeInfo, whose body is empty, so
    /// destroying an element changes no memory.
    /// </summary>
    internal static unsafe void DestroyOverlayChange(NativeStd.AllocatorRef* a0, map.OverlayChangeInfo_t* _Ptr)
    {
        DestroyOverlayChangeInfo(_Ptr);
    }

    internal static unsafe void DestroyOverlayChangeInfo(map.OverlayChangeInfo_t* _Ptr)
    {
    }

    /// <summary>
    /// Example: fxu = 3 and fxv = 4 give fxw = 24. ComputeFxzRatio reads fxw, so this must run
    /// first for its result to reflect the current fxu and fxv.
    /// </summary>
    internal static void ComputeDoubleProduct()
    {
        fxw = 2d * fxu * fxv;
    }

    internal static void ComputeFxzRatio()
    {
        // Uses the fxw left by ComputeDoubleProduct. With fxy = 0 the double division gives an
        // infinity or NaN rather than an exception; for example, fxw = 24 and fxy = 6 give 4.
        fxz = fxw / fxy;
    }

    /// <summary>
    /// The handle record's address is only reinterpreted, so writes through the result change the
    /// record itself.
    /// </summary>
    internal static unsafe void** GetHandleAsVoidPtr(win.Handle_t* ptr)
    {
        void** h = (void**)ptr;
        return h;
    }

    /// <summary>
    /// LastStatus is reset to Ok and the native path pointer is stored in the record. aPath is
    /// returned so the call can be used as an expression.
    /// </summary>
    internal static unsafe gdi.GraphicsPath_t* InitGraphicsPathFromNative(gdi.GraphicsPath_t* aPath, Gdiplus.GpPath* nativePath)
    {
        InitGraphicsPath((Gdiplus.GraphicsPath*)aPath, nativePath);
        return aPath;
    }

    /// <summary>
    /// The holder's path, if any, is deleted through ReleaseOwnedPath.
    /// </summary>
    internal static unsafe void DestroyGraphicsPathAutoPtr(Globals.NativeRecord* _This)
    {
        ReleaseOwnedPath((NativeStd.GraphicsPathAutoPtr*)_This);
    }

    internal static unsafe void DeleteGraphicsPathNative(gdi.GraphicsPath_t* ptr)
    {
        DeleteNativePath((Gdiplus.GraphicsPath*)ptr);
    }

    /// <summary>
    /// Reads the shared singleton instance each time it is called; nothing is created or cached
    /// here.
    /// </summary>
    internal static bc.BalloonManager_t GetBalloonManagerInstance()
    {
        bc.BalloonManager_t _Tag = Native.Singleton_t<bc.BalloonManager_t>.Instance;
        return _Tag;
    }

    /// <summary>
    /// SetPathPointer overwrites Myptr without releasing the path it held before.
    /// </summary>
    internal static unsafe Globals.NativeRecord* AssignNativePath(Globals.NativeRecord* _This, gdi.GraphicsPath_t* aPtr)
    {
        SetPathPointer((NativeStd.GraphicsPathAutoPtr*)_This, aPtr);
        return _This;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Globals.NativeRecord* AssignAutoPath(Globals.NativeRecord* _This, Globals.NativeRecord* aPtr)
    {
        // TakeAutoPtrPath sets aPtr's pointer to null before the path is stored, so ownership
        // moves to _This. When _This and aPtr are the same holder, the path is taken and then
        // stored back unchanged.
        SetPathPointer((NativeStd.GraphicsPathAutoPtr*)_This, TakeAutoPtrPath(aPtr));
        return _This;
    }

    /// <summary>
    /// A null Myptr means the holder owns nothing, so nothing is freed. Otherwise flags 1 delete
    /// the native path and return the record's memory to GdipFree. Myptr is not cleared afterwards.
    /// </summary>
    internal static unsafe void ReleaseOwnedPath(NativeStd.GraphicsPathAutoPtr* _This)
    {
        gdi.GraphicsPath_t* _Ptr = (gdi.GraphicsPath_t*)_This->Myptr;
        if (_Ptr != null)
        {
            DetachAndFreePath(_Ptr, 1);
        }
    }

    internal static unsafe void* DetachAndFreePath(gdi.GraphicsPath_t* ptr, uint _Flags)
    {
        // The native GDI+ path is always deleted. Bit 0 of _Flags only decides whether the
        // record's own memory is freed as well.
        DeleteGraphicsPathNative(ptr);
        if ((_Flags & 1) != 0)
        {
            FreeGdipMemory(ptr);
        }

        return ptr;
    }

    internal static unsafe gdi.GraphicsPath_t* GetAutoPtrPath(Globals.NativeRecord* _This)
    {
        // Reads the owned path without giving up ownership; the holder keeps the pointer.
        gdi.GraphicsPath_t* _Ptr = PeekPathPointer((NativeStd.GraphicsPathAutoPtr*)_This);
        return _Ptr;
    }

    internal static unsafe gdi.GraphicsPath_t* TakeAutoPtrPath(Globals.NativeRecord* _This)
    {
        // Ownership passes to the caller, and the holder is left empty.
        gdi.GraphicsPath_t* _Ptr = ReleasePathPointer((NativeStd.GraphicsPathAutoPtr*)_This);
        return _Ptr;
    }

    internal static unsafe NativeStd.GraphicsPathAutoPtr* SetPathPointer(NativeStd.GraphicsPathAutoPtr* _This, gdi.GraphicsPath_t* aPtr)
    {
        _This->Myptr = aPtr;
        return _This;
    }

    internal static unsafe gdi.GraphicsPath_t* PeekPathPointer(NativeStd.GraphicsPathAutoPtr* _This)
    {
        gdi.GraphicsPath_t* _Ptr = (gdi.GraphicsPath_t*)_This->Myptr;
        return _Ptr;
    }

    internal static unsafe gdi.GraphicsPath_t* ReleasePathPointer(NativeStd.GraphicsPathAutoPtr* _This)
    {
        // The pointer is read before Myptr is cleared, so the caller receives the path and the
        // holder ends up null.
        gdi.GraphicsPath_t* _Ptr = (gdi.GraphicsPath_t*)_This->Myptr;
        _This->Myptr = null;
        return _Ptr;
    }

    internal static unsafe uint GetVectorSize(NativeStd.PathVector* _This)
    {
        // The difference of two pointer-to-element pointers counts elements, not bytes. For
        // example, with 4-byte pointers and Mylast 12 bytes past Myfirst the size is 3. A null
        // Myfirst means no storage and gives 0.
        return (uint)(_This->Myfirst == null ? 0 : ((gdi.GraphicsPath_t***)_This->Mylast - (gdi.GraphicsPath_t***)_This->Myfirst));
    }

    internal static unsafe NativeStd.PathVectorIterator* BeginVector(NativeStd.PathVector* _This, NativeStd.PathVectorIterator* _Result)
    {
        // The iterator is bound to this vector and points at Myfirst; InitVectorIterator checks
        // that the position lies inside the vector.
        MakeVectorIterator(_Result, (gdi.GraphicsPath_t**)_This->Myfirst, (NativeStd._Container_base_aux*)_This);
        return _Result;
    }

    internal static unsafe NativeStd.PathVectorIterator* EndVector(NativeStd.PathVector* _This, NativeStd.PathVectorIterator* _Result)
    {
        // Mylast is accepted as a position even though no element lives there, because
        // InitVectorIterator allows a pointer equal to Mylast.
        MakeVectorIterator(_Result, (gdi.GraphicsPath_t**)_This->Mylast, (NativeStd._Container_base_aux*)_This);
        return _Result;
    }

    internal static unsafe uint GetVectorCapacity(NativeStd.PathVector* _This)
    {
        // Counts allocated slots from Myfirst to Myend. It has no null check, but when both
        // pointers are null the difference is still 0.
        return (uint)((gdi.GraphicsPath_t***)_This->Myend - (gdi.GraphicsPath_t***)_This->Myfirst);
    }

    internal static unsafe gdi.GraphicsPath_t** FillPathRange(NativeStd.PathVector* _This, gdi.GraphicsPath_t** _Ptr, uint _Count, gdi.GraphicsPath_t** _Val)
    {
        // _Count slots starting at _Ptr receive the value *_Val. The returned pointer is one past
        // the last one filled; for example, _Count 3 returns _Ptr + 3.
        UninitializedFillPathPointers(_Ptr, _Count, _Val, &_This->Myval);
        return &_Ptr[_Count];
    }

    internal static unsafe void DestroyPathRange(NativeStd.PathVector* _This, gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last)
    {
        // Path pointers need no per-element destruction, and DestroyPathRangeScalar has an empty
        // body, so this changes no memory.
        DestroyPathRangeScalar(_First, _Last, &_This->Myval, default(NativeStd._Scalar_ptr_iterator_tag));
    }

    internal static unsafe void DeallocatePathArray(NativeStd.NativeBlock* _Al, gdi.GraphicsPath_t** _Ptr, uint _Count)
    {
        // _Al and _Count are not read; the whole block goes to delete.
        delete(_Ptr);
    }

    internal static unsafe NativeStd.PathVectorIterator* MakeVectorIterator(NativeStd.PathVectorIterator* _This, gdi.GraphicsPath_t** _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        InitVectorIterator((NativeStd.PathIterator*)_This, _Ptr, _Pvector);
        return _This;
    }

    internal static unsafe int ComputeIteratorDistance(NativeStd.PathIterator* _This, NativeStd.PathIterator* _Right)
    {
        // Both iterators must be bound, and the base comparison must find them equal before the
        // distance is taken; otherwise the case is reported.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)_This, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        // The result is a signed element count. For example, _This at index 5 and _Right at index
        // 2 give 3, and the reverse order gives -3.
        return (int)(_This->_Ptr - _Right->_Ptr);
    }

    internal static unsafe uint GetMaxSize(NativeStd.PathVector* _This)
    {
        uint _Ret = GetMaxAllocCount(&_This->Myval);
        return _Ret;
    }

    internal static unsafe gdi.GraphicsPath_t** AllocatePathArray(NativeStd.NativeBlock* _This, uint _Count)
    {
        // The block is allocated as _Count uint elements and reinterpreted as path pointers,
        // matching the 4-byte element size that the memmove_s calls in this file use.
        gdi.GraphicsPath_t** _Ptr = (gdi.GraphicsPath_t**)AllocateArray<uint>(_Count, null);
        return _Ptr;
    }

    internal static unsafe NativeStd.PathVectorIterator* OffsetVectorIterator(NativeStd.PathVectorIterator* _This, int _Off)
    {
        // The bounds check and the move are done by AdvanceVectorIterator; _This is returned for
        // chaining.
        AdvanceVectorIterator((NativeStd.PathIterator*)_This, _Off);
        return _This;
    }

    internal static unsafe NativeStd.PathIterator* InitVectorIterator(NativeStd.PathIterator* _This, gdi.GraphicsPath_t** _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        // The iterator base is reset before any checks, so a rejected position leaves the iterator
        // unbound until AdoptContainer runs.
        DestroyIteratorAdapter((NativeStd.PathVectorIteratorBase*)_This);
        // Positions from Myfirst through Mylast inclusive pass. For example, in a vector of 3,
        // Myfirst + 3 is accepted as the end position, while Myfirst + 4 or a null container is
        // reported.
        if (_Pvector == null || _Ptr < (gdi.GraphicsPath_t**)((NativeStd.PathVector*)_Pvector)->Myfirst || (gdi.GraphicsPath_t**)((NativeStd.PathVector*)_Pvector)->Mylast < _Ptr)
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((NativeStd._Iterator_base_aux*)_This, _Pvector);
        _This->_Ptr = _Ptr;
        return _This;
    }

    internal static unsafe NativeStd.PathVectorIteratorBase* DestroyIteratorAdapter(NativeStd.PathVectorIteratorBase* _This)
    {
        DestroyIteratorBase((NativeStd.PathVectorIteratorRoot*)_This);
        return _This;
    }

    internal static unsafe NativeStd.PathVectorIteratorRoot* DestroyIteratorBase(NativeStd.PathVectorIteratorRoot* _This)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
        return _This;
    }

    internal static unsafe uint GetMaxAllocCount(NativeStd.NativeBlock* _Al)
    {
        // Math.Max with 1 never changes this constant. It only guarantees that the limit is at
        // least 1.
        uint _Count = 0x3fffffffu;
        return Math.Max(0x1u, _Count);
    }

    internal static unsafe NativeStd.PathIterator* AdvanceVectorIterator(NativeStd.PathIterator* _This, int _Off)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
        {
            _invalid_parameter_noinfo();
        }

        // The target _Ptr + _Off must stay within [Myfirst, Mylast]. For example, from index 1 in
        // a vector of 3, _Off 2 reaches the end position and is accepted, while _Off -2 falls
        // before Myfirst and is reported.
        if ((gdi.GraphicsPath_t**)((NativeStd.PathVector*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This))->Mylast < _This->_Ptr + _Off || (gdi.GraphicsPath_t**)((NativeStd.PathVector*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This))->Myfirst > _This->_Ptr + _Off)
        {
            _invalid_parameter_noinfo();
        }

        // The move happens only after both checks, so a reported offset is never applied by this
        // method's own code before the report.
        _This->_Ptr += _Off;
        return _This;
    }

    internal static unsafe Globals.NativeRecord.NativeRecordAutoPtrRef* WrapAutoPtr(Globals.NativeRecord* aAutoPtr, Globals.NativeRecord.NativeRecordAutoPtrRef* pType)
    {
        // The holder's address is written into pType's first field, so pType refers to aAutoPtr
        // rather than copying its path.
        SetAutoPtrOwner(pType, aAutoPtr);
        return pType;
    }

    internal static unsafe gdi.GraphicsPath_t** UninitMovePaths(NativeStd.PathVector* _This, gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Ptr)
    {
        // Forwards to UninitializedMovePathPointers with the vector's allocator, and returns the
        // slot after the last one written.
        return UninitializedMovePathPointers(_First, _Last, _Ptr, &_This->Myval);
    }

    internal static unsafe Globals.NativeRecord.NativeRecordAutoPtrRef* SetAutoPtrOwner(Globals.NativeRecord.NativeRecordAutoPtrRef* _This, Globals.NativeRecord* aAutoPtr)
    {
        *(Globals.NativeRecord**)_This = aAutoPtr;
        return _This;
    }

    internal static unsafe NativeStd._Scalar_ptr_iterator_tag MakeScalarIteratorTag(gdi.GraphicsPath_t*** _Src, gdi.GraphicsPath_t*** _Dest)
    {
        // Neither argument is read; the returned default tag only selects the scalar-pointer
        // overloads.
        NativeStd._Scalar_ptr_iterator_tag _Tag = default;
        return _Tag;
    }

    internal static unsafe void FillRangeScalar(gdi.GraphicsPath_t** _First, uint _Count, gdi.GraphicsPath_t** _Val, NativeStd.NativeBlock* _Al, NativeStd._Scalar_ptr_iterator_tag _Tag, NativeStd._Range_checked_iterator_tag _CheckedTag)
    {
        // The allocator and both tags are not read; the fill is done by FillPathPointerSlots.
        FillPathPointerSlots(_First, _Count, _Val);
    }

    internal static unsafe gdi.GraphicsPath_t** UnwrapIterator(gdi.GraphicsPath_t*** _It)
    {
        NativeStd._Unchanged_checked_iterator_base_type_tag _Tag = default;
        // The default tag selects UnwrapIteratorChecked, which reads the raw pointer stored in the
        // iterator slot.
        gdi.GraphicsPath_t** _Ptr = UnwrapIteratorChecked(_It, _Tag);
        return _Ptr;
    }

    internal static unsafe NativeStd.random_access_iterator_tag* ReturnRandomAccessTag(NativeStd.random_access_iterator_tag* _Result, gdi.GraphicsPath_t*** _First, gdi.GraphicsPath_t*** _Last)
    {
        // Nothing is written; the caller's tag storage is returned as passed in.
        return _Result;
    }

    /// <summary>
    /// The body is empty because raw path pointers need no destruction; no path is deleted by this
    /// call.
    /// </summary>
    internal static unsafe void DestroyPathRangeScalar(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, NativeStd.NativeBlock* _Al, NativeStd._Scalar_ptr_iterator_tag _Tag)
    {
    }

    internal static unsafe void CopyFillPaths(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Val)
    {
        // Every slot in [_First, _Last) receives the same pointer *_Val, so all entries share one
        // path afterwards. An empty range writes nothing.
        while (_First != _Last)
        {
            *_First = *_Val;
            ++_First;
        }
    }

    internal static unsafe NativeStd._Undefined_move_tag MakeUndefinedMoveTag(gdi.GraphicsPath_t*** _It)
    {
        // The argument is not read; the tag type only routes to MoveRangeUninit.
        NativeStd._Undefined_move_tag _Tag = default;
        return _Tag;
    }

    internal static unsafe gdi.GraphicsPath_t** UnwrapIteratorChecked(gdi.GraphicsPath_t*** _It, NativeStd._Unchanged_checked_iterator_base_type_tag _Tag)
    {
        // The iterator slot holds the raw element pointer, so unwrapping is a single read.
        gdi.GraphicsPath_t** _Ptr = *_It;
        return _Ptr;
    }

    internal static unsafe gdi.GraphicsPath_t** MoveRangeUninit(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Dest, NativeStd.NativeBlock* _Al, NativeStd._Undefined_move_tag _MoveTag, NativeStd._Range_checked_iterator_tag _CheckedTag)
    {
        // Despite the move tag, the elements are copied through UninitializedCopyPathPointers. The
        // result is one past the last destination slot.
        gdi.GraphicsPath_t** _Ptr = UninitializedCopyPathPointers(_First, _Last, _Dest, _Al);
        return _Ptr;
    }

    internal static unsafe gdi.GraphicsPath_t** MoveBackwardPaths(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Dest, NativeStd.random_access_iterator_tag _AccessTag, NativeStd._Scalar_ptr_iterator_tag _Tag, NativeStd._Range_checked_iterator_tag _CheckedTag)
    {
        // _Dest is one past the end of the destination, so the copy starts _Count elements before
        // it. For example, with 3 elements and _Dest at base + 5, slots base + 2 through base + 4
        // are written and base + 2 is returned. memmove_s allows the two ranges to overlap, at 4
        // bytes per element.
        nint _Count = (nint)(_Last - _First);
        gdi.GraphicsPath_t** _Ptr = _Dest - _Count;
        // A count of zero or less skips the copy; the return value is still _Dest - _Count.
        if (0 < _Count)
        {
            memmove_s(_Ptr, unchecked((uint)(_Count * 4)), _First, unchecked((uint)(_Count * 4)));
        }

        return _Ptr;
    }

    internal static unsafe NativeStd.random_access_iterator_tag* ReturnAccessTagCopy(NativeStd.random_access_iterator_tag* _Result, gdi.GraphicsPath_t*** _It)
    {
        return _Result;
    }

    internal static unsafe void FillPathsCount(gdi.GraphicsPath_t** _First, uint _Count, gdi.GraphicsPath_t** _Val, NativeStd._Range_checked_iterator_tag _CheckedTag)
    {
        // Exactly _Count slots are written with *_Val, counting down; a zero count writes nothing
        // and leaves _First unused.
        while (0 < _Count)
        {
            --_Count;
            *_First = *_Val;
            ++_First;
        }
    }

    internal static unsafe gdi.GraphicsPath_t** MoveRangeForward(gdi.GraphicsPath_t** _First, gdi.GraphicsPath_t** _Last, gdi.GraphicsPath_t** _Dest, NativeStd.NativeBlock* _Al, NativeStd._Scalar_ptr_iterator_tag _Tag, NativeStd._Range_checked_iterator_tag _CheckedTag)
    {
        // The return value is one past the last destination slot. For example, 3 elements copied
        // to _Dest return _Dest + 3, and equal _First and _Last return _Dest with nothing copied.
        uint _Count = (uint)(_Last - _First);
        gdi.GraphicsPath_t** _Ret = _Dest + _Count;
        if (0 < _Count)
        {
            memmove_s(_Dest, _Count * 4, _First, _Count * 4);
        }

        return _Ret;
    }

    internal static unsafe Gdiplus.Status ApplyPathTransform(Gdiplus.GraphicsPath* pType, Gdiplus.Matrix* matrix)
    {
        Gdiplus.Status status;
        // A null matrix returns Ok without calling GDI+ and leaves the path and its LastStatus
        // unchanged.
        if (matrix != null)
        {
            status = RecordPathStatus(pType, GdipTransformPath(pType->NativePath, matrix->NativeMatrix));
        }
        else
        {
            status = Gdiplus.Status.Ok;
        }

        return status;
    }

    internal static unsafe Gdiplus.Status RecordMatrixStatus(Gdiplus.Matrix* pType, Gdiplus.Status status)
    {
        Gdiplus.Status status2;
        // Only a failing status is stored, so LastStatus keeps the most recent failure. For
        // example, a call returning InvalidParameter followed by one returning Ok leaves
        // InvalidParameter recorded. Both branches return the status that was passed in.
        if (status != 0)
        {
            pType->LastStatus = status;
            status2 = status;
        }
        else
        {
            status2 = status;
        }

        return status2;
    }

    internal static unsafe Gdiplus.Status TranslateMatrixChecked(Gdiplus.Matrix* pType, float offsetX, float offsetY, Gdiplus.MatrixOrder order)
    {
        // The native translation's status is recorded on the wrapper, so a failure also stays in
        // LastStatus.
        Gdiplus.Status status = RecordMatrixStatus(pType, GdipTranslateMatrix(pType->NativeMatrix, offsetX, offsetY, order));
        return status;
    }

    internal static unsafe void DisposeMatrix(Gdiplus.Matrix* p1)
    {
        // The native matrix is deleted, but NativeMatrix still holds the old pointer afterwards.
        GdipDeleteMatrix(p1->NativeMatrix);
    }

    internal static unsafe void SetNativeMatrix(Gdiplus.Matrix* p1, Gdiplus.Matrix* nativeMatrix)
    {
        // The value, although typed as Matrix*, is stored as the record's native matrix pointer.
        p1->NativeMatrix = nativeMatrix;
    }

    internal static void ComputeRadiansPerDegree2()
    {
        // Example: fyo = 90 gives fym = 0.5. This only divides by 180; it reads nothing but fyo.
        fym = fyo / 180d;
    }

    internal static unsafe void FreeGdipMemory(void* p1)
    {
        // Memory returned here must have come from GdipAlloc, which DetachAndFreePath relies on
        // for path records.
        GdipFree(p1);
    }

    internal static unsafe void* AllocGdipMemory(uint in_size)
    {
        // The pointer comes straight from GdipAlloc with no null check, so callers see whatever it
        // returns.
        void* ptr = GdipAlloc(in_size);
        return ptr;
    }

    internal static unsafe Gdiplus.GraphicsPath* InitGraphicsPath(Gdiplus.GraphicsPath* pType, Gdiplus.GpPath* nativePath)
    {
        // LastStatus is cleared before the native pointer is stored, so a reused record does not
        // carry over an earlier failure.
        pType->LastStatus = Gdiplus.Status.Ok;
        SetNativePathPointer(pType, nativePath);
        return pType;
    }

    internal static unsafe void DeleteNativePath(Gdiplus.GraphicsPath* p1)
    {
        // The GDI+ path is deleted, but NativePath keeps the old value.
        GdipDeletePath(p1->NativePath);
    }

    internal static unsafe Gdiplus.Status RecordPathStatus(Gdiplus.GraphicsPath* pType, Gdiplus.Status status)
    {
        Gdiplus.Status status2;
        // Same sticky rule as RecordMatrixStatus: a failure overwrites LastStatus and Ok leaves it
        // unchanged.
        if (status != 0)
        {
            pType->LastStatus = status;
            status2 = status;
        }
        else
        {
            status2 = status;
        }

        return status2;
    }

    internal static unsafe void SetNativePathPointer(Gdiplus.GraphicsPath* pType, Gdiplus.GpPath* nativePath)
    {
        pType->NativePath = nativePath;
    }

    internal static int RoundToInt(double aValue)
    {
        // Rounds halves away from zero. For example, 2.5 gives 3 and -2.5 gives -3; 2.4 gives 2,
        // and -2.4 becomes -2.9, which truncates to -2.
        return (aValue < 0.0) ? ((int)(aValue - 0.5)) : ((int)(aValue + 0.5));
    }

    internal static void AddTopLeftArc(System.Drawing.Drawing2D.GraphicsPath aPath, System.Drawing.Rectangle aContentRect, int aRoundRadius)
    {
        // aRoundRadius is the side of the arc's bounding square, so the corner's circle has half
        // that radius. The arc sweeps 90 degrees from 180, from the left edge up to the top edge.
        aPath.AddArc(aContentRect.Left, aContentRect.Top, aRoundRadius, aRoundRadius, 180f, 90f);
    }

    internal static void AddTopRightArc(System.Drawing.Drawing2D.GraphicsPath aPath, System.Drawing.Rectangle aContentRect, int aRoundRadius)
    {
        // For a Rectangle at 0,0 sized 100 by 50 with aRoundRadius 20, the square starts at x 80,
        // y 0. The arc runs from 270 to 360 degrees, continuing clockwise after AddTopLeftArc.
        aPath.AddArc(aContentRect.Right - aRoundRadius, aContentRect.Top, aRoundRadius, aRoundRadius, 270f, 90f);
    }

    internal static void AddBottomRightArc(System.Drawing.Drawing2D.GraphicsPath aPath, System.Drawing.Rectangle aContentRect, int aRoundRadius)
    {
        // With the same rectangle, the square starts at 80,30, and the arc runs 0 to 90 degrees
        // down the right edge to the bottom.
        aPath.AddArc(aContentRect.Right - aRoundRadius, aContentRect.Bottom - aRoundRadius, aRoundRadius, aRoundRadius, 0f, 90f);
    }

    internal static void AddBottomLeftArc(System.Drawing.Drawing2D.GraphicsPath aPath, System.Drawing.Rectangle aContentRect, int aRoundRadius)
    {
        // With the same rectangle, the square starts at 0,30, and the arc runs 90 to 180 degrees.
        // Calling the four arc helpers in this file's order traces a clockwise outline.
        aPath.AddArc(aContentRect.Left, aContentRect.Bottom - aRoundRadius, aRoundRadius, aRoundRadius, 90f, 90f);
    }

    internal static void ComputeDegreesFromRadians()
    {
        // Example: fza = 90 gives fyw = 2. With fza = 0 the double division yields positive
        // infinity instead of throwing.
        fyw = 180d / fza;
    }

    internal static void ComputeDegreesPerRadian4()
    {
        // Example: fza = 90 gives fyy = 0.5; this reads the same fza as ComputeDegreesFromRadians.
        fyy = fza / 180d;
    }

    internal static unsafe void ReleaseCancelRequest(Globals.CancelRequestAutoPtr* _This)
    {
        // The holder is destroyed through the NativeStd view of the same record.
        DestroyCancelRequestHolder((NativeStd.CancelRequestAutoPtr*)_This);
    }

    internal static unsafe Globals.CancelRequestAutoPtr* AssignCancelRequest(Globals.CancelRequestAutoPtr* _This, thr.CancelRequested_t* aPtr)
    {
        // The pointer is replaced through SetCancelRequestPointer; _This is returned for chaining.
        SetCancelRequestPointer((NativeStd.CancelRequestAutoPtr*)_This, aPtr);
        return _This;
    }

    internal static unsafe NativeStd.CancelRequestAutoPtr* SetCancelRequestPointer(NativeStd.CancelRequestAutoPtr* _This, thr.CancelRequested_t* _Ptr)
    {
        // Any pointer held before is overwritten without being released.
        _This->Ptr = _Ptr;
        return _This;
    }

    internal static unsafe bool IsProductFlagSet(tdb.Product_t* _This)
    {
        // Any non-zero byte at offset 492 counts as set, not only 1.
        return *((byte*)_This + 492) != 0;
    }

    internal static unsafe uint GetProductField156(tdb.Product_t* _This)
    {
        // The 32-bit int at offset 156 is reinterpreted as unsigned, so -1 reads as 4294967295.
        return (uint)*(int*)((byte*)_This + 156);
    }

    internal static unsafe byte GetEventByteAt33(ioa.BaseStationEvent_t* _This)
    {
        // Returns the raw byte at offset 33 with no conversion; the accessors at 34 and 35 do the
        // same for their offsets.
        return *((byte*)_This + 33);
    }

    internal static unsafe byte GetEventByteAt34(ioa.BaseStationEvent_t* _This)
    {
        return *((byte*)_This + 34);
    }

    internal static unsafe byte GetEventByteAt35(ioa.BaseStationEvent_t* _This)
    {
        return *((byte*)_This + 35);
    }

    internal static unsafe void DestroyUserAlertSet(NativeStd.UserAlertSet* _This)
    {
        // The set is destroyed through its tree view, DestroyAlertTree.
        DestroyAlertTree((NativeStd.UserAlertTree*)_This);
    }

    internal static unsafe gdi.ImageList_t* GetImageListAtOffset44(bsm.ImageBroadcaster_t* _This)
    {
        // Only pointer arithmetic happens here: the result is the address 44 bytes into the
        // broadcaster, and nothing is read.
        return (gdi.ImageList_t*)((byte*)_This + 44);
    }

    internal static unsafe gdi.ImageList_t* GetImageListAtBase(bsm.ImageBroadcaster_t* _This)
    {
        // Returns the broadcaster's own address, reinterpreted; no memory is read.
        return (gdi.ImageList_t*)_This;
    }

    internal static unsafe void ReleaseRenderFailed(gdi.RenderFailed_t* p1)
    {
        // The record is passed to ThrowException as an exception record.
        ThrowException((Globals.Exception_t*)p1);
    }

    internal static bsm.BarSymbolTypes_t MapBarsToSymbol(byte aBarsFromDevice)
    {
        // Values 0 to 4 map one to one. Every value from 5 to 255 falls to BarSignal5; for
        // example, 7 gives BarSignal5.
        bsm.BarSymbolTypes_t _Tag = aBarsFromDevice switch
        {
            0 => bsm.BarSymbolTypes_t.BarSignal0, 
            1 => bsm.BarSymbolTypes_t.BarSignalPoor, 
            2 => bsm.BarSymbolTypes_t.BarSignal2, 
            3 => bsm.BarSymbolTypes_t.BarSignal3, 
            4 => bsm.BarSymbolTypes_t.BarSignal4, 
            _ => bsm.BarSymbolTypes_t.BarSignal5, 
        };
        return _Tag;
    }

    internal static bsm.BatterySymbolTypes_t MapBatterySignalToSymbol(byte aBatterySignal)
    {
        bsm.BatterySymbolTypes_t result;
        // Levels fall into bands of 20. For example, 19 gives Empty, 20 gives Quartery, 59 gives
        // Half, 79 gives ThreeQuarters, and 80 or anything above, up to 255, gives Full.
        if (aBatterySignal < 20)
        {
            result = bsm.BatterySymbolTypes_t.Empty;
        }
        else if (aBatterySignal >= 20 && aBatterySignal < 40)
        {
            result = bsm.BatterySymbolTypes_t.Quartery;
        }
        else if (aBatterySignal >= 40 && aBatterySignal < 60)
        {
            result = bsm.BatterySymbolTypes_t.Half;
        }
        else if (aBatterySignal >= 60 && aBatterySignal < 80)
        {
            result = bsm.BatterySymbolTypes_t.ThreeQuarters;
        }
        else
        {
            result = bsm.BatterySymbolTypes_t.Full;
        }

        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.UserAlertSet* AssignUserAlertSet(NativeStd.UserAlertSet* _This, NativeStd.UserAlertSet* _Right)
    {
        // The assignment is done on the tree views of both sets; _This is returned for chaining.
        AssignAlertTree((NativeStd.UserAlertTree*)_This, (NativeStd.UserAlertTree*)_Right);
        return _This;
    }

    /// <summary>
    /// The value is stored before SaveDwordSetting runs, so the registry gets the new value.
    /// </summary>
    internal static unsafe void SetValueAndNotify(win.atn* pType, int* aValue)
    {
        SetKaValue(pType, aValue);
        SaveDwordSetting((Windows2.DwordSetting*)pType);
    }

    internal static unsafe void ReleaseAtq(NativeStd.atq* _This)
    {
        // Starts a forwarding chain: ReleaseAtr, ReleaseAts and ReleaseAtt pass the same record
        // down until ReleaseContainerBase releases its container base.
        ReleaseAtr((NativeStd.atr*)_This);
    }

    /// <summary>
    /// The key is always handled by DestroyRegKeyPath first. Bit 0 of _Flags then decides whether its memory is
    /// freed.
    /// </summary>
    internal static unsafe void* DisposeRegKey(win.RegKey_t* ptr, uint _Flags)
    {
        // The key's path data is destroyed whether or not bit 0 is set. With flags 0 the memory
        // stays allocated.
        DestroyRegKeyPath(ptr);
        if ((_Flags & 1) != 0)
        {
            delete(ptr);
        }

        return ptr;
    }

    internal static unsafe void ReleaseAtr(NativeStd.atr* _This)
    {
        ReleaseAts((NativeStd.ats*)_This);
    }

    internal static unsafe void ReleaseAts(NativeStd.ats* _This)
    {
        ReleaseAtt((NativeStd.att*)_This);
    }

    internal static unsafe void ReleaseAtt(NativeStd.att* _This)
    {
        ReleaseContainerBase((NativeStd._Container_base_aux*)_This);
    }

    /// <summary>
    /// The SwapHelper is taken from offset 20 inside the UserAlertTree record.
    /// </summary>
    internal static unsafe NativeStd.SwapHelper* GetUserAlertTreeSwapHelper(NativeStd.UserAlertTree* _This, NativeStd.SwapHelper* _Ret0)
    {
        // ReturnAtp returns its first argument and reads nothing from the second, so _Ret0 comes
        // back as passed in.
        ReturnAtp(_Ret0, (NativeStd.SwapHelper*)((byte*)_This + 20));
        return _Ret0;
    }

    internal static unsafe NativeStd.atl* ReturnAtl(NativeStd.UserAlertTree* _This, NativeStd.atl* _Ret0)
    {
        // Nothing is written; _Ret0 is returned as passed in.
        return _Ret0;
    }

    internal static unsafe void CopyTreeFrom(NativeStd.UserAlertTree* _This, NativeStd.UserAlertTree* _Right)
    {
        *GetAlertTreeRootLink(_This) = CopyAlertSubtree(_This, *GetAlertTreeRootLink(_Right), _This->Myhead);
        // The copied subtree hangs from this tree's own head, so Myhead must already exist, as
        // InitTreeHead provides. The size is taken from _Right rather than counted during the
        // copy.
        _This->Mysize = GetAlertTreeSize(_Right);
        // The root must be assigned before these searches, since both start from it. An empty copy
        // leaves the flagged head as root, and leftmost and rightmost then point back to the head.
        if (*GetAlertTreeNodeNilFlag(*GetAlertTreeRootLink(_This)) == 0)
        {
            *GetAlertTreeLeftmostLink(_This) = FindAlertTreeMinimum(*GetAlertTreeRootLink(_This));
            *GetAlertTreeRightmostLink(_This) = FindAlertTreeMaximum(*GetAlertTreeRootLink(_This));
        }
        else
        {
            *GetAlertTreeLeftmostLink(_This) = _This->Myhead;
            *GetAlertTreeRightmostLink(_This) = _This->Myhead;
        }
    }

    internal static unsafe void InitTreeHead(NativeStd.UserAlertTree* _This)
    {
        // The new head's flag byte is set to 1, and root, leftmost and rightmost all point to it.
        // This is the empty state that CopyTreeFrom and the stepping helpers treat as the end
        // position.
        _This->Myhead = BuyAlertTreeHeadNode(_This);
        *GetAlertTreeNodeNilFlag(_This->Myhead) = 1;
        *GetAlertTreeRootLink(_This) = _This->Myhead;
        *GetAlertTreeLeftmostLink(_This) = _This->Myhead;
        *GetAlertTreeRightmostLink(_This) = _This->Myhead;
        // The size starts at 0 to match the empty links above.
        _This->Mysize = 0u;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.SwapHelper* ReturnAtp(NativeStd.SwapHelper* _This, NativeStd.SwapHelper* _Right)
    {
        // Returns _This without reading _Right.
        return _This;
    }

    internal static unsafe void SetKaValue(win.atn* pType, int* aValue)
    {
        // The value pointer is handed to the buffer slot that starts 96 bytes into pType.
        // SetValueAndNotify depends on this write finishing before the setting is saved.
        AccessBufferSlot((Globals.BufferSlot*)((byte*)pType + 96), aValue);
    }
}
