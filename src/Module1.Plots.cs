// Module1.Plots.cs: the vectors of the profile plots (converter data and symbol types of 24
// bytes, plot interface and series pointers of 4, y and data series of 36, depth points of 16,
// via points of 32, route series of 568, area plot parameters of 44, plot infos of 12: plain
// values, which own nothing), their iterators, and the plots' owning pointers (the object in the
// first word; DeleteOwned, in Module1.Media.cs, deletes it).

using bc;

unsafe internal partial class Module1
{
    // Owning pointers.

    static void ResetOwnedPointer(void* aHolder, void* aObject)
    {
        // The holder owns the object in its first word. Resetting it to the object it already
        // holds must not delete that object, or the holder would keep a pointer to freed memory,
        // so the old object is deleted only when it differs from the new one.
        if (*(void**)aHolder != aObject)
        {
            // The previous object is freed before the new pointer is stored, so passing a null
            // aObject deletes what the holder held and leaves it empty.
            @delete(*(void**)aHolder);
        }
        *(void**)aHolder = aObject;
    }

    /// <summary>
    /// Reads the owned pointer without taking it: the holder keeps ownership, and the object stays
    /// valid only until the holder is reset or destroyed.
    /// </summary>
    internal static plt.GraphParam_t* GetGraphParamPointer(NativeStd.GraphParamPtr* aPointer) => *(plt.GraphParam_t**)aPointer;

    internal static plt.LinearScaleParam_t* GetLinearScalePointer(NativeStd.LinearScalePtr* aPointer) => *(plt.LinearScaleParam_t**)aPointer;

    internal static plt.ElevationProfileSelectorParam_t* GetElevationSelectorPointer(NativeStd.ElevationSelectorPtr* aPointer) => *(plt.ElevationProfileSelectorParam_t**)aPointer;

    internal static plt.TickMarkPointer* GetTickMarkHolderPointer(NativeStd.TickMarkHolder* aHolder) => *(plt.TickMarkPointer**)aHolder;

    /// <summary>
    /// ResetTickMarkHolderPointer and SetTickMarkPointer behave alike: each frees the tick mark the
    /// holder held, unless it is the new one, and then stores the new one.
    /// </summary>
    internal static void ResetTickMarkHolderPointer(NativeStd.TickMarkHolder* aHolder, plt.TickMarkPointer* aPointer) => ResetOwnedPointer(aHolder, aPointer);

    internal static void SetTickMarkPointer(NativeStd.TickMarkHolder* aHolder, plt.TickMarkPointer* aPointer) => ResetOwnedPointer(aHolder, aPointer);

    /// <summary>
    /// GetScaleHolderPointer and GetScaleIntf both read the first word of their holder, and neither
    /// changes who owns the object.
    /// </summary>
    internal static plt.ScaleIntf_t* GetScaleHolderPointer(Globals.ScaleHolder* aHolder) => *(plt.ScaleIntf_t**)aHolder;

    internal static plt.ScaleIntf_t* GetScaleIntf(NativeStd.CozCore* aHolder) => *(plt.ScaleIntf_t**)aHolder;

    /// <summary>
    /// Both setters of the scale holder go through the same reset, so the old scale interface is
    /// deleted whichever of the two is called.
    /// </summary>
    internal static void SetScaleIntfHolder(NativeStd.CozCore* aHolder, plt.ScaleIntf_t* aScale) => ResetOwnedPointer(aHolder, aScale);

    internal static void SetCozCore(NativeStd.CozCore* aHolder, Plotting.ScaleIntf_t* aScale) => ResetOwnedPointer(aHolder, aScale);

    internal static plt.ProjectorIntf_t* GetProjectorIntf(NativeStd.CoxCore* aHolder) => *(plt.ProjectorIntf_t**)aHolder;

    /// <summary>
    /// AssignCoxCore and SetCoxCore are the same reset, while ReleaseCoxCore hands the held
    /// projector to DeleteOwned and stores nothing new.
    /// </summary>
    internal static void AssignCoxCore(NativeStd.CoxCore* aHolder, Plotting.ProjectorIntf_t* aProjector) => ResetOwnedPointer(aHolder, aProjector);

    internal static void SetCoxCore(NativeStd.CoxCore* aHolder, Plotting.ProjectorIntf_t* aProjector) => ResetOwnedPointer(aHolder, aProjector);

    internal static void ReleaseCoxCore(NativeStd.CoxCore* aHolder) => DeleteOwned(aHolder);

    internal static Plotting.CovHandle* GetCowCore(NativeStd.CowCore* aHolder) => *(Plotting.CovHandle**)aHolder;

    /// <summary>
    /// The axis holder follows the same pattern: assigning or setting it frees the previous axis
    /// object unless it is aAxis itself.
    /// </summary>
    internal static void AssignCowCore(NativeStd.CowCore* aHolder, Plotting.CovHandle* aAxis) => ResetOwnedPointer(aHolder, aAxis);

    internal static void SetCowCore(NativeStd.CowCore* aHolder, Plotting.CovHandle* aAxis) => ResetOwnedPointer(aHolder, aAxis);

    internal static void ReleaseCowCore(NativeStd.CowCore* aHolder) => DeleteOwned(aHolder);

