// Module1.VectorIterators.cs: checked vector iterators (container proxy at 0, element pointer at 4)
// over vectors whose begin, end and capacity pointers sit at offsets 12, 16 and 20; the fronts
// of the lists (head at offset 20, each node's value at offset 8); owning head pointers; and the
// base-class destructors of Module1.TrackProfiles.cs's containers.

using NativeStd;

unsafe internal partial class Module1
{
    /// <summary>
    /// Checked dereference: the iterator must be bound and point before its vector's end.
    /// </summary>
    static byte* VectorIteratorValue(void* aIterator)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        uint lPointer = *(uint*)((byte*)aIterator + 4);
        if (lPointer >= *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)aIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (byte*)lPointer;
    }

    // Depth points (16 bytes) and track profile series (588 bytes).
    internal static void InitDepthIterator(DepthIterator* _This, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);
    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* DepthIteratorValue(DepthIterator* _This) =>
        (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)VectorIteratorValue(_This);
    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* DepthConstIteratorValue(DepthConstIterator* _This) =>
        (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)VectorIteratorValue(_This);
    internal static bool DepthConstIteratorsEqual(DepthConstIterator* _This, DepthConstIterator* _Right) => TreeIteratorsEqual(_This, _Right);
    internal static uint DepthAllocatorMaxSize(DepthAllocator* _This) => uint.MaxValue / 16;
    internal static void InitSeriesIterator(SeriesIterator* _This, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);
    internal static void InitSeriesConstIterator(SeriesConstIterator* _This, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);
    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t* SeriesIteratorValue(SeriesIterator* _This) =>
        (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)VectorIteratorValue(_This);
    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t* SeriesConstIteratorValue(SeriesConstIterator* _This) =>
        (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)VectorIteratorValue(_This);
    internal static bool SeriesIteratorsEqual(SeriesIterator* _This, SeriesIterator* _Right) => TreeIteratorsEqual(_This, _Right);

    // A vector of set iterators.
    internal static void SetPointerIteratorState(PointerIterator* _This, LinkedSet.const_iterator* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);

    // Tide profile series, their depth points and tide points.
    internal static void InitProfileIterator(ProfileIterator* _This, bc.TidePredictionPlot_t.TideProfileSeries_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);
    internal static void InitProfileVectorIterator(ProfileVectorIterator* _This, bc.TidePredictionPlot_t.TideProfileSeries_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);
    internal static bc.TidePredictionPlot_t.TideProfileSeries_t* DerefProfileIterator(ProfileIterator* _This) =>
        (bc.TidePredictionPlot_t.TideProfileSeries_t*)VectorIteratorValue(_This);
    internal static bc.TidePredictionPlot_t.TideProfileSeries_t* DerefProfileVectorIterator(ProfileVectorIterator* _This) =>
        (bc.TidePredictionPlot_t.TideProfileSeries_t*)VectorIteratorValue(_This);
    internal static void InitDepthPointConstIterator(DepthPointConstIterator* _This, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);
    internal static void InitDxmIterator(DxmVector* _This, mpl.TidePoint_t* _Ptr, _Container_base_aux* _Pvector) =>
        InitVectorIteratorAt(_This, _Ptr, _Pvector);

    /// <summary>front() of a list: the value (offset 8) of the head's next node; an empty list is reported.</summary>
    static byte* ListFront(void* aList)
    {
        byte* lHead = (byte*)*(int*)((byte*)aList + 20);
        byte* lFirst = (byte*)*(int*)lHead;
        if (lFirst == lHead)
        {
            _invalid_parameter_noinfo();
        }
        return lFirst + 8;
    }

    /// <summary>back() of a list: the value (offset 8) of the head's previous node.</summary>
    static byte* ListBack(void* aList)
    {
        byte* lHead = (byte*)*(int*)((byte*)aList + 20);
        byte* lLast = (byte*)*(int*)(lHead + 4);
        if (lLast == lHead)
        {
            _invalid_parameter_noinfo();
        }
        return lLast + 8;
    }

    // A track's segments (a list at offset 1136), a segment's trackpoints, a route's points.
    internal static gdb.TrackSegment_t* ConditionSetFirstSegment(ConditionSet* _This) => (gdb.TrackSegment_t*)ListFront(_This);
    internal static gdb.TrackSegment_t* ConditionSetLastSegment(ConditionSet* _This) => (gdb.TrackSegment_t*)ListBack(_This);
    internal static gdb.Trackpoint_t* SequenceFirstTrackpoint(SequenceNode* _This) => (gdb.Trackpoint_t*)ListFront(_This);
    internal static gdb.RouteWaypoint_t* KeyContainerFirst(KeyContainer* _This) => (gdb.RouteWaypoint_t*)ListFront(_This);

    // An owning pointer to a series head.
    internal static void InitHeadPointer(HeadPointer* _This, plt.SeriesHead* _Ptr) => *(plt.SeriesHead**)_This = _Ptr;

    internal static void SetHeadPointer(HeadPointer* _This, plt.SeriesHead* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void ResetHeadPointer(HeadPointer* _This) => SetHeadPointer(_This, null);

    // The base-class destructors of the depth containers free the iterator proxy.
    internal static void ClearDepthMapBase(DepthMapBase* _This) => ReleaseContainerProxy(_This);
    internal static void ClearDepthSetBase(DepthSetBase* _This) => ReleaseContainerProxy(_This);
    internal static void ClearDepthVectorBase(DepthVectorBase* _This) => ReleaseContainerProxy(_This);
}
