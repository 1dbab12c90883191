/*
 * Connects native observer and proxy records to managed objects by keeping a GCHandle in native
 * memory, and gives helpers over native node-based containers: ordered trees, linked lists, a
 * vector and five multi-index indices. The event side works through a sink 8 bytes into each
 * observer: AllocTargetHandle creates the handle, each Notify method resolves it with
 * GetHandleTarget and forwards one event, ClearObserverTarget nulls the target, and
 * FreeTargetHandle releases it. The container helpers mostly reinterpret a pointer and forward it,
 * adding offset arithmetic for embedded links, checked iterator dereference, and copy or clear
 * routines that keep each tree's head sentinel consistent. Every handle and pointer field is
 * stored as a 32-bit int at a fixed byte offset, so the layouts these offsets assume must match
 * the native structures exactly.
 */
using ActiveDataEventsImpl_t = ActiveData.ActiveDataEventsImpl_t;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ae;
using bc;
using boost.multi_index.detail;
using gdb;
using Globals;
using msclr.delegate_map.@internal;
using mat;
using NativeStd;

internal unsafe partial class Module1
{
    /// <summary>
    /// Each Notify method follows the same path: it reads the handle slot 8 bytes into the
    /// observer, resolves the managed ActiveDataEventsImpl_t and calls one handler on it. The slot
    /// must already hold a handle from AllocTargetHandle. After ClearObserverTarget the target is
    /// null, so notifications must stop before that call.
    /// </summary>
    internal static void NotifyKmlOverlayDeleted(ActiveDataEventsObserver_t* a)
    {
        GetHandleTarget((EventSink*)((byte*)a + 8)).OnActiveKmlOverlayDataDeleted();
    }

    internal static void NotifyBeforeJnxOverlayChange(ActiveDataEventsObserver_t* a)
    {
        GetHandleTarget((EventSink*)((byte*)a + 8)).OnBeforeActiveJnxOverlayDataChange();
    }

    internal static void NotifyJnxOverlayChanged(ActiveDataEventsObserver_t* a)
    {
        GetHandleTarget((EventSink*)((byte*)a + 8)).OnActiveJnxOverlayDataChanged();
    }

    internal static void NotifyJnxOverlayChangedKey(ActiveDataEventsObserver_t* a)
    {
        GetHandleTarget((EventSink*)((byte*)a + 8)).OnActiveJnxOverlayDataChangedKey();
    }

    internal static void NotifyJnxOverlayUpdated(ActiveDataEventsObserver_t* a)
    {
        GetHandleTarget((EventSink*)((byte*)a + 8)).OnActiveJnxOverlayDataUpdated();
    }

    internal static void NotifyJnxOverlayDeleted(ActiveDataEventsObserver_t* a)
    {
        GetHandleTarget((EventSink*)((byte*)a + 8)).OnActiveJnxOverlayDataDeleted();
    }

    /// <summary>
    /// Nulls the target but keeps the handle allocated, so the slot stays valid for a later
    /// SetHandleTarget or FreeTargetHandle.
    /// </summary>
    internal static void ClearObserverTarget(ActiveDataEventsObserver_t* a)
    {
        SetHandleTarget((EventSink*)((byte*)a + 8), null);
    }

