// Module1.Drawing.cs: the owned pointers, point vectors, position iterators and the deque of
// nearest results of Module1.PointVectors.cs.

using System;
using NativeStd;

unsafe internal partial class Module1
{
    /// <summary>
    /// A locale facet's destructor: a facet owns nothing.
    /// </summary>
    internal static void DestroyLocaleFacetBase(locale.facet* aFacet)
    {
    }

    /// <summary>
    /// The line holder's destructor: deletes the line it owns.
    /// </summary>
    internal static void DestroyLineAutoPtrBase(LineIntfAutoPtrBase* aHolder)
    {
        void* lLine = (void*)*(uint*)aHolder;
        if (lLine != null)
        {
            @delete(lLine);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// auto_ptr::reset: deletes the line held unless it is aPtr, then holds aPtr.
    /// </summary>
    internal static void ResetLineAutoPtrBase(LineIntfAutoPtrBase* aHolder, Database.LineIntf_t* aPtr)
    {
        void* lLine = (void*)*(uint*)aHolder;
        if (lLine != null && lLine != aPtr)
        {
            @delete(lLine);
        }
        *(uint*)aHolder = (uint)aPtr;
    }

    /// <summary>
    /// The DIB section holder's destructor: deletes the section it owns.
    /// </summary>
    internal static void DestroyDibSectionHolder(PointerHolder3* aHolder)
    {
        void* lSection = (void*)*(uint*)aHolder;
        if (lSection != null)
        {
            @delete(lSection);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// The brush descriptor holder's destructor.
    /// </summary>
    internal static void DestroyBrushDescriptorHolder(BrushDescriptorAutoPtrBase* aHolder)
    {
        void* lBrush = (void*)*(uint*)aHolder;
        if (lBrush != null)
        {
            @delete(lBrush);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// The pen descriptor holder's destructor.
    /// </summary>
    internal static void DestroyPenDescriptorHolder(PenDescriptorAutoPtrBase* aHolder)
    {
        void* lPen = (void*)*(uint*)aHolder;
        if (lPen != null)
        {
            @delete(lPen);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// Drops the reference the slot holds on the object it points at.
    /// </summary>
    internal static void ReleaseAnnotatedBandReferent(bc.AnnotatedRubberBandImpl_t* aSlot)
    {
        if (*(int*)aSlot != 0)
        {
            ReleaseReference(*(int*)aSlot);
        }
    }

    /// <summary>
    /// The base of a container holder: it owns nothing of its own.
    /// </summary>
    internal static void vsj(aer* aBase)
    {
        ReleaseContainerBase((_Container_base_aux*)aBase);
    }

    // A deque of result pointers: map of blocks at +16, map size at +20, offset of the first
    // element at +24, element count at +28; each block holds four pointers.
    const int DequeBlockSize = 4;

    static map.NearestResultIntf_t** DequeSlot(NearestResultDeque* aDeque, uint aOffset)
    {
        uint lMapSize = *(uint*)((byte*)aDeque + 20);
        uint** lMap = (uint**)*(uint*)((byte*)aDeque + 16);
        uint lBlock = aOffset / DequeBlockSize % lMapSize;
        uint* lElements = (uint*)lMap[lBlock];
        return (map.NearestResultIntf_t**)(lElements + aOffset % DequeBlockSize);
    }

    /// <summary>
    /// Constructs an empty deque.
    /// </summary>
    internal static void InitEmptyNearestDeque(NearestResultDeque* aDeque)
    {
        *(int*)((byte*)aDeque + 16) = 0;
        *(int*)((byte*)aDeque + 20) = 0;
        *(int*)((byte*)aDeque + 24) = 0;
        *(int*)((byte*)aDeque + 28) = 0;
    }

    /// <summary>
    /// front() of the deque; an empty deque is reported.
    /// </summary>
    internal static map.NearestResultIntf_t** GetNearestDequeFrontSlot(NearestResultDeque* aDeque)
    {
        if (*(int*)((byte*)aDeque + 28) == 0)
        {
            _invalid_parameter_noinfo();
        }
        return DequeSlot(aDeque, *(uint*)((byte*)aDeque + 24));
    }

    /// <summary>
    /// Empties the deque and frees its blocks and map (the pointers it holds are not owned).
    /// </summary>
    internal static void ClearNearestDequeStorage(NearestResultDeque* aDeque)
    {
        uint lMapSize = *(uint*)((byte*)aDeque + 20);
        uint* lMap = (uint*)*(uint*)((byte*)aDeque + 16);
        for (uint i = 0; i < lMapSize; i++)
        {
            if (lMap[i] != 0)
            {
                @delete((void*)lMap[i]);
            }
        }
        if (lMap != null)
        {
            @delete(lMap);
        }
        InitEmptyNearestDeque(aDeque);
    }

    /// <summary>
    /// The deque's destructor.
    /// </summary>
    internal static void DestroyNearestDequeStorage(NearestResultDeque* aDeque)
    {
        ClearNearestDequeStorage(aDeque);
    }

    /// <summary>
    /// Dereferences a deque iterator (container, then the element's offset at +4); an iterator
    /// outside the elements is reported.
    /// </summary>
    internal static map.NearestResultIntf_t** DereferenceNearestDequeIterator(NearestResultDequeConstIterator* aIterator)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        NearestResultDeque* lDeque = (NearestResultDeque*)GetIteratorContainer((_Iterator_base_aux*)aIterator);
        uint lOffset = *(uint*)((byte*)aIterator + 4);
        uint lFirst = *(uint*)((byte*)lDeque + 24);
        if (lOffset < lFirst || lOffset >= lFirst + *(uint*)((byte*)lDeque + 28))
        {
            _invalid_parameter_noinfo();
        }
        return DequeSlot(lDeque, lOffset);
    }

    // Points (8 bytes) and positions (8 bytes) are plain values.

    /// <summary>
    /// Fills aCount raw points at _Ptr with copies of _Val.
    /// </summary>
    internal static void UninitializedFillPoints(gdi.Point_t* _Ptr, uint _Count, gdi.Point_t* _Val, NativeStructA* _Al)
    {
        for (uint i = 0; i < _Count; i++)
        {
            ((ulong*)_Ptr)[i] = *(ulong*)_Val;
        }
    }

    /// <summary>
    /// Destroys a range of points: points own nothing.
    /// </summary>
    internal static void DestroyGdiPointRange(gdi.Point_t* _First, gdi.Point_t* _Last, NativeStructA* _Al)
    {
    }

    static gdi.Point_t* CopyPointRange(gdi.Point_t* _First, gdi.Point_t* _Last, gdi.Point_t* _Dest)
    {
        long lBytes = (byte*)_Last - (byte*)_First;
        if (lBytes > 0)
        {
            Buffer.MemoryCopy(_First, _Dest, lBytes, lBytes);
        }
        return (gdi.Point_t*)((byte*)_Dest + lBytes);
    }

    /// <summary>
    /// Moves [_First, _Last) into raw storage at _Ptr; returns the end of the copy.
    /// </summary>
    internal static gdi.Point_t* UninitializedMoveGdiPoints(gdi.Point_t* _First, gdi.Point_t* _Last, gdi.Point_t* _Ptr, NativeStructA* _Al)
    {
        return CopyPointRange(_First, _Last, _Ptr);
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Dest; returns the end of the copy.
    /// </summary>
    internal static gdi.Point_t* UninitializedCopyGdiPoints(gdi.Point_t* _First, gdi.Point_t* _Last, gdi.Point_t* _Dest, NativeStructA* _Al)
    {
        return CopyPointRange(_First, _Last, _Dest);
    }

    /// <summary>
    /// Copy-constructs a point at _Ptr.
    /// </summary>
    internal static void CopyConstructGdiPoint(gdi.Point_t* _Ptr, gdi.Point_t* _Val)
    {
        *(ulong*)_Ptr = *(ulong*)_Val;
    }

    /// <summary>
    /// The first position of a position vector (its storage begins at +12).
    /// </summary>
    internal static geo.Position_t* GetPositionData(PositionVector* aVector)
    {
        return (geo.Position_t*)*(uint*)((byte*)aVector + 12);
    }

    /// <summary>
    /// Builds a checked position iterator at _Ptr, which must lie within the vector (its end
    /// included).
    /// </summary>
    internal static void InitCheckedPositionIterator(VectorIterator3* aIterator, geo.Position_t* _Ptr, _Container_base_aux* _Pvector)
    {
        InitIteratorBaseAux((_Iterator_base_aux*)aIterator);
        if (_Pvector == null || (byte*)*(uint*)((byte*)_Pvector + 12) > (byte*)_Ptr || (byte*)_Ptr > (byte*)*(uint*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*)aIterator, _Pvector);
        *(uint*)((byte*)aIterator + 4) = (uint)_Ptr;
    }

    /// <summary>
    /// Moves a checked position iterator by _Off positions, staying within the vector.
    /// </summary>
    internal static void AdvanceCheckedPositionIterator(VectorIterator3* aIterator, int _Off)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lVector = (byte*)GetIteratorContainer((_Iterator_base_aux*)aIterator);
        byte* lTarget = (byte*)*(uint*)((byte*)aIterator + 4) + _Off * 8;
        if (lTarget > (byte*)*(uint*)(lVector + 16) || lTarget < (byte*)*(uint*)(lVector + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(uint*)((byte*)aIterator + 4) = (uint)lTarget;
    }

    /// <summary>
    /// Dereferences a checked position iterator; the end position is reported.
    /// </summary>
    internal static geo.Position_t* DereferenceCheckedPositionIterator(VectorIterator3* aIterator)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lVector = (byte*)GetIteratorContainer((_Iterator_base_aux*)aIterator);
        byte* lPosition = (byte*)*(uint*)((byte*)aIterator + 4);
        if (lPosition >= (byte*)*(uint*)(lVector + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (geo.Position_t*)lPosition;
    }
}
