partial class Module1 {
    public static double pow(double p0, double p1) => System.Math.Pow(p0, p1);
    /// <summary>
    /// Fills the caller-supplied iterator with the start of the converter vector that sits four
    /// bytes into the holder, then returns that same iterator pointer so the call can be used
    /// inline. The other converter accessors below use the same base offset of 4, so a layout
    /// change has to update all of them together.
    /// </summary>
    internal static unsafe NativeStd.ConverterIterator* GetConverterCursor(plt.ConverterHolder* self, NativeStd.ConverterIterator* iterator) {
        BeginConverter((NativeStd.CapacityQuery*)((int)(self) + 4), iterator);
        NativeStd.ConverterIterator* result = iterator;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConverterListEmpty(plt.ConverterHolder* self) {
        // The empty test is handed straight to the embedded vector at offset 4. The holder keeps
        // no count of its own.
        bool value = IsConverterVectorEmpty((NativeStd.CapacityQuery*)((int)(self) + 4));
        return value;
    }
    internal static unsafe plt.ConverterDataType_t* GetConverterAt(plt.ConverterHolder* self, uint pos) {
        // The position is passed on unchanged. Any bounds check happens inside GetCapacityQueryAt.
        plt.ConverterDataType_t* value = GetCapacityQueryAt((NativeStd.CapacityQuery*)((int)(self) + 4), pos);
        return value;
    }
    internal static unsafe uint GetConverterCount(plt.ConverterHolder* self) {
        // The count comes from the embedded vector's ConverterCount, which AssignCapacityQuery
        // also uses to choose its copy strategy.
        uint value = ConverterCount((NativeStd.CapacityQuery*)((int)(self) + 4));
        return value;
    }
    /// <summary>
    /// Copy-assigns one converter vector into another and reuses self's storage whenever it is big
    /// enough. The vector keeps its first-element pointer at offset 12, its end pointer at 16 and
    /// its end-of-storage pointer at 20, and every element step is 24 bytes. Self-assignment skips
    /// all work, and self is returned on every path.
    /// </summary>
    internal static unsafe NativeStd.CapacityQuery* AssignCapacityQuery(NativeStd.CapacityQuery* self, NativeStd.CapacityQuery* _Right) {
        plt.ConverterDataType_t* split;
        NativeStd.CapacityQuery* result;
        if ((self) != (_Right)) {
            // An empty source only clears the destination. The branch does not touch the storage
            // block itself.
            if ((ConverterCount(_Right)) == 0) {
                ClearCapacityQuery(self);
            } else if ((ConverterCount(_Right)) <= (ConverterCount(self))) {
                // When the source is no longer than self, for example 2 source elements and 3 in
                // self, the two are assigned over the first two live slots. newLast is then begin
                // + 48, the third element is destroyed, and end becomes begin + 2 * 24.
                plt.ConverterDataType_t* newLast = CopyConverterRange(*(plt.ConverterDataType_t**)((int)(_Right) + 12), *(plt.ConverterDataType_t**)((int)(_Right) + 16), *(plt.ConverterDataType_t**)((int)(self) + 12));
                DestroyConverterRange(self, newLast, *(plt.ConverterDataType_t**)((int)(self) + 16));
                *(plt.ConverterDataType_t**)((int)(self) + 16) = (plt.ConverterDataType_t*)((int)(*(plt.ConverterDataType_t**)((int)(self) + 12)) + (int)(ConverterCount(_Right)) * 24);
            } else if ((ConverterCount(_Right)) <= (ConverterVectorCapacity(self))) {
                // When the source is longer but still fits in capacity, for example source 5, self
                // 3 and capacity 8, split points at the source's fourth element (source begin +
                // 72). The first three are assigned over live elements. The remaining two are
                // built in the raw slots after self's old end, and that returned pointer becomes
                // the new end.
                split = (plt.ConverterDataType_t*)((int)(*(plt.ConverterDataType_t**)((int)(_Right) + 12)) + (int)((ConverterCount(self)) * 24));
                CopyConverterRange(*(plt.ConverterDataType_t**)((int)(_Right) + 12), split, *(plt.ConverterDataType_t**)((int)(self) + 12));
                *(plt.ConverterDataType_t**)((int)(self) + 16) = UninitializedCopyConverters(self, split, *(plt.ConverterDataType_t**)((int)(_Right) + 16), *(plt.ConverterDataType_t**)((int)(self) + 16));
            } else {
                // When the source exceeds capacity, the old elements are destroyed and the old
                // block is freed before new storage is bought. A null begin means there is no
                // block to release.
                if ((*(plt.ConverterDataType_t**)((int)(self) + 12)) != null) {
                    DestroyConverterRange(self, *(plt.ConverterDataType_t**)((int)(self) + 12), *(plt.ConverterDataType_t**)((int)(self) + 16));
                    // The slot count handed to the free call is the full capacity, computed as
                    // (end of storage − begin) / 24. For example, a 192-byte block frees 8 slots.
                    FreeConverterBlock((NativeStd.Capacity24*)((int)(self) + 8), *(plt.ConverterDataType_t**)((int)(self) + 12), (uint)(((int)(*(plt.ConverterDataType_t**)((int)(self) + 20)) - (int)(*(plt.ConverterDataType_t**)((int)(self) + 12))) / 24));
                }
                // The new storage is requested for exactly the source's count. Elements are copied
                // and the end pointer is set only when BuyConverterStorage returns true.
                if (BuyConverterStorage(self, ConverterCount(_Right))) {
                    *(plt.ConverterDataType_t**)((int)(self) + 16) = UninitializedCopyConverters(self, *(plt.ConverterDataType_t**)((int)(_Right) + 12), *(plt.ConverterDataType_t**)((int)(_Right) + 16), *(plt.ConverterDataType_t**)((int)(self) + 12));
                }
            }
        }
        result = self;
        return result;
    }
    /// <summary>
    /// The tick mark vector lives 64 bytes into CovHandle. The begin and end accessors both fill
    /// and return the caller's iterator.
    /// </summary>
    internal static unsafe NativeStd.TickMarkIterator* GetTickMarksBegin(plt.CovHandle* self, NativeStd.TickMarkIterator* iterator) {
        GetTickMarkVectorBegin((NativeStd.BlockVectorBase2*)((int)(self) + 64), iterator);
        NativeStd.TickMarkIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.TickMarkIterator* GetTickMarksEnd(plt.CovHandle* self, NativeStd.TickMarkIterator* iterator) {
        GetTickMarkVectorEnd((NativeStd.BlockVectorBase2*)((int)(self) + 64), iterator);
        NativeStd.TickMarkIterator* result = iterator;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreTickMarksEmpty(plt.CovHandle* self) {
        // The empty, at, and count accessors below forward to the same vector at offset 64.
        bool value = IsTickMarkVectorEmpty((NativeStd.BlockVectorBase2*)((int)(self) + 64));
        return value;
    }
    internal static unsafe plt.TickMark_t* GetTickMarkAt(plt.CovHandle* self, uint pos) {
        // GetTickMarkVectorAt performs the bounds check on pos.
        plt.TickMark_t* value = GetTickMarkVectorAt((NativeStd.BlockVectorBase2*)((int)(self) + 64), pos);
        return value;
    }
    internal static unsafe uint GetTickMarkCount(plt.CovHandle* self) {
        uint value = GetTickMarkVectorSize((NativeStd.BlockVectorBase2*)((int)(self) + 64));
        return value;
    }
    /// <summary>
    /// Reads the double stored at offset 32. GetLogStart reads the next 8-byte slot at offset 40,
    /// so these two values are adjacent fields.
    /// </summary>
    internal static unsafe double GetTickInterval(plt.CovHandle* self) {
        double value = *(double*)((int)(self) + 32);
        return value;
    }
    internal static unsafe double GetLogStart(plt.CovHandle* self) {
        double value = *(double*)((int)(self) + 40);
        return value;
    }
    /// <summary>
    /// Sets the single flag byte at offset 88 to 1. DisableUnitScaleWithoutUnit writes 0 to the
    /// same byte, and neither touches any other state.
    /// </summary>
    internal static unsafe void EnableUnitScaleWithoutUnit(plt.CovHandle* self) {
        *(sbyte*)((int)(self) + 88) = 1;
    }
    internal static unsafe void DisableUnitScaleWithoutUnit(plt.CovHandle* self) {
        *(sbyte*)((int)(self) + 88) = 0;
    }
    /// <summary>
    /// The holder is reinterpreted as the pointer wrapper itself, which requires the wrapper to
    /// start at the holder's first byte. The linear-scale and elevation-selector getters below rely
    /// on the same layout.
    /// </summary>
    internal static unsafe plt.GraphParam_t* GetGraphParam(Globals.GraphParamHolder* self) {
        plt.GraphParam_t* value = GetGraphParamPointer((NativeStd.GraphParamPtr*)self);
        return value;
    }
    internal static unsafe plt.LinearScaleParam_t* GetLinearScaleParam(Globals.LinearScaleHolder* self) {
        plt.LinearScaleParam_t* value = GetLinearScalePointer((NativeStd.LinearScalePtr*)self);
        return value;
    }
    internal static unsafe plt.ElevationProfileSelectorParam_t* GetElevationSelectorParam(Globals.ElevationSelectorHolder* self) {
        plt.ElevationProfileSelectorParam_t* value = GetElevationSelectorPointer((NativeStd.ElevationSelectorPtr*)self);
        return value;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsYSeriesEmpty(NativeStd.YSeriesVector* self) {
        int flag;
        // The Y series vector is reported empty only when GetYSeriesCount returns zero. Any
        // non-zero count gives false.
        if ((plt.Module1.GetYSeriesCount(self)) == 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe NativeStd.DfcCursor* InitSeriesIteratorBegin(NativeStd.DataSeriesVector* self, NativeStd.DfcCursor* iterator) {
        // Builds a cursor from the data series vector's first-element pointer at offset 12 and
        // registers the vector as its container. That registration lets checked operations later
        // verify the cursor belongs to this vector. InitSeriesIteratorEnd does the same with the
        // end pointer at offset 16.
        InitDataSeriesCursor(iterator, *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.DfcCursor* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.DfcCursor* InitSeriesIteratorEnd(NativeStd.DataSeriesVector* self, NativeStd.DfcCursor* iterator) {
        InitDataSeriesCursor(iterator, *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.DfcCursor* result = iterator;
        return result;
    }
    internal static unsafe plt.TickMarkPointer* GetTickMarkPointer(Globals.TickMarkOwner* self) {
        // Returns the held tick mark pointer without changing what the holder owns.
        // ResetTickMarkPointer below replaces the held pointer through the holder's own reset
        // routine.
        plt.TickMarkPointer* value = GetTickMarkHolderPointer((NativeStd.TickMarkHolder*)self);
        return value;
    }
    internal static unsafe void ResetTickMarkPointer(Globals.TickMarkOwner* self, plt.TickMarkPointer* aPtr) {
        ResetTickMarkHolderPointer((NativeStd.TickMarkHolder*)self, aPtr);
    }
    internal static unsafe NativeStd.DepthPointVector* GetDepthPointsBegin(NativeStd.DepthPointList* self, NativeStd.DepthPointVector* iterator) {
        // Builds a depth-point cursor at the list's first element (offset 12), tied to the list as
        // its container.
        InitDepthPointVector(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.DepthPointVector* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.DfdCursor* GetViapointsBegin(NativeStd.ViapointVectorBase* self, NativeStd.DfdCursor* iterator) {
        // Viapoint begin and end cursors read the first-element pointer at offset 12 and the end
        // pointer at offset 16. GetViapointCount uses the same pair.
        InitViapointVector(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.DfdCursor* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.DfdCursor* GetViapointsEnd(NativeStd.ViapointVectorBase* self, NativeStd.DfdCursor* iterator) {
        InitViapointVector(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.DfdCursor* result = iterator;
        return result;
    }
    internal static unsafe uint GetViapointCount(NativeStd.ViapointVectorBase* self) {
        // The count is the byte distance between end and begin divided by the 32-byte element
        // step. For example, 96 bytes gives 3. The subtraction is done on raw 32-bit addresses and
        // then treated as unsigned.
        uint value = (uint)((*(int*)((int)(self) + 16)) - (*(int*)((int)(self) + 12))) / 32u;
        return value;
    }
    internal static unsafe mat.UnitConverterIntf_t* GetUnitConverterA(plt.ConverterA* self) {
        // ConverterA keeps its unit converter interface pointer at offset 4 and its type as an int
        // at offset 8. ConverterB's two getters read the identical offsets.
        mat.UnitConverterIntf_t* value = *(mat.UnitConverterIntf_t**)((int)(self) + 4);
        return value;
    }
    internal static unsafe plt.ConverterType_t GetConverterTypeA(plt.ConverterA* self) {
        // The stored int is cast directly to ConverterType_t.
        plt.ConverterType_t value = (plt.ConverterType_t)(*(int*)((int)(self) + 8));
        return value;
    }
    internal static unsafe Globals.DrawProgressTracker* InitDrawProgressTracker(Globals.DrawProgressTracker* self) {
        *(int*)self = 0;
        return self;
    }
    internal static unsafe void DestroyDrawProgressTracker(Globals.DrawProgressTracker* self) {
        // Tearing down the tracker runs EndDrawProgress on it; the int is not reset here.
        EndDrawProgress(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDrawProgressTracking(Globals.DrawProgressTracker* self) {
        int flag;
        // Any non-zero value counts as tracking, so 1 and 2 both give true.
        if ((*(int*)self) != 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe mat.UnitConverterIntf_t* GetUnitConverterB(plt.ConverterB* self) {
        // Same layout as ConverterA: the interface pointer is at offset 4.
        mat.UnitConverterIntf_t* value = *(mat.UnitConverterIntf_t**)((int)(self) + 4);
        return value;
    }
    internal static unsafe plt.ConverterType_t GetConverterTypeB(plt.ConverterB* self) {
        // The type int at offset 8 is cast to the enum exactly as in GetConverterTypeA.
        plt.ConverterType_t value = (plt.ConverterType_t)(*(int*)((int)(self) + 8));
        return value;
    }
    internal static unsafe double GetStandardUnitValue(plt.ConverterBCore* self, double* aStandardUnit) {
        // self is ignored. The caller's value is dereferenced and returned, so aStandardUnit must
        // point to a readable double. GetMajorMinorValue behaves the same way.
        double value = *aStandardUnit;
        return value;
    }
    internal static unsafe double GetMajorMinorValue(plt.ConverterBCore* self, double* aMajorMinor) {
        double value = *aMajorMinor;
        return value;
    }
    internal static unsafe NativeStd.SymbolIterator* GetSymbolsBegin(plt.ConverterBCore* self, NativeStd.SymbolIterator* iterator) {
        // ConverterBCore holds its symbol vector at offset 4. The begin, end, at and count
        // accessors all use that base.
        GetSymbolVectorBegin((NativeStd.ConverterSymbolVector*)((int)(self) + 4), iterator);
        NativeStd.SymbolIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.SymbolIterator* GetSymbolsEnd(plt.ConverterBCore* self, NativeStd.SymbolIterator* iterator) {
        GetSymbolVectorEnd((NativeStd.ConverterSymbolVector*)((int)(self) + 4), iterator);
        NativeStd.SymbolIterator* result = iterator;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreSymbolsEmpty(plt.ConverterBCore* self) {
        // The vector is cast once more to the symbol type vector view for the empty test. The
        // other symbol accessors work on the plain symbol vector pointer.
        bool value = IsSymbolVectorEmpty((NativeStd.ConverterSymbolTypeVector*)((NativeStd.ConverterSymbolVector*)((int)(self) + 4)));
        return value;
    }
    internal static unsafe plt.ConverterSymbolType_t* GetSymbolAt(plt.ConverterBCore* self, uint pos) {
        // GetSymbolVectorAt is the call that receives pos for any bounds handling.
        plt.ConverterSymbolType_t* value = GetSymbolVectorAt((NativeStd.ConverterSymbolVector*)((int)(self) + 4), pos);
        return value;
    }
    internal static unsafe uint GetSymbolCount(plt.ConverterBCore* self) {
        uint value = GetSymbolVectorSize((NativeStd.ConverterSymbolVector*)((int)(self) + 4));
        return value;
    }
    /// <summary>
    /// Copy-assigns a symbol vector using the same four cases as AssignCapacityQuery: empty source,
    /// shrink in place, grow within capacity, and reallocate. It uses the same offsets 12, 16 and
    /// 20 and a 24-byte element step. Self-assignment changes nothing, and self is returned.
    /// </summary>
    internal static unsafe NativeStd.ConverterSymbolVector* AssignSymbolVector(NativeStd.ConverterSymbolVector* self, NativeStd.ConverterSymbolVector* _Right) {
        plt.ConverterSymbolType_t* split;
        NativeStd.ConverterSymbolVector* result;
        if ((self) != (_Right)) {
            if ((GetSymbolVectorSize(_Right)) == 0) {
                ClearSymbolVector(self);
            } else if ((GetSymbolVectorSize(_Right)) <= (GetSymbolVectorSize(self))) {
                // Shrink case: for a 1-element source over 4 elements, one element is assigned,
                // the three after newLast are destroyed, and end becomes begin + 24.
                plt.ConverterSymbolType_t* newLast = CopySymbolRange(*(plt.ConverterSymbolType_t**)((int)(_Right) + 12), *(plt.ConverterSymbolType_t**)((int)(_Right) + 16), *(plt.ConverterSymbolType_t**)((int)(self) + 12));
                DestroySymbolRange(self, newLast, *(plt.ConverterSymbolType_t**)((int)(self) + 16));
                *(plt.ConverterSymbolType_t**)((int)(self) + 16) = (plt.ConverterSymbolType_t*)((int)(*(plt.ConverterSymbolType_t**)((int)(self) + 12)) + (int)(GetSymbolVectorSize(_Right)) * 24);
            } else if ((GetSymbolVectorSize(_Right)) <= (GetSymbolVectorCapacity(self))) {
                // Grow within capacity: split marks where self's existing count ends inside the
                // source. Elements before split are assigned over live ones, and elements from
                // split onward are constructed in raw slots after self's old end.
                split = (plt.ConverterSymbolType_t*)((int)(*(plt.ConverterSymbolType_t**)((int)(_Right) + 12)) + (int)((GetSymbolVectorSize(self)) * 24));
                CopySymbolRange(*(plt.ConverterSymbolType_t**)((int)(_Right) + 12), split, *(plt.ConverterSymbolType_t**)((int)(self) + 12));
                *(plt.ConverterSymbolType_t**)((int)(self) + 16) = UninitializedCopySymbols(self, split, *(plt.ConverterSymbolType_t**)((int)(_Right) + 16), *(plt.ConverterSymbolType_t**)((int)(self) + 16));
            } else {
                if ((*(plt.ConverterSymbolType_t**)((int)(self) + 12)) != null) {
                    DestroySymbolRange(self, *(plt.ConverterSymbolType_t**)((int)(self) + 12), *(plt.ConverterSymbolType_t**)((int)(self) + 16));
                    // The freed slot count is the whole capacity, (end of storage − begin) / 24,
                    // not the live element count.
                    DeallocateSymbols((NativeStd.NativeStructThree*)((int)(self) + 8), *(plt.ConverterSymbolType_t**)((int)(self) + 12), (uint)(((int)(*(plt.ConverterSymbolType_t**)((int)(self) + 20)) - (int)(*(plt.ConverterSymbolType_t**)((int)(self) + 12))) / 24));
                }
                // Elements are copied into the new block only when ReserveSymbolVector returns
                // true.
                if (ReserveSymbolVector(self, GetSymbolVectorSize(_Right))) {
                    *(plt.ConverterSymbolType_t**)((int)(self) + 16) = UninitializedCopySymbols(self, *(plt.ConverterSymbolType_t**)((int)(_Right) + 12), *(plt.ConverterSymbolType_t**)((int)(_Right) + 16), *(plt.ConverterSymbolType_t**)((int)(self) + 12));
                }
            }
        }
        result = self;
        return result;
    }
    internal static unsafe NativeStd.Cursor568* GetRouteSeriesBegin(NativeStd.RouteSeriesVectorBase* self, NativeStd.Cursor568* iterator) {
        // Two overloads build either a Cursor568 or an Iterator568 at the route series vector's
        // first element (offset 12). The matching GetRouteSeriesEnd overloads use the end pointer
        // at offset 16.
        InitRouteSeriesHandle(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.Cursor568* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.Iterator568* GetRouteSeriesBegin(NativeStd.RouteSeriesVectorBase* self, NativeStd.Iterator568* iterator) {
        InitRouteSeriesIterator(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.Iterator568* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.Cursor568* GetRouteSeriesEnd(NativeStd.RouteSeriesVectorBase* self, NativeStd.Cursor568* iterator) {
        InitRouteSeriesHandle(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.Cursor568* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.Iterator568* GetRouteSeriesEnd(NativeStd.RouteSeriesVectorBase* self, NativeStd.Iterator568* iterator) {
        InitRouteSeriesIterator(iterator, *(bc.ProfileRoutePlot_t.RouteProfileSeries_t**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.Iterator568* result = iterator;
        return result;
    }
    internal static unsafe uint GetRouteSeriesCount(NativeStd.RouteSeriesVectorBase* self) {
        // Each route series occupies 568 bytes, so a 1136-byte span between end and begin gives a
        // count of 2.
        uint value = (uint)((*(int*)((int)(self) + 16)) - (*(int*)((int)(self) + 12))) / 568u;
        return value;
    }
    internal static unsafe NativeStd.PointerListIterator* GetPointerListBegin(NativeStd.PointerList* self, NativeStd.PointerListIterator* iterator) {
        // Sets the pointer-list iterator to the list's first entry at offset 12 and binds it to
        // the list. GetPointerListEnd uses offset 16.
        plt.Module1.SetPointerListIteratorState(iterator, *(NativeStd.RouteList.const_iterator**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.PointerListIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.PointerListIterator* GetPointerListEnd(NativeStd.PointerList* self, NativeStd.PointerListIterator* iterator) {
        plt.Module1.SetPointerListIteratorState(iterator, *(NativeStd.RouteList.const_iterator**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.PointerListIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.RouteList.const_iterator* DereferencePointerListIterator(NativeStd.PointerListIterator* self) {
        // An iterator with no container is reported through the runtime's invalid-parameter
        // handler before anything is read.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        // The position is compared unsigned against the container's end pointer at offset 16. A
        // position at or past end, including the end iterator itself, is reported.
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        // The iterator's own position field at offset 4 is returned as the element address.
        NativeStd.RouteList.const_iterator* value = *(NativeStd.RouteList.const_iterator**)((int)(self) + 4);
        return value;
    }
    internal static unsafe NativeStd.PointerListIterator* IncrementPointerListIterator(NativeStd.PointerListIterator* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        // Incrementing uses the same container and end checks as dereferencing, so advancing an
        // end iterator is reported.
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)(self) + 4) = *(int*)((int)(self) + 4) + 8;
        NativeStd.PointerListIterator* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PointerListIteratorNotEquals(NativeStd.PointerListIterator* self, NativeStd.PointerListIterator* _Right) {
        int flag;
        // Not-equal is the plain negation of PointerIteratorsEqual, so it is subject to whatever
        // checks that comparison makes.
        if (!PointerIteratorsEqual(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe plt.ScaleIntf_t* GetPlotScale(plt.PlotDetail* self) {
        // PlotDetail embeds its scale holder at offset 20. The scale is fetched through that
        // holder's getter.
        plt.ScaleIntf_t* value = GetScaleHolderPointer((Globals.ScaleHolder*)((int)(self) + 20));
        return value;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CheckAxisLabels(plt.AxisLabelerView* self) {
        // The view pointer is reinterpreted as the labeler, so both types must start at the same
        // address.
        bool value = CheckLabelerAxisLabels((plt.AxisLabeler*)self);
        return value;
    }
    internal static unsafe void ShowAxisLabelsAndTicks(plt.AxisLabeler* self) {
        *(sbyte*)((int)(self) + 104) = 1;
        *(sbyte*)((int)(self) + 105) = 1;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRangeAbovePrecision(plt.AxisLabeler* self) {
        bool result;
        // The range is the double at offset 52 minus the double at offset 44.
        double range = (*(double*)((int)(self) + 52)) - (*(double*)((int)(self) + 44));
        // Two thirds of the range must exceed one unit in the last decimal place. Decimal places
        // are read from the object that begins four bytes before the labeler. For example, with a
        // range of 0.01 the left side is about 0.0067: with 2 decimals the limit is 0.01 and the
        // result is false, while with 3 decimals the limit is 0.001 and the result is true.
        if ((range) * 2.0 / 3.0 > (pow(10.0, -(GetAxisDecimalPlaces((plt.CovHandle*)((int)(self) - 4)))))) {
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    internal static unsafe void SetTickInterval(plt.AxisLabeler* self, double* aTickInterval) {
        // The interval pointer is forwarded unchanged to ApplyTickInterval.
        ApplyTickInterval(self, aTickInterval);
    }
    internal static unsafe float GetReversedPosition(plt.ForwardAxisLabeler* self, float aLength, double* aData) {
        float result;
        // The forward position from GetAxisPosition is mirrored across the axis length.
        float position = GetAxisPosition((plt.AxisLabeler*)self, aLength, aData);
        // The subtraction is done in double and then narrowed to float. For example, aLength 200
        // and position 50 give 150.
        result = (float)((double)(aLength) - (double)(position));
        return result;
    }
    internal static unsafe float GetLabelStartEdge(plt.ForwardAxisLabeler* self, gdi.Rect_t* aScaleRect) {
        // A forward labeler starts labels at the rect's low edge and ends them at its high edge.
        // The reverse labeler below swaps the two.
        float value = GetRectLow((Gdiplus.RectF*)aScaleRect);
        return value;
    }
    internal static unsafe float GetLabelEndEdge(plt.ForwardAxisLabeler* self, gdi.Rect_t* aScaleRect) {
        float value = GetRectHigh((Gdiplus.RectF*)aScaleRect);
        return value;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FirstLabelsOverlap(plt.ForwardAxisLabeler* self, gdi.Rect_t* aFirstRect, gdi.Rect_t* aSecondRect) {
        bool result;
        // The first two labels overlap when the first one's high edge reaches the second one's low
        // edge. Touching counts, so a first label spanning 10–30 and a second starting at 30 gives
        // true.
        if ((double)(GetRectHigh((Gdiplus.RectF*)aFirstRect)) >= (double)(GetRectLow((Gdiplus.RectF*)aSecondRect))) {
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LastLabelsOverlap(plt.ForwardAxisLabeler* self, gdi.Rect_t* aLastRect, gdi.Rect_t* aSecondToTheLastRect) {
        bool result;
        // At the end of a forward axis, the second-to-last label's high edge is checked against
        // the last label's low edge, again with touching counted as overlap.
        if ((double)(GetRectHigh((Gdiplus.RectF*)aSecondToTheLastRect)) >= (double)(GetRectLow((Gdiplus.RectF*)aLastRect))) {
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    internal static unsafe float GetReverseLabelStartEdge(plt.ReverseAxisLabeler* self, gdi.Rect_t* aScaleRect) {
        // On a reverse axis labels run from high to low, so the start edge is the rect's high edge
        // and the end edge is its low edge.
        float value = GetRectHigh((Gdiplus.RectF*)aScaleRect);
        return value;
    }
    internal static unsafe float GetReverseLabelEndEdge(plt.ReverseAxisLabeler* self, gdi.Rect_t* aScaleRect) {
        float value = GetRectLow((Gdiplus.RectF*)aScaleRect);
        return value;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FirstReverseLabelsOverlap(plt.ReverseAxisLabeler* self, gdi.Rect_t* aFirstRect, gdi.Rect_t* aSecondRect) {
        bool result;
        // For reverse labels, overlap means the first label's low edge is at or below the second
        // one's high edge. For example, a low edge of 50 against a high edge of 50 gives true.
        if ((double)(GetRectLow((Gdiplus.RectF*)aFirstRect)) <= (double)(GetRectHigh((Gdiplus.RectF*)aSecondRect))) {
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LastReverseLabelsOverlap(plt.ReverseAxisLabeler* self, gdi.Rect_t* aLastRect, gdi.Rect_t* aSecondToTheLastRect) {
        bool result;
        // The last pair on a reverse axis compares the second-to-last label's low edge with the
        // last label's high edge.
        if ((double)(GetRectLow((Gdiplus.RectF*)aSecondToTheLastRect)) <= (double)(GetRectHigh((Gdiplus.RectF*)aLastRect))) {
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CheckReverseAxisLabels(plt.ReverseAxisLabeler* self) {
        // The reverse labeler is reinterpreted as the base labeler for the check, so it must begin
        // with that base layout.
        bool value = CheckAxisLabelsReverse((plt.AxisLabeler*)self);
        return value;
    }
    /// <summary>
    /// The body is empty, so calling this has no effect on the plot object.
    /// </summary>
    internal static unsafe void SetPlotObjectPosition(plt.PlotObject* self, gdi.Point_t* point) {
    }
    /// <summary>
    /// The body is empty; the renderer is never used.
    /// </summary>
    internal static unsafe void RenderPlot(plt.RenderablePlot* self, gdi.RenderIntf_t* renderer) {
    }
    internal static unsafe Globals.AreaPlotHolder* InitAreaPlotHolder(Globals.AreaPlotHolder* self, plt.AreaPlotParam_t* aPtr) {
        // Stores aPtr through the area plot pointer wrapper at the holder's start, then returns
        // the holder.
        SetAreaPlotPointer((NativeStd.AreaPlotPtr*)self, aPtr);
        return self;
    }
    internal static unsafe plt.AreaPlotParam_t* GetAreaPlotParam(Globals.AreaPlotHolder* self) {
        // Reads back the pointer stored by InitAreaPlotHolder without releasing it.
        plt.AreaPlotParam_t* value = GetAreaPlotPointer((NativeStd.AreaPlotPtr*)self);
        return value;
    }
    internal static unsafe void DeleteAreaPlotParam(NativeStd.AreaPlotPtr* self) {
        // Deletes the object whose address is held in the wrapper's first field.
        delete(*(void**)self);
    }
    /// <summary>
    /// Fills three consecutive pointer fields: the area plot parameters at 0, the X series at 4 and
    /// the Y series at 8.
    /// </summary>
    internal static unsafe plt.PlotDetail.PlotInfo_t* InitPlotInfo(plt.PlotDetail.PlotInfo_t* self, plt.AreaPlotParam_t* aParam, plt.Cpg* aXSeries, plt.Cpg* aYSeries) {
        *(plt.AreaPlotParam_t**)self = aParam;
        *(plt.Cpg**)((int)(self) + 4) = aXSeries;
        *(plt.Cpg**)((int)(self) + 8) = aYSeries;
        return self;
    }
    internal static unsafe NativeStd.AreaPlotVectorView* GetAreaPlotsBegin(NativeStd.AreaPlotVectorBase* self, NativeStd.AreaPlotVectorView* iterator) {
        // Builds a view at the area plot vector's first element (offset 12), tied to the vector as
        // its container.
        InitAreaPlotVectorView(iterator, *(plt.AreaPlotParam_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.AreaPlotVectorView* result = iterator;
        return result;
    }
    internal static unsafe bc.ProfilePlotBase_t.DataSeriesInfo_t* GetCurrentDataSeries(NativeStd.PlotInfoIterator2* self) {
        // The current data series is obtained from GetDataSeriesAt on the same iterator pointer.
        bc.ProfilePlotBase_t.DataSeriesInfo_t* value = plt.Module1.GetDataSeriesAt(self);
        return value;
    }
    internal static unsafe plt.AreaPlotParam_t* DereferenceAreaPlotIterator(NativeStd.AreaPlotVector* self) {
        // Dereferencing uses the same checks as the other checked iterators here: it must have a
        // container, and its position must be below the container's end pointer at offset 16.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        plt.AreaPlotParam_t* value = *(plt.AreaPlotParam_t**)((int)(self) + 4);
        return value;
    }
    /// <summary>
    /// Advances by 44 bytes, one area plot parameter element, after the same container and end
    /// checks.
    /// </summary>
    internal static unsafe NativeStd.AreaPlotVector* IncrementAreaPlotIterator(NativeStd.AreaPlotVector* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)(self) + 4) = *(int*)((int)(self) + 4) + 44;
        NativeStd.AreaPlotVector* result = self;
        return result;
    }
    internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t* GetCurrentRouteSeries(NativeStd.Iterator568* self) {
        // The current route series comes from CurrentRouteSeries on the iterator.
        bc.ProfileRoutePlot_t.RouteProfileSeries_t* value = CurrentRouteSeries(self);
        return value;
    }
    /// <summary>
    /// Advances by 568 bytes, matching the divisor in GetRouteSeriesCount, after the container and
    /// end checks.
    /// </summary>
    internal static unsafe NativeStd.Iterator568* IncrementRouteSeriesIterator(NativeStd.Iterator568* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)(self) + 4) = *(int*)((int)(self) + 4) + 568;
        NativeStd.Iterator568* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RouteSeriesIteratorNotEquals(NativeStd.Iterator568* self, NativeStd.Iterator568* _Right) {
        int flag;
        if (!RouteSeriesIteratorEquals(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t* GetRouteSeriesHandleValue(NativeStd.Cursor568* self) {
        // The handle's current series comes from GetRouteSeriesAt.
        bc.ProfileRoutePlot_t.RouteProfileSeries_t* value = GetRouteSeriesAt(self);
        return value;
    }
    /// <summary>
    /// The handle is advanced by reinterpreting it as an Iterator568, so both types must share the
    /// same position field at offset 4 and the same container link.
    /// </summary>
    internal static unsafe NativeStd.Cursor568* IncrementRouteSeriesHandle(NativeStd.Cursor568* self) {
        IncrementRouteSeriesIterator((NativeStd.Iterator568*)self);
        NativeStd.Cursor568* result = self;
        return result;
    }
    /// <summary>
    /// The body is empty; nothing is reset.
    /// </summary>
    internal static unsafe void ResetSizedPlot(plt.SizedPlot* self) {
    }
    /// <summary>
    /// The body is empty; the size argument is ignored.
    /// </summary>
    internal static unsafe void ResizeSizedPlot(plt.SizedPlot* self, gdi.Size_t* size) {
    }
    internal static unsafe Globals.DfbHolder* InitDfbHolder(Globals.DfbHolder* self, plt.PlotIntf_t* aPtr) {
        // Stores the plot interface pointer through the holder's core setter and returns the
        // holder.
        SetPlotIntfPointer((NativeStd.DfbCore*)self, aPtr);
        return self;
    }
    internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* GetDepthPointAtCursor(NativeStd.DepthPointVector* self) {
        // Reads the depth point at the cursor through ReadDepthPointVector.
        bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* value = ReadDepthPointVector(self);
        return value;
    }
    internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* GetCurrentDepthPoint(NativeStd.DepthPointIterator* self) {
        // Dereferences through DereferenceDepthPoint; the bounds handling is whatever that routine
        // does.
        bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* value = DereferenceDepthPoint(self);
        return value;
    }
    /// <summary>
    /// Advances by 16 bytes, one depth point, after the container and end checks.
    /// </summary>
    internal static unsafe NativeStd.DepthPointIterator* IncrementDepthPointIterator(NativeStd.DepthPointIterator* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)(self) + 4) = *(int*)((int)(self) + 4) + 16;
        NativeStd.DepthPointIterator* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DepthPointIteratorNotEquals(NativeStd.DepthPointIterator* self, NativeStd.DepthPointIterator* _Right) {
        int flag;
        if (!DepthPointIteratorEquals(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* GetCurrentViapoint(NativeStd.Iterator32* self) {
        // The current viapoint comes from ReadViapointInfo.
        bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* value = ReadViapointInfo(self);
        return value;
    }
    /// <summary>
    /// Advances by 32 bytes, the same element step GetViapointCount divides by, after the container
    /// and end checks.
    /// </summary>
    internal static unsafe NativeStd.Iterator32* IncrementViapointIterator(NativeStd.Iterator32* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)(self) + 4) = *(int*)((int)(self) + 4) + 32;
        NativeStd.Iterator32* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ViapointIteratorNotEquals(NativeStd.Iterator32* self, NativeStd.Iterator32* _Right) {
        int flag;
        if (!ViapointIteratorEquals(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe void DestroyScaleHolder(Globals.ScaleHolder* self) {
        // Each destroy helper from here down reinterprets its handle as the matching holder core
        // and runs that core's teardown. Each wrapper must therefore start with its holder.
        DestroyScaleCore((NativeStd.CozCore*)self);
    }
    internal static unsafe void DestroyBackgroundHandle(Globals.BackgroundHandle* self) {
        DestroyBackgroundHolder((NativeStd.BackgroundHolder*)self);
    }
    internal static unsafe void DestroySelectorHandle(Globals.SelectorHandle* self) {
        DestroySelectorHolder((NativeStd.SelectorIntfHolder*)self);
    }
    internal static unsafe void DestroyResourceHolderA(NativeStd.ResourceHolderA* self) {
        DestroyResourceHolderACore((NativeStd.ResourceHolderACore*)self);
    }
    internal static unsafe void DestroyTickMarkOwner(Globals.TickMarkOwner* self) {
        DestroyTickMarkHolder((NativeStd.TickMarkHolder*)self);
    }
    internal static unsafe void DestroyResourceHolderB(NativeStd.ResourceHolderB* self) {
        DestroyResourceHolderBCore((NativeStd.ResourceHolderBCore*)self);
    }
    internal static unsafe void DestroyResourceHolderC(NativeStd.ResourceHolderC* self) {
        DestroyResourceHolderCCore((NativeStd.ResourceHolderCCore*)self);
    }
    internal static unsafe void DestroyResourceHolderD(NativeStd.ResourceHolderD* self) {
        DestroyResourceHolderDCore((NativeStd.ResourceHolderDCore*)self);
    }
    internal static unsafe void DestroyResourceHolderE(NativeStd.ResourceHolderE* self) {
        DestroyResourceHolderECore((NativeStd.ResourceHolderECore*)self);
    }
    internal static unsafe void DestroyDasHandle(Globals.DasHandle* self) {
        DestroyDasHolder((NativeStd.DasHolder*)self);
    }
    internal static unsafe void DestroyResourceHolderF(NativeStd.ResourceHolderF* self) {
        DestroyResourceHolderFCore((NativeStd.ResourceHolderFCore*)self);
    }
    internal static unsafe void DestroyResourceHolderG(NativeStd.ResourceHolderG* self) {
        DestroyResourceHolderGCore((NativeStd.ResourceHolderGCore*)self);
    }
    internal static unsafe void DestroySmartClipHandle(Globals.SmartClipHandle* self) {
        // The smart clip handle is torn down by ReleaseSmartClipVector, not by a Destroy call like
        // the others.
        ReleaseSmartClipVector((NativeStd.SmartClipHolder*)self);
    }
    internal static unsafe Globals.CpdBase* InitCpdBase(Globals.CpdBase* self, gdi.LayerIntf_t* aPtr) {
        // CpdBase wraps a layer interface holder at its start. Init stores the pointer, GetLayer
        // reads it, TakeLayer goes through TakeLayerIntfPointer, and ResetLayer replaces it.
        SetLayerIntfPointer((NativeStd.LayerIntfHolder*)self, aPtr);
        return self;
    }
    internal static unsafe gdi.LayerIntf_t* GetLayer(Globals.CpdBase* self) {
        gdi.LayerIntf_t* value = GetLayerIntfPointer((NativeStd.LayerIntfHolder*)self);
        return value;
    }
    internal static unsafe gdi.LayerIntf_t* TakeLayer(Globals.CpdBase* self) {
        gdi.LayerIntf_t* value = TakeLayerIntfPointer((NativeStd.LayerIntfHolder*)self);
        return value;
    }
    internal static unsafe void ResetLayer(Globals.CpdBase* self, gdi.LayerIntf_t* aPtr) {
        ResetLayerIntfPointer((NativeStd.LayerIntfHolder*)self, aPtr);
    }
    internal static unsafe NativeStd.StandardUnitCore* RetreatStandardUnitIterator(NativeStd.StandardUnitCore* self, int _Off) {
        // Moving back is done by advancing by the negated offset, so _Off 3 moves the iterator by
        // −3 elements.
        NativeStd.StandardUnitCore* value = OffsetIterator(self, -(_Off));
        return value;
    }
    internal static unsafe NativeStd.StandardUnitHolder* RetreatDoubleIterator(NativeStd.StandardUnitHolder* self, int _Off) {
        // Same negation trick for the double iterator, through AdvanceDoubleIterator.
        NativeStd.StandardUnitHolder* value = AdvanceDoubleIterator(self, -(_Off));
        return value;
    }
    internal static unsafe NativeStd.TickIterator* GetTickMarkVectorBegin(NativeStd.BlockVectorBase2* self, NativeStd.TickIterator* iterator) {
        // Overloads for TickIterator and TickMarkIterator both start at the first-element pointer
        // at offset 12. The End overloads use offset 16.
        AssignTickRangeCursor(iterator, *(plt.TickMark_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.TickIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.TickMarkIterator* GetTickMarkVectorBegin(NativeStd.BlockVectorBase2* self, NativeStd.TickMarkIterator* iterator) {
        InitTickMarkIterator(iterator, *(plt.TickMark_t**)((int)(self) + 12), (NativeStd._Container_base_aux*)self);
        NativeStd.TickMarkIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.TickIterator* GetTickMarkVectorEnd(NativeStd.BlockVectorBase2* self, NativeStd.TickIterator* iterator) {
        AssignTickRangeCursor(iterator, *(plt.TickMark_t**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.TickIterator* result = iterator;
        return result;
    }
    internal static unsafe NativeStd.TickMarkIterator* GetTickMarkVectorEnd(NativeStd.BlockVectorBase2* self, NativeStd.TickMarkIterator* iterator) {
        InitTickMarkIterator(iterator, *(plt.TickMark_t**)((int)(self) + 16), (NativeStd._Container_base_aux*)self);
        NativeStd.TickMarkIterator* result = iterator;
        return result;
    }
    internal static unsafe uint GetTickMarkVectorSize(NativeStd.BlockVectorBase2* self) {
        // Each tick mark takes 16 bytes, so a 64-byte span between end and begin gives a size of
        // 4.
        uint value = (uint)((*(int*)((int)(self) + 16)) - (*(int*)((int)(self) + 12))) / 16u;
        return value;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTickMarkVectorEmpty(NativeStd.BlockVectorBase2* self) {
        int flag;
        // The vector is empty only when the computed size is zero.
        if ((GetTickMarkVectorSize(self)) == 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe plt.TickMark_t* GetTickMarkVectorAt(NativeStd.BlockVectorBase2* self, uint _Pos) {
        // Any pos at or beyond size is reported through the invalid-parameter handler.
        if ((_Pos) >= (GetTickMarkVectorSize(self))) {
            _invalid_parameter_noinfo();
        }
        // The element address is begin + pos * 16. For example, pos 2 gives begin + 32.
        plt.TickMark_t* value = (plt.TickMark_t*)((*(int*)((int)(self) + 12)) + (int)((_Pos) * 16u));
        return value;
    }
    internal static unsafe Globals.CoyCounter* AssignCoyCounter(Globals.CoyCounter* self, Globals.CoyCounter* rhs) {
        // One overload copies from another counter through AssignTickMarkHandle. The next overload
        // assigns from a rect. Both return self.
        AssignTickMarkHandle(self, rhs);
        Globals.CoyCounter* result = self;
        return result;
    }
    internal static unsafe Globals.CoyCounter* AssignCoyCounter(Globals.CoyCounter* self, gdi.Rect_t* rhs) {
        AssignCoyCounterRect(self, rhs);
        Globals.CoyCounter* result = self;
        return result;
    }
    internal static unsafe plt.TickMark_t* DereferenceTickMarkIterator(NativeStd.TickMarkIterator* self) {
        // Reads the current tick mark through ReadTickMarkIterator.
        plt.TickMark_t* value = ReadTickMarkIterator(self);
        return value;
    }
    /// <summary>
    /// Advances by 16 bytes, matching the size divisor, after the container and end checks.
    /// </summary>
    internal static unsafe NativeStd.TickMarkIterator* IncrementTickMarkIterator(NativeStd.TickMarkIterator* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((int)(self) + 4)) >= (uint)(*(int*)((int)(GetIteratorContainer((NativeStd._Iterator_base_aux*)self)) + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)(self) + 4) = *(int*)((int)(self) + 4) + 16;
        NativeStd.TickMarkIterator* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TickMarkIteratorEquals(NativeStd.TickMarkIterator* self, NativeStd.TickMarkIterator* _Right) {
        // Comparison is only valid when self has a container and both iterators share the same
        // base; otherwise the invalid-parameter handler is called.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        int flag;
        // Equality is decided solely by the position fields at offset 4.
        if ((*(int*)((int)(self) + 4)) == (*(int*)((int)(_Right) + 4))) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TickMarkIteratorNotEquals(NativeStd.TickMarkIterator* self, NativeStd.TickMarkIterator* _Right) {
        int flag;
        // Not-equal runs the full checked TickMarkIteratorEquals and negates its result.
        if (!TickMarkIteratorEquals(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe void ReleaseDaqHandle(Globals.DaqHandle* self) {
        // Releases the handle by reinterpreting it as the generic native handle.
        ReleaseNativeHandle((Globals.NativeHandle2*)self);
    }
    /// <summary>
    /// Copies the two pointed-to doubles into the element's offsets 0 and 8. The element keeps the
    /// values, not the pointers.
    /// </summary>
    internal static unsafe NativeStd.CqdElement* InitCqdElement(NativeStd.CqdElement* self, double* _Val1, double* _Val2) {
        *(double*)self = *_Val1;
        *(double*)((int)(self) + 8) = *_Val2;
        return self;
    }
    internal static unsafe Globals.NativeHandle* AssignScaleHandle(Globals.NativeHandle* self, gdi.Point_t* rhs) {
        // Assigns a point into the handle through AssignNativeHandlePoint and returns the handle
        // for chaining.
        AssignNativeHandlePoint(self, rhs);
        Globals.NativeHandle* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSizedContainerEmpty(NativeStd.SizedContainer* self) {
        int flag;
        // The container is empty only when GetSizedContainerCount returns zero.
        if ((GetSizedContainerCount(self)) == 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool value = flag != 0;
        return value;
    }
    internal static unsafe Globals.ScaleHolder* InitScaleHolder(Globals.ScaleHolder* self, plt.ScaleIntf_t* aPtr) {
        // Stores the scale interface through the holder core's setter. GetScale reads it back
        // through the same core.
        SetScaleIntfHolder((NativeStd.CozCore*)self, aPtr);
        return self;
    }
    internal static unsafe plt.ScaleIntf_t* GetScale(Globals.ScaleHolder* self) {
        plt.ScaleIntf_t* value = GetScaleIntf((NativeStd.CozCore*)self);
        return value;
    }
    internal static unsafe plt.ProjectorIntf_t* GetProjector(Globals.ProjectorHolder* self) {
        // Reads the projector through the holder's core, which InitCoxCore sets up.
        plt.ProjectorIntf_t* value = GetProjectorIntf((NativeStd.CoxCore*)self);
        return value;
    }
    internal static unsafe NativeStd.CoxCore* InitCoxCore(NativeStd.CoxCore* self, plt.ProjectorIntf_t* _Ptr) {
        *(plt.ProjectorIntf_t**)self = _Ptr;
        return self;
    }
    internal static unsafe Globals.BackgroundHandle* InitBackgroundHandle(Globals.BackgroundHandle* self, plt.BackgroundIntf_t* aPtr) {
        // Stores the background interface through its holder and returns the handle;
        // DestroyBackgroundHandle tears the same holder down.
        SetBackgroundIntfHolder((NativeStd.BackgroundHolder*)self, aPtr);
        return self;
    }
}