    /// <summary>
    /// Allocates a normal (strong) GCHandle to t, which keeps t alive until FreeTargetHandle runs.
    /// The handle value is written as a 32-bit int into the first four bytes of the sink, and the
    /// sink pointer is returned so the call can be chained.
    /// </summary>
    internal static EventSink* AllocTargetHandle(EventSink* a, ActiveDataEventsImpl_t t)
    {
        IntPtr b;
        b = (IntPtr)GCHandle.Alloc(t);
        *((int*)a) = (int)b.ToPointer();
        return a;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored int and frees it, then zeroes the slot so it no longer
    /// holds a freed handle value. The slot must hold a live handle: a zero slot makes the
    /// conversion to GCHandle throw InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal static void FreeTargetHandle(EventSink* a)
    {
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle b;
        b = (GCHandle)handle;
        b.Free();
        *((int*)a) = 0;
    }

    /// <summary>
    /// Changes what the existing handle points to without allocating a new one. The slot must
    /// already hold a handle from AllocTargetHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal static EventSink* SetHandleTarget(EventSink* a, ActiveDataEventsImpl_t t)
    {
        EventSink* b;
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle c;
        c = (GCHandle)handle;
        c.Target = t;
        b = a;
        return b;
    }

    /// <summary>
    /// Returns null once ClearObserverTarget has run. The cast throws InvalidCastException if the
    /// handle was retargeted to another type.
    /// </summary>
    internal static ActiveDataEventsImpl_t GetHandleTarget(EventSink* a)
    {
        ActiveDataEventsImpl_t b;
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle c;
        c = (GCHandle)handle;
        b = (ActiveDataEventsImpl_t)c.Target;
        return b;
    }

    /// <summary>
    /// This and the following Destroy wrappers only reinterpret the pointer as the layout their
    /// callee expects and forward it; all the work is done by the callee.
    /// </summary>
    internal static void DestroyKdNode(NodeList* a)
    {
        DestroyNodeList((NativeStd.NodeList*)a);
    }

    internal static void DestroyLinks(Links_t* a)
    {
        ClearNameStrings((EntryVector*)a);
    }

    internal static void DestroyTrackLine(TrackLine_t* a)
    {
        DestroySegmentVector((SegmentVector*)a);
    }

    internal static void DestroyKeEntry(SettingsHolder* a)
    {
        DestroySettingsStorage((SettingsStorage*)a);
    }

    /// <summary>
    /// Returns the left operand after AssignRouteTree copies into it, so the call can be chained
    /// like an assignment operator. AssignRgNode follows the same pattern.
    /// </summary>
    internal static GovlList* AssignJxNode(GovlList* a, GovlList* b)
    {
        AssignRouteTree((RouteTree*)a, (RouteTree*)b);
        GovlList* c;
        c = a;
        return c;
    }

    internal static TileMap* AssignRgNode(TileMap* a, TileMap* b)
    {
        AssignTileTree((TileTree*)a, (TileTree*)b);
        TileMap* c;
        c = a;
        return c;
    }

    /// <summary>
    /// True only when GetOkSize of the holder 184 bytes into the object equals exactly 1. A size of
    /// 0 gives false, and so does a size of 2.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStateActive(ActiveDataImplBase_t* a)
    {
        int c;
        if (GetOkSize((WaypointMapHolder*)((byte*)a + 184)) == 1u)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    /// <summary>
    /// Clears only the single byte at offset 8 and leaves the rest of the object unchanged.
    /// </summary>
    internal static void ResetMsFlag(DepthSource* a)
    {
        *((sbyte*)a + 8) = 0;
    }

    internal static void DestroyKi(ScopedResource* a)
    {
        DestroyScopedResource(a);
    }

    /// <summary>
    /// FreeKnPointer deletes the owned object and zeroes the stored pointer, so IsKn-style checks
    /// on that field read it as empty afterwards.
    /// </summary>
    internal static void ReleaseKn(OwnedPointer* a)
    {
        FreeKnPointer(a);
    }

    internal static void DestroyKq(OwnedObjectPointer* a)
    {
        DeleteKqPointer((Globals.kq*)a);
    }

    /// <summary>
    /// Builds an iterator on the first index. It takes the header node, reads the link that
    /// GetParentLinkSlot returns for the header's embedded link, turns that link back into its
    /// enclosing node, and then stores the node in b. A null link produces a null node rather than
    /// a shifted pointer.
    /// </summary>
    internal static IndexAIterator* MakeMultiIndexIterator(IndexA* a, IndexAIterator* b)
    {
        AttachNodeToRhIterator(a, b, GetNodeFromLinkRy(*GetLinkSlot(GetHeaderNode(a))));
        IndexAIterator* c;
        c = b;
        return c;
    }

    /// <summary>
    /// The first index counts as empty when the tree behind its header is empty, as IsNodeSetEmpty
    /// reports.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsMultiIndexEmpty(IndexA* a)
    {
        bool b;
        b = IsNodeSetEmpty((HeaderA*)a);
        return b;
    }

    /// <summary>
    /// Follows the same path as MakeMultiIndexIterator for the second index, with the link embedded
    /// 76 bytes into each node.
    /// </summary>
    internal static IndexBIterator* MakeSecondIndexIterator(IndexB* a, IndexBIterator* b)
    {
        AttachNodeToRkIterator(a, b, GetNodeFromLinkRk(*GetLinkSlotRk(GetHeaderRj(a))));
        IndexBIterator* c;
        c = b;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSecondIndexEmpty(IndexB* a)
    {
        bool b;
        b = CheckSecondIndexHeader((HeaderB*)a);
        return b;
    }

    /// <summary>
    /// Follows the same path for the third index, also with the link 76 bytes into each node.
    /// </summary>
    internal static MultiIndexNodeRm* MakeThirdIndexIterator(IndexC* a, MultiIndexNodeRm* b)
    {
        AttachNodeToRmIterator(a, b, GetNodeFromLinkRm(*GetLinkSlotRm(GetHeaderRl(a))));
        MultiIndexNodeRm* c;
        c = b;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsThirdIndexEmpty(IndexC* a)
    {
        bool b;
        b = CheckThirdIndexHeader((HeaderC*)a);
        return b;
    }

    /// <summary>
    /// Follows the same path for the fourth index, but here the link sits 72 bytes into each node,
    /// as GetLinkSlotRo and GetNodeFromLinkRo assume.
    /// </summary>
    internal static MultiIndexNodeRo* MakeFourthIndexIterator(IndexD* a, MultiIndexNodeRo* b)
    {
        AttachNodeToRoIterator(a, b, GetNodeFromLinkRo(*GetLinkSlotRo(GetHeaderRn(a))));
        MultiIndexNodeRo* c;
        c = b;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsFourthIndexEmpty(IndexD* a)
    {
        bool b;
        b = CheckFourthIndexHeader((HeaderD*)a);
        return b;
    }

    /// <summary>
    /// Follows the same path for the fifth index, with the link 72 bytes into each node.
    /// </summary>
    internal static MultiIndexNodeRq* MakeFifthIndexIterator(IndexE* a, MultiIndexNodeRq* b)
    {
        AttachNodeToRqIterator(a, b, GetNodeFromLinkRq(*GetLinkSlotRq(GetHeaderRp(a))));
        MultiIndexNodeRq* c;
        c = b;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsFifthIndexEmpty(IndexE* a)
    {
        bool b;
        b = CheckFifthIndexHeader((HeaderE*)a);
        return b;
    }

    /// <summary>
    /// Fills b with the waypoint tree's first position and returns b; InitListEnd and
    /// InitListIteratorByKey fill it the same way, using the end position or a lookup by key.
    /// </summary>
    internal static EnTree.iterator* InitListIterator(WaypointMapHolder* a, EnTree.iterator* b)
    {
        GetWaypointFirstIterator((EnTree*)a, b);
        EnTree.iterator* c;
        c = b;
        return c;
    }

    internal static EnTree.iterator* InitListEnd(WaypointMapHolder* a, EnTree.iterator* b)
    {
        GetWaypointEndIterator((EnTree*)a, b);
        EnTree.iterator* c;
        c = b;
        return c;
    }

    /// <summary>
    /// FindWaypointIterator writes through b viewed as a const_iterator; the result is returned as
    /// a mutable iterator.
    /// </summary>
    internal static EnTree.iterator* InitListIteratorByKey(WaypointMapHolder* a, EnTree.iterator* b, WaypointId_t* aKey)
    {
        FindWaypointIterator((EnTree*)a, (EnTree.const_iterator*)b, aKey);
        EnTree.iterator* c;
        c = b;
        return c;
    }

    /// <summary>
    /// Delegates to GetConstIteratorRs, which checks the iterator before it is dereferenced.
    /// </summary>
    internal static RouteValue* GetConstIteratorA(RouteList.const_iterator* a)
    {
        RouteValue* b;
        b = GetConstIteratorRs(a);
        return b;
    }

    internal static TrackMapValue* GetConstIteratorB(LinkedSet.const_iterator* a)
    {
        TrackMapValue* b;
        b = GetConstIteratorRt(a);
        return b;
    }

    internal static KmlMapValue* GetConstIteratorC(KmlMap.const_iterator* a)
    {
        KmlMapValue* b;
        b = GetConstIteratorRv(a);
        return b;
    }

    /// <summary>
    /// Inverts IsSameKmlIterator. The int detour only maps the result to 1 or 0 before converting
    /// it to bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRuIteratorDifferent(KmlMap.const_iterator* a, KmlMap.const_iterator* _Right)
    {
        int c;
        if (!IsSameKmlIterator(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    internal static KeyedMapValue* GetRwConstIterator(KeyedMap.const_iterator* a)
    {
        KeyedMapValue* b;
        b = GetConstIteratorRx(a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRwIteratorDifferent(KeyedMap.const_iterator* a, KeyedMap.const_iterator* _Right)
    {
        int c;
        if (!IsSameIterator(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    internal static WaypointValue* GetListIterator(EnTree.iterator* a)
    {
        WaypointValue* b;
        b = GetListIteratorOi(a);
        return b;
    }

    /// <summary>
    /// Each id reference type has a Reset/Store pair: Destroy calls Reset, and Assign calls Store
    /// and returns the reference for chaining.
    /// </summary>
    internal static void DestroyKr(RouteIdRef* a)
    {
        ResetRouteIdRef(a);
    }

    internal static RouteIdRef* AssignRouteId(RouteIdRef* a, RouteId_t* rhs)
    {
        StoreRouteId(a, rhs);
        RouteIdRef* b;
        b = a;
        return b;
    }

    internal static void DestroyKs(WaypointIdRef* a)
    {
        ResetWaypointIdRef(a);
    }

    internal static WaypointIdRef* AssignWaypointId(WaypointIdRef* a, WaypointId_t* rhs)
    {
        StoreWaypointId(a, rhs);
        WaypointIdRef* b;
        b = a;
        return b;
    }

    internal static void DestroyKt(TrackIdRef* a)
    {
        ResetTrackIdRef(a);
    }

    internal static TrackIdRef* AssignTrackId(TrackIdRef* a, TrackId_t* rhs)
    {
        StoreTrackId(a, rhs);
        TrackIdRef* b;
        b = a;
        return b;
    }

    internal static void DestroyKu(KmlOverlayIdRef* a)
    {
        ResetKmlOverlayIdRef(a);
    }

    internal static KmlOverlayIdRef* AssignKmlOverlayDataId(KmlOverlayIdRef* a, KmlOverlayDataId_t* rhs)
    {
        StoreKmlOverlayDataId(a, rhs);
        KmlOverlayIdRef* b;
        b = a;
        return b;
    }

    internal static void DestroyKv(JnxOverlayIdRef* a)
    {
        ResetJnxOverlayIdRef(a);
    }

    internal static JnxOverlayIdRef* AssignJnxOverlayDataId(JnxOverlayIdRef* a, JnxOverlayDataId_t* rhs)
    {
        StoreJnxOverlayDataId(a, rhs);
        JnxOverlayIdRef* b;
        b = a;
        return b;
    }

    /// <summary>
    /// Creates the delegate proxy lazily in the handle 4 bytes into the map. The first call wraps
    /// pNativeTarget in a new proxy; later calls return that same proxy and ignore their
    /// pNativeTarget argument. The handle must already be allocated, for example by
    /// AllocNullHandle, so that its null target can mark the not-yet-created state.
    /// </summary>
    internal static ActiveDataImplBase_t.delegate_proxy_type GetOrCreateDelegateProxy(DelegateProxyMap* a, ActiveDataImplBase_t* pNativeTarget)
    {
        ActiveDataImplBase_t.delegate_proxy_type r0;
        if (GetProxyTarget((ProxyHandle*)((byte*)a + 4)) == null)
        {
            SetProxyTarget((ProxyHandle*)((byte*)a + 4), new ActiveDataImplBase_t.delegate_proxy_type(pNativeTarget));
        }
        r0 = GetProxyTarget((ProxyHandle*)((byte*)a + 4));
        return r0;
    }

    /// <summary>
    /// Reads the node pointer stored at the start of the iterator and reinterprets it directly as a
    /// WaypointId_t*. The id is therefore taken to sit at offset 0 of the node. The four functions
    /// that follow do the same for route, track, KML and JNX ids.
    /// </summary>
    internal static WaypointId_t* GetWaypointIdFromNode(IndexAIterator* a)
    {
        WaypointId_t* b;
        b = ToWaypointId(*(NodeHandlerA**)a);
        return b;
    }

    internal static RouteId_t* GetRouteIdFromNode(IndexBIterator* a)
    {
        RouteId_t* b;
        b = CastToRouteId(*(NodeHandlerB**)a);
        return b;
    }

    internal static TrackId_t* GetTrackIdFromNode(MultiIndexNodeRm* a)
    {
        TrackId_t* b;
        b = CastToTrackId(*(NodeHandlerC**)a);
        return b;
    }

    internal static KmlOverlayDataId_t* GetKmlOverlayDataIdFromNode(MultiIndexNodeRo* a)
    {
        KmlOverlayDataId_t* b;
        b = CastToKmlOverlayDataId(*(NodeHandlerD**)a);
        return b;
    }

    internal static JnxOverlayDataId_t* GetJnxOverlayDataIdFromNode(MultiIndexNodeRq* a)
    {
        JnxOverlayDataId_t* b;
        b = CastToJnxOverlayDataId(*(NodeHandlerE**)a);
        return b;
    }

    /// <summary>
    /// Each DestroyK/DestroyL wrapper passes through a chain of casts: for keys it goes Ky to Lc to
    /// Lf to DestroyKeyListStorage, and values take one extra step through Li. Only the last callee
    /// does any work.
    /// </summary>
    internal static void DestroyKy(KeyListOwner* a)
    {
        DestroyLcNodes((KeyListHolder*)a);
    }

    internal static void DestroyKz(ConditionListOwner* a)
    {
        DestroyLdNodes((ConditionListHolder*)a);
    }

    internal static void DestroyLa(ResourceList* a)
    {
        DestroyResourceStorage((ResourceListBase*)a);
    }

    internal static void DestroyLb(ValueListOwner* a)
    {
        DestroyLeNodes((ValueListHolder*)a);
    }

    internal static void DestroyLcNodes(KeyListHolder* a)
    {
        DestroyLfNodes((KeyListBase*)a);
    }

    internal static void DestroyLdNodes(ConditionListHolder* a)
    {
        DestroyLgNodes((ConditionListBase*)a);
    }

    internal static void DestroyLeNodes(ValueListHolder* a)
    {
        DestroyLhNodes((ValueListBase*)a);
    }

    internal static void DestroyLfNodes(KeyListBase* a)
    {
        DestroyKeyListStorage((KeyListStorage*)a);
    }

    internal static void DestroyLgNodes(ConditionListBase* a)
    {
        DestroyConditionListStorage((ConditionListStorage*)a);
    }

    internal static void DestroyLhNodes(ValueListBase* a)
    {
        DestroyLiNodes((ValueListCore*)a);
    }

    internal static void DestroyLiNodes(ValueListCore* a)
    {
        DestroyValueListStorage((ValueListStorage*)a);
    }

    /// <summary>
    /// Copies _Right's nodes under this tree's head sentinel (the node pointer at offset 24), then
    /// copies the element count into offset 28. The head and right links are rebuilt only after the
    /// copy, because the minimum and maximum depend on the new root.
    /// </summary>
    internal static void CopyAssignEkTree(RouteTree* a, RouteTree* _Right)
    {
        *GetTreeRootLink(a) = CopyRouteSubtree(a, *GetTreeRootLink(_Right), *(RouteTreeNodeBase._Node**)((byte*)a + 24));
        *(int*)((byte*)a + 28) = (int)GetElementCount(_Right);
        // With a real root, the head link gets the minimum and the right link the maximum; for
        // keys 3, 7 and 9 that gives the nodes for 3 and 9. An empty copy leaves the root on the
        // sentinel, so both links point back to the sentinel.
        if (*GetNodeIsNilFlag6(*GetTreeRootLink(a)) == 0)
        {
            *GetTreeRightLink(a) = FindTreeMaximumNode(*GetTreeRootLink(a));
            *GetTreeHeadLink(a) = FindTreeMinimumNode(*GetTreeRootLink(a));
        }
        else
        {
            *GetTreeRightLink(a) = *(RouteTreeNodeBase._Node**)((byte*)a + 24);
            *GetTreeHeadLink(a) = *(RouteTreeNodeBase._Node**)((byte*)a + 24);
        }
    }

    /// <summary>
    /// Begin is the node the sentinel's left link points to; InitRfEndIterator uses the sentinel at
    /// offset 24 itself as the end position.
    /// </summary>
    internal static TileTree.iterator* InitRfBeginIterator(TileTree* a, TileTree.iterator* b)
    {
        InitTileIterator(b, *GetRfHeadSlot(a), a);
        TileTree.iterator* c;
        c = b;
        return c;
    }

    internal static TileTree.iterator* InitRfEndIterator(TileTree* a, TileTree.iterator* b)
    {
        InitTileIterator(b, *(TileTreeBase._Node**)((byte*)a + 24), a);
        TileTree.iterator* c;
        c = b;
        return c;
    }

    /// <summary>
    /// Mirrors CopyAssignEkTree for the tile tree. Here the sentinel test is the byte at offset
    /// 105, which the search loops below treat as nonzero only for the sentinel.
    /// </summary>
    internal static void CopyAssignRfTree(TileTree* a, TileTree* _Right)
    {
        *GetRfRootSlot(a) = CopyTileSubtree(a, *GetRfRootSlot(_Right), *(TileTreeBase._Node**)((byte*)a + 24));
        *(int*)((byte*)a + 28) = (int)GetRfSize(_Right);
        if (*GetNodeColorFlag5(*GetRfRootSlot(a)) == 0)
        {
            *GetRfHeadSlot(a) = FindLeftmostNode6(*GetRfRootSlot(a));
            *GetRfTailSlot(a) = FindRightmostNode4(*GetRfRootSlot(a));
        }
        else
        {
            *GetRfHeadSlot(a) = *(TileTreeBase._Node**)((byte*)a + 24);
            *GetRfTailSlot(a) = *(TileTreeBase._Node**)((byte*)a + 24);
        }
    }

    /// <summary>
    /// ClearKfTree must run first, because it walks from the head node that is released afterwards.
    /// Then both link fields of the head are destroyed through the link allocator at offset 12, the
    /// head itself is freed through the node allocator at offset 8, and the head pointer at offset
    /// 20 is zeroed.
    /// </summary>
    internal static void ClearKfContainer(KeyContainer* a)
    {
        ClearKfTree(a);
        DestroyNodeLq((KeyLinkAllocator*)((byte*)a + 12), LfHeadLink(*(KeyListBase._Node**)((byte*)a + 20)));
        DestroyNodeLq((KeyLinkAllocator*)((byte*)a + 12), LfNextLink(*(KeyListBase._Node**)((byte*)a + 20)));
        DeallocNodeLp((KeyNodeAllocator*)((byte*)a + 8), *(KeyListBase._Node**)((byte*)a + 20), 1u);
        *(int*)((byte*)a + 20) = 0;
    }

    /// <summary>
    /// Performs the same teardown as ClearKfContainer for the condition list: clear the elements,
    /// destroy the head's two links, free the head, then zero the pointer at offset 20.
    /// </summary>
    internal static void ClearKkContainer(ConditionSet* a)
    {
        ClearKkTree(a);
        DestroyNodeLs((ConditionLinkAllocator*)((byte*)a + 12), LgHeadLink(*(ConditionListBase._Node**)((byte*)a + 20)));
        DestroyNodeLs((ConditionLinkAllocator*)((byte*)a + 12), LgNextLink(*(ConditionListBase._Node**)((byte*)a + 20)));
        DeallocNodeLr((ConditionNodeAllocator*)((byte*)a + 8), *(ConditionListBase._Node**)((byte*)a + 20), 1u);
        *(int*)((byte*)a + 20) = 0;
    }

    internal static void FreeKnPointer(OwnedPointer* a)
    {
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    /// <summary>
    /// Offsets 12, 16 and 20 hold the begin, end and capacity-end pointers of a vector of 24-byte
    /// elements. The elements in begin to end are destroyed, then the storage is released by
    /// capacity: with begin at 1000 and capacity-end at 1240, (1240 - 1000) / 24 = 10 elements.
    /// When begin is zero only the three fields are zeroed.
    /// </summary>
    internal static void ClearKoRange(TrackLineContainer* a)
    {
        if (*(int*)((byte*)a + 12) != 0)
        {
            DestroyTrackLineRange(a, *(int*)((byte*)a + 12), *(int*)((byte*)a + 16));
            DeallocateTrackLines((LineAllocator*)((byte*)a + 8), *(int*)((byte*)a + 12), (uint)((*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) / 24));
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
    }

    /// <summary>
    /// Stores node in the iterator through InitIndexAIterator and returns the iterator.
    /// </summary>
    internal static IndexAIterator* AttachNodeToRhIterator(IndexA* a, IndexAIterator* b, NodeValueA* node)
    {
        InitIndexAIterator(b, node);
        IndexAIterator* c;
        c = b;
        return c;
    }

    internal static NodeValueA* GetHeaderNode(IndexA* a)
    {
        NodeValueA* b;
        b = GetHeaderValueA((HeaderA*)a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNodeSetEmpty(HeaderA* a)
    {
        bool b;
        b = IsTreeEmptyA(GetHeaderTreeA(a));
        return b;
    }

    internal static WaypointId_t* ToWaypointId(NodeHandlerA* a)
    {
        WaypointId_t* b;
        b = (WaypointId_t*)a;
        return b;
    }

    /// <summary>
    /// Each node embeds its link 76 bytes after its start, so the link slot is looked up from
    /// there.
    /// </summary>
    internal static LinkNode** GetLinkSlot(NodeValueA* a)
    {
        LinkNode** b;
        b = GetParentLinkSlot((LinkNode*)((byte*)a + 76));
        return b;
    }

    /// <summary>
    /// Reverses GetLinkSlot: for a node at byte 2000 the link sits at 2076, and subtracting 76
    /// gives 2000 back. A null link stays null rather than becoming a pointer 76 bytes below zero.
    /// </summary>
    internal static NodeValueA* GetNodeFromLinkRy(LinkNode* x)
    {
        byte* r2;
        if (x != null)
        {
            r2 = (byte*)x - 76;
        }
        else
        {
            r2 = null;
        }
        NodeValueA* a;
        a = (NodeValueA*)r2;
        return a;
    }

    internal static IndexBIterator* AttachNodeToRkIterator(IndexB* a, IndexBIterator* b, NodeValueB* node)
    {
        InitIndexBIterator(b, node);
        IndexBIterator* c;
        c = b;
        return c;
    }

    internal static NodeValueB* GetHeaderRj(IndexB* a)
    {
        NodeValueB* b;
        b = GetHeaderValueB((HeaderB*)a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckSecondIndexHeader(HeaderB* a)
    {
        bool b;
        b = IsTreeEmptyB(GetHeaderTreeB(a));
        return b;
    }

    internal static RouteId_t* CastToRouteId(NodeHandlerB* a)
    {
        RouteId_t* b;
        b = (RouteId_t*)a;
        return b;
    }

    internal static LinkNode** GetLinkSlotRk(NodeValueB* a)
    {
        LinkNode** b;
        b = GetParentLinkSlot((LinkNode*)((byte*)a + 76));
        return b;
    }

    internal static NodeValueB* GetNodeFromLinkRk(LinkNode* x)
    {
        byte* r2;
        if (x != null)
        {
            r2 = (byte*)x - 76;
        }
        else
        {
            r2 = null;
        }
        NodeValueB* a;
        a = (NodeValueB*)r2;
        return a;
    }

    internal static MultiIndexNodeRm* AttachNodeToRmIterator(IndexC* a, MultiIndexNodeRm* b, NodeValueC* node)
    {
        InitIndexCIterator(b, node);
        MultiIndexNodeRm* c;
        c = b;
        return c;
    }

    internal static NodeValueC* GetHeaderRl(IndexC* a)
    {
        NodeValueC* b;
        b = GetHeaderValueC((HeaderC*)a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckThirdIndexHeader(HeaderC* a)
    {
        bool b;
        b = IsTreeEmptyC(GetHeaderTreeC(a));
        return b;
    }

    internal static TrackId_t* CastToTrackId(NodeHandlerC* a)
    {
        TrackId_t* b;
        b = (TrackId_t*)a;
        return b;
    }

    internal static LinkNode** GetLinkSlotRm(NodeValueC* a)
    {
        LinkNode** b;
        b = GetParentLinkSlot((LinkNode*)((byte*)a + 76));
        return b;
    }

    internal static NodeValueC* GetNodeFromLinkRm(LinkNode* x)
    {
        byte* r2;
        if (x != null)
        {
            r2 = (byte*)x - 76;
        }
        else
        {
            r2 = null;
        }
        NodeValueC* a;
        a = (NodeValueC*)r2;
        return a;
    }

    internal static MultiIndexNodeRo* AttachNodeToRoIterator(IndexD* a, MultiIndexNodeRo* b, NodeValueD* node)
    {
        InitIndexDIterator(b, node);
        MultiIndexNodeRo* c;
        c = b;
        return c;
    }

    internal static NodeValueD* GetHeaderRn(IndexD* a)
    {
        NodeValueD* b;
        b = GetHeaderValueD((HeaderD*)a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckFourthIndexHeader(HeaderD* a)
    {
        bool b;
        b = IsTreeEmptyD(GetHeaderTreeD(a));
        return b;
    }

    internal static KmlOverlayDataId_t* CastToKmlOverlayDataId(NodeHandlerD* a)
    {
        KmlOverlayDataId_t* b;
        b = (KmlOverlayDataId_t*)a;
        return b;
    }

    /// <summary>
    /// The fourth index embeds its link at 72 bytes rather than 76, and GetNodeFromLinkRo subtracts
    /// the same 72.
    /// </summary>
    internal static LinkNode** GetLinkSlotRo(NodeValueD* a)
    {
        LinkNode** b;
        b = GetParentLinkSlot((LinkNode*)((byte*)a + 72));
        return b;
    }

    internal static NodeValueD* GetNodeFromLinkRo(LinkNode* x)
    {
        byte* r2;
        if (x != null)
        {
            r2 = (byte*)x - 72;
        }
        else
        {
            r2 = null;
        }
        NodeValueD* a;
        a = (NodeValueD*)r2;
        return a;
    }

    internal static MultiIndexNodeRq* AttachNodeToRqIterator(IndexE* a, MultiIndexNodeRq* b, NodeValueE* node)
    {
        InitIndexEIterator(b, node);
        MultiIndexNodeRq* c;
        c = b;
        return c;
    }

    internal static NodeValueE* GetHeaderRp(IndexE* a)
    {
        NodeValueE* b;
        b = GetHeaderValueE((HeaderE*)a);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckFifthIndexHeader(HeaderE* a)
    {
        bool b;
        b = IsTreeEmptyE(GetHeaderTreeE(a));
        return b;
    }

    internal static JnxOverlayDataId_t* CastToJnxOverlayDataId(NodeHandlerE* a)
    {
        JnxOverlayDataId_t* b;
        b = (JnxOverlayDataId_t*)a;
        return b;
    }

    internal static LinkNode** GetLinkSlotRq(NodeValueE* a)
    {
        LinkNode** b;
        b = GetParentLinkSlot((LinkNode*)((byte*)a + 72));
        return b;
    }

    internal static NodeValueE* GetNodeFromLinkRq(LinkNode* x)
    {
        byte* r2;
        if (x != null)
        {
            r2 = (byte*)x - 72;
        }
        else
        {
            r2 = null;
        }
        NodeValueE* a;
        a = (NodeValueE*)r2;
        return a;
    }

    /// <summary>
    /// Performs a checked dereference: the CRT invalid-parameter handler is invoked when the
    /// iterator has no owning container, or when its node (at offset 4) is the container's head
    /// node at offset 24, which is the end position. Only after these checks does it return the
    /// value pointer for the node. The three functions that follow apply the same checks.
    /// </summary>
    internal static RouteValue* GetConstIteratorRs(RouteList.const_iterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 24))
        {
            _invalid_parameter_noinfo();
        }
        RouteValue* b;
        b = GetNodeValuePointer2(*(RouteListNodes._Node**)((byte*)a + 4));
        return b;
    }

    internal static TrackMapValue* GetConstIteratorRt(LinkedSet.const_iterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 24))
        {
            _invalid_parameter_noinfo();
        }
        TrackMapValue* b;
        b = GetTrackValueSlot(*(TreeNodes2._Node**)((byte*)a + 4));
        return b;
    }

    internal static KmlMapValue* GetConstIteratorRv(KmlMap.const_iterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 24))
        {
            _invalid_parameter_noinfo();
        }
        KmlMapValue* b;
        b = GetKmlKeySlot(*(KmlTreeNodeBase._Node**)((byte*)a + 4));
        return b;
    }

    internal static KeyedMapValue* GetConstIteratorRx(KeyedMap.const_iterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)a + 4) == *(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 24))
        {
            _invalid_parameter_noinfo();
        }
        KeyedMapValue* b;
        b = GetKeySlot(*(TreeNodeBase2._Node**)((byte*)a + 4));
        return b;
    }

    /// <summary>
    /// Reuses the const dereference for a mutable waypoint iterator by reinterpreting it as a
    /// const_iterator.
    /// </summary>
    internal static WaypointValue* GetListIteratorOi(EnTree.iterator* a)
    {
        WaypointValue* b;
        b = DereferenceWaypointIterator((EnTree.const_iterator*)a);
        return b;
    }

    /// <summary>
    /// A reference counts as set when its first 32-bit word is nonzero. The Reset functions that
    /// pair with the Destroy calls above are what return it to that zero state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKrSet(RouteIdRef* a)
    {
        int c;
        if (*((int*)a) != 0)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKtSet(TrackIdRef* a)
    {
        int c;
        if (*((int*)a) != 0)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKuSet(KmlOverlayIdRef* a)
    {
        int c;
        if (*((int*)a) != 0)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKvSet(JnxOverlayIdRef* a)
    {
        int c;
        if (*((int*)a) != 0)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b;
        b = c != 0;
        return b;
    }

    /// <summary>
    /// Allocates a handle whose target is null, so GetProxyTarget returns null until SetProxyTarget
    /// fills it; GetOrCreateDelegateProxy relies on that null as its not-created signal.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal static ProxyHandle* AllocNullHandle(ProxyHandle* a)
    {
        IntPtr b;
        b = (IntPtr)GCHandle.Alloc(null);
        *((int*)a) = (int)b.ToPointer();
        return a;
    }

    /// <summary>
    /// Frees the proxy handle and zeroes the slot. The slot must hold a live handle, since a zero
    /// value fails the conversion to GCHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal static void FreeLnHandle(ProxyHandle* a)
    {
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle b;
        b = (GCHandle)handle;
        b.Free();
        *((int*)a) = 0;
    }

    /// <summary>
    /// Retargets the existing proxy handle in place without allocating a new one, then returns the
    /// slot pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal static ProxyHandle* SetProxyTarget(ProxyHandle* a, ActiveDataImplBase_t.delegate_proxy_type t)
    {
        ProxyHandle* b;
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle c;
        c = (GCHandle)handle;
        c.Target = t;
        b = a;
        return b;
    }

    internal static ActiveDataImplBase_t.delegate_proxy_type GetProxyTarget(ProxyHandle* a)
    {
        ActiveDataImplBase_t.delegate_proxy_type b;
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle c;
        c = (GCHandle)handle;
        b = (ActiveDataImplBase_t.delegate_proxy_type)c.Target;
        return b;
    }

    /// <summary>
    /// Reads the target exactly as GetProxyTarget does; either one returns null before a proxy has
    /// been set.
    /// </summary>
    internal static ActiveDataImplBase_t.delegate_proxy_type ReadProxyTarget(ProxyHandle* a)
    {
        ActiveDataImplBase_t.delegate_proxy_type b;
        IntPtr handle;
        handle = new IntPtr(*((int*)a));
        GCHandle c;
        c = (GCHandle)handle;
        b = (ActiveDataImplBase_t.delegate_proxy_type)c.Target;
        return b;
    }

    /// <summary>
    /// Returns a pointer to the byte at offset 105 of the node, which FindLeftmostNode6 and
    /// FindRightmostNode4 test for zero to decide whether a node is a real node.
    /// </summary>
    internal static sbyte* GetNodeColorFlag5(TileTreeBase._Node* _Pnode)
    {
        sbyte* a;
        a = (sbyte*)((byte*)_Pnode + 105);
        return a;
    }

    /// <summary>
    /// Reads the element count stored at offset 28 and reinterprets the signed int as a uint.
    /// </summary>
    internal static uint GetRfSize(TileTree* a)
    {
        uint b;
        b = (uint)(*(int*)((byte*)a + 28));
        return b;
    }

    /// <summary>
    /// Erases every node from the root down, then puts the tree back in its empty form: the root,
    /// head link and tail link all point to the sentinel at offset 24 and the count is 0. This is
    /// the same state that CopyAssignRfTree's empty branch produces.
    /// </summary>
    internal static void ClearRfContainer(TileTree* a)
    {
        EraseTileSubtree(a, *GetRfRootSlot(a));
        *GetRfRootSlot(a) = *(TileTreeBase._Node**)((byte*)a + 24);
        *(int*)((byte*)a + 28) = 0;
        *GetRfHeadSlot(a) = *(TileTreeBase._Node**)((byte*)a + 24);
        *GetRfTailSlot(a) = *(TileTreeBase._Node**)((byte*)a + 24);
    }

    /// <summary>
    /// The sentinel's left link holds the leftmost node. CopyAssignRfTree stores
    /// FindLeftmostNode6's result here, and InitRfBeginIterator starts from it.
    /// </summary>
    internal static TileTreeBase._Node** GetRfHeadSlot(TileTree* a)
    {
        TileTreeBase._Node** b;
        b = GetLeftLink(*(TileTreeBase._Node**)((byte*)a + 24));
        return b;
    }

    /// <summary>
    /// Follows right children while the child is a real node, stopping at the node whose right
    /// child is the sentinel. For a root 5 with right child 8, whose own right is the sentinel, it
    /// returns 8. The starting node must be a real node.
    /// </summary>
    internal static TileTreeBase._Node* FindRightmostNode4(TileTreeBase._Node* _Pnode)
    {
        while (*GetNodeColorFlag5(*GetRightLink(_Pnode)) == 0)
        {
            _Pnode = *GetRightLink(_Pnode);
        }
        TileTreeBase._Node* a;
        a = _Pnode;
        return a;
    }

    /// <summary>
    /// Mirrors FindRightmostNode4 along left children, returning the minimum of the subtree.
    /// </summary>
    internal static TileTreeBase._Node* FindLeftmostNode6(TileTreeBase._Node* _Pnode)
    {
        while (*GetNodeColorFlag5(*GetLeftLink(_Pnode)) == 0)
        {
            _Pnode = *GetLeftLink(_Pnode);
        }
        TileTreeBase._Node* a;
        a = _Pnode;
        return a;
    }

    /// <summary>
    /// The sentinel's right link holds the rightmost node, which CopyAssignRfTree fills from
    /// FindRightmostNode4.
    /// </summary>
    internal static TileTreeBase._Node** GetRfTailSlot(TileTree* a)
    {
        TileTreeBase._Node** b;
        b = GetRightLink(*(TileTreeBase._Node**)((byte*)a + 24));
        return b;
    }

    /// <summary>
    /// The sentinel's parent link holds the root; when the tree is empty it points back to the
    /// sentinel.
    /// </summary>
    internal static TileTreeBase._Node** GetRfRootSlot(TileTree* a)
    {
        TileTreeBase._Node** b;
        b = GetParentLink(*(TileTreeBase._Node**)((byte*)a + 24));
        return b;
    }

    /// <summary>
    /// Saves the first node, then relinks the head to itself in both directions and zeroes the
    /// count at offset 24 before freeing anything. The loop then walks the link LfHeadLink returns
    /// until it reaches the head again. Each node's next link is read before the node's value is
    /// destroyed and the node is freed, since it cannot be read afterwards.
    /// </summary>
    internal static void ClearKfTree(KeyContainer* a)
    {
        KeyListBase._Node* b;
        b = *LfHeadLink(*(KeyListBase._Node**)((byte*)a + 20));
        *LfHeadLink(*(KeyListBase._Node**)((byte*)a + 20)) = *(KeyListBase._Node**)((byte*)a + 20);
        *LfNextLink(*(KeyListBase._Node**)((byte*)a + 20)) = *(KeyListBase._Node**)((byte*)a + 20);
        *(int*)((byte*)a + 24) = 0;
        while (b != *(KeyListBase._Node**)((byte*)a + 20))
        {
            KeyListBase._Node* c;
            c = *LfHeadLink(b);
            DestroyKeyNodeValue((KeyNodeAllocator*)((byte*)a + 8), b);
            DeallocNodeLp((KeyNodeAllocator*)((byte*)a + 8), b, 1u);
            b = c;
        }
    }

    /// <summary>
    /// Frees _Ptr with delete; the allocator and count arguments do not change what happens.
    /// </summary>
    internal static void DeallocNodeLp(KeyNodeAllocator* a, KeyListBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static void DestroyNodeLq(KeyLinkAllocator* a, KeyListBase._Node** _Ptr)
    {
        DestroyKeyLink(_Ptr);
    }

    /// <summary>
    /// Applies the same save, relink, zero-count and walk sequence as ClearKfTree to the condition
    /// list, reading each next link before its node is freed.
    /// </summary>
    internal static void ClearKkTree(ConditionSet* a)
    {
        ConditionListBase._Node* b;
        b = *LgHeadLink(*(ConditionListBase._Node**)((byte*)a + 20));
        *LgHeadLink(*(ConditionListBase._Node**)((byte*)a + 20)) = *(ConditionListBase._Node**)((byte*)a + 20);
        *LgNextLink(*(ConditionListBase._Node**)((byte*)a + 20)) = *(ConditionListBase._Node**)((byte*)a + 20);
        *(int*)((byte*)a + 24) = 0;
        while (b != *(ConditionListBase._Node**)((byte*)a + 20))
        {
            ConditionListBase._Node* c;
            c = *LgHeadLink(b);
            DestroyConditionNodeValue((ConditionNodeAllocator*)((byte*)a + 8), b);
            DeallocNodeLr((ConditionNodeAllocator*)((byte*)a + 8), b, 1u);
            b = c;
        }
    }

    /// <summary>
    /// Frees _Ptr with delete; as in DeallocNodeLp, the allocator and count arguments do not affect
    /// the result.
    /// </summary>
    internal static void DeallocNodeLr(ConditionNodeAllocator* a, ConditionListBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static void DestroyNodeLs(ConditionLinkAllocator* a, ConditionListBase._Node** _Ptr)
    {
        DestroyConditionLink(_Ptr);
    }
}
