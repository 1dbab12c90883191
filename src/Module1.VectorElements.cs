// Module1.VectorElements.cs: constructing, assigning, copying, filling and destroying the elements
// of the native vectors, over the plain-element helpers (Module1.PlainVectors.cs, Module1.NativeBlocks.cs).
// Elements that own nothing are copied byte by byte; the element sizes are those their vectors use.

unsafe internal partial class Module1
{
    // A vector (proxy at 0, allocator at 8, begin, end and capacity at 12, 16 and 20) of plain
    // elements: default construction, copy construction and assignment.
    static void ConstructPlainVector(void* aVector)
    {
        // Clearing all 24 bytes leaves begin, end and capacity at 12, 16 and 20 null, which
        // AssignPlainVector reads as having no buffer of its own.
        ZeroBlock(aVector, 24);
    }

    static void CopyConstructPlainVector(void* aVector, void* aOther)
    {
        // Cleared first so that AssignPlainVector sees a null buffer and allocates, instead of
        // treating leftover bytes as a buffer to reuse or free.
        ZeroBlock(aVector, 24);
        AssignPlainVector(aVector, aOther);
    }

    static void AssignPlainVector(void* aVector, void* aOther)
    {
        // Self-assignment leaves the vector as it is.
        if (aVector == aOther)
        {
            return;
        }
        // Pointers are stored as 32-bit ints. The byte count is the source's end minus begin,
        // whatever the element size.
        byte* lFirst = (byte*)*(int*)((byte*)aOther + 12);
        byte* lLast = (byte*)*(int*)((byte*)aOther + 16);
        uint lBytes = (uint)(lLast - lFirst);
        byte* lOwn = (byte*)*(int*)((byte*)aVector + 12);
        // A new buffer is taken when there is none or its capacity (capacity pointer minus begin)
        // is below the source size; otherwise the buffer is reused and keeps its capacity. E.g.
        // own capacity 48 bytes with a 72-byte source: it is freed and a 72-byte buffer taken. An
        // empty source with no buffer returns here; one with a buffer just sets end to begin
        // below.
        if (lOwn == null || (uint)(*(int*)((byte*)aVector + 20) - (int)lOwn) < lBytes)
        {
            FreePlainVector(aVector);
            if (lBytes == 0)
            {
                return;
            }
            // The new buffer is exactly the source's size, so after this capacity equals size.
            lOwn = (byte*)@new(lBytes);
            *(int*)((byte*)aVector + 12) = (int)lOwn;
            *(int*)((byte*)aVector + 20) = (int)(lOwn + lBytes);
        }
        CopyPlainElements(lFirst, lLast, lOwn, 1);
        *(int*)((byte*)aVector + 16) = (int)(lOwn + lBytes);
    }

    /// <summary>
    /// push_back of a plain element: the buffer doubles when full (up to aMaxCount elements).
    /// </summary>
    static void PushBackPlainElement(void* aVector, void* aValue, uint aSize, uint aMaxCount)
    {
        // Reads the begin, end and capacity pointers. An empty vector with no buffer has all three
        // null, so end equals capacity and it counts as full.
        byte* lFirst = (byte*)*(int*)((byte*)aVector + 12);
        byte* lLast = (byte*)*(int*)((byte*)aVector + 16);
        byte* lEnd = (byte*)*(int*)((byte*)aVector + 20);
        if (lLast == lEnd)
        {
            uint lCount = (uint)(lLast - lFirst) / aSize;
            // At aMaxCount elements nothing more can be added and ThrowLengthError is called.
            if (lCount == aMaxCount)
            {
                ThrowLengthError();
            }
            // An empty vector grows to room for 1; otherwise the count doubles, unless that would
            // pass aMaxCount, in which case it becomes aMaxCount. E.g. count 3 gives 6; count 6
            // with aMaxCount 10 has 10 − 6 = 4 < 6, so 10.
            uint lCapacity = lCount == 0 ? 1 : (aMaxCount - lCount < lCount ? aMaxCount : lCount * 2);
            ReservePlainVector(aVector, lCapacity, aSize, aMaxCount);
            // End is read again from the vector after the reserve rather than reusing the pointer
            // read before it.
            lLast = (byte*)*(int*)((byte*)aVector + 16);
        }
        // The new element's aSize bytes are written at end, then end advances by aSize.
        CopyBlock(lLast, aValue, aSize);
        *(int*)((byte*)aVector + 16) = (int)(lLast + aSize);
    }

