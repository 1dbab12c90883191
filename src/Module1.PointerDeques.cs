// Module1.PointerDeques.cs: times and time spans, unit options, flags, owning pointers, container
// bases, descriptions, narrow strings and the smaller helpers of some native parts.

using System;
using System.Windows.Forms;
using NativeStd;

unsafe internal partial class Module1
{
    // ---- times (32-bit seconds since the epoch of Module1.Options.cs) and time spans (double
    // seconds) ----

    internal static DateTime TimeToDateTime(Globals.Time_t* aTime) => sTimeEpoch.AddSeconds(*(uint*)aTime);
    internal static double GetTimeSpanSeconds(Globals.TimeSpan_t* aSpan) => *(double*)aSpan;
    internal static double GetTotalMinutes(Globals.TimeSpan_t* aSpan) => *(double*)aSpan / 60.0;

    /// <summary>An optional time (time at 0, set flag at 4) takes aValue and is set.</summary>
    internal static void AssignTimeBase(Globals.NativeSlotBase* _This, Globals.Time_t* aValue)
    {
        *(uint*)_This = *(uint*)aValue;
        *(sbyte*)((byte*)_This + 4) = 1;
    }

    // An optional value keeps its value at 0 and its set flag at 8.
    internal static Globals.TimeSpan_t* GetOptionalTimeSpanValue(Globals.FlagHolder* _This) => (Globals.TimeSpan_t*)_This;
    internal static long* GetStoredValue(Globals.FlaggedValue* _This) => (long*)_This;

    /// <summary>
    /// An optional time span (its seconds at 0, set flag at 8) takes aTimeSpan and is set, as the
    /// setters of a route point's layover (SetRouteLayoverTime) and of a registry time span assign
    /// it.
    /// </summary>
    internal static void AddTimeSpan(Globals.FlagHolder* _This, Globals.TimeSpan_t* aTimeSpan)
    {
        *(double*)_This = *(double*)aTimeSpan;
        *((sbyte*)_This + 8) = 1;
    }

    // ---- unit options: the user's value or the default (OptionValue of Module1.Options.cs) ----

    internal static int* GetAreaUnitsOptionValue(win.AreaUnitsOption* aOption) => OptionValue<int>(aOption);
    internal static int* GetElevationUnitsOptionValue(win.ElevationUnitsOption* aOption) => OptionValue<int>(aOption);
    internal static int* GetLiquidVolumeUnitsOptionValue(win.LiquidVolumeUnitsOption* aOption) => OptionValue<int>(aOption);
    internal static int* GetTemperatureUnitsOptionValue(Windows2.TemperatureUnitsOption* aOption) => OptionValue<int>(aOption);
    internal static int* GetPressureUnitsOptionValue(Windows2.PressureUnitsOption* aOption) => OptionValue<int>(aOption);

    // ---- rectangles and colors of GDI+ (RectF: x, y, width, height; Color: one ARGB word) ----

    internal static float GetRectFLeft(Gdiplus.RectF* _This) => *(float*)_This;
    internal static float GetRectFTop(Gdiplus.RectF* _This) => *((float*)_This + 1);
    internal static float GetRectFRight(Gdiplus.RectF* _This) => *(float*)_This + *((float*)_This + 2);
    internal static float GetRectFBottom(Gdiplus.RectF* _This) => *((float*)_This + 1) + *((float*)_This + 3);

    internal static void SetColorArgb(Gdiplus.Color* _This, byte a, byte r, byte g, byte b) =>
        *(uint*)_This = ((uint)a << 24) | ((uint)r << 16) | ((uint)g << 8) | b;

    internal static void SetColorArgb(Gdiplus.Color* _This, int a, int r, int g, int b) =>
        SetColorArgb(_This, (byte)a, (byte)r, (byte)g, (byte)b);

    // ---- owning pointers (the object in the first word) ----

