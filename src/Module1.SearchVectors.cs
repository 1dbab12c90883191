// Module1.SearchVectors.cs: the vectors of search criteria of Module1.FindCriteria.cs (lengths,
// durations, dates and difficulties: plain 8- or 16-byte records; first at +12, last at +16, end
// of storage at +20) and their checked iterators.

unsafe internal partial class Module1
{
    // A checked iterator at aPointer, which must lie within the vector (its end included).
    static void CriteriaIteratorAt(void* aIterator, void* aPointer, NativeStd._Container_base_aux* aVector)
    {
        // The base part is set up before the range check, so the iterator is initialised even when
        // the position turns out to be invalid.
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        // A position passes when it lies from the first element (+12) up to the last (+16)
        // inclusive, so the one-past-the-end position is allowed. Pointers are compared as 32-bit
        // values. With first 0x1000 and last 0x1018 (three 8-byte length criteria), 0x1018 passes
        // and 0x1020 fails.
        if (aVector == null || *(uint*)((byte*)aVector + 12) > (uint)aPointer || (uint)aPointer > *(uint*)((byte*)aVector + 16))
        {
            // A null vector or an out-of-range position is reported here. If this call returns,
            // the iterator is still tied to the vector and given the position.
            _invalid_parameter_noinfo();
        }
        // The iterator is linked to the vector through its base part, and the raw element pointer
        // is kept at +4.
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, aVector);
        *(uint*)((byte*)aIterator + 4) = (uint)aPointer;
    }

    // Length criteria (8 bytes).

    internal static NativeStd.LengthIterator* SetIteratorPosition(NativeStd.LengthIterator* aIterator, gcs.LengthSearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        // The same iterator is returned, so callers can use the result in place.
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    /// <summary>
    /// This works as SetIteratorPosition does, with the same check and the same layout, and returns
    /// the pointer it was given.
    /// </summary>
    internal static NativeStd.LengthVector* ConstructIteratorAt(NativeStd.LengthVector* aIterator, gcs.LengthSearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    /// <summary>
    /// The maximum is 536870911 records: the largest count whose byte size (count × 8) still fits
    /// in 32 bits.
    /// </summary>
    internal static uint GetMaxSize(NativeStd.LengthVectorBase* aVector) => uint.MaxValue / 8u;

    /// <summary>
    /// Storage for aCount records comes from AllocateArray. The allocator argument is not used.
    /// </summary>
    internal static gcs.LengthSearch_t* AllocateBuffer(NativeStd.LengthAllocator* aAllocator, uint aCount) => AllocateArray<gcs.LengthSearch_t>(aCount, null);

    internal static void DeallocateBuffer(NativeStd.LengthAllocator* aAllocator, gcs.LengthSearch_t* aPointer, uint aCount) => @delete(aPointer);

    /// <summary>
    /// Destroys a range of criteria: plain records own nothing.
    /// </summary>
    internal static void DestroyRange(NativeStd.LengthVectorBase* aVector, gcs.LengthSearch_t* aFirst, gcs.LengthSearch_t* aLast)
    {
    }

    // Duration criteria (8 bytes).

    internal static NativeStd.DurationIterator* SetIteratorPosition(NativeStd.DurationIterator* aIterator, gcs.DurationSearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    internal static NativeStd.DurationVector* ConstructIteratorAt(NativeStd.DurationVector* aIterator, gcs.DurationSearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    /// <summary>
    /// As with lengths, the limit is uint.MaxValue / 8, which is 536870911 duration records.
    /// </summary>
    internal static uint GetMaxSize(NativeStd.DurationVectorBase* aVector) => uint.MaxValue / 8u;

    internal static gcs.DurationSearch_t* AllocateBuffer(NativeStd.DurationAllocator* aAllocator, uint aCount) => AllocateArray<gcs.DurationSearch_t>(aCount, null);

    /// <summary>
    /// The buffer is freed by pointer alone, and the count is ignored.
    /// </summary>
    internal static void DeallocateBuffer(NativeStd.DurationAllocator* aAllocator, gcs.DurationSearch_t* aPointer, uint aCount) => @delete(aPointer);

    /// <summary>
    /// Destroys a range of criteria: plain records own nothing.
    /// </summary>
    internal static void DestroyRange(NativeStd.DurationVectorBase* aVector, gcs.DurationSearch_t* aFirst, gcs.DurationSearch_t* aLast)
    {
    }

    // Date criteria (16 bytes).

    internal static NativeStd.DateIterator* SetIteratorPosition(NativeStd.DateIterator* aIterator, gcs.DateSearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    internal static NativeStd.DateVector* ConstructIteratorAt(NativeStd.DateVector* aIterator, gcs.DateSearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    /// <summary>
    /// Date records are 16 bytes, so the limit halves to 268435455 records.
    /// </summary>
    internal static uint GetMaxSize(NativeStd.DateVectorBase* aVector) => uint.MaxValue / 16u;

    internal static gcs.DateSearch_t* AllocateBuffer(NativeStd.DateAllocator* aAllocator, uint aCount) => AllocateArray<gcs.DateSearch_t>(aCount, null);

    /// <summary>
    /// The buffer is freed by pointer alone, as for the 8-byte criteria.
    /// </summary>
    internal static void DeallocateBuffer(NativeStd.DateAllocator* aAllocator, gcs.DateSearch_t* aPointer, uint aCount) => @delete(aPointer);

    /// <summary>
    /// Destroys a range of criteria: plain records own nothing.
    /// </summary>
    internal static void DestroyRange(NativeStd.DateVectorBase* aVector, gcs.DateSearch_t* aFirst, gcs.DateSearch_t* aLast)
    {
    }

    // Difficulty criteria (8 bytes).

    internal static NativeStd.DifficultyIterator* SetIteratorPosition(NativeStd.DifficultyIterator* aIterator, gcs.DifficultySearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        // Difficulty criteria use the same range check and layout as the other three kinds.
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }

    internal static NativeStd.DifficultyVector* ConstructIteratorAt(NativeStd.DifficultyVector* aIterator, gcs.DifficultySearch_t* aPointer, NativeStd._Container_base_aux* aVector)
    {
        CriteriaIteratorAt(aIterator, aPointer, aVector);
        return aIterator;
    }
}