    // Plot and profile series.
    internal static void AssignDataSeriesInfo(bc.ProfilePlotBase_t.DataSeriesInfo_t* _Dest, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Src) => CopyBlock(_Dest, _Src, 36);
    /// <summary>
    /// These series and converter records are assigned or constructed as fixed-size byte copies of
    /// 36, 24, 568 and 44 bytes. Each size has to match its record's layout.
    /// </summary>
    internal static void AssignYSeriesInfo(bc.ProfilePlotBase_t.YSeriesInfo_t* _Dest, bc.ProfilePlotBase_t.YSeriesInfo_t* _Src) => CopyBlock(_Dest, _Src, 36);
    internal static void AssignDataType(plt.ConverterDataType_t* _Dest, plt.ConverterDataType_t* _Src) => CopyBlock(_Dest, _Src, 24);
    internal static void AssignSymbolType(plt.ConverterSymbolType_t* _Dest, plt.ConverterSymbolType_t* _Src) => CopyBlock(_Dest, _Src, 24);
    internal static void ConstructSymbolType(plt.ConverterSymbolType_t* _Ptr, plt.ConverterSymbolType_t* _Val) => CopyBlock(_Ptr, _Val, 24);
    internal static void AssignRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Dest, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Src) => CopyBlock(_Dest, _Src, 568);
    internal static void CopyAreaPlotParam(plt.AreaPlotParam_t* _Dest, plt.AreaPlotParam_t* _Src) => CopyBlock(_Dest, _Src, 44);
    /// <summary>
    /// The allocator argument is not used. Like the other range copies here, it returns the pointer
    /// that CopyPlainElements gives back.
    /// </summary>
    internal static double* UninitializedCopyDoubles(double* _First, double* _Last, double* _Dest, NativeStd.DoubleAllocator* _Al) =>
        (double*)CopyPlainElements(_First, _Last, _Dest, 8);
    internal static bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* UninitializedCopyDepthPoints(bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Last, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Dest, NativeStd.NativeStructOne* _Al) =>
        (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)CopyPlainElements(_First, _Last, _Dest, 1);
    internal static bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* UninitializedCopyViapoints(bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Last, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Dest, NativeStd.NativeStructTwo* _Al) =>
        (bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t*)CopyPlainElements(_First, _Last, _Dest, 1);
    /// <summary>
    /// Each element is a 4-byte pointer, so moving copies the pointers and not the objects they
    /// point at.
    /// </summary>
    internal static plt.Cpg** UninitializedMoveCpg(plt.Cpg** _First, plt.Cpg** _Last, plt.Cpg** _Dest, NativeStd.CpgAllocator* _Al) =>
        (plt.Cpg**)CopyPlainElements(_First, _Last, _Dest, 4);

    // Track profile series (588 bytes): members at 8 (a vector of doubles), 32, 56 and 80 (vectors
    // of 16-byte depth points); CopyTrackProfileSeries assigns them all.
    internal static void AssignCuqBuffer(NativeStd.ValueBuffer* _This, NativeStd.ValueBuffer* _Right) => AssignPlainVector(_This, _Right);
    /// <summary>
    /// Clearing frees the vector's buffer through FreePlainVector.
    /// </summary>
    internal static void ClearDepthPoints(NativeStd.DepthPointVector* _This) => FreePlainVector(_This);
    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* CopyDepthPointRange(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _First, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Last, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Dest) =>
        (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)CopyPlainElements(_First, _Last, _Dest, 16);
    internal static void DeallocateDepthPoints(NativeStd.DepthPointAllocator* _Al, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Ptr, uint _Count) => @delete(_Ptr);
    internal static void DeallocateDepths(NativeStd.DepthAllocator* _Al, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Ptr, uint _Count) => @delete(_Ptr);
    /// <summary>
    /// Destroying a range of depth points does no work.
    /// </summary>
    internal static void DestroyDepths(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _First, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Last, NativeStd.DepthAllocator* _Al)
    {
    }
    internal static void ConstructDepthPointElement(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Ptr, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Val) => CopyBlock(_Ptr, _Val, 16);
    /// <summary>
    /// Writes _Count copies of the 16-byte *_Val, starting at _First.
    /// </summary>
    internal static void UninitializedFillDepths(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _First, uint _Count, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Val, NativeStd.DepthAllocator* _Al) =>
        FillPlainElements(_First, _Count, _Val, 16);
    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* UninitializedMoveDepthPoints(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _First, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Last, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Dest, NativeStd.DepthPointAllocator* _Al) =>
        (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)CopyPlainElements(_First, _Last, _Dest, 16);
    internal static void ConstructPlotInfoElement(plt.TrackPlotData.PlotInfo_t* _Ptr, plt.TrackPlotData.PlotInfo_t* _Val) => CopyBlock(_Ptr, _Val, 12);
    internal static plt.TrackPlotData.PlotInfo_t* UninitializedMovePlotInfos(plt.TrackPlotData.PlotInfo_t* _First, plt.TrackPlotData.PlotInfo_t* _Last, plt.TrackPlotData.PlotInfo_t* _Dest, NativeStd.PlotInfoAllocator* _Al) =>
        (plt.TrackPlotData.PlotInfo_t*)CopyPlainElements(_First, _Last, _Dest, 1);

    /// <summary>Copy construction: an empty series, then CopyTrackProfileSeries.</summary>
    internal static void ConstructTrackProfileElement(bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Ptr, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Val)
    {
        // Zeroing gives the four member vectors null buffers, so the assignments in
        // CopyTrackProfileSeries start from empty vectors.
        ZeroBlock(_Ptr, 588);
        CopyTrackProfileSeries(_Ptr, _Val);
    }

    internal static bc.ProfileTrackPlot_t.TrackProfileSeries_t* UninitializedMoveTrackProfiles(bc.ProfileTrackPlot_t.TrackProfileSeries_t* _First, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Last, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Dest, NativeStd.TrackProfileAllocator* _Al)
    {
        // Steps 588 bytes per series. Each destination is copy-constructed, so it gets its own
        // buffers and the sources keep theirs. Returns the pointer just past the last constructed
        // series, e.g. _Dest + 1764 bytes for 3 series.
        for (; _First != _Last; _First = (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)((byte*)_First + 588), _Dest = (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)((byte*)_Dest + 588))
        {
            ConstructTrackProfileElement(_Dest, _First);
        }
        return _Dest;
    }

    /// <summary>The series' destructor frees the buffers of its four vectors.</summary>
    internal static void DestructTrackProfileSeries(bc.ProfileTrackPlot_t.TrackProfileSeries_t* _This)
    {
        // The four vectors sit 24 bytes apart at 8, 32, 56 and 80, the same 24-byte vector size
        // that ConstructPlainVector clears.
        FreePlainVector((byte*)_This + 8);
        FreePlainVector((byte*)_This + 32);
        FreePlainVector((byte*)_This + 56);
        FreePlainVector((byte*)_This + 80);
    }

    // Tide profile series (352 bytes), extremes (32) and points (24).
    internal static void AssignTideProfileSeries(bc.TidePredictionPlot_t.TideProfileSeries_t* _Dest, bc.TidePredictionPlot_t.TideProfileSeries_t* _Src) => CopyBlock(_Dest, _Src, 352);
    /// <summary>
    /// Tide series are moved as whole 352-byte copies. The tide destructor and the extreme and
    /// point destroyers below have empty bodies.
    /// </summary>
    internal static bc.TidePredictionPlot_t.TideProfileSeries_t* UninitializedMoveTideProfileSeries(bc.TidePredictionPlot_t.TideProfileSeries_t* _First, bc.TidePredictionPlot_t.TideProfileSeries_t* _Last, bc.TidePredictionPlot_t.TideProfileSeries_t* _Dest, NativeStd.NativeValueS* _Al) =>
        (bc.TidePredictionPlot_t.TideProfileSeries_t*)CopyPlainElements(_First, _Last, _Dest, 352);
    internal static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* UninitializedCopyTideDepthPoints(bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _First, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _Last, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _Dest, NativeStd.NativeValueQ* _Al) =>
        (bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t*)CopyPlainElements(_First, _Last, _Dest, 1);
    internal static void DestructTideProfileSeries(bc.TidePredictionPlot_t.TideProfileSeries_t* _This)
    {
    }
    internal static void DestroyTideExtremeElements(mpl.TideExtreme_t* _First, mpl.TideExtreme_t* _Last, NativeStd.NativeValueA* _Al)
    {
    }
    internal static void DestroyTidePointElements(mpl.TidePoint_t* _First, mpl.TidePoint_t* _Last, NativeStd.NativeValueC* _Al)
    {
    }

    // Tracks: lines (vectors of 24-byte segments), segments (944 bytes), trackpoints (136 bytes).
    internal static void UninitializedFillTrackLineRange(gdb.TrackLine_t* _First, uint _Count, gdb.TrackLine_t* _Val, NativeStd.LineAllocator* _Al)
    {
        // Each of the _Count 24-byte line vectors from _First gets its own copy of *_Val's buffer;
        // e.g. 3 lines sit at byte offsets 0, 24 and 48.
        for (uint i = 0; i < _Count; i++)
        {
            CopyConstructPlainVector((byte*)_First + i * 24, _Val);
        }
    }
    internal static void CopyConstructTrackLineElement(gdb.TrackLine_t* _Ptr, gdb.TrackLine_t* _Val) => CopyConstructPlainVector(_Ptr, _Val);
    internal static void ConstructTrackLineSegmentVector(NativeStd.SegmentVector* _This, NativeStd.SegmentVector* _Right) => CopyConstructPlainVector(_This, _Right);
    internal static void ConstructTrackLineSegmentVector(NativeStd.SegmentVector* _This) => ConstructPlainVector(_This);
    /// <summary>
    /// Takes the element pointer held at offset 4 of each iterator and copies that range in 24-byte
    /// segments.
    /// </summary>
    internal static gdb.TrackLineSegment_t* UninitializedCopyTrackLineSegments(NativeStd.SegmentIterator _First, NativeStd.SegmentIterator _Last, gdb.TrackLineSegment_t* _Dest, NativeStd.SegmentAllocator* _Al) =>
        (gdb.TrackLineSegment_t*)CopyPlainElements((void*)*(int*)((byte*)&_First + 4), (void*)*(int*)((byte*)&_Last + 4), _Dest, 24);
    internal static void ConstructTrackLineSegmentElement(gdb.TrackLineSegment_t* _Ptr, gdb.TrackLineSegment_t* _Val) => CopyBlock(_Ptr, _Val, 24);
    /// <summary>
    /// Track segments (944 bytes) and trackpoints (136 bytes) are copy-constructed as byte copies.
    /// </summary>
    internal static void ConstructTrackSegmentElement(gdb.TrackSegment_t* _Ptr, gdb.TrackSegment_t* _Val) => CopyBlock(_Ptr, _Val, 944);
    internal static void ConstructTrackpointElement(gdb.Trackpoint_t* _Ptr, gdb.Trackpoint_t* _Val) => CopyBlock(_Ptr, _Val, 136);
    internal static void AssignDatabaseTrackpoint(Database.Trackpoint_t* _This, Database.Trackpoint_t* _Right) => CopyBlock(_This, _Right, 136);

    // 32-bit values.
    internal static void UninitializedFillUintRange(uint* _First, uint _Count, uint* _Val, NativeStd.NativeMoveAdapter* _Al) => FillPlainElements(_First, _Count, _Val, 4);
    /// <summary>
    /// Fills and copies 32-bit values, 4 bytes each; the move is the same copy as the copy.
    /// </summary>
    internal static void FillUintElements(uint* _First, uint _Count, uint* _Val) => FillPlainElements(_First, _Count, _Val, 4);
    internal static uint* UninitializedCopyUintRange(uint* _First, uint* _Last, uint* _Dest, NativeStd.NativeMoveAdapter* _Al) => (uint*)CopyPlainElements(_First, _Last, _Dest, 4);
    internal static uint* UninitializedMoveUintRange(uint* _First, uint* _Last, uint* _Dest, NativeStd.NativeMoveAdapter* _Al) => (uint*)CopyPlainElements(_First, _Last, _Dest, 4);

    // Route waypoints (376 bytes).
    internal static void AssignWaypoint(gdb.RouteWaypoint_t* _Dest, gdb.RouteWaypoint_t* _Src) => CopyBlock(_Dest, _Src, 376);
    internal static void ConstructWaypoint(gdb.RouteWaypoint_t* _Ptr, gdb.RouteWaypoint_t* _Val) => CopyBlock(_Ptr, _Val, 376);
    internal static void DestroyWaypoint(gdb.RouteWaypoint_t* _Ptr)
    {
    }
    internal static gdb.RouteWaypoint_t* UninitializedCopyWaypoints(gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, gdb.RouteWaypoint_t* _Dest, NativeStd.NativeValue3* _Al) =>
        (gdb.RouteWaypoint_t*)CopyPlainElements(_First, _Last, _Dest, 376);
    internal static gdb.RouteWaypoint_t* UninitializedMoveWaypoints(gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, gdb.RouteWaypoint_t* _Dest, NativeStd.NativeValue3* _Al) =>
        (gdb.RouteWaypoint_t*)CopyPlainElements(_First, _Last, _Dest, 376);
    internal static void UninitializedFillWaypoints(gdb.RouteWaypoint_t* _First, uint _Count, gdb.RouteWaypoint_t* _Val, NativeStd.NativeValue3* _Al) =>
        FillPlainElements(_First, _Count, _Val, 376);

    // Overlay changes (32 bytes) and device blocks.
    internal static void UninitFillOverlayChangeRange(map.OverlayChangeInfo_t* _First, uint _Count, map.OverlayChangeInfo_t* _Val, NativeStd.AllocatorRef* _Al) =>
        FillPlainElements(_First, _Count, _Val, 32);
    /// <summary>
    /// Byte fill: _Count copies of *_Val.
    /// </summary>
    internal static void UninitializedFillBytes(sbyte* _First, uint _Count, sbyte* _Val, void* _Al) => FillPlainElements(_First, _Count, _Val, 1);
    internal static void DeallocateBytes(void* _Al, sbyte* _Ptr, uint _Count) => @delete(_Ptr);
}
