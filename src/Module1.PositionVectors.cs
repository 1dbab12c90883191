// Module1.PositionVectors.cs: the vector of 8-byte scaled positions (scposn_type) and the
// auto buffer that owns one, and the proxy every native container keeps.

unsafe internal partial class Module1
{
    /// <summary>
    /// Gives a newly constructed container its proxy: a block that points back at the container,
    /// kept in the container's first word, through which its checked iterators find it.
    /// </summary>
    internal static void NewContainerProxy(void* aContainer)
    {
        int* lProxy = (int*)@new(4u);
        *lProxy = (int)aContainer;
        *(int**)aContainer = lProxy;
    }

    internal static uint GetScaledPositionVectorSize(NativeStd.PointerVector2* aVector) => PlainVectorSize(aVector, 8u);

    /// <summary>
    /// Empties the vector (its elements own nothing) and keeps its buffer.
    /// </summary>
    internal static void ClearScaledPositionVector(NativeStd.PointerVector2* aVector)
    {
        *(int*)((byte*)aVector + 16) = *(int*)((byte*)aVector + 12);
    }

    /// <summary>
    /// Assigns [aFirst, aLast) over the elements at aDest; returns the end of the copy.
    /// </summary>
    internal static scposn_type* AssignScaledPositionRange(scposn_type* aFirst, scposn_type* aLast, scposn_type* aDest) => (scposn_type*)CopyPlainElements(aFirst, aLast, aDest, 8u);

    /// <summary>
    /// Copies [aFirst, aLast) into raw storage at aDest; returns the end of the copy.
    /// </summary>
    internal static scposn_type* UninitializedCopyScaledPositions(scposn_type* aFirst, scposn_type* aLast, scposn_type* aDest, NativeStd.AnyPointer* aAllocator) => (scposn_type*)CopyPlainElements(aFirst, aLast, aDest, 8u);

    /// <summary>
    /// Destroys the elements of [aFirst, aLast): positions own nothing, so nothing is released.
    /// </summary>
    internal static void DestroyScaledPositionRange(NativeStd.PointerVector2* aVector, scposn_type* aFirst, scposn_type* aLast)
    {
    }

    internal static void DeallocateScaledPositions(NativeStd.AnyPointer* aAllocator, scposn_type* aBuffer, uint aCount) => @delete(aBuffer);

    /// <summary>
    /// Gives an empty vector a buffer for aCount positions; false (and no buffer) for a count of 0.
    /// </summary>
    internal static bool AllocateScaledPositionBuffer(NativeStd.PointerVector2* aVector, uint aCount)
    {
        *(int*)((byte*)aVector + 12) = 0;
        *(int*)((byte*)aVector + 16) = 0;
        *(int*)((byte*)aVector + 20) = 0;
        if (aCount == 0u)
        {
            return false;
        }
        if (536870911u < aCount)
        {
            ThrowLengthError();
        }
        byte* lBuffer = (byte*)AllocateElements(aCount, 8u);
        *(int*)((byte*)aVector + 12) = (int)lBuffer;
        *(int*)((byte*)aVector + 16) = (int)lBuffer;
        *(int*)((byte*)aVector + 20) = (int)(lBuffer + aCount * 8u);
        return true;
    }

    internal static void InitScaledPositionIteratorBase(NativeStd.ReverseIteratorBase* aIterator, scposn_type* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    /// <summary>
    /// Constructs an empty vector: its proxy, and no buffer.
    /// </summary>
    internal static void ConstructScaledPositionVector(NativeStd.PointerVector2* aVector)
    {
        NewContainerProxy(aVector);
        *(int*)((byte*)aVector + 12) = 0;
        *(int*)((byte*)aVector + 16) = 0;
        *(int*)((byte*)aVector + 20) = 0;
    }

    /// <summary>
    /// The auto buffer's destructor: the buffer it owns (its first word) is freed.
    /// </summary>
    internal static void DestructAutoBuffer(NativeStd.PointerHolder2* aHolder)
    {
        @delete(*(void**)aHolder);
    }
}
