/*
 * Low-level helpers over raw native memory for profile plotting: bounds-checked cursors over
 * 36-byte series records, owning pointer slots for plot parameter objects, series vectors with
 * begin, end and capacity-end words, and plain field accessors and initializers. Every struct is
 * reached by byte offsets from its base pointer, so each offset here must match the native layout
 * of its type. Owning slots follow one pattern: Assign stores a pointer without deleting, Set
 * deletes the old object when it differs and then stores, and Release deletes whatever is stored
 * through the matching Delete function with flag 1. Series vectors are set up by a Reserve
 * function, which allocates a block and points begin and end at its start. They are emptied by a
 * ReleaseStorage function, which destroys the live range, frees the block and zeroes all three
 * words.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Moves the cursor forward one element. The cursor keeps its current element address at offset
    /// 4, and elements are 36 bytes apart, so a cursor at address 1000 moves to 1036.
    /// </summary>
    internal unsafe static NativeStd.PlotInfoIterator2* AdvanceSeriesCursor(NativeStd.PlotInfoIterator2* pIterator)
    {
        // A cursor not bound to a container is reported through _invalid_parameter_noinfo before
        // its container is looked up.
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((NativeStd._Iterator_base_aux*)pIterator)))
        {
            _invalid_parameter_noinfo();
        }
        // The owning container's end pointer is read from offset 16 of the container, and a cursor
        // already at or past that end is reported instead of being advanced. Both addresses are
        // compared as unsigned 32-bit values.
        if ((uint)*(int*)((byte*)pIterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)pIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)pIterator + 4) = *(int*)((byte*)pIterator + 4) + 36;
        return pIterator;
    }

    /// <summary>
    /// Negation of IsCursorEqual, so it runs the same checks on the left cursor and on both cursors
    /// sharing a base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCursorNotEqual(NativeStd.PlotInfoIterator2* pLeft, NativeStd.PlotInfoIterator2* pRight)
    {
        return !IsCursorEqual(pLeft, pRight);
    }

    /// <summary>
    /// Points the cursor at a given element of a data series vector. The position must lie between
    /// the vector's begin word (offset 12) and end word (offset 16), both inclusive, so the
    /// one-past-end position is accepted. A null vector or an out-of-range position is reported.
    /// </summary>
    internal unsafe static NativeStd.PlotInfoIterator2* SeekSeriesCursor(NativeStd.PlotInfoIterator2* pIterator, bc.ProfilePlotBase_t.DataSeriesInfo_t* pVectorPosition, NativeStd._Container_base_aux* pVectorBase)
    {
        // The cursor's base is cleared through ResetCursorHolder before it is bound to the new
        // vector.
        ResetCursorHolder((NativeStd.CursorHolder*)pIterator);
        // With begin 2000 and end 2072 (two 36-byte elements), positions 2000, 2036 and 2072 pass,
        // while 1964 or 2108 are reported.
        if (pVectorBase == null || (uint)*(int*)((byte*)pVectorBase + 12) > (uint)pVectorPosition || (uint)pVectorPosition > (uint)*(int*)((byte*)pVectorBase + 16))
        {
            _invalid_parameter_noinfo();
        }
        // Binding comes before the position write. The position lives at offset 4, right after the
        // base part that AdoptContainer fills.
        AdoptContainer((NativeStd._Iterator_base_aux*)pIterator, pVectorBase);
        *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((byte*)pIterator + 4) = pVectorPosition;
        return pIterator;
    }

    /// <summary>
    /// Compares two cursors by the element address at offset 4. An unbound left cursor, or two
    /// cursors whose bases differ per AreIteratorBasesEqual, is reported before the addresses are
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCursorEqual(NativeStd.PlotInfoIterator2* pLeft, NativeStd.PlotInfoIterator2* pRight)
    {
        if (!IsIteratorBound((NativeStd._Iterator_base_secure*)((NativeStd._Iterator_base_aux*)pLeft)) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)pLeft, (NativeStd._Iterator_base_aux*)pRight))
        {
            _invalid_parameter_noinfo();
        }

        // Only the position words are compared, so two separately made cursors that both hold
        // address 2036 in the same vector are equal.
        return *(int*)((byte*)pLeft + 4) == *(int*)((byte*)pRight + 4);
    }

    /// <summary>
    /// Resets the holder's embedded cursor base and returns the same pointer, so the call can be
    /// chained as SeekSeriesCursor does.
    /// </summary>
    internal unsafe static NativeStd.CursorHolder* ResetCursorHolder(NativeStd.CursorHolder* pIterator)
    {
        ResetCursorBase((NativeStd.CursorBase*)pIterator);
        return pIterator;
    }

    /// <summary>
    /// Forwards to ResetIteratorBase at the same address, because the iterator base starts at
    /// offset 0 of the cursor base.
    /// </summary>
    internal unsafe static NativeStd.CursorBase* ResetCursorBase(NativeStd.CursorBase* pIterator)
    {
        ResetIteratorBase((NativeStd.TreeIteratorBase*)((NativeStd._Iterator_base_aux*)pIterator));
        return pIterator;
    }

    /// <summary> Function to retrieve the alpha component from the color value.</summary>
    internal unsafe static byte GetColorAlpha(Gdiplus.Color* pColor)
    {
        // The color is one 32-bit word with alpha in the top byte. Shifting right by 24 keeps only
        // that byte, so 0x80FF0000 yields 0x80 (128).
        return (byte)((uint)*(int*)pColor >> 24);
    }

    /// <summary>
    /// Alias that gives the same result as GetColorAlpha.
    /// </summary>
    internal unsafe static byte ReadColorAlpha(Gdiplus.Color* pColor)
    {
        return GetColorAlpha(pColor);
    }

    /// <summary> Function to calculate the Euclidean distance between two point locations.</summary>
    /// <param name="aPointA"> Pointer to the 1st 2D location.</param>
    /// <param name="aPointB"> Pointer to the 2nd 2D location.</param>
    /// <returns> Euclidean distance between aPointA and aPointB.</returns>
    internal unsafe static double ComputePointDistance3(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        // Points store X at offset 0 and Y at offset 4 as floats. Each difference is taken in
        // double, narrowed back to float and made absolute.
        float deltaX = abs((float)((double)*(float*)aPointA - (double)*(float*)aPointB));
        float deltaY = abs((float)((double)*(float*)((byte*)aPointA + 4) - (double)*(float*)((byte*)aPointB + 4)));
        // The squares and their sum are taken in double. Example: (1,2) and (4,6) give deltas 3
        // and 4, squares 9 and 16, and sqrt(25) = 5.
        double squareX = (double)deltaX * (double)deltaX;
        double squareY = (double)deltaY * (double)deltaY;

        return sqrt(squareX + squareY);
    }

    /// <summary> Function to populate the values for the AreaPlotParam_t class. </summary>
    internal unsafe static Plotting.AreaPlotParam_t* InitAreaPlotParam(Plotting.AreaPlotParam_t* pAreaPlotParam, [MarshalAs(UnmanagedType.U1)] bool aCoverLowerArea, uint aPointRadius, gdi.Color_t* aDataPointColor, gdi.Color_t* aDataPointOutlineColor, gdi.Color_t* aDataLineColor1, gdi.Color_t* aDataLineColor2, gdi.Color_t* aAreaColor1, gdi.Color_t* aAreaColor2, gdi.Color_t* aGridLineColor, [MarshalAs(UnmanagedType.U1)] bool aShowGrid, [MarshalAs(UnmanagedType.U1)] bool aColorBackground, float aDataLineWidth)
    {
        *(bool*)pAreaPlotParam = aCoverLowerArea;
        *(int*)((byte*)pAreaPlotParam + 4) = (int)aPointRadius;
        // Layout written here: cover flag at 0 and point radius at 4, then four-byte colors at 8,
        // 12, 16 and 20 for point fill, point outline and the two line colors. The line width
        // float follows at 24, the area colors at 28 and 32, the grid color at 36, and the two
        // flags at 40 and 41. The line width is the last argument yet lands between the colors, so
        // argument order is no guide to field order.
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 8), aDataPointColor);
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 12), aDataPointOutlineColor);
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 16), aDataLineColor1);
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 20), aDataLineColor2);
        *(float*)((byte*)pAreaPlotParam + 24) = aDataLineWidth;
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 28), aAreaColor1);
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 32), aAreaColor2);
        CopyColor((gdi.Color_t*)((byte*)pAreaPlotParam + 36), aGridLineColor);
        *(bool*)((byte*)pAreaPlotParam + 40) = aShowGrid;
        *(bool*)((byte*)pAreaPlotParam + 41) = aColorBackground;
        return pAreaPlotParam;
    }

    /// <summary>
    /// Tears down a grid background by running the solid background teardown on the same address,
    /// so the grid parameter is handled through its solid background part at offset 0.
    /// </summary>
    internal unsafe static void DestroyGridBackgroundParam(Plotting.GridBackgroundParam_t* pGridBackgroundParam)
    {
        ResetSolidBackgroundCou((Plotting.SolidBackgroundParam_t*)pGridBackgroundParam);
    }

    internal unsafe static void ReleaseProfileLayerA(bc.ProfilePlotBase_t* pProfilePlotBase)
    {
    }

    internal unsafe static void ReleaseProfileLayerB(bc.ProfilePlotBase_t* pProfilePlotBase)
    {
    }

    internal unsafe static void ReleaseProfileLayerC(bc.ProfilePlotBase_t* pProfilePlotBase)
    {
    }

    internal unsafe static void ReleaseProfileLayerD(bc.ProfilePlotBase_t* pProfilePlotBase)
    {
    }

    /// <summary>
    /// Each Destroy*Holder function releases the object owned by a holder by treating the holder as
    /// its pointer slot, since the two share one address.
    /// </summary>
    internal unsafe static void DestroyGraphParamHolder(Globals.GraphParamHolder* pPointer)
    {
        ReleaseGraphParamPtr((NativeStd.GraphParamPtr*)pPointer);
    }

    internal unsafe static void DestroyLinearScaleHolder(Globals.LinearScaleHolder* pPointer)
    {
        ReleaseLinearScalePtr((NativeStd.LinearScalePtr*)pPointer);
    }

    internal unsafe static void DestroyGridBackgroundHolder(Globals.GridBackgroundHolder* pPointer)
    {
        ReleaseGridBackgroundPtr((NativeStd.GridBackgroundPtr*)pPointer);
    }

    internal unsafe static void DestroyElevationSelectorHolder(Globals.ElevationSelectorHolder* pPointer)
    {
        ReleaseElevationSelectorPtr((NativeStd.ElevationSelectorPtr*)pPointer);
    }

    /// <summary>
    /// Clears the four owning slots of a profile plot at offsets 212, 216, 220 and 224. Passing
    /// null to each Set function deletes any object held there, because a non-null stored pointer
    /// always differs from null, and leaves the slot null. A second call therefore deletes nothing.
    /// </summary>
    internal unsafe static void ResetProfileLayers(bc.ProfilePlotBase_t* pProfilePlotBase)
    {
        SetGraphParamHolder((Globals.GraphParamHolder*)((byte*)pProfilePlotBase + 212), null);
        SetLinearScaleHolder((Globals.LinearScaleHolder*)((byte*)pProfilePlotBase + 216), null);
        SetGridBackgroundHolder((Globals.GridBackgroundHolder*)((byte*)pProfilePlotBase + 220), null);
        SetElevationSelectorHolder((Globals.ElevationSelectorHolder*)((byte*)pProfilePlotBase + 224), null);
    }

    /// <summary>
    /// Zeroes the 32-bit counter word and returns the counter for chaining.
    /// </summary>
    internal unsafe static Globals.ColorCounter* ResetColorCounter(Globals.ColorCounter* pCounter)
    {
        *(int*)pCounter = 0;
        return pCounter;
    }

    /// <summary>
    /// Stores the color into the counter through AssignColorCounterValue and returns the counter.
    /// </summary>
    internal unsafe static Globals.ColorCounter* AssignColorCounter(Globals.ColorCounter* pCounter, gdi.Color_t* rhs)
    {
        AssignColorCounterValue(pCounter, rhs);
        return pCounter;
    }

    /// <summary>
    /// Stores aPtr without deleting anything held before. Whatever the slot pointed to is no longer
    /// reachable through it, so a previous owner must have been released elsewhere.
    /// </summary>
    internal unsafe static Globals.GraphParamHolder* AssignGraphParamHolder(Globals.GraphParamHolder* pPointer, Plotting.GraphParam_t* aPtr)
    {
        AssignGraphPtr((NativeStd.GraphParamPtr*)pPointer, aPtr);
        return pPointer;
    }

    /// <summary>
    /// Replace-and-delete form; SetGraphPtr decides whether the old object is deleted.
    /// </summary>
    internal unsafe static void SetGraphParamHolder(Globals.GraphParamHolder* pPointer, Plotting.GraphParam_t* aPtr)
    {
        SetGraphPtr((NativeStd.GraphParamPtr*)pPointer, aPtr);
    }

    /// <summary>
    /// Deletes the stored object with flag 1, which destroys it and frees its memory. The slot
    /// keeps the old pointer value, so the holder must not be used again after this.
    /// </summary>
    internal unsafe static void ReleaseGraphParamPtr(NativeStd.GraphParamPtr* pSmartPtr)
    {
        Plotting.GraphParam_t* current = *(Plotting.GraphParam_t**)pSmartPtr;
        if (current != null)
        {
            DeleteGraphParam(current, 1u);
        }
    }

    /// <summary>
    /// Raw store with the same rule as AssignGraphParamHolder: the old pointer is overwritten, not
    /// deleted.
    /// </summary>
    internal unsafe static Globals.LinearScaleHolder* AssignLinearScaleHolder(Globals.LinearScaleHolder* pPointer, Plotting.LinearScaleParam_t* aPtr)
    {
        AssignLinearScalePtr((NativeStd.LinearScalePtr*)pPointer, aPtr);
        return pPointer;
    }

    internal unsafe static void SetLinearScaleHolder(Globals.LinearScaleHolder* pPointer, Plotting.LinearScaleParam_t* aPtr)
    {
        SetLinearScalePtr((NativeStd.LinearScalePtr*)pPointer, aPtr);
    }

    /// <summary>
    /// A null slot deletes nothing. Otherwise the linear scale parameter is torn down and freed,
    /// and the slot keeps the old pointer value.
    /// </summary>
    internal unsafe static void ReleaseLinearScalePtr(NativeStd.LinearScalePtr* pSmartPtr)
    {
        Plotting.LinearScaleParam_t* current = *(Plotting.LinearScaleParam_t**)pSmartPtr;
        if (current != null)
        {
            DeleteLinearScaleParam(current, 1u);
        }
    }

    internal unsafe static Globals.GridBackgroundHolder* AssignGridBackgroundHolder(Globals.GridBackgroundHolder* pPointer, Plotting.GridBackgroundParam_t* aPtr)
    {
        AssignGridBackgroundPtr((NativeStd.GridBackgroundPtr*)pPointer, aPtr);
        return pPointer;
    }

    internal unsafe static void SetGridBackgroundHolder(Globals.GridBackgroundHolder* pPointer, Plotting.GridBackgroundParam_t* aPtr)
    {
        SetGridBackgroundPtr((NativeStd.GridBackgroundPtr*)pPointer, aPtr);
    }

    /// <summary>
    /// Same release rule as the other slots, applied to the grid background parameter.
    /// </summary>
    internal unsafe static void ReleaseGridBackgroundPtr(NativeStd.GridBackgroundPtr* pSmartPtr)
    {
        Plotting.GridBackgroundParam_t* current = *(Plotting.GridBackgroundParam_t**)pSmartPtr;
        if (current != null)
        {
            DeleteGridBackgroundParam(current, 1u);
        }
    }

    internal unsafe static Globals.ElevationSelectorHolder* AssignElevationSelectorHolder(Globals.ElevationSelectorHolder* pPointer, Plotting.ElevationProfileSelectorParam_t* aPtr)
    {
        AssignElevationPtr((NativeStd.ElevationSelectorPtr*)pPointer, aPtr);
        return pPointer;
    }

    internal unsafe static void SetElevationSelectorHolder(Globals.ElevationSelectorHolder* pPointer, Plotting.ElevationProfileSelectorParam_t* aPtr)
    {
        SetElevationPtr((NativeStd.ElevationSelectorPtr*)pPointer, aPtr);
    }

    /// <summary>
    /// Same release rule, applied to the elevation selector parameter.
    /// </summary>
    internal unsafe static void ReleaseElevationSelectorPtr(NativeStd.ElevationSelectorPtr* pSmartPtr)
    {
        Plotting.ElevationProfileSelectorParam_t* current = *(Plotting.ElevationProfileSelectorParam_t**)pSmartPtr;
        if (current != null)
        {
            DeleteElevationSelectorParam(current, 1u);
        }
    }

    internal unsafe static void SetAreaPlotHolder(Globals.AreaPlotHolder* pPointer, Plotting.AreaPlotParam_t* aPtr)
    {
        SetAreaPlotParam((NativeStd.AreaPlotPtr*)pPointer, aPtr);
    }

    /// <summary>
    /// Runs DestroyGraphParam, then frees the memory only when bit 0 of flags is set. Flag 0 tears
    /// an object down in place, and flag 1 also releases its storage. The pointer is returned
    /// either way, but after flag 1 it no longer refers to live memory.
    /// </summary>
    internal unsafe static void* DeleteGraphParam(Plotting.GraphParam_t* pParam, uint flags)
    {
        DestroyGraphParam(pParam);
        if ((flags & 1u) != 0u)
        {
            delete(pParam);
        }
        return pParam;
    }

    /// <summary>
    /// Same flag rule. Tearing down a linear scale parameter covers only its font description.
    /// </summary>
    internal unsafe static void* DeleteLinearScaleParam(Plotting.LinearScaleParam_t* pParam, uint flags)
    {
        DestroyLinearScaleFont(pParam);
        if ((flags & 1u) != 0u)
        {
            delete(pParam);
        }
        return pParam;
    }

    /// <summary>
    /// Same flag rule, with DestroyGridBackgroundParam as the teardown step.
    /// </summary>
    internal unsafe static void* DeleteGridBackgroundParam(Plotting.GridBackgroundParam_t* pParam, uint flags)
    {
        DestroyGridBackgroundParam(pParam);
        if ((flags & 1u) != 0u)
        {
            delete(pParam);
        }
        return pParam;
    }

    /// <summary>
    /// Same flag rule, with the selector base teardown as the first step.
    /// </summary>
    internal unsafe static void* DeleteElevationSelectorParam(Plotting.ElevationProfileSelectorParam_t* pParam, uint flags)
    {
        DestroyElevationSelectorBase(pParam);
        if ((flags & 1u) != 0u)
        {
            delete(pParam);
        }
        return pParam;
    }

    /// <summary>
    /// Releases the series core behind the holder, using the holder address as the core address.
    /// </summary>
    internal unsafe static void ReleaseYSeriesHolder(NativeStd.YSeriesHolder* pHolder)
    {
        ReleaseYSeriesCore((NativeStd.YSeriesCore*)pHolder);
    }

    internal unsafe static void ReleaseDataSeriesHolder(NativeStd.DataSeriesHolder* pHolder)
    {
        ReleaseDataSeriesCore((NativeStd.DataSeriesCore*)pHolder);
    }

    /// <summary>
    /// The font description sits at offset 20 of the linear scale parameter and is the only part
    /// torn down here.
    /// </summary>
    internal unsafe static void DestroyLinearScaleFont(Plotting.LinearScaleParam_t* pParam)
    {
        DestroyFontDescription((gdi.FontDescription_t*)((byte*)pParam + 20));
    }

    /// <summary>
    /// Resets the selector font description through the selector part at offset 0 of the elevation
    /// parameter.
    /// </summary>
    internal unsafe static void DestroyElevationSelectorBase(Plotting.ElevationProfileSelectorParam_t* pParam)
    {
        ResetSelectorFontDescription((Plotting.SelectorParam_t*)pParam);
    }

    /// <summary>
    /// Raw store with no deletion, returning the slot for chaining.
    /// </summary>
    internal unsafe static NativeStd.GraphParamPtr* AssignGraphPtr(NativeStd.GraphParamPtr* pSmartPtr, Plotting.GraphParam_t* aPtr)
    {
        *(Plotting.GraphParam_t**)pSmartPtr = aPtr;
        return pSmartPtr;
    }

    /// <summary> Stores the pointer value; the value stored before is deleted first if it differs. </summary>
    internal unsafe static void SetGraphPtr(NativeStd.GraphParamPtr* pSmartPtr, Plotting.GraphParam_t* aPtr)
    {
        // Deletion happens only when the stored pointer is non-null and differs from the new one.
        // Storing the same pointer again keeps the object alive, and an empty slot deletes
        // nothing. The store comes after the delete, so once this returns the slot never holds the
        // freed pointer.
        Plotting.GraphParam_t* current = *(Plotting.GraphParam_t**)pSmartPtr;
        if (aPtr != current && current != null)
        {
            DeleteGraphParam(current, 1u);
        }
        *(Plotting.GraphParam_t**)pSmartPtr = aPtr;
    }

    internal unsafe static NativeStd.LinearScalePtr* AssignLinearScalePtr(NativeStd.LinearScalePtr* pSmartPtr, Plotting.LinearScaleParam_t* aPtr)
    {
        *(Plotting.LinearScaleParam_t**)pSmartPtr = aPtr;
        return pSmartPtr;
    }

    /// <summary> Stores the pointer value; the value stored before is deleted first if it differs. </summary>
    internal unsafe static void SetLinearScalePtr(NativeStd.LinearScalePtr* pSmartPtr, Plotting.LinearScaleParam_t* aPtr)
    {
        // Same rule: for a slot holding object A, storing A keeps A, storing B deletes A, and
        // storing null deletes A and empties the slot.
        Plotting.LinearScaleParam_t* current = *(Plotting.LinearScaleParam_t**)pSmartPtr;
        if (aPtr != current && current != null)
        {
            DeleteLinearScaleParam(current, 1u);
        }
        *(Plotting.LinearScaleParam_t**)pSmartPtr = aPtr;
    }

    /// <summary>
    /// Reads the stored pointer without taking ownership; the holder still owns the object.
    /// </summary>
    internal unsafe static Plotting.GridBackgroundParam_t* GetGridBackgroundPtr(Globals.GridBackgroundHolder* pPointer)
    {
        return GetGridBackgroundValue((NativeStd.GridBackgroundPtr*)pPointer);
    }

    internal unsafe static NativeStd.GridBackgroundPtr* AssignGridBackgroundPtr(NativeStd.GridBackgroundPtr* pSmartPtr, Plotting.GridBackgroundParam_t* aPtr)
    {
        *(Plotting.GridBackgroundParam_t**)pSmartPtr = aPtr;
        return pSmartPtr;
    }

    /// <summary> Stores the pointer value; the value stored before is deleted first if it differs. </summary>
    internal unsafe static void SetGridBackgroundPtr(NativeStd.GridBackgroundPtr* pSmartPtr, Plotting.GridBackgroundParam_t* aPtr)
    {
        // Same replace rule as SetGraphPtr, applied to the grid background slot.
        Plotting.GridBackgroundParam_t* current = *(Plotting.GridBackgroundParam_t**)pSmartPtr;
        if (aPtr != current && current != null)
        {
            DeleteGridBackgroundParam(current, 1u);
        }
        *(Plotting.GridBackgroundParam_t**)pSmartPtr = aPtr;
    }

    internal unsafe static NativeStd.ElevationSelectorPtr* AssignElevationPtr(NativeStd.ElevationSelectorPtr* pSmartPtr, Plotting.ElevationProfileSelectorParam_t* aPtr)
    {
        *(Plotting.ElevationProfileSelectorParam_t**)pSmartPtr = aPtr;
        return pSmartPtr;
    }

    /// <summary> Stores the pointer value; the value stored before is deleted first if it differs. </summary>
    internal unsafe static void SetElevationPtr(NativeStd.ElevationSelectorPtr* pSmartPtr, Plotting.ElevationProfileSelectorParam_t* aPtr)
    {
        // Same replace rule, applied to the elevation selector slot.
        Plotting.ElevationProfileSelectorParam_t* current = *(Plotting.ElevationProfileSelectorParam_t**)pSmartPtr;
        if (aPtr != current && current != null)
        {
            DeleteElevationSelectorParam(current, 1u);
        }
        *(Plotting.ElevationProfileSelectorParam_t**)pSmartPtr = aPtr;
    }

    /// <summary>
    /// Sets up an empty Y series vector with room for _Capacity 36-byte elements. The vector keeps
    /// its allocator at offset 8 and its begin, end and capacity-end words at 12, 16 and 20. All
    /// three words are zeroed first, so a zero request returns false and leaves a valid empty
    /// vector.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveYSeries(NativeStd.YSeriesVector* pVector, uint _Capacity)
    {
        *(int*)((byte*)pVector + 12) = 0;
        *(int*)((byte*)pVector + 16) = 0;
        *(int*)((byte*)pVector + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        // A request above the allocator's maximum count raises the length error instead of
        // allocating.
        if (GetYSeriesCapacity(pVector) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            // After allocation, begin and end both point at the block start because no elements
            // are live yet. Capacity-end is the start plus 36 bytes per element: 4 elements
            // starting at 5000 give capacity-end 5144.
            bc.ProfilePlotBase_t.YSeriesInfo_t* first = AllocateYSeries((NativeStd.YSeriesAllocator*)((byte*)pVector + 8), _Capacity);
            *(bc.ProfilePlotBase_t.YSeriesInfo_t**)((byte*)pVector + 12) = first;
            *(bc.ProfilePlotBase_t.YSeriesInfo_t**)((byte*)pVector + 16) = first;
            *(byte**)((byte*)pVector + 20) = (byte*)first + (int)_Capacity * 36;
        }
        return true;
    }

    /// <summary>Destructs the data held within the YSeriesVector and resets the
    /// starting and ending address values of the memory block used to store the data.
    /// </summary>
    internal unsafe static void ReleaseYSeriesStorage(NativeStd.YSeriesVector* pVector)
    {
        // A zero begin word means no block is held, so only the zeroing below runs. This makes a
        // second call harmless.
        if (*(int*)((byte*)pVector + 12) != 0)
        {
            // Live elements in [begin, end) are destroyed before the block is freed. The count
            // handed to DeallocateYSeries is (capacity-end minus begin) / 36, for example (5144 -
            // 5000) / 36 = 4.
            DestroyYSeriesRange(pVector, *(bc.ProfilePlotBase_t.YSeriesInfo_t**)((byte*)pVector + 12), *(bc.ProfilePlotBase_t.YSeriesInfo_t**)((byte*)pVector + 16));
            DeallocateYSeries((NativeStd.YSeriesAllocator*)((byte*)pVector + 8), *(bc.ProfilePlotBase_t.YSeriesInfo_t**)((byte*)pVector + 12), (uint)((*(int*)((byte*)pVector + 20) - *(int*)((byte*)pVector + 12)) / 36));
        }
        *(int*)((byte*)pVector + 12) = 0;
        *(int*)((byte*)pVector + 16) = 0;
        *(int*)((byte*)pVector + 20) = 0;
    }

    internal unsafe static NativeStd.YSeriesAllocator* YSeriesAllocatorSelf(NativeStd.YSeriesAllocator* pAllocator)
    {
        return pAllocator;
    }

    /// <summary>
    /// Copying an allocator reads nothing from pOther and returns the target as it is.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeStd.YSeriesAllocator* YSeriesAllocatorCopy(NativeStd.YSeriesAllocator* pAllocator, NativeStd.YSeriesAllocator* pOther)
    {
        return pAllocator;
    }

    /// <summary>Initializes the DataSeriesVector with the requested capacity.</summary>
    /// <param name="pVector"> Pointer to an instance of the DataSeriesVector type vector.</param>
    /// <param name="_Capacity"> The requested capacity of the vector to be initialized.</param>
    /// <returns> If the requested capacity is zero, returns false. Else returns true.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveDataSeries(NativeStd.DataSeriesVector* pVector, uint _Capacity)
    {
        *(int*)((byte*)pVector + 12) = 0;
        *(int*)((byte*)pVector + 16) = 0;
        *(int*)((byte*)pVector + 20) = 0;
        // All three pointer words were zeroed just above, so returning false here still leaves an
        // empty vector that ReleaseDataSeriesStorage can handle.
        if (_Capacity == 0u)
        {
            return false;
        }

        // Layout and checks mirror ReserveYSeries. The limit comes from MaxDataSeriesCount through
        // the allocator at offset 8.
        if (GetDataSeriesCapacity(pVector) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            // Begin and end start equal, so the vector holds zero elements until elements are
            // constructed into it. Capacity-end lies _Capacity × 36 bytes past the start.
            bc.ProfilePlotBase_t.DataSeriesInfo_t* first = AllocateDataSeries((NativeStd.DataSeriesAllocator*)((byte*)pVector + 8), _Capacity);
            *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((byte*)pVector + 12) = first;
            *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((byte*)pVector + 16) = first;
            *(byte**)((byte*)pVector + 20) = (byte*)first + (int)_Capacity * 36;
        }
        return true;
    }

    /// <summary>Destructs the data held within the DataSeriesVector and resets the
    /// starting and ending address values of the memory block used to store the data.
    /// </summary>
    internal unsafe static void ReleaseDataSeriesStorage(NativeStd.DataSeriesVector* pVector)
    {
        // An unallocated vector (begin word 0) skips straight to zeroing.
        if (*(int*)((byte*)pVector + 12) != 0)
        {
            // Destruction of [begin, end) runs before the block is returned. The freed element
            // count is derived from capacity-end, not from end, so unused slots are included.
            DestroyDataSeriesRange(pVector, *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((byte*)pVector + 12), *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((byte*)pVector + 16));
            DeallocateDataSeries((NativeStd.DataSeriesAllocator*)((byte*)pVector + 8), *(bc.ProfilePlotBase_t.DataSeriesInfo_t**)((byte*)pVector + 12), (uint)((*(int*)((byte*)pVector + 20) - *(int*)((byte*)pVector + 12)) / 36));
        }
        *(int*)((byte*)pVector + 12) = 0;
        *(int*)((byte*)pVector + 16) = 0;
        *(int*)((byte*)pVector + 20) = 0;
    }

    internal unsafe static NativeStd.DataSeriesAllocator* DataAllocatorSelf(NativeStd.DataSeriesAllocator* pAllocator)
    {
        return pAllocator;
    }

    [SpecialName]
    internal unsafe static NativeStd.DataSeriesAllocator* DataAllocatorCopy(NativeStd.DataSeriesAllocator* pAllocator, NativeStd.DataSeriesAllocator* pOther)
    {
        return pAllocator;
    }

    /// <summary>
    /// Replaces the owned area plot parameter. When the new pointer differs, the stored one goes
    /// straight to delete with no separate teardown call, unlike the other parameter slots.
    /// </summary>
    internal unsafe static void SetAreaPlotParam(NativeStd.AreaPlotPtr* pPointer, Plotting.AreaPlotParam_t* aPlotParam)
    {
        if (aPlotParam != *(Plotting.AreaPlotParam_t**)pPointer)
        {
            delete(*(Plotting.AreaPlotParam_t**)pPointer);
        }
        *(Plotting.AreaPlotParam_t**)pPointer = aPlotParam;
    }

    /// <summary>
    /// Plain read of the slot; ownership is not transferred.
    /// </summary>
    internal unsafe static Plotting.GridBackgroundParam_t* GetGridBackgroundValue(NativeStd.GridBackgroundPtr* pPointer)
    {
        return *(Plotting.GridBackgroundParam_t**)pPointer;
    }

    /// <summary>
    /// The capacity limit comes from the allocator embedded at offset 8, not from the size of the
    /// current block.
    /// </summary>
    internal unsafe static uint GetYSeriesCapacity(NativeStd.YSeriesVector* pVector)
    {
        return MaxYSeriesCount((NativeStd.YSeriesAllocator*)((byte*)pVector + 8));
    }

    /// <summary>
    /// Destroys the elements in [_First, _Last) using the vector's allocator; the block itself is
    /// not freed here.
    /// </summary>
    internal unsafe static void DestroyYSeriesRange(NativeStd.YSeriesVector* pVector, bc.ProfilePlotBase_t.YSeriesInfo_t* _First, bc.ProfilePlotBase_t.YSeriesInfo_t* _Last)
    {
        DestroyYSeriesElementRange(_First, _Last, (NativeStd.YSeriesAllocator*)((byte*)pVector + 8));
    }

    internal unsafe static void DeallocateYSeries(NativeStd.YSeriesAllocator* pAllocator, bc.ProfilePlotBase_t.YSeriesInfo_t* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Requests a block of _Count elements from AllocateYSeriesBlock, passing null as the second
    /// argument.
    /// </summary>
    internal unsafe static bc.ProfilePlotBase_t.YSeriesInfo_t* AllocateYSeries(NativeStd.YSeriesAllocator* pAllocator, uint _Count)
    {
        return AllocateYSeriesBlock(_Count, null);
    }

    internal unsafe static uint GetDataSeriesCapacity(NativeStd.DataSeriesVector* pVector)
    {
        return MaxDataSeriesCount((NativeStd.DataSeriesAllocator*)((byte*)pVector + 8));
    }

    /// <summary>
    /// Destroys the data series elements in [_First, _Last) without freeing their block.
    /// </summary>
    internal unsafe static void DestroyDataSeriesRange(NativeStd.DataSeriesVector* pVector, bc.ProfilePlotBase_t.DataSeriesInfo_t* _First, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Last)
    {
        DestroyDataSeriesElementRange(_First, _Last, (NativeStd.DataSeriesAllocator*)((byte*)pVector + 8));
    }

    internal unsafe static void DeallocateDataSeries(NativeStd.DataSeriesAllocator* pAllocator, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>Function to allocate the data series memory block.</summary>
    /// <param name="_Count"> The number of elements to allocate.</param>
    internal unsafe static bc.ProfilePlotBase_t.DataSeriesInfo_t* AllocateDataSeries(NativeStd.DataSeriesAllocator* pAllocator, uint _Count)
    {
        return AllocateDataSeriesBlock(_Count, null);
    }

    /// <summary>Returns the maximum number of elements that can be allocated.</summary>
    internal unsafe static uint MaxYSeriesCount(NativeStd.YSeriesAllocator* pAllocator)
    {
        // The fixed count 119304647 is returned. ReserveYSeries raises a length error for any
        // larger request, such as 119304648.
        uint maxCount = 119304647u;
        uint result;
        if (maxCount <= 0)
        {
            result = 1u;
        }
        else
        {
            result = maxCount;
        }

        return result;
    }

    /// <summary>Returns the maximum number of elements that can be allocated.</summary>
    internal unsafe static uint MaxDataSeriesCount(NativeStd.DataSeriesAllocator* pAllocator)
    {
        // Same fixed count as MaxYSeriesCount, used as the limit by ReserveDataSeries.
        uint maxCount = 119304647u;
        uint result;
        if (maxCount <= 0)
        {
            result = 1u;
        }
        else
        {
            result = maxCount;
        }

        return result;
    }

    internal unsafe static NativeStd.AllocatorHolder* BindYSeriesAllocator(NativeStd.AllocatorHolder* pHolder, NativeStd.YSeriesAllocator* pAllocator)
    {
        return pHolder;
    }

    internal unsafe static NativeStd.AllocatorHolder* BindDataSeriesAllocator(NativeStd.AllocatorHolder* pHolder, NativeStd.DataSeriesAllocator* pAllocator)
    {
        return pHolder;
    }

    /// <summary>
    /// Returns a default tag whose type matches the last parameter of DestroyYSeriesElements.
    /// </summary>
    internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag YSeriesIteratorTag(bc.ProfilePlotBase_t.YSeriesInfo_t** __unnamed000, bc.ProfilePlotBase_t.YSeriesInfo_t** __unnamed001)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Walks [_First, _Last) in 36-byte steps and destroys each element in place. An empty range
    /// (_First == _Last) does nothing. _Last must be reachable from _First in whole 36-byte steps,
    /// or the loop never meets it.
    /// </summary>
    internal unsafe static void DestroyYSeriesElements(bc.ProfilePlotBase_t.YSeriesInfo_t* _First, bc.ProfilePlotBase_t.YSeriesInfo_t* _Last, NativeStd.YSeriesAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            DestroyYSeriesElement(_Al, _First);
            _First = (bc.ProfilePlotBase_t.YSeriesInfo_t*)((byte*)_First + 36);
        }
    }

    internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag DataSeriesIteratorTag(bc.ProfilePlotBase_t.DataSeriesInfo_t** __unnamed000, bc.ProfilePlotBase_t.DataSeriesInfo_t** __unnamed001)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same 36-byte walk for data series elements. Two elements starting at 3000 are destroyed at
    /// 3000 and 3036, and the loop stops at 3072.
    /// </summary>
    internal unsafe static void DestroyDataSeriesElements(bc.ProfilePlotBase_t.DataSeriesInfo_t* _First, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Last, NativeStd.DataSeriesAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            DestroyDataSeriesElement(_Al, _First);
            _First = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)((byte*)_First + 36);
        }
    }

    /// <summary>
    /// Destroys one element without freeing it. The allocator is passed in, and the work is done by
    /// DestroyYSeriesItem.
    /// </summary>
    internal unsafe static void DestroyYSeriesElement(NativeStd.YSeriesAllocator* pAllocator, bc.ProfilePlotBase_t.YSeriesInfo_t* _Ptr)
    {
        DestroyYSeriesItem(_Ptr);
    }

    internal unsafe static void DestroyDataSeriesElement(NativeStd.DataSeriesAllocator* pAllocator, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Ptr)
    {
        DestroyDataSeriesItem(_Ptr);
    }

    /// <summary>
    /// Flag 0 clears the label but leaves the memory, which belongs to the vector's block and is
    /// freed only as a whole.
    /// </summary>
    internal unsafe static void DestroyYSeriesItem(bc.ProfilePlotBase_t.YSeriesInfo_t* _Ptr)
    {
        ReleaseYSeriesItem(_Ptr, 0u);
    }

    internal unsafe static void DestroyDataSeriesItem(bc.ProfilePlotBase_t.DataSeriesInfo_t* _Ptr)
    {
        ReleaseDataSeriesItem(_Ptr, 0u);
    }

    /// <summary>
    /// Clears the element's label string, then frees the element itself only when bit 0 of __Flags
    /// is set.
    /// </summary>
    internal unsafe static void* ReleaseYSeriesItem(bc.ProfilePlotBase_t.YSeriesInfo_t* __Ptr, uint __Flags)
    {
        ClearYSeriesLabel(__Ptr);
        if ((__Flags & 1u) != 0u)
        {
            delete(__Ptr);
        }
        return __Ptr;
    }

    internal unsafe static void* ReleaseDataSeriesItem(bc.ProfilePlotBase_t.DataSeriesInfo_t* __Ptr, uint __Flags)
    {
        ClearDataSeriesLabel(__Ptr);
        if ((__Flags & 1u) != 0u)
        {
            delete(__Ptr);
        }
        return __Ptr;
    }

    /// <summary>
    /// The label string sits at offset 4 of a Y series element, while in a data series element it
    /// starts at offset 0.
    /// </summary>
    internal unsafe static void ClearYSeriesLabel(bc.ProfilePlotBase_t.YSeriesInfo_t* __Ptr)
    {
        TidyNativeString((NativeStd.NativeString*)((byte*)__Ptr + 4));
    }

    internal unsafe static void ClearDataSeriesLabel(bc.ProfilePlotBase_t.DataSeriesInfo_t* __Ptr)
    {
        TidyNativeString((NativeStd.NativeString*)__Ptr);
    }

    /// <summary>
    /// Copies the 32-bit color word and returns the target for chaining.
    /// </summary>
    internal unsafe static gdi.Color_t* AssignColorValue(gdi.Color_t* pColor, gdi.Color_t* rhs)
    {
        *(int*)pColor = *(int*)rhs;
        return pColor;
    }

    /// <summary>Copies the size parameter of a dynamic image list item</summary>
    internal unsafe static gdi.Size_t* AssignSizeFromImageItem(gdi.DynamicImageListItem_t* pImageList, gdi.Size_t* pSize)
    {
        // The size is read from offset 16 of the image list item and written into pSize. The
        // returned pointer is pSize, not the item.
        AssignSize(pSize, (gdi.Size_t*)((byte*)pImageList + 16));
        return pSize;
    }

    internal unsafe static void RenderPlotIntf(Plotting.PlotIntf_t* pPlot, gdi.RenderIntf_t* pRenderIntf, gdi.Rect_t* r)
    {
    }

    internal unsafe static void RenderPlotIntfRect(Plotting.PlotIntf_t* pPlot, gdi.Rect_t* r, gdi.RenderIntf_t* pRenderIntf)
    {
    }

    /// <summary>Constructor for TickMark</summary>
    internal unsafe static Plotting.TickMark_t* InitTickMark(Plotting.TickMark_t* pTickMark, double* aValue, float aSize)
    {
        *(double*)pTickMark = *aValue;
        *(float*)((byte*)pTickMark + 8) = aSize;
        // A tick mark holds its value as a double at offset 0 and its size as a float at offset 8.
        // GetTickMarkValue and GetTickMarkSize read these same offsets.
        return pTickMark;
    }

    internal unsafe static void DisposeTickMark(Plotting.TickMark_t* pTickMark)
    {
    }

    /// <summary>
    /// Returns the address of the stored value, so writes through it change the tick mark itself.
    /// </summary>
    internal unsafe static double* GetTickMarkValue(Plotting.TickMark_t* pTickMark)
    {
        return (double*)pTickMark;
    }

    /// <summary>Retrieves the tick mark size</summary>
    internal unsafe static float GetTickMarkSize(Plotting.TickMark_t* pTickMark)
    {
        return *(float*)((byte*)pTickMark + 8);
    }

    /// <summary>Constructor for the SymbolOverlayParam_t class</summary>
    internal unsafe static Plotting.SymbolOverlayParam_t* InitSymbolOverlay(Plotting.SymbolOverlayParam_t* pSymbolOverlayParam, gdi.DynamicImageList_t* aImageList, uint aPenWidth, gdi.Color_t* aPenColor, gdi.Color_t* aBrushColor, byte aBrushAlpha, [MarshalAs(UnmanagedType.U1)] bool aDrawEndSymbolsInside)
    {
        *(gdi.DynamicImageList_t**)pSymbolOverlayParam = aImageList;
        *((byte*)pSymbolOverlayParam + 4) = aBrushAlpha;
        // Layout: image list pointer at 0, brush alpha byte at 4, brush color at 8, pen color at
        // 12, pen width at 16 and the inside flag at 20. The brush color is stored before the pen
        // color, although the arguments list the pen color first.
        CopyColor((gdi.Color_t*)((byte*)pSymbolOverlayParam + 8), aBrushColor);
        CopyColor((gdi.Color_t*)((byte*)pSymbolOverlayParam + 12), aPenColor);
        *(int*)((byte*)pSymbolOverlayParam + 16) = (int)aPenWidth;
        *(bool*)((byte*)pSymbolOverlayParam + 20) = aDrawEndSymbolsInside;
        return pSymbolOverlayParam;
    }

    /// <summary>
    /// The converter value is the double at offset 8.
    /// </summary>
    internal unsafe static double GetConverterValue(Plotting.ConverterBaseType_t* pConverterBase)
    {
        return *(double*)((byte*)pConverterBase + 8);
    }

    /// <summary>
    /// Orders converters by that double with a plain less-than, so a NaN value compares false in
    /// both directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ConverterLessThan(Plotting.ConverterBaseType_t* pConverterBase, Plotting.ConverterBaseType_t* pRhs)
    {
        return *(double*)((byte*)pConverterBase + 8) < *(double*)((byte*)pRhs + 8);
    }

    /// <summary>
    /// The symbol key is the 32-bit integer at offset 16.
    /// </summary>
    internal unsafe static int GetConverterSymbolKey(Plotting.ConverterSymbolType_t* pConverterSymbolType)
    {
        return *(int*)((byte*)pConverterSymbolType + 16);
    }

    /// <summary>
    /// Copies the face name string into offset 0 and the point size float into offset 28. No other
    /// field of the target is written here.
    /// </summary>
    internal unsafe static gdi.FontDescription_t* AssignFontDescription(gdi.FontDescription_t* pFontDescription, gdi.FontDescription_t* pOther)
    {
        CopyNativeStringValue((NativeStd.NativeString*)pFontDescription, GetFontFaceName(pOther));
        *(float*)((byte*)pFontDescription + 28) = GetPointSize(pOther);
        return pFontDescription;
    }

    /// <summary>
    /// Same computation as ComputePointDistance3: (0,0) and (3,4) give 5.
    /// </summary>
    internal unsafe static double ComputePointDistanceCopy(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        float deltaX = abs((float)((double)*(float*)aPointA - (double)*(float*)aPointB));
        float deltaY = abs((float)((double)*(float*)((byte*)aPointA + 4) - (double)*(float*)((byte*)aPointB + 4)));
        double squareX = (double)deltaX * (double)deltaX;
        double squareY = (double)deltaY * (double)deltaY;

        return sqrt(squareX + squareY);
    }

    internal unsafe static void RenderMultiAreaGraph(Plotting.MultiAreaGraph_t* pGraph, gdi.Rect_t* pRegion, gdi.RenderIntf_t* pRenderInterface)
    {
    }

    /// <summary>
    /// Releases the core behind the handle, using the handle address as the core address.
    /// </summary>
    internal unsafe static void ReleaseCowHolder(Globals.CowHandle* pHandle)
    {
        ReleaseCowCore((NativeStd.CowCore*)pHandle);
    }

    internal unsafe static void ReleaseProjectorHolder(Globals.ProjectorHolder* pHolder)
    {
        ReleaseCoxCore((NativeStd.CoxCore*)pHolder);
    }

    /// <summary>
    /// Returns the address of the color at offset 32, the last four bytes of the 36-byte data
    /// series record. Writing through it changes the record.
    /// </summary>
    internal unsafe static gdi.Color_t* GetDataSeriesColor2(bc.ProfilePlotBase_t.DataSeriesInfo_t* pDataSeriesInfo)
    {
        return (gdi.Color_t*)((byte*)pDataSeriesInfo + 32);
    }

    /// <summary>Constructor for DepthPoint_t</summary>
    internal unsafe static bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* InitDepthPoint(bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* pDepthPoint, Globals.CoordinateSlot* pDepth)
    {
        *(double*)pDepthPoint = 0.0;
        // The byte at offset 8 flags a missing depth: it is 1 when the source has no double value
        // and 0 when it has one. The value at offset 0 is zeroed first, so a missing depth reads
        // as 0.0 with the flag set.
        sbyte noValue;
        if (!HasDoubleValue((Globals.DepthSource*)pDepth))
        {
            noValue = 1;
        }
        else
        {
            noValue = 0;
        }

        *(sbyte*)((byte*)pDepthPoint + 8) = noValue;
        // The depth is copied only when present. A source holding 12.5 leaves the point with value
        // 12.5 and flag 0.
        if (HasDoubleValue((Globals.DepthSource*)pDepth))
        {
            *(double*)pDepthPoint = *GetDoubleValue((Globals.DepthSource*)pDepth);
        }
        return pDepthPoint;
    }

    /// <summary>
    /// The series value is the double at the start of the series.
    /// </summary>
    internal unsafe static double* GetRouteSeriesValue(bc.ProfileRoutePlot_t.RouteProfileSeries_t* pRouteProfileSeries)
    {
        return (double*)pRouteProfileSeries;
    }

    /// <summary>
    /// The route series holds four converters at offsets 112, 224, 344 and 456. The first two are
    /// ConverterA, the last two ConverterB.
    /// </summary>
    internal unsafe static Plotting.ConverterA* GetRouteSeriesConverterA(bc.ProfileRoutePlot_t.RouteProfileSeries_t* pRouteProfileSeries)
    {
        return (Plotting.ConverterA*)((byte*)pRouteProfileSeries + 112);
    }

    internal unsafe static Plotting.ConverterA* GetRouteSeriesConverterB(bc.ProfileRoutePlot_t.RouteProfileSeries_t* pRouteProfileSeries)
    {
        return (Plotting.ConverterA*)((byte*)pRouteProfileSeries + 224);
    }

    internal unsafe static Plotting.ConverterB* GetRouteSeriesConverterC(bc.ProfileRoutePlot_t.RouteProfileSeries_t* pRouteProfileSeries)
    {
        return (Plotting.ConverterB*)((byte*)pRouteProfileSeries + 344);
    }

    internal unsafe static Plotting.ConverterB* GetRouteSeriesConverterD(bc.ProfileRoutePlot_t.RouteProfileSeries_t* pRouteProfileSeries)
    {
        return (Plotting.ConverterB*)((byte*)pRouteProfileSeries + 456);
    }

    /// <summary>
    /// Releases the area plot slot that shares the holder's address.
    /// </summary>
    internal unsafe static void ReleaseAreaPlotHolder(Globals.AreaPlotHolder* pHolder)
    {
        ReleaseAreaPlotPtr((NativeStd.AreaPlotPtr*)pHolder);
    }

    internal unsafe static void ReleaseDfbHolder(Globals.DfbHolder* pHolder)
    {
        ReleaseDfbCore((NativeStd.DfbCore*)pHolder);
    }

    /// <summary>
    /// Copies a converter in three parts: the holder part through AssignConverterHolderBase, the
    /// interface part at offset 96 through AssignConverterIntf, and the two integer words at 100
    /// and 104 directly.
    /// </summary>
    internal unsafe static Plotting.ConverterA* AssignConverterA(Plotting.ConverterA* pConverter, Plotting.ConverterA* rhs)
    {
        AssignConverterHolderBase((Plotting.ConverterHolder*)pConverter, (Plotting.ConverterHolder*)rhs);
        Plotting.ConverterA* source;
        // The interface source is taken at offset 96 of rhs, or is null when rhs is null.
        if (rhs != null)
        {
            source = (Plotting.ConverterA*)((byte*)rhs + 96);
        }
        else
        {
            source = null;
        }
        AssignConverterIntf((Plotting.ConverterIntf_t*)((byte*)pConverter + 96), (Plotting.ConverterIntf_t*)source);
        *(int*)((byte*)pConverter + 100) = *(int*)((byte*)rhs + 100);
        *(int*)((byte*)pConverter + 104) = *(int*)((byte*)rhs + 104);
        return pConverter;
    }

    /// <summary>
    /// Same three-part copy as AssignConverterA, with the base part copied through
    /// AssignConverterCore.
    /// </summary>
    internal unsafe static Plotting.ConverterB* AssignConverterB(Plotting.ConverterB* pConverter, Plotting.ConverterB* rhs)
    {
        AssignConverterCore((Plotting.ConverterBCore*)pConverter, (Plotting.ConverterBCore*)rhs);
        Plotting.ConverterB* source;
        if (rhs != null)
        {
            source = (Plotting.ConverterB*)((byte*)rhs + 96);
        }
        else
        {
            source = null;
        }
        AssignConverterIntf((Plotting.ConverterIntf_t*)((byte*)pConverter + 96), (Plotting.ConverterIntf_t*)source);
        *(int*)((byte*)pConverter + 100) = *(int*)((byte*)rhs + 100);
        *(int*)((byte*)pConverter + 104) = *(int*)((byte*)rhs + 104);
        return pConverter;
    }

    internal unsafe static Plotting.ConverterIntf_t* AssignConverterIntf(Plotting.ConverterIntf_t* pConverterIntf, Plotting.ConverterIntf_t* rhs)
    {
        return pConverterIntf;
    }

    internal unsafe static Plotting.Cpg* AssignCpgValue(Plotting.Cpg* pValue, Plotting.Cpg* rhs)
    {
        return pValue;
    }

    internal unsafe static Plotting.CztPlot* AssignCztValue(Plotting.CztPlot* pValue, Plotting.CztPlot* rhs)
    {
        return pValue;
    }

    /// <summary>
    /// Returns the address of the double held by the core at the holder's address.
    /// </summary>
    internal unsafe static double* GetStandardUnitPtr(NativeStd.StandardUnitHolder* pHolder)
    {
        return GetDoublePointer((NativeStd.StandardUnitCore*)pHolder);
    }

    /// <summary>
    /// Zeroes the counter word and returns the counter.
    /// </summary>
    internal unsafe static Globals.CoyCounter* ResetCoyCounter(Globals.CoyCounter* pCounter)
    {
        *(int*)pCounter = 0;
        return pCounter;
    }

    /// <summary>
    /// Replaces the scale interface through the core at the holder's address.
    /// </summary>
    internal unsafe static void SetScaleIntf(Globals.ScaleHolder* pHolder, Plotting.ScaleIntf_t* aPtr)
    {
        SetCozCore((NativeStd.CozCore*)pHolder, aPtr);
    }

    /// <summary>
    /// Stores the projector pointer through AssignCoxCore and returns the holder for chaining.
    /// </summary>
    internal unsafe static Globals.ProjectorHolder* AssignProjector(Globals.ProjectorHolder* pHolder, Plotting.ProjectorIntf_t* aPtr)
    {
        AssignCoxCore((NativeStd.CoxCore*)pHolder, aPtr);
        return pHolder;
    }

    /// <summary>
    /// Replace form for the projector slot, as opposed to the plain store in AssignProjector.
    /// </summary>
    internal unsafe static void SetProjector(Globals.ProjectorHolder* pHolder, Plotting.ProjectorIntf_t* aPtr)
    {
        SetCoxCore((NativeStd.CoxCore*)pHolder, aPtr);
    }

    internal unsafe static void SetBackgroundIntf(Globals.BackgroundHandle* pHandle, Plotting.BackgroundIntf_t* aPtr)
    {
        SetBackgroundHolder((NativeStd.BackgroundHolder*)pHandle, aPtr);
    }

    /// <summary>
    /// The plot carries two rectangles, at offsets 68 and 100. Their addresses are returned, so
    /// callers can update them in place.
    /// </summary>
    internal unsafe static gdi.Rect_t* GetCpdRectA(Plotting.CpdPlot* pPlot)
    {
        return (gdi.Rect_t*)((byte*)pPlot + 68);
    }

    internal unsafe static gdi.Rect_t* GetCpdRectB(Plotting.CpdPlot* pPlot)
    {
        return (gdi.Rect_t*)((byte*)pPlot + 100);
    }

    /// <summary>
    /// Runs ReleaseCpdBase on the part at offset 64 of the plot, with 0 as its second argument.
    /// </summary>
    internal unsafe static void ResetCpdBase(Plotting.CpdPlot* pPlot)
    {
        ReleaseCpdBase((Globals.CpdBase*)((byte*)pPlot + 64), 0);
    }

    internal unsafe static void RenderCpd(Plotting.CpdPlot* pPlot, gdi.RenderIntf_t* r)
    {
    }

    /// <summary>
    /// Assign stores, Get reads and Set replaces, all through the core at the handle's address.
    /// </summary>
    internal unsafe static Globals.CowHandle* AssignCovPtr(Globals.CowHandle* pHandle, Plotting.CovHandle* aPtr)
    {
        AssignCowCore((NativeStd.CowCore*)pHandle, aPtr);
        return pHandle;
    }

    internal unsafe static Plotting.CovHandle* GetCovPtr(Globals.CowHandle* pHandle)
    {
        return GetCowCore((NativeStd.CowCore*)pHandle);
    }

    internal unsafe static void SetCovPtr(Globals.CowHandle* pHandle, Plotting.CovHandle* aPtr)
    {
        SetCowCore((NativeStd.CowCore*)pHandle, aPtr);
    }

    internal unsafe static void DisposeCpf(Plotting.CpfPlot* pPlot)
    {
    }

    internal unsafe static void ResizeCpf(Plotting.CpfPlot* pPlot, gdi.Size_t* aSize)
    {
    }

    /// <summary>
    /// Returns *aStandardUnit unchanged, so an input of 0.5 yields 0.5 whatever the converter
    /// holds.
    /// </summary>
    internal unsafe static double GetStandardUnit(Plotting.ConverterHolder* pConverterBase, double* aStandardUnit)
    {
        return *aStandardUnit;
    }

    /// <summary>
    /// Returns *aMajorMinor unchanged; the converter holds no part in the result.
    /// </summary>
    internal unsafe static double GetMajorMinor(Plotting.ConverterHolder* pConverterBase, double* aMajorMinor)
    {
        return *aMajorMinor;
    }

    /// <summary>
    /// Assigns from aIterator into the capacity query at offset 4 of the converter. It returns
    /// aIterator, not the converter.
    /// </summary>
    internal unsafe static NativeStd.ConverterIterator* AssignCpi(Plotting.ConverterHolder* pConverterBase, NativeStd.ConverterIterator* aIterator)
    {
        AssignCapacityQuery((NativeStd.CapacityQuery*)((byte*)pConverterBase + 4), (NativeStd.CapacityQuery*)aIterator);
        return aIterator;
    }
}
