/*
 * Native-memory helpers behind the map's properties display. They copy and resize raw vectors of
 * depth points and track-profile series by byte offset, walk and tear down circular doubly linked
 * lists of native strings, and keep managed provider objects reachable from native structs through
 * GCHandles. Each Forward* method is a native-to-managed hop: it reads the GCHandle stored in a
 * bridge struct, resolves the managed provider and passes its arguments on unchanged. Layouts are
 * hard-coded with 4-byte pointer slots and fixed element sizes (16 bytes per depth point, 592 per
 * series), so any change to a native struct must be mirrored in these offsets.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

using DepthPoint_t = bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t;
using PlotInfo_t = plt.TrackPlotData.PlotInfo_t;
using TrackProfileSeries_t = bc.ProfileTrackPlot_t.TrackProfileSeries_t;
using _Node = NativeStd.ListBase._Node;

internal partial class Module1
{
    /// <summary>
    /// Implemented in native code; SuppressUnmanagedCodeSecurity skips the runtime's security stack
    /// walk on each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyNativeString(NativeStd.NativeString* p0);



    /// <summary>
    /// Native C fabs: returns the absolute value of a double.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double fabs(double p0);

    /// <summary>
    /// Member-wise assignment of one track-profile series into another existing one: the leading
    /// double, three value buffers, three converters, a marker block and four handle slots are each
    /// assigned with their own helper, then two flag bytes are copied. Returns the destination so
    /// calls can chain like an assignment operator.
    /// </summary>
    internal static unsafe TrackProfileSeries_t* CopyTrackProfileSeries(TrackProfileSeries_t* a, TrackProfileSeries_t* b)
    {
        *(double*)a = *(double*)b;
        // Each helper receives the matching field of both structs, so an offset change here must
        // be made for a and b together.
        AssignCuqBuffer((NativeStd.ValueBuffer*)((byte*)a + 8), (NativeStd.ValueBuffer*)((byte*)b + 8));
        AssignDepthPointBuffer((NativeStd.DepthPointVector*)((byte*)a + 32), (NativeStd.DepthPointVector*)((byte*)b + 32));
        AssignDepthPointBuffer((NativeStd.DepthPointVector*)((byte*)a + 56), (NativeStd.DepthPointVector*)((byte*)b + 56));
        AssignDepthPointBuffer((NativeStd.DepthPointVector*)((byte*)a + 80), (NativeStd.DepthPointVector*)((byte*)b + 80));
        AssignConverterA((plt.ConverterA*)((byte*)a + 104), (plt.ConverterA*)((byte*)b + 104));
        AssignConverterA((plt.ConverterA*)((byte*)a + 216), (plt.ConverterA*)((byte*)b + 216));
        CopySeriesData((plt.PlotMarker*)((byte*)a + 328), (plt.PlotMarker*)((byte*)b + 328));
        AssignConverterA((plt.ConverterA*)((byte*)a + 456), (plt.ConverterA*)((byte*)b + 456));
        // The four handle slots sit 4 bytes apart (568, 572, 576, 580).
        AssignHandleB((Globals.HandleHolder*)((byte*)a + 568), (Globals.HandleHolder*)((byte*)b + 568));
        AssignHandleB((Globals.HandleHolder*)((byte*)a + 572), (Globals.HandleHolder*)((byte*)b + 572));
        AssignHandleB((Globals.HandleHolder*)((byte*)a + 576), (Globals.HandleHolder*)((byte*)b + 576));
        AssignHandleB((Globals.HandleHolder*)((byte*)a + 580), (Globals.HandleHolder*)((byte*)b + 580));
        *(byte*)((byte*)a + 584) = *(byte*)((byte*)b + 584);
        *(byte*)((byte*)a + 585) = *(byte*)((byte*)b + 585);
        // The destination is returned after all fields are copied; MoveTrackProfilesBackward
        // relies on this to fill a slot in place.
        return a;
    }

    /// <summary>
    /// Vector assignment for 16-byte depth points, with first at +12, last at +16, end of storage
    /// at +20 and the allocator at +8. It picks the cheapest path by comparing the source size with
    /// the destination's size and capacity, and reuses existing storage whenever it fits.
    /// </summary>
    internal static unsafe NativeStd.DepthPointVector* AssignDepthPointBuffer(NativeStd.DepthPointVector* a, NativeStd.DepthPointVector* _Right)
    {
        // Self-assignment leaves the vector unchanged.
        if (a != _Right)
        {
            // An empty source just clears the destination; its storage is kept.
            if (SizeOf((NativeStd.DepthVector*)_Right) == 0u)
            {
                ClearDepthPoints(a);
            }
            else if (SizeOf((NativeStd.DepthVector*)_Right) <= SizeOf((NativeStd.DepthVector*)a))
            {
                // Source fits in the live elements: copy over them, destroy the now-unused tail,
                // and set last to first plus size*16 bytes. Example: a holds 5, source holds 2, so
                // 2 are overwritten, 3 destroyed, and last = first + 32.
                DepthPoint_t* _Ptr = CopyDepthPointRange((DepthPoint_t*)*(int*)((byte*)_Right + 12), (DepthPoint_t*)*(int*)((byte*)_Right + 16), (DepthPoint_t*)*(int*)((byte*)a + 12));
                DestroyDepthRange((NativeStd.DepthVector*)a, _Ptr, (DepthPoint_t*)*(int*)((byte*)a + 16));
                *(int*)((byte*)a + 16) = *(int*)((byte*)a + 12) + (int)SizeOf((NativeStd.DepthVector*)_Right) * 16;
            }
            else if (SizeOf((NativeStd.DepthVector*)_Right) <= Capacity((NativeStd.DepthVector*)a))
            {
                // Source fits in capacity but not in the live elements: the first size(a) source
                // elements are copied over live ones, and the rest are constructed in raw storage.
                // Example: a holds 3 with capacity 8, source holds 5, so 3 are copied (48 bytes),
                // 2 are constructed, and last = first + 80.
                DepthPoint_t* _Last = (DepthPoint_t*)(*(int*)((byte*)_Right + 12) + (int)(SizeOf((NativeStd.DepthVector*)a) * 16u));
                CopyDepthPointRange((DepthPoint_t*)*(int*)((byte*)_Right + 12), _Last, (DepthPoint_t*)*(int*)((byte*)a + 12));
                *(int*)((byte*)a + 16) = (int)FillDepthPointRange(a, _Last, (DepthPoint_t*)*(int*)((byte*)_Right + 16), (DepthPoint_t*)*(int*)((byte*)a + 16));
            }
            else
            {
                // Source exceeds capacity: the old block is destroyed and freed before a new one
                // is reserved.
                if (*(int*)((byte*)a + 12) != 0)
                {
                    DestroyDepthRange((NativeStd.DepthVector*)a, (DepthPoint_t*)*(int*)((byte*)a + 12), (DepthPoint_t*)*(int*)((byte*)a + 16));
                    // The element count passed is capacity, not size: (end - first) >> 4, so a
                    // 128-byte block frees 8 points.
                    DeallocateDepthPoints((NativeStd.DepthPointAllocator*)((byte*)a + 8), (DepthPoint_t*)*(int*)((byte*)a + 12), (uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12) >> 4));
                }
                // Elements are only constructed when the reserve succeeds; otherwise the vector
                // keeps the state ReserveDepths left it in.
                if (ReserveDepths((NativeStd.DepthVector*)a, SizeOf((NativeStd.DepthVector*)_Right)))
                {
                    *(int*)((byte*)a + 16) = (int)FillDepthPointRange(a, (DepthPoint_t*)*(int*)((byte*)_Right + 12), (DepthPoint_t*)*(int*)((byte*)_Right + 16), (DepthPoint_t*)*(int*)((byte*)a + 12));
                }
            }
        }

        // Returns the destination for chaining.
        return a;
    }

    /// <summary>
    /// Allocator hook: the allocator argument is ignored and construction is delegated to the
    /// element helper.
    /// </summary>
    internal static unsafe void ConstructDepthPoint(NativeStd.DepthPointAllocator* a, DepthPoint_t* _Ptr, DepthPoint_t* _Val)
    {
        ConstructDepthPointElement(_Ptr, _Val);
    }

    /// <summary>
    /// Allocator hook matching ConstructDepthPoint; it ends in DestroyDepthPointElement, whose body
    /// is empty.
    /// </summary>
    internal static unsafe void DestroyDepthPoint(NativeStd.DepthPointAllocator* a, DepthPoint_t* _Ptr)
    {
        DestroyDepthPointElement(_Ptr);
    }

    /// <summary>
    /// Allocator hook: copy-constructs one 592-byte series at _Ptr from _Val.
    /// </summary>
    internal static unsafe void ConstructTrackProfileSeries(NativeStd.TrackProfileAllocator* a, TrackProfileSeries_t* _Ptr, TrackProfileSeries_t* _Val)
    {
        ConstructTrackProfileElement(_Ptr, _Val);
    }

    /// <summary>
    /// Allocator hook: runs the series destructor without freeing its memory, because the vector
    /// owns the block.
    /// </summary>
    internal static unsafe void DestroyTrackProfileSeries(NativeStd.TrackProfileAllocator* a, TrackProfileSeries_t* _Ptr)
    {
        DestroyTrackProfileElement(_Ptr);
    }

    /// <summary>
    /// Allocator hook for plot-info elements; it forwards to the element constructor.
    /// </summary>
    internal static unsafe void ConstructPlotInfo(NativeStd.PlotInfoAllocator* a, PlotInfo_t* _Ptr, PlotInfo_t* _Val)
    {
        ConstructPlotInfoElement(_Ptr, _Val);
    }

    /// <summary>
    /// Allocator hook; it ends in DestroyPlotInfoElement, whose body is empty.
    /// </summary>
    internal static unsafe void DestroyPlotInfo(NativeStd.PlotInfoAllocator* a, PlotInfo_t* _Ptr)
    {
        DestroyPlotInfoElement(_Ptr);
    }

    /// <summary>
    /// Yields the raw element pointer of a checked iterator; the default tag value only picks the
    /// tagged overload.
    /// </summary>
    internal static unsafe DepthPoint_t* UnwrapDepthPointIterator(NativeStd.DepthPointIterator* _It)
    {
        NativeStd._Different_checked_iterator_base_type_tag _Cat = default(NativeStd._Different_checked_iterator_base_type_tag);
        return UnwrapDepthPointIteratorTagged(_It, _Cat);
    }

    /// <summary>
    /// The move and range tags only select this overload; the work is an uninitialized copy of
    /// [_First, _Last) to _Dest.
    /// </summary>
    internal static unsafe DepthPoint_t* MoveDepthPointRange(DepthPoint_t* _First, DepthPoint_t* _Last, DepthPoint_t* _Dest, NativeStd.DepthPointAllocator* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag rangeTag)
    {
        return UninitializedMoveDepthPoints(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// For plain pointers the iterator base is the pointer itself, so it is read back unchanged.
    /// </summary>
    internal static unsafe DepthPoint_t* GetDepthPointIteratorBase(DepthPoint_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Same tag dispatch as MoveDepthPointRange, applied to track-profile series.
    /// </summary>
    internal static unsafe TrackProfileSeries_t* MoveTrackProfileRange(TrackProfileSeries_t* _First, TrackProfileSeries_t* _Last, TrackProfileSeries_t* _Dest, NativeStd.TrackProfileAllocator* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag rangeTag)
    {
        return UninitializedMoveTrackProfiles(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Plain pointer iterators unwrap to themselves.
    /// </summary>
    internal static unsafe TrackProfileSeries_t* GetTrackProfileIteratorBase(TrackProfileSeries_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Same tag dispatch, for plot-info elements.
    /// </summary>
    internal static unsafe PlotInfo_t* MovePlotInfoRange(PlotInfo_t* _First, PlotInfo_t* _Last, PlotInfo_t* _Dest, NativeStd.PlotInfoAllocator* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag rangeTag)
    {
        return UninitializedMovePlotInfos(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Plain pointer iterators unwrap to themselves.
    /// </summary>
    internal static unsafe PlotInfo_t* GetPlotInfoIteratorBase(PlotInfo_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Const-iterator counterpart of UnwrapDepthPointIterator.
    /// </summary>
    internal static unsafe DepthPoint_t* UnwrapDepthPointConstIterator(NativeStd.DepthPointConstIterator* _It)
    {
        NativeStd._Different_checked_iterator_base_type_tag _Cat = default(NativeStd._Different_checked_iterator_base_type_tag);
        return UnwrapDepthPointConstIteratorTagged(_It, _Cat);
    }

    /// <summary>
    /// Returns an empty tag value whose only use is to select the overload for non-scalar element
    /// types.
    /// </summary>
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarPointerTag(NativeStd.DepthPointConstIterator* a, DepthPoint_t** b)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Constructs copies of [_First, _Last) into raw storage at _Ptr using the vector's allocator
    /// at +8, and returns the new end. AssignDepthPointBuffer stores that return value as last.
    /// </summary>
    internal static unsafe DepthPoint_t* FillDepthPointRange(NativeStd.DepthPointVector* a, DepthPoint_t* _First, DepthPoint_t* _Last, DepthPoint_t* _Ptr)
    {
        return UninitializedMoveDepthPoints(_First, _Last, _Ptr, (NativeStd.DepthPointAllocator*)((byte*)a + 8));
    }

    /// <summary>
    /// The body is empty, so destroying a depth point runs no code.
    /// </summary>
    internal static unsafe void DestroyDepthPointElement(DepthPoint_t* _Ptr)
    {
    }

    /// <summary>
    /// Flag 0 runs the destructor only; the memory stays with the owning vector.
    /// </summary>
    internal static unsafe void DestroyTrackProfileElement(TrackProfileSeries_t* _Ptr)
    {
        DestroyAndFreeTrackProfile(_Ptr, 0u);
    }

    /// <summary>
    /// The body is empty, so destroying a plot-info element runs no code.
    /// </summary>
    internal static unsafe void DestroyPlotInfoElement(PlotInfo_t* _Ptr)
    {
    }

    /// <summary>
    /// Destructor-with-flag pattern: bit 0 of b decides whether the memory is also released with
    /// delete. Example: b = 1 destructs and frees, b = 0 only destructs.
    /// </summary>
    internal static unsafe void* DestroyAndFreeTrackProfile(TrackProfileSeries_t* a, uint b)
    {
        DestructTrackProfileSeries(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Reads the raw pointer held by the checked iterator.
    /// </summary>
    internal static unsafe DepthPoint_t* UnwrapDepthPointIteratorTagged(NativeStd.DepthPointIterator* _It, NativeStd._Different_checked_iterator_base_type_tag baseTag)
    {
        return GetDepthPointIteratorPointer(_It);
    }

    /// <summary>
    /// Copies a range from back to front, stepping both ends down by one 592-byte series at a time.
    /// Going backward keeps overlapping ranges intact when the destination lies after the source.
    /// Returns the new start of the destination.
    /// </summary>
    internal static unsafe TrackProfileSeries_t* MoveTrackProfilesBackward(TrackProfileSeries_t* _First, TrackProfileSeries_t* _Last, TrackProfileSeries_t* _Dest, NativeStd.forward_iterator_tag iteratorTag, NativeStd._Nonscalar_ptr_iterator_tag pointerTag, NativeStd._Range_checked_iterator_tag rangeTag)
    {
        // An empty range copies nothing and returns _Dest unchanged.
        while (_First != _Last)
        {
            // Both pointers are decremented before the copy, so _Last and _Dest are exclusive
            // ends. Example: 3 elements move 1776 bytes of slots.
            _Last = (TrackProfileSeries_t*)((byte*)_Last - 592);
            _Dest = (TrackProfileSeries_t*)((byte*)_Dest - 592);
            // Uses assignment, not construction, so every destination slot must already hold a
            // live series.
            CopyTrackProfileSeries(_Dest, _Last);
        }

        return _Dest;
    }

    /// <summary>
    /// Reads the raw pointer held by the const iterator.
    /// </summary>
    internal static unsafe DepthPoint_t* UnwrapDepthPointConstIteratorTagged(NativeStd.DepthPointConstIterator* _It, NativeStd._Different_checked_iterator_base_type_tag baseTag)
    {
        return GetDepthPointConstIteratorPointer(_It);
    }

    /// <summary>
    /// The element pointer sits 4 bytes into the iterator, after the base link.
    /// </summary>
    internal static unsafe DepthPoint_t* GetDepthPointIteratorPointer(NativeStd.DepthPointIterator* a)
    {
        return (DepthPoint_t*)*(int*)((byte*)a + 4);
    }

    /// <summary>
    /// Same layout as the non-const iterator.
    /// </summary>
    internal static unsafe DepthPoint_t* GetDepthPointConstIteratorPointer(NativeStd.DepthPointConstIterator* a)
    {
        return (DepthPoint_t*)*(int*)((byte*)a + 4);
    }

    /// <summary>
    /// Builds a time span from the absolute value of the source's leading double. Example: -90.5
    /// gives 90.5.
    /// </summary>
    internal static unsafe Globals.TimeSpan_t* AssignAbsoluteTimeSpan(Globals.TimeSpan_t* a, Globals.TimeSpan_t* aTimeSpan)
    {
        InitTimeSpan(a, System.Math.Abs(*(double*)aTimeSpan));
        return a;
    }

    /// <summary>
    /// Returns the address 24 bytes into the trackpoint.
    /// </summary>
    internal static unsafe Globals.Vector2* GetTrackpointSecondaryField(gdb.Trackpoint_t* a)
    {
        return (Globals.Vector2*)((byte*)a + 24);
    }

    /// <summary>
    /// Returns the address 32 bytes into the trackpoint.
    /// </summary>
    internal static unsafe Globals.CoordinateSlot* GetTrackpointTertiaryField(gdb.Trackpoint_t* a)
    {
        return (Globals.CoordinateSlot*)((byte*)a + 32);
    }

    /// <summary>
    /// Sets ScaleFactor2 to ScaleNumerator divided by twice PiConstant. Example: a numerator of
    /// 6.2832 with PiConstant 3.1416 gives 1.0.
    /// </summary>
    internal static void ComputeScaleFactor2()
    {
        ScaleFactor2 = ScaleNumerator / (2.0 * PiConstant);
    }

    /// <summary>
    /// Sets DegreesPerUnit to 180 / PiConstant. Example: PiConstant 3.14159 gives about 57.2958.
    /// </summary>
    internal static void ComputeDegreesPerUnit()
    {
        DegreesPerUnit = 180.0 / PiConstant;
    }

    /// <summary>
    /// The body is empty; calling it has no effect.
    /// </summary>
    internal static unsafe void ResetPropertiesDisplayProvider(map.PropertiesDisplayProviderIntf_t* a)
    {
    }

    /// <summary>
    /// Tears down the provider's base part at +8, then the ref counter at that same address. The
    /// ref counter is destroyed last.
    /// </summary>
    internal static unsafe void DisposePropertiesDisplayProvider(map.PropertiesDisplayProviderIntf_t* a)
    {
        // Must run before DestroyRefCounter, which acts on the same subobject.
        DisposeProviderBase((map.PropertiesDisplayProviderIntf_t*)((byte*)a + 8));
        DestroyRefCounter((Globals.RefCounter_t*)((byte*)a + 8));
    }

    /// <summary>
    /// Resolves the managed provider from the GCHandle 8 bytes into the bridge and forwards all
    /// arguments unchanged. Every Forward* method below has this shape.
    /// </summary>
    internal static unsafe void ForwardAddressProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_nrst_adr_tag_type* aAddressInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).AddressProperties(aName, aNearestPos, aAddressInfo, aMap);
    }

    internal static unsafe void ForwardPoiProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, mpl.Point_t* aPoint, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).PoiProperties(aName, aPoint, aExtendedInfo, aMap);
    }

    internal static unsafe void ForwardExitProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).ExitProperties(aName, aNearestPos, aExtendedInfo, aMap);
    }

    internal static unsafe void ForwardRecommendedRouteProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).RecommendedRouteProperties(aName, aNearestPos, aAuxInfo);
    }

    internal static unsafe void ForwardDepthHeightProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).DepthHeightProperties(aName, aNearestPos, aAuxInfo);
    }

    internal static unsafe void ForwardIsoDangerProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, [MarshalAs(UnmanagedType.U1)] bool isPoint, ushort aType, byte aSubtype, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).IsoDangerProperties(aName, aNearestPos, isPoint, aType, aSubtype, aAuxInfo);
    }

    internal static unsafe void ForwardMarineFacilityProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).MarineFacilityProperties(aName, aNearestPos, aExtendedInfo, aMap);
    }

    internal static unsafe void ForwardMarineLightProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).MarineLightProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ForwardMarineBuoyProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).MarineBuoyProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ForwardTideProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, uint aTideStationId, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).TideProperties(aName, aNearestPos, aTideStationId, aMap);
    }

    internal static unsafe void ForwardFacilityProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).FacilityProperties(aName, aNearestPos, aAuxInfo);
    }

    /// <summary>
    /// Unlike its neighbours, this one passes the 32-bit value at offset 4 of the aux info, as a
    /// uint, instead of the aux struct itself.
    /// </summary>
    internal static unsafe void ForwardParagraphProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).ParagraphProperties(aName, aNearestPos, (uint)(*(int*)((byte*)aAuxInfo + 4)), aMap);
    }

    internal static unsafe void ForwardMarineChartProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).MarineChartProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ForwardPhotoRefProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).PhotoRefProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ForwardLocalNavaidProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, mpl.Point_t* aPoint, mpl.Map_t* aMap)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).LocalNavaidProperties(aName, aPoint, aMap);
    }

    /// <summary>
    /// Forwards name, position and second line to the provider's SimpleProperties.
    /// </summary>
    internal static unsafe void ForwardSimpleProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, NativeStd.NativeString* aSecondLine)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).SimpleProperties(aName, aNearestPos, aSecondLine);
    }

    /// <summary>
    /// This overload also calls SimpleProperties with name, position and second line; aType and
    /// aSubtype are not passed on.
    /// </summary>
    internal static unsafe void ForwardSimpleProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, geo.Position_t* aNearestPos, ushort aType, byte aSubtype, NativeStd.NativeString* aSecondLine)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).SimpleProperties(aName, aNearestPos, aSecondLine);
    }

    /// <summary>
    /// Note the argument order: clearance info comes before the position, in both this method and
    /// the provider call.
    /// </summary>
    internal static unsafe void ForwardClearanceProperties(bj.PropertiesDisplayProviderBridge_t* a, NativeStd.NativeString* aName, MDB_lcl_clear_info_tag_type* aClearInfo, geo.Position_t* aNearestPos)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).ClearanceProperties(aName, aClearInfo, aNearestPos);
    }

    /// <summary>
    /// Asks the managed provider to hide its display; no data is passed.
    /// </summary>
    internal static unsafe void ForwardHideProperties(bj.PropertiesDisplayProviderBridge_t* a)
    {
        GetProviderTarget((msclr.ProviderHandle*)((byte*)a + 8)).HideProperties();
    }

    /// <summary>
    /// Same teardown as DisposePropertiesDisplayProvider, but the bridge's base and ref counter sit
    /// at +12.
    /// </summary>
    internal static unsafe void DisposeBridgeProvider(bj.PropertiesDisplayProviderBridge_t* a)
    {
        DisposeBridgeBase((bj.PropertiesDisplayProviderBridge_t*)((byte*)a + 12));
        DestroyRefCounter((Globals.RefCounter_t*)((byte*)a + 12));
    }

    /// <summary>
    /// The holder and its auto-pointer share one address, so the cast reinterprets the holder in
    /// place.
    /// </summary>
    internal static unsafe void ClearProviderHolder(Globals.ProviderHolder* a)
    {
        ReleaseRawProviderPointer((NativeStd.ProviderAutoPtr*)a);
    }

    /// <summary>
    /// Bounds-checked element address in a vector of 32-bit values: position must be below size.
    /// Otherwise the invalid-parameter handler runs. Example: _Pos 3 gives first + 12.
    /// </summary>
    internal static unsafe uint* GetElementAddress(NativeStd.UintVector* a, uint _Pos)
    {
        if (_Pos >= GetUintVectorSize(a))
        {
            _invalid_parameter_noinfo();
        }

        // The element start pointer is read from offset 12, as in the other vectors here.
        return (uint*)(*(int*)((byte*)a + 12) + (int)(_Pos * 4u));
    }

    /// <summary>
    /// Copies only the 32-bit value at offset 4 of rhs through AssignHandleValue, which handles the
    /// update of a.
    /// </summary>
    internal static unsafe Globals.SharedHandle* AssignFromOther(Globals.SharedHandle* a, Globals.SharedHandle* rhs)
    {
        AssignHandleValue(a, *(int*)((byte*)rhs + 4));
        return a;
    }

    /// <summary>
    /// Stores aPtr in the holder's single slot and returns the holder.
    /// </summary>
    internal static unsafe Globals.ProviderHolder* StoreProviderPointer(Globals.ProviderHolder* a, map.PropertiesDisplayProviderIntf_t* aPtr)
    {
        AssignRawProviderPointer((NativeStd.ProviderAutoPtr*)a, aPtr);
        return a;
    }

    /// <summary>
    /// Hands ownership to the caller: the slot is zeroed after reading.
    /// </summary>
    internal static unsafe map.PropertiesDisplayProviderIntf_t* TakeProviderPointer(Globals.ProviderHolder* a)
    {
        return TakeRawProviderPointer((NativeStd.ProviderAutoPtr*)a);
    }

    /// <summary>
    /// Replaces the held pointer through the auto-pointer reset routine.
    /// </summary>
    internal static unsafe void ResetProviderPointer(Globals.ProviderHolder* a, map.PropertiesDisplayProviderIntf_t* aPtr)
    {
        ResetRawProviderPointer((NativeStd.ProviderAutoPtr*)a, aPtr);
    }

    /// <summary>
    /// Pins the managed provider behind a new GCHandle whose value is written into the handle slot.
    /// </summary>
    internal static unsafe msclr.ProviderHandle* AssignProviderHandle(msclr.ProviderHandle* a, bc.PropertiesDisplayProvider_t _ptr)
    {
        AllocateProviderHandle((ProviderGcRoot*)a, _ptr);
        return a;
    }

    /// <summary>
    /// Resolves the managed object referenced by the handle slot.
    /// </summary>
    internal static unsafe bc.PropertiesDisplayProvider_t GetProviderTarget(msclr.ProviderHandle* a)
    {
        return GetProviderTargetFromHandle((ProviderGcRoot*)a);
    }

    /// <summary>
    /// The map-product listener keeps its GCHandle 8 bytes in; the provider is told the map product
    /// changed.
    /// </summary>
    internal static unsafe void NotifyMapProductChanged(bc.MapProductListener* a)
    {
        GetMapProviderTarget((ProviderGcRoot*)((byte*)a + 8)).MapProductChanged();
    }

    /// <summary>
    /// Begin iterator: the head sentinel sits at +20 in the list header, and its next link points
    /// to the first node. On an empty list that link is the sentinel, so begin equals end.
    /// </summary>
    internal static unsafe NativeStd.NodeHeader2.Iterator* ConstructListIteratorBegin(NativeStd.NodeHeader2* a, NativeStd.NodeHeader2.Iterator* b)
    {
        InitializeListIteratorAtNode(b, *GetNodeLinkPointer((_Node*)*(int*)((byte*)a + 20)), a);
        return b;
    }

    /// <summary>
    /// End iterator: it points at the sentinel itself.
    /// </summary>
    internal static unsafe NativeStd.NodeHeader2.Iterator* ConstructListIteratorAtNode(NativeStd.NodeHeader2* a, NativeStd.NodeHeader2.Iterator* b)
    {
        InitializeListIteratorAtNode(b, (_Node*)*(int*)((byte*)a + 20), a);
        return b;
    }

    /// <summary>
    /// Checked dereference: the iterator must belong to a container and must not sit on that
    /// container's sentinel. Returns the node's string payload at +8.
    /// </summary>
    internal static unsafe NativeStd.NativeString* DereferenceListIterator(NativeStd.NodeHeader2.ConstIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
        {
            _invalid_parameter_noinfo();
        }

        return GetNodeValuePointer((_Node*)*(int*)((byte*)a + 4));
    }

    /// <summary>
    /// Checked pre-increment: the same two checks as dereference, then the node pointer moves to
    /// the next link at offset 0.
    /// </summary>
    internal static unsafe NativeStd.NodeHeader2.ConstIterator* IncrementListIterator(NativeStd.NodeHeader2.ConstIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((byte*)a + 4) = (int)*GetNodeLinkPointer((_Node*)*(int*)((byte*)a + 4));
        return a;
    }

    /// <summary>
    /// Negation of ListIteratorEquals, so the same container checks apply.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ListIteratorNotEquals(NativeStd.NodeHeader2.ConstIterator* a, NativeStd.NodeHeader2.ConstIterator* _Right)
    {
        return !ListIteratorEquals(a, _Right);
    }

    /// <summary>
    /// The handle, adapter and list base share one address, so release passes down the chain by
    /// pointer casts until the name-vector base is reached.
    /// </summary>
    internal static unsafe void ReleaseListHandle(NativeStd.ListHandle* a)
    {
        ReleaseListAdapter((NativeStd.ListAdapter*)a);
    }

    internal static unsafe void ReleaseListAdapter(NativeStd.ListAdapter* a)
    {
        ReleaseListBase((NativeStd.ListBase*)a);
    }

    internal static unsafe void ReleaseListBase(NativeStd.ListBase* a)
    {
        ReleaseNameVectorBase((NativeStd.NameVectorCore*)a);
    }

    /// <summary>
    /// Overwrites the held pointer as is; this routine releases nothing that was stored before.
    /// </summary>
    internal static unsafe NativeStd.ProviderAutoPtr* AssignRawProviderPointer(NativeStd.ProviderAutoPtr* a, map.PropertiesDisplayProviderIntf_t* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    /// <summary>
    /// Read-then-zero: the holder keeps nothing, so releasing the holder later cannot touch the
    /// returned object.
    /// </summary>
    internal static unsafe map.PropertiesDisplayProviderIntf_t* TakeRawProviderPointer(NativeStd.ProviderAutoPtr* a)
    {
        map.PropertiesDisplayProviderIntf_t* _Tmp = (map.PropertiesDisplayProviderIntf_t*)*(int*)a;
        *(int*)a = 0;
        return _Tmp;
    }

    /// <summary>
    /// True when the handle slot resolves to a live managed provider.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasProviderTarget(msclr.ProviderHandle* a)
    {
        return GetProviderTargetFromHandle((ProviderGcRoot*)a) != null;
    }

    /// <summary>
    /// GCHandle.Alloc keeps t reachable until FreeProviderHandle runs; the handle value is stored
    /// as a 4-byte int in the first slot.
    /// </summary>
    internal static unsafe ProviderGcRoot* AllocateProviderHandle(ProviderGcRoot* a, bc.PropertiesDisplayProvider_t t)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)t);
        *(int*)a = (int)handle.ToPointer();
        return a;
    }

    /// <summary>
    /// Frees the GCHandle and zeros the slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeProviderHandle(ProviderGcRoot* a)
    {
        // Rebuilds the GCHandle from the stored 4-byte value.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        // Freeing ends the reference the handle keeps to the provider.
        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Casts the handle's Target to the provider type.
    /// </summary>
    internal static unsafe bc.PropertiesDisplayProvider_t GetProviderTargetFromHandle(ProviderGcRoot* a)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        return (bc.PropertiesDisplayProvider_t)handle.Target;
    }

    /// <summary>
    /// Same lookup as GetProviderTargetFromHandle, used for the map-product listener.
    /// </summary>
    internal static unsafe bc.PropertiesDisplayProvider_t GetMapProviderTarget(ProviderGcRoot* a)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        return (bc.PropertiesDisplayProvider_t)handle.Target;
    }

    /// <summary>
    /// Node layout: next link at offset 0, previous at 4, string payload at 8.
    /// </summary>
    internal static unsafe _Node** GetNodeLinkPointer(_Node* _Pnode)
    {
        return (_Node**)_Pnode;
    }

    /// <summary>
    /// Returns the string payload 8 bytes into a node.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetNodeValuePointer(_Node* _Pnode)
    {
        return (NativeStd.NativeString*)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Full teardown: frees every element node, then releases the sentinel's links and memory, and
    /// zeros the head slot.
    /// </summary>
    internal static unsafe void ClearListNodes(NativeStd.NodeHeader2* a)
    {
        // Element nodes are freed first, while the sentinel is still in place.
        DetachAllListNodes(a);
        DestroyNodeLink((NativeStd.NodeSet*)((byte*)a + 12), GetNodeLinkPointer((_Node*)*(int*)((byte*)a + 20)));
        DestroyNodeLink((NativeStd.NodeSet*)((byte*)a + 12), GetNodePrevPointer((_Node*)*(int*)((byte*)a + 20)));
        DeallocateListNode((NativeStd.NodeAllocator5*)((byte*)a + 8), (_Node*)*(int*)((byte*)a + 20), 1u);
        *(int*)((byte*)a + 20) = 0;
    }

    /// <summary>
    /// Comparing iterators from different containers, or one with no container, goes to the
    /// invalid-parameter handler. Otherwise equality is node-pointer identity.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ListIteratorEquals(NativeStd.NodeHeader2.ConstIterator* a, NativeStd.NodeHeader2.ConstIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Converts to the const form and defers to InitializeIteratorFromNode.
    /// </summary>
    internal static unsafe NativeStd.NodeHeader2.Iterator* InitializeListIteratorAtNode(NativeStd.NodeHeader2.Iterator* a, _Node* _Pnode, NativeStd.NodeHeader2* _Plist)
    {
        InitializeIteratorFromNode((NativeStd.NodeHeader2.ConstIterator*)a, _Pnode, _Plist);
        return a;
    }

    /// <summary>
    /// Returns the previous-link slot, 4 bytes into the node.
    /// </summary>
    internal static unsafe _Node** GetNodePrevPointer(_Node* _Pnode)
    {
        return (_Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Empties the list without freeing the sentinel. The sentinel is reset to point at itself and
    /// the size at +24 is zeroed before the walk, so the header already describes an empty list
    /// while nodes are freed. The walk stops on returning to the head because the list is circular.
    /// </summary>
    internal static unsafe void DetachAllListNodes(NativeStd.NodeHeader2* a)
    {
        _Node* head = (_Node*)*(int*)((byte*)a + 20);
        _Node* node = *GetNodeLinkPointer(head);
        *GetNodeLinkPointer(head) = head;
        *GetNodePrevPointer(head) = head;
        *(int*)((byte*)a + 24) = 0;

        while (node != head)
        {
            // The next link is read before the node is freed.
            _Node* next = *GetNodeLinkPointer(node);
            // Destroys the node's string payload; the node's memory is kept.
            DestroyListNode((NativeStd.NodeAllocator5*)((byte*)a + 8), node);
            // Releases the node's memory once its payload is destroyed.
            DeallocateListNode((NativeStd.NodeAllocator5*)((byte*)a + 8), node, 1u);
            node = next;
        }
    }

    /// <summary>
    /// The count argument is ignored; one node is freed per call.
    /// </summary>
    internal static unsafe void DeallocateListNode(NativeStd.NodeAllocator5* a, _Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Forwards to DestroyNodeLinkElement, whose body is empty.
    /// </summary>
    internal static unsafe void DestroyNodeLink(NativeStd.NodeSet* a, _Node** _Ptr)
    {
        DestroyNodeLinkElement(_Ptr);
    }

    /// <summary>
    /// Sets up the iterator base, stores the node, and registers the iterator with its list. A null
    /// list goes to the invalid-parameter handler.
    /// </summary>
    internal static unsafe NativeStd.NodeHeader2.ConstIterator* InitializeIteratorFromNode(NativeStd.NodeHeader2.ConstIterator* a, _Node* _Pnode, NativeStd.NodeHeader2* _Plist)
    {
        InitIteratorBaseCore((NativeStd.IteratorBaseCore*)a);
        *(int*)((byte*)a + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
        return a;
    }

    /// <summary>
    /// Destroys the node's payload through the helper chain; the memory is freed separately.
    /// </summary>
    internal static unsafe void DestroyListNode(NativeStd.NodeAllocator5* a, _Node* _Ptr)
    {
        DestroyAndFreeListNode(_Ptr);
    }

    /// <summary>
    /// The body is empty, so destroying a link runs no code.
    /// </summary>
    internal static unsafe void DestroyNodeLinkElement(_Node** _Ptr)
    {
    }

    /// <summary>
    /// Flag 0: runs the destructor only.
    /// </summary>
    internal static unsafe void DestroyAndFreeListNode(_Node* _Ptr)
    {
        DestroyAndFreeNode(_Ptr, 0u);
    }

    /// <summary>
    /// Same destructor-with-flag pattern as DestroyAndFreeTrackProfile: bit 0 of b decides whether
    /// delete also runs.
    /// </summary>
    internal static unsafe void* DestroyAndFreeNode(_Node* a, uint b)
    {
        DestroyNodeValue3(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Releases the node's string payload at +8.
    /// </summary>
    internal static unsafe void DestroyNodeValue3(_Node* a)
    {
        TidyNativeString((NativeStd.NativeString*)((byte*)a + 8));
    }

    /// <summary>
    /// Sets RadiansFactor to PiConstant2 / 180. Example: PiConstant2 3.14159 gives about 0.0174533.
    /// </summary>
    internal static void ComputeRadiansFactor()
    {
        RadiansFactor = PiConstant2 / 180.0;
    }

    /// <summary>
    /// Zeros a 40-byte block, points the field at +4 to the address just past that block, and
    /// stores a fixed 16-bit value at +8.
    /// </summary>
    internal static unsafe mpl.TextEntityWorkspace_t* InitializeTextEntityWorkspace(mpl.TextEntityWorkspace_t* a)
    {
        ZeroBuffer40((Globals.RawBlock40*)a);
        *(int*)((byte*)a + 4) = (int)((byte*)a + 40);
        *(short*)((byte*)a + 8) = 151;
        return a;
    }

    /// <summary>
    /// Sets the alignment and a new font for the current selection, then inserts aText there, so
    /// the formatting applies to the inserted text. Every case keeps the box's point size.
    /// </summary>
    internal static void ApplyTextEntityFormat(RichTextBox aTextBox, string aText, mpl.TextEntity_t.Type_t aType)
    {
        switch (aType)
        {
            case mpl.TextEntity_t.Type_t.TEXT_ENTITY_LEFT_JUSTIFY_E:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            case mpl.TextEntity_t.Type_t.TEXT_ENTITY_RIGHT_JUSTIFY_E:
                aTextBox.SelectionAlignment = HorizontalAlignment.Right;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            case mpl.TextEntity_t.Type_t.TEXT_ENTITY_CENTER_JUSTIFY_E:
                aTextBox.SelectionAlignment = HorizontalAlignment.Center;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            // Ruler-centers text is left-aligned in the sans-serif family.
            case mpl.TextEntity_t.Type_t.TEXT_ENTITY_RULLER_CENTERS_E:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            // Only the monospace type changes the font family.
            case mpl.TextEntity_t.Type_t.TEXT_ENTITY_MONOSPACE_E:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericMonospace, aTextBox.Font.SizeInPoints);
                break;
            // Unknown types use left alignment and sans-serif.
            default:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
        }

        // Replacing the selection inserts the text with the alignment and font just set.
        aTextBox.SelectedText = aText;
    }
}
