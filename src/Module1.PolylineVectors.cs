// Module1.PolylineVectors.cs: polylines (28 bytes: a word, then the position vector at +4) and
// position vectors (8-byte positions: first at +12, last at +16, end of storage at +20) of
// Module1.DatabaseEvents.cs.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// The number of positions the vector holds.
    /// </summary>
    internal static uint GetPositionVectorCount(NativeStd.PositionVector* aVector)
    {
        return (*(uint*)((byte*)aVector + 16) - *(uint*)((byte*)aVector + 12)) >> 3;
    }

    /// <summary>
    /// vector::clear: the positions (plain values) go, the storage stays.
    /// </summary>
    internal static void ClearPositionVector(NativeStd.PositionVector* aVector)
    {
        *(uint*)((byte*)aVector + 16) = *(uint*)((byte*)aVector + 12);
    }

    /// <summary>
    /// std::copy of positions; returns the end of the copy.
    /// </summary>
    internal static geo.Position_t* CopyPositionValues(geo.Position_t* _First, geo.Position_t* _Last, geo.Position_t* _Dest)
    {
        long lBytes = (byte*)_Last - (byte*)_First;
        if (lBytes > 0)
        {
            Buffer.MemoryCopy(_First, _Dest, lBytes, lBytes);
        }
        return (geo.Position_t*)((byte*)_Dest + lBytes);
    }

    /// <summary>
    /// Copies positions into the vector's raw storage at _Ptr; returns the end of the copy.
    /// </summary>
    internal static geo.Position_t* UninitializedCopyVectorPositions(geo.Position_t* _First, geo.Position_t* _Last, geo.Position_t* _Ptr, NativeStd.PositionAllocator* _Al)
    {
        return CopyPositionValues(_First, _Last, _Ptr);
    }

    /// <summary>
    /// vector::_Buy: fresh storage for aCapacity positions, empty. False for no capacity; a
    /// capacity past the allocator's maximum is a length error.
    /// </summary>
    internal static bool BuyPositionVectorStorage(NativeStd.PositionVector* aVector, uint aCapacity)
    {
        *(uint*)((byte*)aVector + 12) = 0;
        *(uint*)((byte*)aVector + 16) = 0;
        *(uint*)((byte*)aVector + 20) = 0;
        if (aCapacity == 0)
        {
            return false;
        }
        if (aCapacity > 0x1FFFFFFFu)
        {
            ThrowLengthError();
        }
        geo.Position_t* lFirst = AllocateArray<geo.Position_t>(aCapacity, null);
        *(uint*)((byte*)aVector + 12) = (uint)lFirst;
        *(uint*)((byte*)aVector + 16) = (uint)lFirst;
        *(uint*)((byte*)aVector + 20) = (uint)((byte*)lFirst + aCapacity * 8u);
        return true;
    }

    /// <summary>
    /// Copy-constructs a polyline in raw storage: its first word, then an empty position vector
    /// that takes _Val's positions.
    /// </summary>
    internal static void CopyConstructPolylineAt(geo.Polyline_t* _Ptr, geo.Polyline_t* _Val)
    {
        *(int*)_Ptr = *(int*)_Val;
        byte* lVector = (byte*)_Ptr + 4;
        for (int i = 0; i < 24; i += 4)
        {
            *(int*)(lVector + i) = 0;
        }
        AssignVector((NativeStd.PositionVector*)lVector, (NativeStd.PositionVector*)((byte*)_Val + 4));
    }

    /// <summary>
    /// Copy-constructs the polylines of a checked range into raw storage at _Ptr; returns the end
    /// of the copies.
    /// </summary>
    internal static geo.Polyline_t* UninitializedCopyPolylines(NativeStd.IteratorBase _First, NativeStd.IteratorBase _Last, geo.Polyline_t* _Ptr, NativeStd.ValueSwapper* _Al)
    {
        geo.Polyline_t* lFirst = (geo.Polyline_t*)*(uint*)((byte*)&_First + 4);
        geo.Polyline_t* lLast = (geo.Polyline_t*)*(uint*)((byte*)&_Last + 4);
        for (; lFirst != lLast; lFirst = (geo.Polyline_t*)((byte*)lFirst + 28))
        {
            CopyConstructPolylineAt(_Ptr, lFirst);
            _Ptr = (geo.Polyline_t*)((byte*)_Ptr + 28);
        }
        return _Ptr;
    }

    /// <summary>
    /// Sets an integer rectangle: x, y, width and height.
    /// </summary>
    internal static void SetGdiplusRectFields(Gdiplus.RectF* aRect, int aX, int aY, int aWidth, int aHeight)
    {
        int* lRect = (int*)aRect;
        lRect[0] = aX;
        lRect[1] = aY;
        lRect[2] = aWidth;
        lRect[3] = aHeight;
    }

    /// <summary>
    /// Sets a floating-point rectangle: x, y, width and height.
    /// </summary>
    internal static void SetGdiplusRectFields(Gdiplus.RectF* aRect, float aX, float aY, float aWidth, float aHeight)
    {
        float* lRect = (float*)aRect;
        lRect[0] = aX;
        lRect[1] = aY;
        lRect[2] = aWidth;
        lRect[3] = aHeight;
    }

    /// <summary>
    /// The head node of a set of one-word values (20-byte nodes, nil flag at +17).
    /// </summary>
    internal static NativeStd.IntSetTreeNodes._Node* BuyUintSetHeadNode(NativeStd.TreeHeader* aTree)
    {
        return (NativeStd.IntSetTreeNodes._Node*)BuyTreeHeadNode(UintNodeSize, UintNodeNil);
    }
}
