// Module1.TrackIds.cs: sorting track ids (64 bytes each) by the order of a CompareTrackTimes_t
// (std::sort's median of three and heap steps), and the track id and end point vectors, named as
// Module1.TrackVectors.cs names them.

using bc;
using gdb;
using Globals;
using NativeStd;
using boost.multi_index.detail;
using ch;
using Track_t = gdb.Track_t;

unsafe internal partial class Module1
{
    const uint TrackIdSize = 64;

    static TrackId_t* TrackIdAt(TrackId_t* aFirst, uint aIndex) => (TrackId_t*)((byte*)aFirst + aIndex * TrackIdSize);

    /// <summary>Orders three ids so that the middle one holds their median.</summary>
    internal static void MedianOfThreeTrackIds(TrackId_t* _First, TrackId_t* _Mid, TrackId_t* _Last, CompareTrackTimes_t _Pred)
    {
        if (TrackTimeLess(&_Pred, _Mid, _First))
        {
            SwapTrackIdValues(_Mid, _First);
        }
        if (TrackTimeLess(&_Pred, _Last, _Mid))
        {
            SwapTrackIdValues(_Last, _Mid);
        }
        if (TrackTimeLess(&_Pred, _Mid, _First))
        {
            SwapTrackIdValues(_Mid, _First);
        }
    }

    /// <summary>Moves the id at aHole down the heap of aCount ids until its children are not greater.</summary>
    static void SiftDownTrackIds(TrackId_t* aFirst, uint aHole, uint aCount, CompareTrackTimes_t* aPred)
    {
        while (true)
        {
            uint lChild = 2 * aHole + 1;
            if (lChild >= aCount)
            {
                return;
            }
            if (lChild + 1 < aCount && TrackTimeLess(aPred, TrackIdAt(aFirst, lChild), TrackIdAt(aFirst, lChild + 1)))
            {
                lChild++;
            }
            if (!TrackTimeLess(aPred, TrackIdAt(aFirst, aHole), TrackIdAt(aFirst, lChild)))
            {
                return;
            }
            SwapTrackIdValues(TrackIdAt(aFirst, aHole), TrackIdAt(aFirst, lChild));
            aHole = lChild;
        }
    }

    /// <summary>pop_heap: the greatest id goes to the last slot and the rest stays a heap.</summary>
    internal static void PopHeapTrackIds(TrackId_t* _First, TrackId_t* _Last, CompareTrackTimes_t _Pred)
    {
        uint lCount = (uint)((byte*)_Last - (byte*)_First) / TrackIdSize;
        if (lCount < 2)
        {
            return;
        }
        SwapTrackIdValues(_First, TrackIdAt(_First, lCount - 1));
        SiftDownTrackIds(_First, 0, lCount - 1, &_Pred);
    }

    /// <summary>Sorts [_First, _Last) by _Pred: the ids are made a heap, then popped in turn.</summary>
    internal static void SortTrackIdsCore(TrackId_t* _First, TrackId_t* _Last, CompareTrackTimes_t _Pred, TrackId_t* __unnamed003)
    {
        uint lCount = (uint)((byte*)_Last - (byte*)_First) / TrackIdSize;
        for (uint i = lCount / 2; i > 0; i--)
        {
            SiftDownTrackIds(_First, i - 1, lCount, &_Pred);
        }
        InsertionSortTrackIds(_First, _Last, _Pred);
    }

    /// <summary>push_back of a copy of _Val.</summary>
    internal static void PushTrackId(TrackIdVector* _This, TrackId_t* _Val) => PushBackPlainElement(_This, _Val, TrackIdSize, uint.MaxValue / TrackIdSize);

    // The end points: a vector of 20-byte track iterators.
    internal static void ReserveStorage(EndPointVector* _This, uint _Count) => ReservePlainVector(_This, _Count, 20, uint.MaxValue / 20);
    internal static void DestructTrackVector(TrackVector* _This) => FreePlainVector(_This);
    internal static void ReleaseTrackVectorBase(TrackVectorBase* _This) => ReleaseContainerProxy(_This);
    internal static void DestroyListBase(ListBase* _This) => ReleaseContainerProxy(_This);

    /// <summary>max_size of the track lines (24 bytes each).</summary>
    internal static uint GetLineMaxSize(TrackLineContainer* _This) => LineAllocatorMaxSize((LineAllocator*)((byte*)_This + 8));

    /// <summary>A flag's value is its first byte (the set byte follows it).</summary>
    internal static byte* GetFlagValue(Flag* _This) => (byte*)_This;
}
