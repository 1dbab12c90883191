// Module1.PlainVectors.cs: reserve and copy for the native vectors of plain elements (begin, end
// and capacity pointers at offsets 12, 16 and 20; elements that own nothing).

unsafe internal partial class Module1
{
    /// <summary>
    /// Copies [aFirst, aLast) of aSize-byte plain elements to aDest; returns the end of the copy.
    /// </summary>
    internal static byte* CopyPlainElements(void* aFirst, void* aLast, void* aDest, uint aSize)
    {
        uint lBytes = (uint)((byte*)aLast - (byte*)aFirst);
        if (lBytes != 0u)
        {
            System.Buffer.MemoryCopy(aFirst, aDest, lBytes, lBytes);
        }
        return (byte*)aDest + lBytes;
    }

    /// <summary>
    /// Fills aCount plain elements at aDest with copies of aValue.
    /// </summary>
    internal static void FillPlainElements(void* aDest, uint aCount, void* aValue, uint aSize)
    {
        for (uint i = 0; i < aCount; i++)
        {
            CopyBlock((byte*)aDest + i * aSize, aValue, aSize);
        }
    }

    /// <summary>
    /// Makes room for at least aCount elements: above aMaxCount it fails with a length error;
    /// otherwise a smaller buffer is replaced by one of aCount elements holding the same elements.
    /// </summary>
    internal static void ReservePlainVector(void* aVector, uint aCount, uint aSize, uint aMaxCount)
    {
        if (aMaxCount < aCount)
        {
            ThrowLengthError();
        }
        byte* lFirst = (byte*)*(int*)((byte*)aVector + 12);
        uint lCapacity = lFirst == null ? 0u : (uint)((byte*)*(int*)((byte*)aVector + 20) - lFirst) / aSize;
        if (lCapacity >= aCount)
        {
            return;
        }
        byte* lNew = (byte*)AllocateElements(aCount, aSize);
        byte* lEnd = CopyPlainElements(lFirst, (byte*)*(int*)((byte*)aVector + 16), lNew, aSize);
        @delete(lFirst);
        *(int*)((byte*)aVector + 12) = (int)lNew;
        *(int*)((byte*)aVector + 16) = (int)lEnd;
        *(int*)((byte*)aVector + 20) = (int)(lNew + aCount * aSize);
    }

    /// <summary>
    /// Binds a checked vector iterator (proxy at 0, element pointer at 4) to aVector at aPtr. The
    /// pointer must lie within [begin, end] of the vector, end included; a null vector or a
    /// pointer outside is reported as an invalid parameter before the iterator is bound.
    /// </summary>
    internal static void InitVectorIteratorAt(void* aIterator, void* aPtr, void* aVector)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        if (aVector == null
            || (uint)*(int*)((byte*)aVector + 12) > (uint)aPtr
            || (uint)aPtr > (uint)*(int*)((byte*)aVector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, (NativeStd._Container_base_aux*)aVector);
        *(int*)((byte*)aIterator + 4) = (int)aPtr;
    }

    /// <summary>
    /// Binds a checked list or tree iterator (proxy at 0, node at 4) to aContainer at aNode.
    /// </summary>
    internal static void InitNodeIteratorAt(void* aIterator, void* aNode, void* aContainer)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, (NativeStd._Container_base_aux*)aContainer);
        *(int*)((byte*)aIterator + 4) = (int)aNode;
    }

    /// <summary>
    /// Two checked iterators are equal at the same position; comparing iterators of different
    /// containers, or an unbound one, is reported as an invalid parameter.
    /// </summary>
    internal static bool CheckedIteratorsEqual(void* aLeft, void* aRight)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aLeft) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)aLeft, (NativeStd._Iterator_base_aux*)aRight))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)aLeft + 4) == *(int*)((byte*)aRight + 4);
    }

    /// <summary>
    /// The element a checked vector iterator points at; dereferencing an unbound iterator or one at
    /// or past the end is reported as an invalid parameter.
    /// </summary>
    internal static byte* CheckedVectorElement(void* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)aIterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (byte*)*(int*)((byte*)aIterator + 4);
    }

    /// <summary>
    /// The capacity of a vector in elements of aSize bytes.
    /// </summary>
    internal static uint PlainVectorCapacity(void* aVector, uint aSize)
    {
        int lFirst = *(int*)((byte*)aVector + 12);
        return lFirst == 0 ? 0u : (uint)(*(int*)((byte*)aVector + 20) - lFirst) / aSize;
    }

    /// <summary>
    /// The number of elements of aSize bytes in a vector.
    /// </summary>
    internal static uint PlainVectorSize(void* aVector, uint aSize)
    {
        return (uint)(*(int*)((byte*)aVector + 16) - *(int*)((byte*)aVector + 12)) / aSize;
    }
}