    /// <summary>
    /// The two background setters differ only in the pointer type they accept, and both delete the
    /// previous background.
    /// </summary>
    internal static void SetBackgroundHolder(NativeStd.BackgroundHolder* aHolder, Plotting.BackgroundIntf_t* aBackground) => ResetOwnedPointer(aHolder, aBackground);

    internal static void SetBackgroundIntfHolder(NativeStd.BackgroundHolder* aHolder, plt.BackgroundIntf_t* aBackground) => ResetOwnedPointer(aHolder, aBackground);

    internal static void SetSelectorIntfHolder(NativeStd.SelectorIntfHolder* aHolder, plt.SelectorIntf_t* aSelector) => ResetOwnedPointer(aHolder, aSelector);

    internal static plt.SelectorIntf_t* GetSelectorIntfHolder(NativeStd.SelectorIntfHolder* aHolder) => *(plt.SelectorIntf_t**)aHolder;

    internal static void SetDasHolder(NativeStd.DasHolder* aHolder, plt.DasHandle* aObject) => ResetOwnedPointer(aHolder, aObject);

    /// <summary>
    /// The plot holder takes ownership of aPlot from here, so the caller must not delete it while
    /// it is held.
    /// </summary>
    internal static void SetPlotIntfPointer(NativeStd.DfbCore* aHolder, plt.PlotIntf_t* aPlot) => ResetOwnedPointer(aHolder, aPlot);

    internal static void ReleaseDfbCore(NativeStd.DfbCore* aHolder) => DeleteOwned(aHolder);

    internal static void ReleaseAreaPlotPtr(NativeStd.AreaPlotPtr* aHolder) => DeleteOwned(aHolder);

    /// <summary>
    /// Unlike ResetLayerIntfPointer, this stores the layer without deleting the previous one, so
    /// whatever the holder held is left to the caller.
    /// </summary>
    internal static void SetLayerIntfPointer(NativeStd.LayerIntfHolder* aHolder, gdi.LayerIntf_t* aLayer) => *(gdi.LayerIntf_t**)aHolder = aLayer;

    internal static gdi.LayerIntf_t* GetLayerIntfPointer(NativeStd.LayerIntfHolder* aHolder) => *(gdi.LayerIntf_t**)aHolder;

    /// <summary>
    /// Hands ownership back to the caller by clearing the holder, so a later reset or destroy of
    /// the holder leaves the returned layer alone.
    /// </summary>
    internal static gdi.LayerIntf_t* TakeLayerIntfPointer(NativeStd.LayerIntfHolder* aHolder)
    {
        gdi.LayerIntf_t* lLayer = *(gdi.LayerIntf_t**)aHolder;
        *(gdi.LayerIntf_t**)aHolder = null;
        return lLayer;
    }

    /// <summary>
    /// This is the owning form of the layer setter: it deletes the held layer unless it is aLayer
    /// itself, and then stores aLayer.
    /// </summary>
    internal static void ResetLayerIntfPointer(NativeStd.LayerIntfHolder* aHolder, gdi.LayerIntf_t* aLayer) => ResetOwnedPointer(aHolder, aLayer);