    internal static void ResetNearestResultPointer(PointerStore* _This, map.NearestResultIntf_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void ReleaseJnxFilePointer(JnxFileAutoPtr* _This) => ResetOwnedPointer(_This, null);
    internal static void ResetFilterPointer(TrackFilterAutoPtr* _This, gdb.TrackFilterIntf_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void ResetRawProviderPointer(ProviderAutoPtr* _This, map.PropertiesDisplayProviderIntf_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void ReleaseRawProviderPointer(ProviderAutoPtr* _This) => ResetOwnedPointer(_This, null);
    internal static void ResetQueryPointer(QueryPointer* _This, sql.Query_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void DeleteQueryPointer(QueryPointer* _This) => ResetOwnedPointer(_This, null);
    internal static void ClearAllocatorPointer(AllocatorPointer* _This, map.DisplayLayerIntf_t* _Ptr) => ResetOwnedPointer(_This, _Ptr);
    internal static void ReleaseAllocatorPointer(AllocatorPointer* _This) => ResetOwnedPointer(_This, null);
    internal static void ReleaseLayerIntfHolder(LayerIntfHolder* _This) => ResetOwnedPointer(_This, null);

    /// <summary>A journal page's deleting destructor: bit 0 frees the page.</summary>
    internal static void DeleteJournalPage(sql.JournalPage_t* _This, uint aFlags)
    {
        if ((aFlags & 1u) != 0u)
        {
            @delete(_This);
        }
    }

    /// <summary>A buffer that an owned-buffer holder frees.</summary>
    internal static void FreeOwnedBufferBlock(int aBuffer) => @delete((void*)aBuffer);

    /// <summary>
    /// A counter slot owns a 32-bit value on the heap: assigning copies the value into the one it
    /// holds, or into a new one.
    /// </summary>
    internal static void StoreHandleSlotValue(Globals.Counter* _This, int aValue)
    {
        int* lOwn = *(int**)_This;
        if (lOwn == null)
        {
            lOwn = (int*)@new(4u);
            *(int**)_This = lOwn;
        }
        *lOwn = *(int*)aValue;
    }

    // ---- base-class destructors of containers: the iterator proxy is freed ----

    internal static void avmf(dxe* _This) => ReleaseContainerProxy(_This);
    internal static void avmj(dxf* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseResolutionOptionListProxy(ResolutionOptionListContainerBase* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseProviderMetadataListProxy(ProviderMetadataListContainerBase* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseProviderListProxy(ProviderListBase4* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseListenerAllocHolder(ListenerAllocHolder* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseStorageRoot(RequestTreeBase* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseVectorAllocator(PolylineVectorAllocator* _This) => ReleaseContainerProxy(_This);
    internal static void ResetAllocator(AllocatorRoot* _This) => ReleaseContainerProxy(_This);

    // Classes whose destructors release nothing: allocators, interface bases, the filter base and
    // elements held as plain records.
    internal static void DestroyBaseAllocator(BaseAllocator* _This)
    {
    }

    internal static void adke(bkf* _This)
    {
    }

    internal static void athf(duv* _This)
    {
    }

    internal static void DestroyAbortIntfBase(Native.AbortIntf_t* _This)
    {
    }

    internal static void DestroyGridBase(geo.Grid_t* _This)
    {
    }

    internal static void InitFileFactoryBase(gdx.DorlerenDeviceFileFactoryIntf_t* _This)
    {
    }

    internal static void DisposeBridgeBase(bj.PropertiesDisplayProviderBridge_t* _This)
    {
    }

    internal static void DisposeProviderBase(map.PropertiesDisplayProviderIntf_t* _This)
    {
    }

    internal static void DisposeRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* _This)
    {
    }

    internal static void ClearFilter(gdb.Filter_t* _This)
    {
    }

    internal static void DestroyUserWaypointFilterBase(gdb.Filter_t* _This) => ClearFilter(_This);

    // ---- the service providers' records (plain: 36, 120 and 236 bytes) ----

    internal static void ConstructProviderResolutionOption(gcs.ProviderResolutionOption_t* _Ptr, gcs.ProviderResolutionOption_t* _Val) => CopyBlock(_Ptr, _Val, 36);
    internal static void ConstructProviderMetadata(gcs.ProviderMetadata_t* _Ptr, gcs.ProviderMetadata_t* _Val) => CopyBlock(_Ptr, _Val, 120);
    internal static void ConstructProviderRecord(gcs.Provider_t* _Ptr, gcs.Provider_t* _Val) => CopyBlock(_Ptr, _Val, 236);

    internal static void DestroyProviderMetadata(gcs.ProviderMetadata_t* _This)
    {
    }

    internal static void DestroyProviderRecord(gcs.Provider_t* _This)
    {
    }

    internal static void urs(StdObjectXj* _This)
    {
    }

    // ---- geocache descriptions (32 bytes: a wide string, then a flag byte at 28) ----

    internal static void ConstructDescription(gdb.GeocacheData_t.Description_t* _Ptr, gdb.GeocacheData_t.Description_t* _Val)
    {
        InitEmptyNativeString((NativeString*)_Ptr);
        CopyNativeStringValue((NativeString*)_Ptr, (NativeString*)_Val);
        *((byte*)_Ptr + 28) = *((byte*)_Val + 28);
    }

    internal static gdb.GeocacheData_t.Description_t* CopyDescriptionsUnchecked(gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, gdb.GeocacheData_t.Description_t* _Dest, DescriptionAllocator* _Al)
    {
        for (; _First != _Last; _First = (gdb.GeocacheData_t.Description_t*)((byte*)_First + 32), _Dest = (gdb.GeocacheData_t.Description_t*)((byte*)_Dest + 32))
        {
            ConstructDescription(_Dest, _First);
        }
        return _Dest;
    }

    internal static gdb.GeocacheData_t.Description_t* CopyDescriptionsChecked(gdb.GeocacheData_t.Description_t* _First, gdb.GeocacheData_t.Description_t* _Last, gdb.GeocacheData_t.Description_t* _Dest, DescriptionAllocator* _Al) =>
        CopyDescriptionsUnchecked(_First, _Last, _Dest, _Al);

    internal static void FillDescriptionsUninitialized(gdb.GeocacheData_t.Description_t* _First, uint _Count, gdb.GeocacheData_t.Description_t* _Val, DescriptionAllocator* _Al)
    {
        for (uint i = 0; i < _Count; i++)
        {
            ConstructDescription((gdb.GeocacheData_t.Description_t*)((byte*)_First + i * 32), _Val);
        }
    }

    /// <summary>
    /// push_back of a copy of aValue: when full, the descriptions move to a buffer twice as large.
    /// </summary>
    internal static void PushBackDescription(DescriptionVector* _This, gdb.GeocacheData_t.Description_t* aValue)
    {
        byte* lLast = (byte*)*(int*)((byte*)_This + 16);
        if (lLast == (byte*)*(int*)((byte*)_This + 20))
        {
            uint lCount = (uint)(lLast - (byte*)*(int*)((byte*)_This + 12)) / 32;
            ReservePlainVector(_This, lCount == 0 ? 1 : lCount * 2, 32, uint.MaxValue / 32);
            lLast = (byte*)*(int*)((byte*)_This + 16);
        }
        ConstructDescription((gdb.GeocacheData_t.Description_t*)lLast, aValue);
        *(int*)((byte*)_This + 16) = (int)(lLast + 32);
    }

    internal static void PushBackDatabaseGeocacheDescription(DescriptionVector* _This, Database.GeocacheData_t.Description_t* aValue) =>
        PushBackDescription(_This, (gdb.GeocacheData_t.Description_t*)aValue);

    // ---- narrow strings (IlBuffer, 28 bytes) and their vectors ----

    internal static void ConstructIlBuffer(IlBuffer* _Ptr, IlBuffer* _Val)
    {
        ConstructIlBuffer(_Ptr);
        CopyIlBufferValue(_Ptr, _Val);
    }

    internal static IlBuffer* CopyIlBuffersUninitialized(IlBuffer* _First, IlBuffer* _Last, IlBuffer* _Dest, NativeCopyOps* _Al)
    {
        for (; _First != _Last; _First = (IlBuffer*)((byte*)_First + 28), _Dest = (IlBuffer*)((byte*)_Dest + 28))
        {
            ConstructIlBuffer(_Dest, _First);
        }
        return _Dest;
    }

    internal static void FillIlBuffersUninitialized(IlBuffer* _First, uint _Count, IlBuffer* _Val, NativeCopyOps* _Al)
    {
        for (uint i = 0; i < _Count; i++)
        {
            ConstructIlBuffer((IlBuffer*)((byte*)_First + i * 28), _Val);
        }
    }

    /// <summary>Exchanges the characters, length and capacity of two strings (offsets 4 to 28).</summary>
    internal static void SwapIlBuffer(IlBuffer* _Left, IlBuffer* _Right)
    {
        if (_Left != _Right)
        {
            SwapBlocks((byte*)_Left + 4, (byte*)_Right + 4, 24);
        }
    }

    /// <summary>The vector's destructor: its strings are released and its buffer freed.</summary>
    internal static void DestroyVectorContents(IlBufferVector* _This)
    {
        byte* lFirst = (byte*)*(int*)((byte*)_This + 12);
        byte* lLast = (byte*)*(int*)((byte*)_This + 16);
        for (byte* lString = lFirst; lString < lLast; lString += 28)
        {
            ReleaseIlBuffer((IlBuffer*)lString);
        }
        FreePlainVector(_This);
    }

    // ---- containers, vectors and flags ----

    internal static uint GetContainerSize(NativeContainer* _This) => *(uint*)((byte*)_This + 28);

    /// <summary>
    /// The container base's constructor: the container gets its iterator proxy
    /// (_Container_base_aux_alloc_real).
    /// </summary>
    static void ConstructContainerProxy(void* aContainer)
    {
        int* lProxy = (int*)@new(4u);
        *lProxy = (int)aContainer;
        *(int*)aContainer = (int)lProxy;
    }

    internal static void InitDeviceIteratorBase(DeviceVectorIteratorBase* _This) => ConstructContainerProxy(_This);

    /// <summary>The device vector's first element.</summary>
    internal static Globals.DeviceBlock* GetIteratorBlock(DeviceVectorIteratorBase* _This) => *(Globals.DeviceBlock**)((byte*)_This + 12);

    internal static void InitSmartDeviceVector(SmartDeviceVector* _This)
    {
        ZeroBlock(_This, 24);
        ConstructContainerProxy(_This);
    }

    internal static void ReleaseSmartDeviceVector(SmartDeviceVector* _This)
    {
        FreePlainVector(_This);
        ReleaseContainerProxy(_This);
    }

    // A deque of pointers (NearestResult_t*): proxy at 0, the block map at 16, its size at 20, the
    // offset of the first element at 24 and the count at 28; blocks hold four pointers.
    static void ConstructPointerDeque(void* aDeque)
    {
        ZeroBlock(aDeque, 32);
        ConstructContainerProxy(aDeque);
    }

    static void** PointerDequeFront(void* aDeque)
    {
        uint lCount = *(uint*)((byte*)aDeque + 28);
        if (lCount == 0)
        {
            _invalid_parameter_noinfo();
        }
        int* lMap = *(int**)((byte*)aDeque + 16);
        uint lMapSize = *(uint*)((byte*)aDeque + 20);
        uint lOffset = *(uint*)((byte*)aDeque + 24);
        void** lBlock = (void**)lMap[(lOffset / 4) % lMapSize];
        return lBlock + lOffset % 4;
    }

    static void ClearPointerDeque(void* aDeque)
    {
        int* lMap = *(int**)((byte*)aDeque + 16);
        uint lMapSize = *(uint*)((byte*)aDeque + 20);
        for (uint i = 0; i < lMapSize; i++)
        {
            @delete((void*)lMap[i]);
        }
        @delete(lMap);
        ZeroBlock((byte*)aDeque + 16, 16);
    }

    internal static void ConstructNearestDeque(WaypointNearestDeque* _This) => ConstructPointerDeque(_This);
    internal static void ConstructNearestDeque(RouteNearestDeque* _This) => ConstructPointerDeque(_This);
    internal static void ConstructNearestDeque(TrackNearestDeque* _This) => ConstructPointerDeque(_This);
    internal static void ConstructNearestDeque(OverlayNearestDeque* _This) => ConstructPointerDeque(_This);
    internal static void ConstructNearestDeque(JnxOverlayNearestDeque* _This) => ConstructPointerDeque(_This);
    internal static map.WaypointNearestResult_t** DequeFront(WaypointNearestDeque* _This) => (map.WaypointNearestResult_t**)PointerDequeFront(_This);
    internal static map.RouteNearestResult_t** DequeFront(RouteNearestDeque* _This) => (map.RouteNearestResult_t**)PointerDequeFront(_This);
    internal static map.TrackNearestResult_t** DequeFront(TrackNearestDeque* _This) => (map.TrackNearestResult_t**)PointerDequeFront(_This);
    internal static map.OverlayNearestResult_t** DequeFront(OverlayNearestDeque* _This) => (map.OverlayNearestResult_t**)PointerDequeFront(_This);
    internal static map.JnxOverlayNearestResult_t** DequeFront(JnxOverlayNearestDeque* _This) => (map.JnxOverlayNearestResult_t**)PointerDequeFront(_This);
    internal static void ClearDeque(WaypointNearestDeque* _This) => ClearPointerDeque(_This);
    internal static void ClearDeque(RouteNearestDeque* _This) => ClearPointerDeque(_This);
    internal static void ClearDeque(TrackNearestDeque* _This) => ClearPointerDeque(_This);
    internal static void ClearDeque(OverlayNearestDeque* _This) => ClearPointerDeque(_This);
    internal static void ClearDeque(JnxOverlayNearestDeque* _This) => ClearPointerDeque(_This);
    internal static void DestroyDequeAlloc(WaypointDequeAlloc* _This) => ReleaseContainerProxy(_This);
    internal static void DestroyDequeAlloc(RouteDequeAlloc* _This) => ReleaseContainerProxy(_This);
    internal static void DestroyDequeAlloc(TrackDequeAlloc* _This) => ReleaseContainerProxy(_This);
    internal static void DestroyDequeAlloc(OverlayDequeAlloc* _This) => ReleaseContainerProxy(_This);
    internal static void DestroyDequeAlloc(JnxOverlayDequeAlloc* _This) => ReleaseContainerProxy(_This);

    /// <summary>
    /// Checked dereference of a deque iterator (proxy at 0, element offset at 4): the offset must
    /// lie in [begin, begin + size) of its deque.
    /// </summary>
    static void** PointerDequeIteratorValue(void* aIterator)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        byte* lDeque = (byte*)GetIteratorContainer((_Iterator_base_aux*)aIterator);
        uint lOffset = *(uint*)((byte*)aIterator + 4);
        uint lBegin = *(uint*)(lDeque + 24);
        if (lOffset < lBegin || lOffset >= lBegin + *(uint*)(lDeque + 28))
        {
            _invalid_parameter_noinfo();
        }
        int* lMap = *(int**)(lDeque + 16);
        void** lBlock = (void**)lMap[(lOffset / 4) % *(uint*)(lDeque + 20)];
        return lBlock + lOffset % 4;
    }

    internal static map.WaypointNearestResult_t** DereferenceConstIterator(WaypointDequeConstIterator* _This) => (map.WaypointNearestResult_t**)PointerDequeIteratorValue(_This);
    internal static map.RouteNearestResult_t** DereferenceConstIterator(RouteDequeConstIterator* _This) => (map.RouteNearestResult_t**)PointerDequeIteratorValue(_This);
    internal static map.TrackNearestResult_t** DereferenceConstIterator(TrackDequeConstIterator* _This) => (map.TrackNearestResult_t**)PointerDequeIteratorValue(_This);
    internal static map.OverlayNearestResult_t** DereferenceConstIterator(OverlayDequeConstIterator* _This) => (map.OverlayNearestResult_t**)PointerDequeIteratorValue(_This);
    internal static map.JnxOverlayNearestResult_t** DereferenceConstIterator(JnxOverlayDequeConstIterator* _This) => (map.JnxOverlayNearestResult_t**)PointerDequeIteratorValue(_This);

    /// <summary>The deque's destructor: its blocks and map are freed, then its base is destroyed.</summary>
    internal static void DestroyNearestDeque(WaypointNearestDeque* _This)
    {
        ClearPointerDeque(_This);
        DestroyDequeVal((WaypointDequeVal*)_This);
    }

    internal static void DestroyNearestDeque(RouteNearestDeque* _This)
    {
        ClearPointerDeque(_This);
        DestroyDequeVal((RouteDequeVal*)_This);
    }

    internal static void DestroyNearestDeque(TrackNearestDeque* _This)
    {
        ClearPointerDeque(_This);
        DestroyDequeVal((TrackDequeVal*)_This);
    }

    internal static void DestroyNearestDeque(OverlayNearestDeque* _This)
    {
        ClearPointerDeque(_This);
        DestroyDequeVal((OverlayDequeVal*)_This);
    }

    internal static void DestroyNearestDeque(JnxOverlayNearestDeque* _This)
    {
        ClearPointerDeque(_This);
        DestroyDequeVal((JnxOverlayDequeVal*)_This);
    }

    /// <summary>push_back of a point onto the rubber polyline's points (8 bytes each).</summary>
    internal static void AppendPolylinePoint(Globals.GlobalStateUnit* _This, geo.Position_t* aPosition) =>
        PushBackPlainElement(_This, aPosition, 8, uint.MaxValue / 8);

    /// <summary>The DIB section a canvas holder owns.</summary>
    internal static gdi.DibSection_t* CanvasOf(Globals.DibCanvasHandle* _This) => *(gdi.DibSection_t**)_This;

    /// <summary>The managed map view that a rooted handle holds.</summary>
    internal static Control GetMapViewControl(MapView* _This) => (Control)GetRootedTarget(_This);

    /// <summary>The address typed on the clipboard, when it is an absolute URI.</summary>
    internal static Uri ParseAbsoluteUri(string aText) => Uri.TryCreate(aText.Trim(), UriKind.Absolute, out Uri lUri) ? lUri : null;

    /// <summary>The ANSI code page (GetACP): the framework's default encoding's.</summary>
    internal static uint GetCodePage() => (uint)System.Text.Encoding.Default.CodePage;

    /// <summary>The managed id of the calling thread.</summary>
    internal static uint GetCurrentThreadId() => (uint)System.Threading.Thread.CurrentThread.ManagedThreadId;

    /// <summary>
    /// No extra entropy is mixed into the data protection of stored strings.
    /// </summary>
    internal static byte[] GetProtectionEntropy() => null;

    /// <summary>A user grid's assignment copies its longitude of origin (offset 8).</summary>
    internal static void AssignUserGridLon0(geo.UserGrid_t* _This, geo.UserGrid_t* aSource) => *(double*)((byte*)_This + 8) = *(double*)((byte*)aSource + 8);

    /// <summary>
    /// The profile selection every profile shares: its flags (36 to 38) clear until a value is
    /// selected.
    /// </summary>
    internal static bc.ProfileSelection_t* GetProfileSelection()
    {
        if (sProfileSelection == null)
        {
            sProfileSelection = (bc.ProfileSelection_t*)NewZeroedBlock(64);
        }
        return sProfileSelection;
    }

    static bc.ProfileSelection_t* sProfileSelection;

    /// <summary>
    /// Copies an adventure (84 bytes), which the program handles as a plain record.
    /// </summary>
    internal static void CopyAdventureRecord(gdx.Adventure_t* aDestination, gdx.Adventure_t* aSource) => CopyBlock(aDestination, aSource, 84);

    /// <summary>
    /// The position of a checked wide-character iterator (proxy at 0, character pointer at 4),
    /// which must be bound to its string.
    /// </summary>
    internal static char* GetCheckedIteratorPointer(CheckedIterator* _This)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)_This))
        {
            _invalid_parameter_noinfo();
        }
        return *(char**)((byte*)_This + 4);
    }

    /// <summary>A list of observer pointers is destroyed: its nodes and head are freed.</summary>
    internal static void ClearListContainer(ListContainer2* _This) => DestroyListNodes(_This);

    /// <summary>The base of a multi-index container's storage releases nothing more.</summary>
    internal static void ReleaseStorage(ReleaseLevelE* _This)
    {
    }

    /// <summary>The time an optional time holds (its value at offset 0).</summary>
    internal static Globals.Time_t* GetTimeValue(Globals.FlagHolder* _This) => (Globals.Time_t*)_This;

    // An iterator (container proxy, then position) made on a bare position, bound to no container.
    internal static void ResetConstTrackIterator(Database.Track_t.const_iterator* _This, gdb.Trackpoint_t* _Ptr)
    {
        ClearIteratorProxy((_Iterator_base_aux*)_This);
        *(int*)((byte*)_This + 4) = (int)_Ptr;
    }

    internal static void ResetConstRouteIterator(Database.Route_t.const_iterator* _This, gdb.RouteWaypoint_t* _Ptr)
    {
        ClearIteratorProxy((_Iterator_base_aux*)_This);
        *(int*)((byte*)_This + 4) = (int)_Ptr;
    }
}
