// Module1.cs

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

unsafe internal partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CopyException(Globals.Exception_t* p0);



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe geo.Box_t* BoxUnion(geo.Box_t* p0, geo.Box_t* p1, geo.Box_t* p2);

    //void std::vector<geo::Polyline_t,std::allocator<geo::Polyline_t> >::_Tidy()
    unsafe internal static void ClearVector(NativeStd.NativeMapObject* a)
    {
        // The vector keeps three element pointers at offsets 12, 16 and 20 (first, last, end of
        // storage) and its allocator at offset 8; `AssignVector` and `GetElementCount` use the
        // same layout for position vectors.
        geo.Polyline_t** first = (geo.Polyline_t**)((byte*)a + 12);
        geo.Polyline_t** last = (geo.Polyline_t**)((byte*)a + 16);
        geo.Polyline_t** end = (geo.Polyline_t**)((byte*)a + 20);
        // A null first pointer means no buffer was ever allocated, so both destroy and free are
        // skipped and only the pointers are reset.
        if (*first != null)
        {
            // Elements are destroyed before the buffer is released, because destruction reads each
            // element in place.
            DestroyPolylineRange(a, *first, *last);
            // The count passed is the capacity: the byte span from first to end of storage divided
            // by the 28-byte element size. For example, 280 bytes gives 10 elements.
            // `FreePolylineBuffer` ignores it.
            FreePolylineBuffer((NativeStd.ValueSwapper*)((byte*)a + 8), *first, (uint)(((byte*)*end - (byte*)*first) / 28));
        }
        *first = null;
        *last = null;
        *end = null;
    }

    /// <summary>
    /// Returns its first argument unchanged and reads nothing from the second.
    /// </summary>
    unsafe internal static NativeStd.ValueSwapper* CopyAllocator(NativeStd.ValueSwapper* a, NativeStd.ValueSwapper* b)
    {
        return a;
    }

    /// <summary>
    /// Stores the pointer in the first word of the holder and returns the holder so calls can be
    /// chained.
    /// </summary>
    unsafe internal static NativeStd.AllocatorPointer* SetAllocatorPointer(NativeStd.AllocatorPointer* a, map.DisplayLayerIntf_t* _Ptr)
    {
        *(map.DisplayLayerIntf_t**)a = _Ptr;
        return a;
    }

    /// <summary>
    /// Takes the limit from the allocator at offset 8, so it matches the limit
    /// `GetMaxAllocationCount` reports.
    /// </summary>
    unsafe internal static uint GetVectorMaxSize(NativeStd.NativeMapObject* a)
    {
        uint @return = GetMaxAllocationCount((NativeStd.ValueSwapper*)((byte*)a + 8));
        return @return;
    }

    /// <summary>
    /// Walks the half-open range [_First, _Last) with the allocator at offset 8.
    /// </summary>
    unsafe internal static void DestroyPolylineRange(NativeStd.NativeMapObject* a, geo.Polyline_t* _First, geo.Polyline_t* _Last)
    {
        DestroyElements(_First, _Last, (NativeStd.ValueSwapper*)((byte*)a + 8), new NativeStd._Nonscalar_ptr_iterator_tag());
    }

    unsafe internal static void FreePolylineBuffer(NativeStd.ValueSwapper* a, geo.Polyline_t* _Ptr, uint __unnamed001)
    {
        @delete(_Ptr);
    }

    /// <summary>
    /// Gets room for `_Count` polylines through `AllocateArray`. No constructors run here; callers
    /// build elements in place afterwards.
    /// </summary>
    unsafe internal static geo.Polyline_t* AllocatePolylineBuffer(NativeStd.ValueSwapper* a, uint _Count)
    {
        geo.Polyline_t* @return = AllocateArray<geo.Polyline_t>(_Count, null);
        return @return;
    }

    /// <summary>
    /// Resets the iterator, then accepts `_Ptr` only if a container is given and `_Ptr` lies
    /// between its first (offset 12) and last (offset 16) pointers. Both ends are inclusive, so the
    /// end position is allowed.
    /// </summary>
    unsafe internal static NativeStd.IteratorBase* SetIteratorPosition(NativeStd.IteratorBase* a, geo.Polyline_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        ClearIteratorBase((NativeStd.IteratorBaseDerived*)a);
        if (_Pvector == null
            || *(geo.Polyline_t**)((byte*)_Pvector + 12) > _Ptr
            || _Ptr > *(geo.Polyline_t**)((byte*)_Pvector + 16))
        {
            // Reached when the container is null or `_Ptr` is outside [first, last]; the code
            // below still binds the iterator afterwards.
            _invalid_parameter_noinfo();
        }
        // The iterator is bound to its container first, and the raw element pointer then goes into
        // offset 4, where `ReadIteratorPointer` later reads it.
        AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pvector);
        *(geo.Polyline_t**)((byte*)a + 4) = _Ptr;
        return a;
    }

    /// <summary>
    /// Passes the call through to the aux-level reset and returns the same pointer.
    /// </summary>
    unsafe internal static NativeStd.IteratorBaseDerived* ClearIteratorBase(NativeStd.IteratorBaseDerived* a)
    {
        ClearIteratorBaseAux((NativeStd.IteratorBaseAux*)a);
        return a;
    }

    unsafe internal static NativeStd.IteratorBaseAux* ClearIteratorBaseAux(NativeStd.IteratorBaseAux* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// The comparison always picks the constant, since it is above zero, so the result is a fixed
    /// count independent of the allocator.
    /// </summary>
    unsafe internal static uint GetMaxAllocationCount(NativeStd.ValueSwapper* a)
    {
        uint maxCount = 153391689u;
        uint @return = 0u < maxCount ? maxCount : 1u;
        return @return;
    }

    /// <summary>
    /// Copy-constructs [_First, _Last) into raw storage starting at `_Ptr` with the allocator at
    /// offset 8. It returns the position just past the last element built.
    /// </summary>
    unsafe internal static geo.Polyline_t* EmplacePolylineRange(NativeStd.NativeMapObject* a, NativeStd.IteratorBase _First, NativeStd.IteratorBase _Last, geo.Polyline_t* _Ptr)
    {
        geo.Polyline_t* @return = UninitializedCopyPolylines(_First, _Last, _Ptr, (NativeStd.ValueSwapper*)((byte*)a + 8));
        return @return;
    }

    unsafe internal static NativeStd.AllocatorHolder* AssignFromHwAllocator(NativeStd.AllocatorHolder* a, NativeStd.ValueSwapper* b)
    {
        return a;
    }

    /// <summary>
    /// Returns an empty tag value; both pointer arguments are ignored.
    /// </summary>
    unsafe internal static NativeStd._Nonscalar_ptr_iterator_tag GetPolylineIteratorTag(geo.Polyline_t** a, geo.Polyline_t** b)
    {
        return new NativeStd._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Advances by the 28-byte element size and calls `DestroyElement` once per element. An empty
    /// range (`_First == _Last`) does nothing.
    /// </summary>
    unsafe internal static void DestroyElements(geo.Polyline_t* _First, geo.Polyline_t* _Last, NativeStd.ValueSwapper* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        for (; _First != _Last; _First = (geo.Polyline_t*)((byte*)_First + 28))
        {
            DestroyElement(_Al, _First);
        }
    }

    //void std::allocator<geo::Polyline_t>::destroy(geo::Polyline_t*)
    unsafe internal static void DestroyElement(NativeStd.ValueSwapper* a, geo.Polyline_t* _Ptr)
    {
        DestroyPolyline(_Ptr);
    }

    /// <summary>
    /// Gets the raw element pointer at offset 4 of the iterator through the checked-iterator path.
    /// No range check happens on this path.
    /// </summary>
    unsafe internal static geo.Polyline_t* GetIteratorPointer(NativeStd.IteratorBase* _It)
    {
        geo.Polyline_t* @return = GetCheckedIteratorPointer(_It, new NativeStd._Different_checked_iterator_base_type_tag());
        return @return;
    }

    unsafe internal static NativeStd._Nonscalar_ptr_iterator_tag GetPointerIteratorTag(NativeStd.IteratorBase* a, geo.Polyline_t** b)
    {
        return new NativeStd._Nonscalar_ptr_iterator_tag();
    }

    //void std::allocator<geo::Polyline_t>::construct(geo::Polyline_t*,geo::Polyline_t const &)
    unsafe internal static void ConstructElement(NativeStd.ValueSwapper* a, geo.Polyline_t* _Ptr, geo.Polyline_t* _Val)
    {
        CopyConstructPolylineAt(_Ptr, _Val);
    }

    unsafe internal static geo.Polyline_t* GetCheckedIteratorPointer(NativeStd.IteratorBase* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001)
    {
        geo.Polyline_t* @return = ReadIteratorPointer(_It);
        return @return;
    }

    unsafe internal static geo.Polyline_t* ReadIteratorPointer(NativeStd.IteratorBase* _Iter)
    {
        geo.Polyline_t* @return = *(geo.Polyline_t**)((byte*)_Iter + 4);
        return @return;
    }

    /// <summary>
    /// Passes the integer fields on to `SetGdiplusRectFields` through a `Gdiplus.RectF` view of the
    /// rectangle, so the storage holds four floats. `ToDrawingRectangle` depends on that layout.
    /// </summary>
    unsafe internal static gdi.Rect_t* InitRect(gdi.Rect_t* a, int aX, int aY, int aWidth, int aHeight)
    {
        SetGdiplusRectFields((Gdiplus.RectF*)a, aX, aY, aWidth, aHeight);
        return a;
    }

    /// <summary>
    /// Passes `lhs`, `a` and `rhs` to the native `BoxUnion` in that order, ignores its return value
    /// and returns `a`.
    /// </summary>
    unsafe internal static geo.Box_t* UnionBoxes(geo.Box_t* a, geo.Box_t* lhs, geo.Box_t* rhs)
    {
        BoxUnion(lhs, a, rhs);
        geo.Box_t* @return = a;
        return @return;
    }

    /// <summary>
    /// Reads the rectangle as four consecutive floats in x, y, width, height order.
    /// </summary>
    unsafe internal static System.Drawing.Rectangle ToDrawingRectangle(gdi.Rect_t* aRectangle)
    {
        float* values = (float*)aRectangle;
        // The casts truncate toward zero; for example, x = 3.7 becomes 3 and y = -1.5 becomes -1.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle((int)values[0], (int)values[1], (int)values[2], (int)values[3]);
        return rectangle;
    }

    //geo::Position_t::RAD
    internal static void ComputeRadianFactor()
    {
        // Stores `gsa` divided by 180 in `gry`; code that reads `gry` sees zero or a stale value
        // until this runs.
        gry = gsa / 180d;
    }

    /// <summary>
    /// Resets the aux base and then clears the pointer slot at offset 4, so the iterator points at
    /// no element.
    /// </summary>
    unsafe internal static NativeStd.VectorIterator3* ResetState(NativeStd.VectorIterator3* a)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
        *(void**)((byte*)a + 4) = null;
        return a;
    }

    /// <summary>
    /// Writes the enum as a 32-bit integer at byte offset 224 of the waypoint.
    /// </summary>
    unsafe internal static void SetWaypointType(gdb.RouteWaypoint_t* a, gdb.RouteWaypoint_t.Type_t aValue)
    {
        *(int*)((byte*)a + 224) = (int)aValue;
    }

    /// <summary>
    /// Measures from first (offset 12) to end of storage (offset 20), so the result is the reserved
    /// capacity in 8-byte elements, not the number in use. For example, a 64-byte span gives 8.
    /// </summary>
    unsafe internal static uint GetElementCount(NativeStd.PositionVector* a)
    {
        byte* first = *(byte**)((byte*)a + 12);
        // A vector with no buffer reports zero without reading the end pointer.
        if (first == null)
        {
            return 0u;
        }
        byte* end = *(byte**)((byte*)a + 20);
        return (uint)((end - first) >> 3);
    }

    /// <summary>
    /// Builds copies of [_First, _Last) in raw storage at `_Ptr` with the allocator at offset 8 and
    /// returns the new end.
    /// </summary>
    unsafe internal static geo.Position_t* InsertPositions(NativeStd.PositionVector* a, geo.Position_t* _First, geo.Position_t* _Last, geo.Position_t* _Ptr)
    {
        geo.Position_t* @return = UninitializedCopyVectorPositions(_First, _Last, _Ptr, (NativeStd.PositionAllocator*)((byte*)a + 8));
        return @return;
    }

    /// <summary>
    /// Copies `_Right` into `a` in one of three ways, chosen by comparing counts: reuse live
    /// elements, reuse spare capacity, or reallocate. Self-assignment is skipped.
    /// </summary>
    unsafe internal static NativeStd.PositionVector* AssignVector(NativeStd.PositionVector* a, NativeStd.PositionVector* _Right)
    {
        if (a != _Right)
        {
            geo.Position_t** myFirst = (geo.Position_t**)((byte*)a + 12);
            geo.Position_t** myLast = (geo.Position_t**)((byte*)a + 16);
            geo.Position_t** myEnd = (geo.Position_t**)((byte*)a + 20);
            geo.Position_t* rightFirst = *(geo.Position_t**)((byte*)_Right + 12);
            geo.Position_t* rightLast = *(geo.Position_t**)((byte*)_Right + 16);

            // An empty source just clears the target.
            if (GetPositionVectorCount(_Right) == 0u)
            {
                ClearPositionVector(a);
            }
            else if (GetPositionVectorCount(_Right) <= GetPositionVectorCount(a))
            {
                // When the source fits within the target's live elements, values are overwritten
                // in place. The leftover tail is destroyed and last is moved to first plus count ×
                // 8 bytes. For example, copying 2 over 5 destroys elements 2 to 4.
                geo.Position_t* newLast = CopyPositionValues(rightFirst, rightLast, *myFirst);
                DestroyPositions(a, newLast, *myLast);
                *myLast = (geo.Position_t*)((byte*)*myFirst + GetPositionVectorCount(_Right) * 8u);
            }
            else if (GetPositionVectorCount(_Right) <= GetElementCount(a))
            {
                // The source fits in capacity but is longer than the live part. The first part, as
                // long as `a`'s live count, is copied over existing elements, and the rest is
                // built in raw storage after `myLast`. For example, with 3 live, capacity 8 and 5
                // incoming, 3 are assigned and 2 are constructed.
                geo.Position_t* rightMid = (geo.Position_t*)((byte*)rightFirst + GetPositionVectorCount(a) * 8u);
                CopyPositionValues(rightFirst, rightMid, *myFirst);
                *myLast = InsertPositions(a, rightMid, rightLast, *myLast);
            }
            else
            {
                // The source exceeds capacity, so the old elements are destroyed and the old
                // buffer released before new storage is bought.
                if (*myFirst != null)
                {
                    DestroyPositions(a, *myFirst, *myLast);
                    DeallocatePositions((NativeStd.PositionAllocator*)((byte*)a + 8), *myFirst, (uint)(((byte*)*myEnd - (byte*)*myFirst) >> 3));
                }
                // `myLast` is set only when `BuyPositionVectorStorage` reports success.
                if (BuyPositionVectorStorage(a, GetPositionVectorCount(_Right)))
                {
                    *myLast = InsertPositions(a, rightFirst, rightLast, *myFirst);
                }
            }
        }
        return a;
    }

    //geo::Polyline_t & operator=(geo::Polyline_t &,geo::Polyline_t const &)
    unsafe internal static geo.Polyline_t* AssignPolyline(geo.Polyline_t* a, geo.Polyline_t* b)
    {
        AssignVector((NativeStd.PositionVector*)((byte*)a + 4), (NativeStd.PositionVector*)((byte*)b + 4));
        geo.Polyline_t* @return = a;
        return @return;
    }

    //bool operator!=(gdb::Route_t::via_iterator const &,gdb::Route_t::via_iterator const &)
    unsafe internal static bool IsNotEqual(gdb.Route_t.via_iterator* lhs, gdb.Route_t.via_iterator* rhs)
    {
        bool @return = !IsEqual(lhs, rhs);
        return @return;
    }

    unsafe internal static void ThrowKeyNotFound(gdb.KeyNotFound_t* a)
    {
        CopyException((Globals.Exception_t*)a);
    }

    /// <summary>
    /// The segment value starts 8 bytes into the list node, after the node's link fields.
    /// </summary>
    unsafe internal static gdb.Route_t.Segment_t* GetSegmentFromNode(NativeStd.lf._Node* _Pnode)
    {
        gdb.Route_t.Segment_t* @return = (gdb.Route_t.Segment_t*)((byte*)_Pnode + 8);
        return @return;
    }

    /// <summary>
    /// Dereference check: the iterator must be bound to a container and must not sit on the
    /// container's head node (offset 20), which holds no segment.
    /// </summary>
    unsafe internal static gdb.Route_t.Segment_t* GetSegmentAt(NativeStd.KeyContainer.IteratorBase* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.lf._Node* node = *(NativeStd.lf._Node**)((byte*)a + 4);
        if (node == *(NativeStd.lf._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
        {
            _invalid_parameter_noinfo();
        }
        gdb.Route_t.Segment_t* @return = GetSegmentFromNode(node);
        return @return;
    }

    unsafe internal static gdb.Route_t.Segment_t* GetSegmentFromHandle(NativeStd.KeyContainer.RouteIteratorHandle* a)
    {
        gdb.Route_t.Segment_t* @return = GetSegmentAt((NativeStd.KeyContainer.IteratorBase*)a);
        return @return;
    }

    unsafe internal static gdb.Route_t.Segment_t* GetSegmentFromHandleAlt(NativeStd.KeyContainer.RouteIteratorHandle* a)
    {
        gdb.Route_t.Segment_t* @return = GetSegmentFromHandle(a);
        return @return;
    }

    unsafe internal static gdb.RouteWaypoint_t* GetWaypointFromVia(gdb.Route_t.via_iterator* a)
    {
        // The route-level iterator wraps a list iterator at offset 4, and the segment it yields is
        // read as a waypoint.
        gdb.RouteWaypoint_t* @return = (gdb.RouteWaypoint_t*)GetSegmentFromHandleAlt((NativeStd.KeyContainer.RouteIteratorHandle*)((byte*)a + 4));
        return @return;
    }

    unsafe internal static gdb.WaypointId_t* GetWaypointId(gdb.RouteWaypoint_t* a)
    {
        // The identifier sits 4 bytes into the waypoint record.
        gdb.WaypointId_t* @return = (gdb.WaypointId_t*)((byte*)a + 4);
        return @return;
    }

    /// <summary>
    /// Compares the embedded list iterators at offset 4 of both operands.
    /// </summary>
    unsafe internal static bool IsEqual(gdb.Route_t.via_iterator* a, gdb.Route_t.via_iterator* rhs)
    {
        bool @return = IsIteratorEqual((NativeStd.KeyContainer.IteratorBase*)((byte*)a + 4), (NativeStd.KeyContainer.IteratorBase*)((byte*)rhs + 4));
        return @return;
    }

    unsafe internal static bool IsSameIterator(gdb.Route_t.via_iterator* lhs, gdb.Route_t.via_iterator* rhs)
    {
        bool @return = IsEqual(lhs, rhs);
        return @return;
    }

    /// <summary>
    /// Resets the base part and nulls the node pointer at offset 4, leaving a detached iterator.
    /// </summary>
    unsafe internal static NativeStd.KeyContainer.IteratorBase* ResetIteratorBase(NativeStd.KeyContainer.IteratorBase* a)
    {
        ResetIteratorBaseD((NativeStd.IteratorBaseD*)a);
        *(void**)((byte*)a + 4) = null;
        return a;
    }

    unsafe internal static NativeStd.KeyContainer.RouteIteratorHandle* ResetIteratorHandle(NativeStd.KeyContainer.RouteIteratorHandle* a)
    {
        ResetIteratorBase((NativeStd.KeyContainer.IteratorBase*)a);
        return a;
    }

    /// <summary>
    /// Clears the leading word, then the list iterator at offset 4 and the item iterator at offset
    /// 16, so every part of the route iterator starts detached.
    /// </summary>
    unsafe internal static gdb.Route_t.iterator* InitRouteIterator(gdb.Route_t.iterator* a)
    {
        *(void**)a = null;
        ResetIteratorHandle((NativeStd.KeyContainer.RouteIteratorHandle*)((byte*)a + 4));
        ResetItemIterator((global::NativeStd.ItemContainer.ItemIterator*)((NativeStd.fh.ItemIterator*)((byte*)a + 16)));
        return a;
    }

    unsafe internal static bool IsContainerEmpty(NativeStd.KeyContainer* a)
    {
        // The element count is held at offset 24, and zero means empty.
        bool @return = *(int*)((byte*)a + 24) == 0;
        return @return;
    }

    unsafe internal static bool IsRouteEmpty(gdb.Route_t* a)
    {
        // The route is handed over directly as the container, so its count sits at the same offset
        // 24.
        bool @return = IsContainerEmpty((NativeStd.KeyContainer*)a);
        return @return;
    }

    /// <summary>
    /// Both iterators must belong to the same container, and `a` must be bound to one. Equality is
    /// then plain identity of the node pointers at offset 4.
    /// </summary>
    unsafe internal static bool IsIteratorEqual(NativeStd.KeyContainer.IteratorBase* a, NativeStd.KeyContainer.IteratorBase* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        bool @return = *(void**)((byte*)a + 4) == *(void**)((byte*)_Right + 4);
        return @return;
    }

    unsafe internal static bool IsIteratorNotEqual(NativeStd.KeyContainer.IteratorBase* a, NativeStd.KeyContainer.IteratorBase* _Right)
    {
        bool @return = !IsIteratorEqual(a, _Right);
        return @return;
    }

    /// <summary>
    /// Moves to the next list node. Advancing from the head node, the end position, is rejected
    /// first, like dereferencing in `GetSegmentAt`.
    /// </summary>
    unsafe internal static NativeStd.KeyContainer.IteratorBase* IncrementIterator(NativeStd.KeyContainer.IteratorBase* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.lf._Node** node = (NativeStd.lf._Node**)((byte*)a + 4);
        if (*node == *(NativeStd.lf._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *node = *(NativeStd.lf._Node**)LfHeadLink(*node);
        return a;
    }

    unsafe internal static NativeStd.KeyContainer.RouteIteratorHandle* IncrementIteratorHandle(NativeStd.KeyContainer.RouteIteratorHandle* a)
    {
        IncrementIterator((NativeStd.KeyContainer.IteratorBase*)a);
        return a;
    }

    /// <summary>
    /// Adds the child in four steps: it is added to the parent's controls, docked to the top,
    /// marked not top-level, and linked both ways in the list hierarchy. The cast throws
    /// `InvalidCastException` if the child list is not a `Control`.
    /// </summary>
    internal static void AddChildList(bc.ControlListIntf aParentList, Control aParentControl, bc.ControlListIntf aChildList)
    {
        Control childControl = (Control)aChildList;
        aParentControl.Controls.Add(childControl);
        childControl.Dock = DockStyle.Top;
        aChildList.IsTopLevel = false;
        aParentList.AddChild(aChildList);
        aChildList.AddParent(aParentList);
    }

    /// <summary>
    /// Layout is suspended around the batch so adding many children doesn't lay out once per child.
    /// `ResumeLayout(false)` restores layout without forcing an immediate pass.
    /// </summary>
    internal static void AddChildLists(bc.ControlListIntf aParentList, Control aParentControl, bc.ControlListIntf[] aChildArray)
    {
        aParentControl.SuspendLayout();
        foreach (bc.ControlListIntf child in aChildArray)
        {
            AddChildList(aParentList, aParentControl, child);
        }
        aParentControl.ResumeLayout(false);
    }

    /// <summary>
    /// `aRowNumber` must lie from 0 to the current control count inclusive, so the count itself
    /// appends. With 3 controls, values 0 to 3 insert, and 4 or -1 do nothing.
    /// </summary>
    internal static void InsertChildList(bc.ControlListIntf aParentList, Control aParentControl, bc.ControlListIntf aChildList, int aRowNumber)
    {
        if (-1 < aRowNumber && aParentControl.Controls.Count >= aRowNumber)
        {
            aChildList.IsTopLevel = false;
            Control childControl = (Control)aChildList;
            childControl.SuspendLayout();
            aParentControl.SuspendLayout();
            aParentControl.Controls.Add(childControl);
            // The child index sets the z-order, which decides where the top-docked child lands
            // among its siblings.
            aParentControl.Controls.SetChildIndex(childControl, aRowNumber);
            childControl.Dock = DockStyle.Top;
            childControl.ResumeLayout();
            aParentControl.ResumeLayout();
            aParentList.AddChild(aChildList);
            aChildList.AddParent(aParentList);
        }
    }

    /// <summary>
    /// Acts only if the control is currently in the parent's collection; otherwise the reference is
    /// left as it is. The order is: unlink both ways, notify the child with a null sender, remove
    /// the control, dispose it if disposable, then null the caller's reference.
    /// </summary>
    internal static void RemoveChildList(bc.ControlListIntf aParentList, Control aParentControl, ref bc.ControlListIntf aChildList)
    {
        Control childControl = (Control)aChildList;
        if (aParentControl.Controls.Contains(childControl))
        {
            aParentList.RemoveChild(aChildList);
            aChildList.RemoveParent(aParentList);
            aChildList.OnNotify(null, new bc.ControlListEventArgs());
            aParentControl.Controls.Remove(childControl);
            IDisposable disposable = aChildList as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            aChildList = null;
        }
    }

    /// <summary>
    /// Throws `ArgumentOutOfRangeException` for a bad index and `InvalidCastException` if the
    /// control there is not a control list. Nulling the local reference does not reach the caller.
    /// </summary>
    internal static void RemoveChildListAt(bc.ControlListIntf aParentList, TableLayoutPanel aParentControl, int index)
    {
        bc.ControlListIntf child = (bc.ControlListIntf)aParentControl.Controls[index];
        RemoveChildList(aParentList, aParentControl, ref child);
    }

    /// <summary>
    /// Clears this list's own selection unless the sender is this list and the list is selectable.
    /// Also drops `SelectedItem` unless the sender is that item. It then broadcasts with
    /// `ParentSelected` set if either the incoming event or this list is selected.
    /// </summary>
    internal static void HandleSelectionChanged(bc.ControlListIntf aParentList, object sender, bc.ControlListEventArgs e)
    {
        if (sender == null || !aParentList.IsSelectable || sender != aParentList)
        {
            aParentList.IsSelected = false;
        }
        if (sender != aParentList.SelectedItem)
        {
            aParentList.SelectedItem = null;
        }
        bc.ControlListEventArgs args = new bc.ControlListEventArgs();
        // For example, a sender that is a child other than `SelectedItem` clears both fields, so
        // `ParentSelected` then depends only on `e`.
        args.ParentSelected = e.ParentSelected || aParentList.IsSelected;
        aParentList.OnBroadcast(sender, args);
    }

    /// <summary>
    /// Records the sender as the selected child, or null if it isn't a control list. A top-level
    /// list broadcasts to its tree with `ParentSelected` cleared, and every list forwards the
    /// notification upward.
    /// </summary>
    internal static void HandleChildSelected(bc.ControlListIntf aParentList, object sender, bc.ControlListEventArgs e)
    {
        aParentList.SelectedItem = sender as bc.ControlListIntf;
        if (aParentList.IsTopLevel)
        {
            e.ParentSelected = false;
            aParentList.OnBroadcast(sender, e);
        }
        aParentList.OnNotify(sender, e);
    }

    /// <summary>
    /// Gathers every selectable descendant, then selects the first control whose `Tag` is the same
    /// reference as `aTag`. `==` on `object` compares references, so an equal but separately boxed
    /// value won't match.
    /// </summary>
    internal static void SelectByTag(bc.ControlListIntf aParentList, object aTag)
    {
        List<bc.ControlListIntf> selectable = new List<bc.ControlListIntf>();
        aParentList.GetAllSelectable(selectable);
        foreach (bc.ControlListIntf item in selectable)
        {
            Control control = item as Control;
            if (control != null && control.Tag == aTag)
            {
                item.IsSelected = true;
                break;
            }
        }
    }

    internal static bc.CursorFactory_t GetCursorFactory()
    {
        return Native.Singleton_t<bc.CursorFactory_t>.Instance;
    }

    /// <summary>
    /// Tears down only the observer base part of the object.
    /// </summary>
    unsafe internal static void DestroyGdbStdObserver(gdb.StdObserver_t* a)
    {
        DestroyGdbObserverBase((gdb.Observer_t*)a);
    }

    /// <summary>
    /// Every forwarder below reads the `GCHandle` stored at offset 4 of the observer and calls the
    /// matching method on the managed sink it targets. The handle must have been set by
    /// `AllocateEventsHandle` and not yet freed.
    /// </summary>
    unsafe internal static void ForwardWaypointChangeKey(bc.DatabaseEventsObserver_t* a, gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnWaypointChangeKey(aOldKey, aNewKey);
    }

    unsafe internal static void ForwardWaypointsCleared(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnWaypointsCleared();
    }

    unsafe internal static void ForwardWaypointErase(bc.DatabaseEventsObserver_t* a, gdb.WaypointId_t* aKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnWaypointErase(aKey);
    }

    unsafe internal static void ForwardWaypointInsert(bc.DatabaseEventsObserver_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnWaypointInsert(aKey, aValue);
    }

    unsafe internal static void ForwardWaypointUpdate(bc.DatabaseEventsObserver_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnWaypointUpdate(aKey, aValue);
    }

    unsafe internal static void ForwardTrackChangeKey(bc.DatabaseEventsObserver_t* a, gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnTrackChangeKey(aOldKey, aNewKey);
    }

    /// <summary>
    /// Clear notifications carry no key; the sink receives only the event.
    /// </summary>
    unsafe internal static void ForwardTracksCleared(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnTracksCleared();
    }

    unsafe internal static void ForwardTrackErase(bc.DatabaseEventsObserver_t* a, gdb.TrackId_t* aKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnTrackErase(aKey);
    }

    unsafe internal static void ForwardTrackInsert(bc.DatabaseEventsObserver_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnTrackInsert(aKey, aValue);
    }

    unsafe internal static void ForwardTrackUpdate(bc.DatabaseEventsObserver_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnTrackUpdate(aKey, aValue);
    }

    unsafe internal static void ForwardRouteChangeKey(bc.DatabaseEventsObserver_t* a, gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnRouteChangeKey(aOldKey, aNewKey);
    }

    unsafe internal static void ForwardRoutesCleared(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnRoutesCleared();
    }

    unsafe internal static void ForwardRouteErase(bc.DatabaseEventsObserver_t* a, gdb.RouteId_t* aKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnRouteErase(aKey);
    }

    unsafe internal static void ForwardRouteInsert(bc.DatabaseEventsObserver_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnRouteInsert(aKey, aValue);
    }

    unsafe internal static void ForwardRouteUpdate(bc.DatabaseEventsObserver_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnRouteUpdate(aKey, aValue);
    }

    unsafe internal static void ForwardStartTransaction(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnStartTransaction();
    }

    /// <summary>
    /// The change set pointer is passed straight through; the sink sees the native structure, not a
    /// copy.
    /// </summary>
    unsafe internal static void ForwardTransactionComplete(bc.DatabaseEventsObserver_t* a, NativeStd.TableChangeSet* aTableChanges)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnTransactionComplete(aTableChanges);
    }

    unsafe internal static void ForwardKmlOverlayDataChangeKey(bc.DatabaseEventsObserver_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayDataId_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlOverlayDataChangeKey(aKey, aValue);
    }

    unsafe internal static void ForwardKmlOverlayDatasCleared(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlOverlayDatasCleared();
    }

    unsafe internal static void ForwardKmlOverlayDataErase(bc.DatabaseEventsObserver_t* a, gdb.KmlOverlayDataId_t* aKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlOverlayDataErase(aKey);
    }

    /// <summary>
    /// The insert passes an extra list pointer, `aGovls`, next to the key and value.
    /// </summary>
    unsafe internal static void ForwardKmlOverlayDataInsert(bc.DatabaseEventsObserver_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue, NativeStd.GovlsList* aGovls)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlOverlayDataInsert(aKey, aValue, aGovls);
    }

    unsafe internal static void ForwardKmlOverlayDataUpdate(bc.DatabaseEventsObserver_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlOverlayDataUpdate(aKey, aValue);
    }

    unsafe internal static void ForwardJnxOverlayDataChangeKey(bc.DatabaseEventsObserver_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayDataId_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnJnxOverlayDataChangeKey(aKey, aValue);
    }

    unsafe internal static void ForwardJnxOverlayDatasCleared(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnJnxOverlayDatasCleared();
    }

    unsafe internal static void ForwardJnxOverlayDataErase(bc.DatabaseEventsObserver_t* a, gdb.JnxOverlayDataId_t* aKey)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnJnxOverlayDataErase(aKey);
    }

    unsafe internal static void ForwardJnxOverlayDataInsert(bc.DatabaseEventsObserver_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnJnxOverlayDataInsert(aKey, aValue);
    }

    unsafe internal static void ForwardJnxOverlayDataUpdate(bc.DatabaseEventsObserver_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnJnxOverlayDataUpdate(aKey, aValue);
    }

    unsafe internal static void ForwardKmlGroundOverlaysCleared(bc.DatabaseEventsObserver_t* a)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlGroundOverlaysCleared();
    }

    unsafe internal static void ForwardKmlGroundOverlayErase(bc.DatabaseEventsObserver_t* a, gdb.KmlGroundOverlayId_t* key)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlGroundOverlayErase(key);
    }

    unsafe internal static void ForwardKmlGroundOverlayUpdate(bc.DatabaseEventsObserver_t* a, gdb.KmlGroundOverlayId_t* aKey, gdb.KmlGroundOverlay_t* aValue)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnKmlGroundOverlayUpdate(aKey, aValue);
    }

    /// <summary>
    /// A single call carries the erased sets for all table kinds at once, rather than one erase
    /// event per item.
    /// </summary>
    unsafe internal static void ForwardBulkErase(bc.DatabaseEventsObserver_t* a, NativeStd.JsItem* aWpts, NativeStd.ForeachSource* aRtes, NativeStd.TrackIdSet* aTrks, NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls, NativeStd.GovlList* aGovlList)
    {
        GetEventsImpl((DatabaseSinkHandle*)((byte*)a + 4)).OnBulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovlList);
    }

    /// <summary>
    /// Allocates a normal `GCHandle`, which keeps `t` reachable from native memory until
    /// `FreeEventsHandle` runs. The handle's integer value is stored in the first word of the slot.
    /// </summary>
    unsafe internal static DatabaseSinkHandle* AllocateEventsHandle(DatabaseSinkHandle* a, bc.DatabaseEventsImpl_t t)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(void**)a = handle.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    unsafe internal static void FreeEventsHandle(DatabaseSinkHandle* a)
    {
        // Frees the handle and zeroes the slot, so each allocation must be freed exactly once. A
        // second call, or a `GetEventsImpl` call afterwards, sees a zero handle and
        // `GCHandle.FromIntPtr` throws.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        handle.Free();
        *(void**)a = null;
    }

    /// <summary>
    /// Recovers the managed sink from the stored handle; the cast fails if the handle targets
    /// another type.
    /// </summary>
    unsafe internal static bc.DatabaseEventsImpl_t GetEventsImpl(DatabaseSinkHandle* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        return (bc.DatabaseEventsImpl_t)handle.Target;
    }

    unsafe internal static void ClearDatabaseHandle(Globals.DatabaseHandleWrapper* a)
    {
        DestroyNativeDatabaseHandle((NativeStd.DatabaseHandle*)a);
    }

    unsafe internal static NativeStd.KmlMap.const_iterator* AdvanceConstIterator(NativeStd.KmlMap.const_iterator* a)
    {
        AdvanceConstIteratorInternal(a);
        return a;
    }

    unsafe internal static Globals.DatabaseHandleWrapper* InitDatabaseHandle(Globals.DatabaseHandleWrapper* a, gfi.Database_t* aPtr)
    {
        SetDatabasePointer((NativeStd.DatabaseHandle*)a, aPtr);
        return a;
    }

    /// <summary>
    /// Takes ownership from `aPtr`, which is left null, and stores the pointer in `a`. The pointer
    /// previously held by `a` is overwritten without being released here.
    /// </summary>
    unsafe internal static Globals.DatabaseHandleWrapper* AssignDatabaseHandle(Globals.DatabaseHandleWrapper* a, Globals.DatabaseHandleWrapper* aPtr)
    {
        SetDatabasePointer((NativeStd.DatabaseHandle*)a, TakeDatabase(aPtr));
        return a;
    }

    /// <summary>
    /// Moves a const iterator to its in-order successor in a tree where a nonzero flag marks the
    /// head (nil) node. Advancing from the head is rejected.
    /// </summary>
    unsafe internal static void AdvanceConstIteratorInternal(NativeStd.KmlMap.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.tv._Node** node = (NativeStd.tv._Node**)((byte*)a + 4);
        // If the right child is a real node, the successor is the leftmost node of the right
        // subtree.
        if (*GetKmlFlag((global::NativeStd.KmlTreeNodeBase._Node*)(*node)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetKmlFlag(*GetKmlRightLink((global::NativeStd.KmlTreeNodeBase._Node*)(*node))) == 0)
        {
            *node = FindLeftmostNode((global::NativeStd.tv._Node*)(*GetKmlRightLink((global::NativeStd.KmlTreeNodeBase._Node*)(*node))));
        }
        else
        {
            // Otherwise the loop climbs while the current node is its parent's right child and
            // stops at the head or at the first ancestor reached from the left, which becomes the
            // successor. For example, from the largest key it climbs to the head, the end
            // position.
            NativeStd.tv._Node* parent;
            while (true)
            {
                parent = (global::NativeStd.tv._Node*)(*GetKmlHeadLink((global::NativeStd.KmlTreeNodeBase._Node*)(*node)));
                if (*GetKmlFlag((global::NativeStd.KmlTreeNodeBase._Node*)(parent)) != 0 || *node != *GetKmlRightLink((global::NativeStd.KmlTreeNodeBase._Node*)(parent)))
                {
                    break;
                }
                *node = parent;
            }
            *node = parent;
        }
    }

    unsafe internal static NativeStd.AllocatorTag* GetAllocatorTag(NativeStd.AllocatorTag* a)
    {
        return a;
    }

    unsafe internal static NativeStd.AllocatorTag* CopyAllocatorTag(NativeStd.AllocatorTag* a, NativeStd.AllocatorTag* b)
    {
        return a;
    }

    /// <summary>
    /// Reads the stored pointer without changing ownership, unlike `TakeDatabase`.
    /// </summary>
    unsafe internal static gfi.Database_t* GetDatabase(Globals.DatabaseHandleWrapper* a)
    {
        gfi.Database_t* @return = PeekDatabase((NativeStd.DatabaseHandle*)a);
        return @return;
    }

    unsafe internal static gfi.Database_t* TakeDatabase(Globals.DatabaseHandleWrapper* a)
    {
        gfi.Database_t* @return = ReleaseDatabasePointer((NativeStd.DatabaseHandle*)a);
        return @return;
    }

    unsafe internal static NativeStd.DatabaseHandle* SetDatabasePointer(NativeStd.DatabaseHandle* a, gfi.Database_t* _Ptr)
    {
        *(gfi.Database_t**)a = _Ptr;
        return a;
    }

    /// <summary>
    /// Follows left links until the left child is the head (flag nonzero); the node reached holds
    /// the smallest key in that subtree.
    /// </summary>
    unsafe internal static NativeStd.tv._Node* FindLeftmostNode(NativeStd.tv._Node* _Pnode)
    {
        while (*GetKmlFlag(*GetKmlLeftLink((global::NativeStd.KmlTreeNodeBase._Node*)(_Pnode))) == 0)
        {
            _Pnode = (global::NativeStd.tv._Node*)(*GetKmlLeftLink((global::NativeStd.KmlTreeNodeBase._Node*)(_Pnode)));
        }
        return _Pnode;
    }

    /// <summary>
    /// Builds an empty tree. One head node is allocated and marked nil, its left, parent and right
    /// links all point back at itself, and the size at offset 28 is zeroed. The head is stored at
    /// offset 24.
    /// </summary>
    unsafe internal static void InitTree(NativeStd.TreeHeader* a)
    {
        var head = BuyUintSetHeadNode(a);
        *(void**)((byte*)a + 24) = head;
        *GetSetNodeNilAt17(head) = 1;
        *GetSetHeaderLeftLink(a) = head;
        *GetSetHeadLink(a) = head;
        *GetSetHeaderRightLink(a) = head;
        *(int*)((byte*)a + 28) = 0;
    }

    unsafe internal static gfi.Database_t* PeekDatabase(NativeStd.DatabaseHandle* a)
    {
        gfi.Database_t* @return = *(gfi.Database_t**)a;
        return @return;
    }

    /// <summary>
    /// Returns the pointer and clears the slot, so only the caller now owns the database.
    /// </summary>
    unsafe internal static gfi.Database_t* ReleaseDatabasePointer(NativeStd.DatabaseHandle* a)
    {
        gfi.Database_t* database = *(gfi.Database_t**)a;
        *(gfi.Database_t**)a = null;
        return database;
    }

    /// <summary>
    /// Gets room for `_Count` tree nodes without constructing them.
    /// </summary>
    unsafe internal static NativeStd.IntSetTreeNodes._Node* AllocateNodes(NativeStd.NodeAllocator3* a, uint _Count)
    {
        NativeStd.IntSetTreeNodes._Node* @return = AllocateArray<NativeStd.IntSetTreeNodes._Node>(_Count, null);
        return @return;
    }

    unsafe internal static void ConstructNodePointer(NativeStd.NodePointerAllocator* a, NativeStd.IntSetTreeNodes._Node** _Ptr, NativeStd.IntSetTreeNodes._Node** _Val)
    {
        AllocateAndCopyNode(_Ptr, _Val);
    }

    unsafe internal static NativeStd.NodePointerAllocator* ReturnAllocator(NativeStd.NodePointerAllocator* a, NativeStd.AllocatorTag* b)
    {
        return a;
    }

    unsafe internal static NativeStd.NodeAllocator3* ReturnNodeAllocator(NativeStd.NodeAllocator3* a, NativeStd.AllocatorTag* b)
    {
        return a;
    }

    /// <summary>
    /// Obtains a 4-byte slot at `_Ptr` through `PlacementAllocate` and copies the node pointer into
    /// it. The write is skipped if the slot is null.
    /// </summary>
    unsafe internal static void AllocateAndCopyNode(NativeStd.IntSetTreeNodes._Node** _Ptr, NativeStd.IntSetTreeNodes._Node** _Val)
    {
        NativeStd.IntSetTreeNodes._Node** slot = (NativeStd.IntSetTreeNodes._Node**)PlacementAllocate(4u, _Ptr);
        if (slot != null)
        {
            *slot = *_Val;
        }
    }

    unsafe internal static NativeStd.AllocatorHolder* ReturnHwAllocator(NativeStd.AllocatorHolder* a, NativeStd.AllocatorTag* b)
    {
        return a;
    }

    /// <summary>
    /// Reads the head node from offset 24, the same place `InitTree` stores it. Returns the address
    /// of the head's left link rather than the node it points to.
    /// </summary>
    unsafe internal static NativeStd.tv._Node** GetHeadPointer(NativeStd.KmlMap* a)
    {
        NativeStd.tv._Node** @return = (global::NativeStd.tv._Node**)(GetKmlLeftLink((global::NativeStd.KmlTreeNodeBase._Node*)(*(NativeStd.tv._Node**)((byte*)a + 24))));
        return @return;
    }
}