    /// <summary>
    /// Each destroy function from here to the end of this group hands its holder to DeleteOwned and
    /// stores no new pointer.
    /// </summary>
    internal static void DestroyScaleCore(NativeStd.CozCore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyBackgroundHolder(NativeStd.BackgroundHolder* aHolder) => DeleteOwned(aHolder);

    internal static void DestroySelectorHolder(NativeStd.SelectorIntfHolder* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyTickMarkHolder(NativeStd.TickMarkHolder* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyDasHolder(NativeStd.DasHolder* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderACore(NativeStd.ResourceHolderACore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderBCore(NativeStd.ResourceHolderBCore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderCCore(NativeStd.ResourceHolderCCore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderDCore(NativeStd.ResourceHolderDCore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderECore(NativeStd.ResourceHolderECore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderFCore(NativeStd.ResourceHolderFCore* aHolder) => DeleteOwned(aHolder);

    internal static void DestroyResourceHolderGCore(NativeStd.ResourceHolderGCore* aHolder) => DeleteOwned(aHolder);

    internal static void ReleaseSmartClipVector(NativeStd.SmartClipHolder* aHolder) => DeleteOwned(aHolder);

    /// <summary>
    /// The two series vectors are released through FreeContainerProxy alone, and no per-element
    /// destruction runs, because their 36-byte elements own nothing.
    /// </summary>
    internal static void ReleaseYSeriesCore(NativeStd.YSeriesCore* aVector) => FreeContainerProxy(aVector);

    internal static void ReleaseDataSeriesCore(NativeStd.DataSeriesCore* aVector) => FreeContainerProxy(aVector);

    // Owned copies: a colour, a rectangle or a point that the holder keeps on the heap (null when
    // it holds none).

    static void AssignOwnedCopy(void* aHolder, void* aValue, uint aSize)
    {
        // The heap block is allocated only on the first assignment, and later assignments
        // overwrite it in place, so an address taken from the holder stays valid across
        // assignments.
        if (*(void**)aHolder == null)
        {
            *(void**)aHolder = @new(aSize);
        }
        // Copies aSize bytes from aValue, which must point at a full value of that size.
        CopyBlock(*(void**)aHolder, aValue, aSize);
    }

    /// <summary>
    /// A colour is copied as 4 bytes, a rectangle as 16 and a point as 8. The block is sized on the
    /// first assignment, so each holder must always be assigned with the same size.
    /// </summary>
    internal static void AssignColorCounterValue(Globals.ColorCounter* aCounter, gdi.Color_t* aColor) => AssignOwnedCopy(aCounter, aColor, 4u);

    internal static void AssignCoyCounterRect(Globals.CoyCounter* aCounter, gdi.Rect_t* aRect) => AssignOwnedCopy(aCounter, aRect, 16u);

    internal static void AssignTickMarkHandle(Globals.CoyCounter* aCounter, Globals.CoyCounter* aOther)
    {
        // Assigning a holder to itself returns at once and leaves its copy untouched.
        if (aCounter == aOther)
        {
            return;
        }
        // An empty source empties the target: its copy is freed and its pointer is nulled, so
        // afterwards the target holds no value either.
        if (*(void**)aOther == null)
        {
            @delete(*(void**)aCounter);
            *(void**)aCounter = null;
        }
        else
        {
            // Otherwise the source's 16 bytes are copied into the target's own block, which is
            // allocated first if the target had none.
            AssignOwnedCopy(aCounter, *(void**)aOther, 16u);
        }
    }

    internal static void AssignNativeHandlePoint(Globals.NativeHandle* aHandle, gdi.Point_t* aPoint) => AssignOwnedCopy(aHandle, aPoint, 8u);

    /// <summary>
    /// Ends the drawing the tracker follows.
    /// </summary>
    internal static void EndDrawProgress(Globals.DrawProgressTracker* aTracker)
    {
        *(int*)aTracker = 0;
    }

    // The rectangle's extent along the axis: its left edge and its right edge.

    internal static float GetRectLow(Gdiplus.RectF* aRect) => *(float*)aRect;

    /// <summary>
    /// RectF is X, Y, Width and Height as 4-byte floats, so the right edge is X plus the Width at
    /// offset 8. A rectangle at X 10 with Width 5 spans 10 to 15.
    /// </summary>
    internal static float GetRectHigh(Gdiplus.RectF* aRect) => *(float*)aRect + *(float*)((byte*)aRect + 8);

    // The converter data vector (24 bytes).

    internal static plt.ConverterDataType_t* GetCapacityQueryAt(NativeStd.CapacityQuery* aVector, uint aIndex)
    {
        // The index must be below the size, (end - begin) / 24. With 3 elements, indices 0 to 2
        // pass and index 3 is reported as an invalid parameter.
        if (aIndex >= PlainVectorSize(aVector, 24u))
        {
            _invalid_parameter_noinfo();
        }
        // The element address is begin plus index * 24, computed on the 32-bit pointer in the
        // vector's begin slot, so index 2 lies 48 bytes past begin.
        return (plt.ConverterDataType_t*)(*(int*)((byte*)aVector + 12) + (int)(aIndex * 24u));
    }

    /// <summary>
    /// Erases every element (they own nothing); the buffer is kept.
    /// </summary>
    internal static void ClearCapacityQuery(NativeStd.CapacityQuery* aVector) => *(int*)((byte*)aVector + 16) = *(int*)((byte*)aVector + 12);

    /// <summary>
    /// Elements are copied as raw bytes, which is all a 24-byte value that owns nothing needs. The
    /// returned pointer is aDest plus the copied bytes, ready for the next copy.
    /// </summary>
    internal static plt.ConverterDataType_t* CopyConverterRange(plt.ConverterDataType_t* aFirst, plt.ConverterDataType_t* aLast, plt.ConverterDataType_t* aDest) => (plt.ConverterDataType_t*)CopyPlainElements(aFirst, aLast, aDest, 24u);

    /// <summary>
    /// The vector argument is not consulted, and copying into unconstructed storage is the same
    /// byte copy.
    /// </summary>
    internal static plt.ConverterDataType_t* UninitializedCopyConverters(NativeStd.CapacityQuery* aVector, plt.ConverterDataType_t* aFirst, plt.ConverterDataType_t* aLast, plt.ConverterDataType_t* aDest) => (plt.ConverterDataType_t*)CopyPlainElements(aFirst, aLast, aDest, 24u);

    /// <summary>
    /// Returns the largest element count whose byte size fits in 32 bits: 4294967295 / 24 =
    /// 178956970.
    /// </summary>
    internal static uint CapacityOfCapacityQuery(NativeStd.CapacityQuery* aVector) => uint.MaxValue / 24u;

    /// <summary>
    /// The buffer address is returned as an int, the vector's 32-bit pointer form.
    /// </summary>
    internal static int AllocateConverterDataBlock(NativeStd.Capacity24* aAllocator, uint aCount) => (int)AllocateElements(aCount, 24u);

    /// <summary>
    /// There is nothing to destroy, since the elements own nothing, so the range is left as it is.
    /// </summary>
    internal static void DestroyDataTypeRange(plt.ConverterDataType_t* aFirst, plt.ConverterDataType_t* aLast, NativeStd.Capacity24* aAllocator)
    {
    }

    /// <summary>
    /// Each of the aCount slots receives a 24-byte copy of *aValue.
    /// </summary>
    internal static void UninitializedFillConverterDataTypes(plt.ConverterDataType_t* aDest, uint aCount, plt.ConverterDataType_t* aValue, NativeStd.Capacity24* aAllocator) => FillPlainElements(aDest, aCount, aValue, 24u);

    /// <summary>
    /// Both converter iterator kinds are bound by the same check, so aPtr must lie between the
    /// vector's begin and end, end included.
    /// </summary>
    internal static void AssignConverterCursorRange(NativeStd.ConverterCursor* aIterator, plt.ConverterDataType_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    internal static void AssignConverterRange(NativeStd.ConverterIterator* aIterator, plt.ConverterDataType_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // The converter symbol vector (24 bytes): the same vector as the symbol storage of
    // Module1.PlotVectors.cs (SymbolCount, BuySymbolStorage, FreeSymbolBlock).

    internal static uint GetSymbolVectorSize(NativeStd.ConverterSymbolVector* aVector) => PlainVectorSize(aVector, 24u);

    /// <summary>
    /// Capacity counts from begin to the capacity end in 24-byte steps, and is 0 for a vector with
    /// no buffer.
    /// </summary>
    internal static uint GetSymbolVectorCapacity(NativeStd.ConverterSymbolVector* aVector) => PlainVectorCapacity(aVector, 24u);

    /// <summary>
    /// For an empty vector the begin iterator equals the end iterator, because both slots hold the
    /// same pointer.
    /// </summary>
    internal static void GetSymbolVectorBegin(NativeStd.ConverterSymbolVector* aVector, NativeStd.SymbolIterator* aIterator) => InitVectorIteratorAt(aIterator, (void*)*(int*)((byte*)aVector + 12), aVector);

    /// <summary>
    /// Binding at the end position is accepted, but CheckedVectorElement reports any read through
    /// an iterator at that position.
    /// </summary>
    internal static void GetSymbolVectorEnd(NativeStd.ConverterSymbolVector* aVector, NativeStd.SymbolIterator* aIterator) => InitVectorIteratorAt(aIterator, (void*)*(int*)((byte*)aVector + 16), aVector);

    internal static plt.ConverterSymbolType_t* GetSymbolVectorAt(NativeStd.ConverterSymbolVector* aVector, uint aIndex)
    {
        // This is the same bound check as the converter vector's: the index must be below (end -
        // begin) / 24.
        if (aIndex >= PlainVectorSize(aVector, 24u))
        {
            _invalid_parameter_noinfo();
        }
        return (plt.ConverterSymbolType_t*)(*(int*)((byte*)aVector + 12) + (int)(aIndex * 24u));
    }

    /// <summary>
    /// Clearing only moves end back to begin, so the buffer and its capacity stay for reuse.
    /// </summary>
    internal static void ClearSymbolVector(NativeStd.ConverterSymbolVector* aVector) => *(int*)((byte*)aVector + 16) = *(int*)((byte*)aVector + 12);

    internal static plt.ConverterSymbolType_t* CopySymbolRange(plt.ConverterSymbolType_t* aFirst, plt.ConverterSymbolType_t* aLast, plt.ConverterSymbolType_t* aDest) => (plt.ConverterSymbolType_t*)CopyPlainElements(aFirst, aLast, aDest, 24u);

    internal static void DestroySymbolRange(NativeStd.ConverterSymbolVector* aVector, plt.ConverterSymbolType_t* aFirst, plt.ConverterSymbolType_t* aLast)
    {
    }

    internal static plt.ConverterSymbolType_t* UninitializedCopySymbols(NativeStd.ConverterSymbolVector* aVector, plt.ConverterSymbolType_t* aFirst, plt.ConverterSymbolType_t* aLast, plt.ConverterSymbolType_t* aDest) => (plt.ConverterSymbolType_t*)CopyPlainElements(aFirst, aLast, aDest, 24u);

    /// <summary>
    /// The count is ignored, and the whole block is freed in one call.
    /// </summary>
    internal static void DeallocateSymbols(NativeStd.NativeStructThree* aAllocator, plt.ConverterSymbolType_t* aBuffer, uint aCount) => @delete(aBuffer);

    /// <summary>
    /// The symbol vector shares the layout of the symbol storage vector, so reserving it is
    /// BuySymbolStorage's job, and that call's result is passed on.
    /// </summary>
    internal static bool ReserveSymbolVector(NativeStd.ConverterSymbolVector* aVector, uint aCount) => BuySymbolStorage((NativeStd.ConverterSymbolTypeVector*)aVector, aCount);

    /// <summary>
    /// Allows at most 4294967295 / 24 = 178956970 symbols.
    /// </summary>
    internal static uint MaxElementCountB(NativeStd.NativeStructThree* aAllocator) => uint.MaxValue / 24u;

    internal static void DestroySymbolTypeRange(plt.ConverterSymbolType_t* aFirst, plt.ConverterSymbolType_t* aLast, NativeStd.NativeStructThree* aAllocator)
    {
    }

    internal static void UninitializedFillConverterSymbols(plt.ConverterSymbolType_t* aDest, uint aCount, plt.ConverterSymbolType_t* aValue, NativeStd.NativeStructThree* aAllocator) => FillPlainElements(aDest, aCount, aValue, 24u);

    /// <summary>
    /// aType is not used; only the count and the 24-byte element size matter.
    /// </summary>
    internal static plt.ConverterSymbolType_t* AllocateConverterSymbolElements(uint aCount, int aType) => (plt.ConverterSymbolType_t*)AllocateElements(aCount, 24u);

    internal static void AssignSymbolCursorRange(NativeStd.SymbolCursor* aIterator, plt.ConverterSymbolType_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    internal static void AssignSymbolRange(NativeStd.SymbolIterator* aIterator, plt.ConverterSymbolType_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // The plot interface pointers and the series pointers (4 bytes).

    internal static void UninitializedFillPlotIntfPointers(plt.PlotIntf_t** aDest, uint aCount, plt.PlotIntf_t** aValue, NativeStd.BufferAllocator* aAllocator) => FillPlainElements(aDest, aCount, aValue, 4u);

    /// <summary>
    /// Binds an iterator over 4-byte plot interface pointers; the plots those pointers name are not
    /// touched.
    /// </summary>
    internal static void AssignPlotHandleRange(NativeStd.PlotIntfVector* aIterator, plt.PlotIntf_t** aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // CapacityCpgBuffer is the vector's size and CountCpgBufferElements its capacity, as
    // AssignCpgBufferVector uses them.
    internal static uint CapacityCpgBuffer(NativeStd.CpgBufferVector* aVector) => PlainVectorSize(aVector, 4u);

    /// <summary>
    /// Counts the 4-byte slots from begin to the capacity end, and gives 0 when there is no buffer.
    /// </summary>
    internal static uint CountCpgBufferElements(NativeStd.CpgBufferVector* aVector) => PlainVectorCapacity(aVector, 4u);

    /// <summary>
    /// Emptying the vector keeps its buffer, and the Cpg objects its pointers name are not deleted.
    /// </summary>
    internal static void ClearCpgBufferVector(NativeStd.CpgBufferVector* aVector) => *(int*)((byte*)aVector + 16) = *(int*)((byte*)aVector + 12);

    /// <summary>
    /// Only the pointers are copied, 4 bytes each, so afterwards the source and the destination
    /// name the same Cpg objects.
    /// </summary>
    internal static plt.Cpg** AssignCpgPointerRange(plt.Cpg** aFirst, plt.Cpg** aLast, plt.Cpg** aDest) => (plt.Cpg**)CopyPlainElements(aFirst, aLast, aDest, 4u);

    internal static plt.Cpg** UninitializedCopyCpgPointers(NativeStd.CpgBufferVector* aVector, plt.Cpg** aFirst, plt.Cpg** aLast, plt.Cpg** aDest) => (plt.Cpg**)CopyPlainElements(aFirst, aLast, aDest, 4u);

    /// <summary>
    /// Pointers in this vector own nothing, so destroying a range of them does nothing.
    /// </summary>
    internal static void DestroyCpgBufferRange(NativeStd.CpgBufferVector* aVector, plt.Cpg** aFirst, plt.Cpg** aLast)
    {
    }

    /// <summary>
    /// Frees the pointer buffer only, whatever count is passed.
    /// </summary>
    internal static void FreeCpgBlock(NativeStd.CpgAllocator* aAllocator, plt.Cpg** aBuffer, uint aCount) => @delete(aBuffer);

    /// <summary>
    /// Gives an emptied vector a buffer for aCount pointers; false (no buffer) for a count of 0.
    /// </summary>
    internal static bool ReserveCpgBufferCapacity(NativeStd.CpgBufferVector* aVector, uint aCount)
    {
        *(int*)((byte*)aVector + 12) = 0;
        *(int*)((byte*)aVector + 16) = 0;
        *(int*)((byte*)aVector + 20) = 0;
        // With a count of zero, begin, end and capacity end all stay null, which gives an empty
        // vector with no buffer.
        if (aCount == 0u)
        {
            return false;
        }
        // 4294967295 / 4 = 1073741823 is the largest count whose byte size fits in 32 bits. One
        // more, 1073741824 * 4, would wrap to 0.
        if (uint.MaxValue / 4u < aCount)
        {
            ThrowLengthError();
        }
        // Begin and end both start at the new buffer, so the vector holds no elements yet.
        // Capacity end lies aCount * 4 bytes on, for example 12 bytes for 3 pointers.
        byte* lBuffer = (byte*)AllocateElements(aCount, 4u);
        *(int*)((byte*)aVector + 12) = (int)lBuffer;
        *(int*)((byte*)aVector + 16) = (int)lBuffer;
        *(int*)((byte*)aVector + 20) = (int)(lBuffer + aCount * 4u);
        // True means a buffer now exists, not that the vector holds any element.
        return true;
    }

    internal static void AssignCpgRange(NativeStd.CpgIterator* aIterator, plt.Cpg** aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // The y and data series (36 bytes).

    internal static ProfilePlotBase_t.YSeriesInfo_t* AllocateYSeriesBlock(uint aCount, ProfilePlotBase_t.YSeriesInfo_t* aType) => (ProfilePlotBase_t.YSeriesInfo_t*)AllocateElements(aCount, 36u);

    /// <summary>
    /// The type argument is not used, and each data series element takes 36 bytes, the same as a y
    /// series element.
    /// </summary>
    internal static ProfilePlotBase_t.DataSeriesInfo_t* AllocateDataSeriesBlock(uint aCount, ProfilePlotBase_t.DataSeriesInfo_t* aType) => (ProfilePlotBase_t.DataSeriesInfo_t*)AllocateElements(aCount, 36u);

    /// <summary>
    /// Series infos own nothing, so destroying a range of either kind is a no-op.
    /// </summary>
    internal static void DestroyYSeriesElementRange(ProfilePlotBase_t.YSeriesInfo_t* aFirst, ProfilePlotBase_t.YSeriesInfo_t* aLast, NativeStd.YSeriesAllocator* aAllocator)
    {
    }

    internal static void DestroyDataSeriesElementRange(ProfilePlotBase_t.DataSeriesInfo_t* aFirst, ProfilePlotBase_t.DataSeriesInfo_t* aLast, NativeStd.DataSeriesAllocator* aAllocator)
    {
    }

    /// <summary>
    /// Each slot receives a 36-byte byte copy of *aValue.
    /// </summary>
    internal static void UninitializedFillYSeriesInfos(ProfilePlotBase_t.YSeriesInfo_t* aDest, uint aCount, ProfilePlotBase_t.YSeriesInfo_t* aValue, NativeStd.YSeriesAllocator* aAllocator) => FillPlainElements(aDest, aCount, aValue, 36u);

    internal static void UninitializedFillDataSeriesInfos(ProfilePlotBase_t.DataSeriesInfo_t* aDest, uint aCount, ProfilePlotBase_t.DataSeriesInfo_t* aValue, NativeStd.DataSeriesAllocator* aAllocator) => FillPlainElements(aDest, aCount, aValue, 36u);

    /// <summary>
    /// The y series iterator is bound only after aPtr is checked against the vector's begin and
    /// end, end included.
    /// </summary>
    internal static void AssignYSeriesRange(NativeStd.RangeVectorView* aIterator, ProfilePlotBase_t.YSeriesInfo_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // The depth points (16 bytes).

    internal static ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* AllocateDepthPointElements(uint aCount, int aType) => (ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)AllocateElements(aCount, 16u);

    /// <summary>
    /// Allows at most 4294967295 / 16 = 268435455 depth points.
    /// </summary>
    internal static uint MaxElementCountA(NativeStd.NativeStructOne* aAllocator) => uint.MaxValue / 16u;

    internal static void DestroyDepthPointRange(ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* aFirst, ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* aLast, NativeStd.NativeStructOne* aAllocator)
    {
    }

    internal static void UninitializedFillDepthPoints(ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* aDest, uint aCount, ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* aValue, NativeStd.NativeStructOne* aAllocator) => FillPlainElements(aDest, aCount, aValue, 16u);

    /// <summary>
    /// Binds an iterator to a depth point vector; aPtr must lie between begin and end, end
    /// included.
    /// </summary>
    internal static void InitDepthPointVector(NativeStd.DepthPointVector* aIterator, ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    /// <summary>
    /// Both depth point readers return the element address only after the iterator is found to be
    /// bound and before the end.
    /// </summary>
    internal static ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* ReadDepthPointVector(NativeStd.DepthPointVector* aIterator) => (ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)CheckedVectorElement(aIterator);

    internal static ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* DereferenceDepthPoint(NativeStd.DepthPointIterator* aIterator) => (ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)CheckedVectorElement(aIterator);

    /// <summary>
    /// Two iterators are equal when they sit at the same element. Comparing iterators of two
    /// different vectors is reported as an invalid parameter.
    /// </summary>
    internal static bool DepthPointIteratorEquals(NativeStd.DepthPointIterator* aLeft, NativeStd.DepthPointIterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    // The via points (32 bytes).

    internal static uint CapacityViapointVector(NativeStd.ViapointVectorBase* aVector) => uint.MaxValue / 32u;

    /// <summary>
    /// Returns the buffer for 32-byte elements in the vector's 32-bit pointer form.
    /// </summary>
    internal static int AllocateViapointInfos(NativeStd.NativeStructTwo* aAllocator, uint aCount) => (int)AllocateElements(aCount, 32u);

    internal static void DestroyViapointRange(NativeStd.ViapointVectorBase* aVector, ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* aFirst, ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* aLast)
    {
    }

    /// <summary>
    /// The count is ignored, and the whole block is freed.
    /// </summary>
    internal static void FreeViapointBlock(NativeStd.NativeStructTwo* aAllocator, ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* aBuffer, uint aCount) => @delete(aBuffer);

    /// <summary>
    /// Each of the aCount slots gets a 32-byte copy of *aValue.
    /// </summary>
    internal static void UninitializedFillViapointInfos(ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* aDest, uint aCount, ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* aValue, NativeStd.NativeStructTwo* aAllocator) => FillPlainElements(aDest, aCount, aValue, 32u);

    internal static void InitViapointVector(NativeStd.DfdCursor* aIterator, ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    /// <summary>
    /// This read is checked: the iterator must be bound and must point before the end.
    /// </summary>
    internal static ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* ReadViapointInfo(NativeStd.Iterator32* aIterator) => (ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t*)CheckedVectorElement(aIterator);

    internal static bool ViapointIteratorEquals(NativeStd.Iterator32* aLeft, NativeStd.Iterator32* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    // The route series (568 bytes).

    internal static uint CapacityRouteSeriesVector(NativeStd.RouteSeriesVectorBase* aVector) => uint.MaxValue / 568u;

    /// <summary>
    /// Route series are handled as 568-byte plain values: they are allocated, copied and filled
    /// byte by byte, and destroying them does nothing.
    /// </summary>
    internal static int AllocateRouteSeriesBlock(NativeStd.Capacity7561562* aAllocator, uint aCount) => (int)AllocateElements(aCount, 568u);

    internal static void DestroyRouteSeriesRange(NativeStd.RouteSeriesVectorBase* aVector, ProfileRoutePlot_t.RouteProfileSeries_t* aFirst, ProfileRoutePlot_t.RouteProfileSeries_t* aLast)
    {
    }

    /// <summary>
    /// Frees the block whatever count is passed.
    /// </summary>
    internal static void FreeRouteSeriesBlock(NativeStd.Capacity7561562* aAllocator, ProfileRoutePlot_t.RouteProfileSeries_t* aBuffer, uint aCount) => @delete(aBuffer);

    internal static void UninitializedFillRouteProfileSeries(ProfileRoutePlot_t.RouteProfileSeries_t* aDest, uint aCount, ProfileRoutePlot_t.RouteProfileSeries_t* aValue, NativeStd.Capacity7561562* aAllocator) => FillPlainElements(aDest, aCount, aValue, 568u);

    internal static void InitRouteSeriesHandle(NativeStd.Cursor568* aIterator, ProfileRoutePlot_t.RouteProfileSeries_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    /// <summary>
    /// The two route series iterator types are bound the same way, and reads through either one are
    /// checked.
    /// </summary>
    internal static void InitRouteSeriesIterator(NativeStd.Iterator568* aIterator, ProfileRoutePlot_t.RouteProfileSeries_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    internal static ProfileRoutePlot_t.RouteProfileSeries_t* CurrentRouteSeries(NativeStd.Iterator568* aIterator) => (ProfileRoutePlot_t.RouteProfileSeries_t*)CheckedVectorElement(aIterator);

    internal static ProfileRoutePlot_t.RouteProfileSeries_t* GetRouteSeriesAt(NativeStd.Cursor568* aIterator) => (ProfileRoutePlot_t.RouteProfileSeries_t*)CheckedVectorElement(aIterator);

    internal static bool RouteSeriesIteratorEquals(NativeStd.Iterator568* aLeft, NativeStd.Iterator568* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    // The area plot parameters (44 bytes).

    internal static uint CapacityAreaPlotVectorBase(NativeStd.AreaPlotVectorBase* aVector) => uint.MaxValue / 44u;

    /// <summary>
    /// Area plot parameters are 44-byte plain values, handled the same way as the other element
    /// kinds here.
    /// </summary>
    internal static int AllocateAreaPlotParams(NativeStd.AreaPlotAllocator* aAllocator, uint aCount) => (int)AllocateElements(aCount, 44u);

    internal static void DestroyAreaPlotRange(NativeStd.AreaPlotVectorBase* aVector, plt.AreaPlotParam_t* aFirst, plt.AreaPlotParam_t* aLast)
    {
    }

    /// <summary>
    /// Frees the block whatever count is passed.
    /// </summary>
    internal static void FreeAreaPlotBlock(NativeStd.AreaPlotAllocator* aAllocator, plt.AreaPlotParam_t* aBuffer, uint aCount) => @delete(aBuffer);

    internal static void UninitializedFillAreaPlotParams(plt.AreaPlotParam_t* aDest, uint aCount, plt.AreaPlotParam_t* aValue, NativeStd.AreaPlotAllocator* aAllocator) => FillPlainElements(aDest, aCount, aValue, 44u);

    internal static void InitAreaPlotVectorView(NativeStd.AreaPlotVectorView* aIterator, plt.AreaPlotParam_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // The plot infos (12 bytes).

    internal static uint CapacityPlotInfoVector(NativeStd.PlotInfoVector* aVector) => uint.MaxValue / 12u;

    /// <summary>
    /// Plot infos are 12-byte plain values; the buffer is returned in its 32-bit pointer form.
    /// </summary>
    internal static int AllocatePlotInfos(NativeStd.Capacity357913941* aAllocator, uint aCount) => (int)AllocateElements(aCount, 12u);

    internal static void DestroyPlotInfoRange(NativeStd.PlotInfoVector* aVector, plt.PlotInfo_t* aFirst, plt.PlotInfo_t* aLast)
    {
    }

    internal static void FreePlotInfoBlock(NativeStd.Capacity357913941* aAllocator, plt.PlotInfo_t* aBuffer, uint aCount) => @delete(aBuffer);

    internal static void AssignPlotInfoCursorRange(NativeStd.PlotInfoCursor* aIterator, plt.PlotInfo_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    // The tick marks.

    internal static void AssignTickRangeCursor(NativeStd.TickIterator* aIterator, plt.TickMark_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    internal static void InitTickMarkIterator(NativeStd.TickMarkIterator* aIterator, plt.TickMark_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    /// <summary>
    /// This read is checked: the iterator must be bound and must point before the tick mark
    /// vector's end.
    /// </summary>
    internal static plt.TickMark_t* ReadTickMarkIterator(NativeStd.TickMarkIterator* aIterator) => (plt.TickMark_t*)CheckedVectorElement(aIterator);

    // A converter's base part: its table pointer at 0 stays; its vector at 4 (converter entries,
    // or symbol entries in the B converters) is assigned as a vector, and its values from 28 up to
    // its interface at 96 are copied.

    internal static void AssignConverterCore(Plotting.ConverterBCore* aTarget, Plotting.ConverterBCore* aSource)
    {
        // The vector at offset 4 (24 bytes, ending at 28) goes through the symbol vector's own
        // assignment rather than a byte copy, so the target does not take the source's buffer
        // pointer. The table pointer at 0 is never written.
        AssignSymbolVector((NativeStd.ConverterSymbolVector*)((byte*)aTarget + 4), (NativeStd.ConverterSymbolVector*)((byte*)aSource + 4));
        // The 68 bytes cover offsets 28 to 95 and stop just before the interface at 96 (28 + 68 =
        // 96).
        CopyBlock((byte*)aTarget + 28, (byte*)aSource + 28, 68u);
    }

    internal static void AssignConverterHolderBase(Plotting.ConverterHolder* aTarget, Plotting.ConverterHolder* aSource)
    {
        // These converters are split the same way, but their vector holds converter entries: the
        // vector is assigned first, then the 68 plain bytes are copied.
        AssignCapacityQuery((NativeStd.CapacityQuery*)((byte*)aTarget + 4), (NativeStd.CapacityQuery*)((byte*)aSource + 4));
        CopyBlock((byte*)aTarget + 28, (byte*)aSource + 28, 68u);
    }

    /// <summary>
    /// Resets the plot's layer holder to the given layer (the callers pass none).
    /// </summary>
    internal static void ReleaseCpdBase(Globals.CpdBase* aHolder, int aLayer) => ResetLayerIntfPointer((NativeStd.LayerIntfHolder*)aHolder, (gdi.LayerIntf_t*)aLayer);

    // The axis labeler lies 4 bytes into its axis; it keeps the tick interval at 28 and the
    // axis's minimum and maximum at 44 and 52.

    internal static void ApplyTickInterval(plt.AxisLabeler* aLabeler, double* aTickInterval) => *(double*)((byte*)aLabeler + 28) = *aTickInterval;

    /// <summary>
    /// Where a value lies along an axis of the given length: its share of the span from the
    /// minimum to the maximum. An axis whose span is empty places every value at its start.
    /// </summary>
    internal static float GetAxisPosition(plt.AxisLabeler* aLabeler, float aLength, double* aData)
    {
        // The labeler's minimum is at 44 and its maximum at 52.
        double lMinimum = *(double*)((byte*)aLabeler + 44);
        double lSpan = *(double*)((byte*)aLabeler + 52) - lMinimum;
        // An empty span would mean dividing by zero, so every value is placed at 0 instead.
        if (lSpan == 0.0)
        {
            return 0f;
        }
        // The result is the value's share of the span, scaled to the length. With minimum 100,
        // maximum 300, length 50 and value 150 it is (150 - 100) / 200 * 50 = 12.5. Values outside
        // the span are not clamped, so they land before 0 or past aLength.
        return (float)((*aData - lMinimum) / lSpan * aLength);
    }

    /// <summary>
    /// The decimal places the axis's labels need: as many as its tick interval (at 32 of the axis)
    /// has, at most 6.
    /// </summary>
    internal static int GetAxisDecimalPlaces(plt.CovHandle* aAxis)
    {
        // Taking the absolute value means the sign of the interval does not change how many places
        // it needs.
        double lInterval = System.Math.Abs(*(double*)((byte*)aAxis + 32));
        int lPlaces = 0;
        // A zero interval, or one that is not a number, skips the loop and gives 0 places;
        // otherwise at most 6 steps run.
        while (lPlaces < 6 && lInterval > 0.0)
        {
            // Multiplies the interval by 10 to the power lPlaces to test whether it is then a
            // whole number.
            double lScaled = lInterval * System.Math.Pow(10.0, lPlaces);
            // The interval counts as whole within a tolerance relative to its size, which absorbs
            // binary rounding. 0.25 gives 0.25, then 2.5, then 25, so it needs 2 places; 5 needs
            // 0; one third never becomes whole and stops at 6.
            if (System.Math.Abs(lScaled - System.Math.Round(lScaled)) < 1e-9 * System.Math.Max(1.0, lScaled))
            {
                break;
            }
            lPlaces++;
        }
        return lPlaces;
    }
}
