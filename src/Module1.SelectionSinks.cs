// Module1.SelectionSinks.cs: the selection's managed sinks, its database notifications and the
// slots and node references that Module1.generated.cs reads and writes.

using System;

unsafe internal partial class Module1
{
    // The sinks are GC handles kept in the slot's first word (GetRootedTarget / SetRootedTarget).
    internal static bc.SelectionEventsImpl_t GetSelectionSink(SelectionEventsPtr* _This) =>
        (bc.SelectionEventsImpl_t)GetRootedTarget(_This);

    /// <summary>
    /// The slot is handed on unchanged; whether a new handle is made or an existing one is
    /// retargeted depends on SetRootedTarget.
    /// </summary>
    internal static void SetSelectionSink(Interop.SelectionSinkSlot* _This, bc.SelectionEventsImpl_t _Right) =>
        SetRootedTarget(_This, _Right);

    /// <summary>
    /// The target is cast, so a handle holding an object of another type throws
    /// InvalidCastException here rather than returning null.
    /// </summary>
    internal static bc.DatabaseEventsImpl_t GetDatabaseSink(DatabaseSinkHandle* _This) =>
        (bc.DatabaseEventsImpl_t)GetRootedTarget(_This);

    /// <summary>
    /// Returns the slot it was given, as an assignment returns its left side, so the result can
    /// feed a further call.
    /// </summary>
    internal static Interop.DatabaseEventsHandle* SetDatabaseSink(Interop.DatabaseEventsHandle* _This, bc.DatabaseEventsImpl_t _Right)
    {
        SetRootedTarget(_This, _Right);
        return _This;
    }

    // The observer slot holds the native observer's address; the selection does not own it.
    internal static Database.Observer_t* GetObserverSlot(NativeStd.ObserverSlot* _This) => *(Database.Observer_t**)_This;
    /// <summary>
    /// SetObserverSlot and StoreObserverSlot write the address in the same way; either may be used.
    /// </summary>
    internal static void SetObserverSlot(NativeStd.ObserverSlot* _This, Database.Observer_t* _Ptr) => *(Database.Observer_t**)_This = _Ptr;
    internal static void StoreObserverSlot(NativeStd.ObserverSlot* _This, Database.Observer_t* _Ptr) => *(Database.Observer_t**)_This = _Ptr;
    /// <summary>
    /// Clearing writes null over the stored address and leaves the observer itself alone.
    /// </summary>
    internal static void DisposeObserverSlot(NativeStd.ObserverSlot* _This) => *(Database.Observer_t**)_This = null;

    // An index iterator of the multi-index containers holds its node's address.
    internal static void SetNodeRefA(boost.multi_index.detail.NodeRefA* _This, boost.multi_index.detail.NodeA* _Node) => *(boost.multi_index.detail.NodeA**)_This = _Node;
    /// <summary>
    /// Each setter overwrites the first word of the reference with the node address; nothing is
    /// unlinked or checked, so the previous node is simply forgotten.
    /// </summary>
    internal static void SetNodeRefB(boost.multi_index.detail.NodeRefB* _This, boost.multi_index.detail.NodeB* _Node) => *(boost.multi_index.detail.NodeB**)_This = _Node;
    internal static void SetNodeRefC(boost.multi_index.detail.NodeRefC* _This, boost.multi_index.detail.NodeC* _Node) => *(boost.multi_index.detail.NodeC**)_This = _Node;
    internal static void SetNodeRefD(boost.multi_index.detail.IndexIteratorNode* _This, boost.multi_index.detail.LinkNode* _Node) => *(boost.multi_index.detail.LinkNode**)_This = _Node;
    internal static void SetNodeRefE(boost.multi_index.detail.IndexNode* _This, boost.multi_index.detail.NodeE* _Node) => *(boost.multi_index.detail.NodeE**)_This = _Node;
    /// <summary>
    /// The getters read back exactly the word that SetNodeRefD and SetNodeRefE store.
    /// </summary>
    internal static boost.multi_index.detail.LinkNode* GetNodeRefD(boost.multi_index.detail.IndexIteratorNode* _This) => *(boost.multi_index.detail.LinkNode**)_This;
    internal static boost.multi_index.detail.NodeE* GetNodeRefE(boost.multi_index.detail.IndexNode* _This) => *(boost.multi_index.detail.NodeE**)_This;

    /// <summary>
    /// Selects the display group with the given id: the listeners hear of the change before and
    /// after the group handle at offset 132 is pointed at it, and which group it now is.
    /// </summary>
    internal static void SelectGroupById(bc.SelectionImpl_t* _This, Guid aId)
    {
        // Listeners are told before the handle moves, so during this notice they still read the
        // old group.
        NotifyBeforeSelectionChanged(_This);
        // The manager is looked up by aId here and again for the event on the next line, so both
        // receive whatever group that id maps to at that moment.
        SetDisplayGroupTarget((DisplayGroupHandle*)((byte*)_This + 132), GetDisplayGroupManager()[aId]);
        // The event goes through the selection sink at 136, the one NewSelectionImpl creates.
        GetSelectionEventsImplOf((Interop.SelectionSinkSlot*)((byte*)_This + 136)).OnDisplayGroupSelectionChanged(GetDisplayGroupManager()[aId]);
        // The after-change notice comes last, once the handle and the sink event agree on the new
        // group.
        NotifySelectionChanged(_This);
    }

    // The database's changes reach the selection's tag caches first and then its listeners, as
    // the insert and update notifications of Module1.generated.cs do.
    static bc.DatabaseEventsImpl_t SelectionDatabaseEvents(bc.SelectionImpl_t* _This) =>
        GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((byte*)_This + 144));

    /// <summary>
    /// Key changes go only to the listeners; unlike clears and erases, no tag cache is touched.
    /// </summary>
    internal static void OnRouteKeyChanged2(bc.SelectionImpl_t* _This, Database.RouteId_t* aOldKey, Database.RouteId_t* aNewKey) =>
        SelectionDatabaseEvents(_This).OnRouteChangeKey(aOldKey, aNewKey);

    internal static void OnRoutesCleared2(bc.SelectionImpl_t* _This)
    {
        // The route tag cache is cleared before the listeners run, so when they are told it
        // already holds no routes.
        bc.RouteTag_t.HandleRouteClear();
        SelectionDatabaseEvents(_This).OnRoutesCleared();
    }

    internal static void OnRouteErase2(bc.SelectionImpl_t* _This, Database.RouteId_t* aKey)
    {
        // The same key goes to the cache and then to the listeners, in that order.
        bc.RouteTag_t.HandleRouteErase(aKey);
        SelectionDatabaseEvents(_This).OnRouteErase(aKey);
    }

    internal static void OnTrackKeyChanged2(bc.SelectionImpl_t* _This, Database.TrackId_t* aOldKey, Database.TrackId_t* aNewKey) =>
        SelectionDatabaseEvents(_This).OnTrackChangeKey(aOldKey, aNewKey);

    internal static void OnTracksCleared2(bc.SelectionImpl_t* _This)
    {
        // Same order as for routes: the track tag cache drops everything before OnTracksCleared
        // fires.
        bc.TrackTag_t.HandleTrackClear();
        SelectionDatabaseEvents(_This).OnTracksCleared();
    }

    internal static void OnTrackErase2(bc.SelectionImpl_t* _This, Database.TrackId_t* aKey)
    {
        // The track tag for aKey is handled before the listeners hear of the erase.
        bc.TrackTag_t.HandleTrackErase(aKey);
        SelectionDatabaseEvents(_This).OnTrackErase(aKey);
    }

    internal static void OnWaypointKeyChanged2(bc.SelectionImpl_t* _This, Database.WaypointId_t* aOldKey, Database.WaypointId_t* aNewKey) =>
        SelectionDatabaseEvents(_This).OnWaypointChangeKey(aOldKey, aNewKey);

    internal static void OnWaypointsCleared2(bc.SelectionImpl_t* _This)
    {
        // Waypoints follow the route and track pattern: cache first, listeners second.
        bc.WaypointTag_t.HandleWaypointClear();
        SelectionDatabaseEvents(_This).OnWaypointsCleared();
    }

    internal static void OnWaypointErase2(bc.SelectionImpl_t* _This, Database.WaypointId_t* aKey)
    {
        bc.WaypointTag_t.HandleWaypointErase(aKey);
        SelectionDatabaseEvents(_This).OnWaypointErase(aKey);
    }

    internal static void OnKmlOverlayDataKeyChanged2(bc.SelectionImpl_t* _This, Database.KmlOverlayDataId_t* aOldKey, Database.KmlOverlayDataId_t* aNewKey) =>
        SelectionDatabaseEvents(_This).OnKmlOverlayDataChangeKey(aOldKey, aNewKey);

    internal static void OnKmlOverlayDataCleared2(bc.SelectionImpl_t* _This)
    {
        // KML overlay data clears reach the KmlOverlayTag_t cache before the listeners.
        bc.KmlOverlayTag_t.HandleKmlOverlayDatasCleared();
        SelectionDatabaseEvents(_This).OnKmlOverlayDatasCleared();
    }

    internal static void OnKmlOverlayDataErase2(bc.SelectionImpl_t* _This, Database.KmlOverlayDataId_t* aKey)
    {
        bc.KmlOverlayTag_t.HandleKmlOverlayDataErase(aKey);
        SelectionDatabaseEvents(_This).OnKmlOverlayDataErase(aKey);
    }

    internal static void OnJnxOverlayDataKeyChanged2(bc.SelectionImpl_t* _This, Database.JnxOverlayDataId_t* aOldKey, Database.JnxOverlayDataId_t* aNewKey) =>
        SelectionDatabaseEvents(_This).OnJnxOverlayDataChangeKey(aOldKey, aNewKey);

    internal static void OnJnxOverlayDataCleared2(bc.SelectionImpl_t* _This)
    {
        // JNX overlay data clears reach the JnxOverlayTag_t cache before the listeners.
        bc.JnxOverlayTag_t.HandleJnxOverlayDatasCleared();
        SelectionDatabaseEvents(_This).OnJnxOverlayDatasCleared();
    }

    internal static void OnJnxOverlayDataErase2(bc.SelectionImpl_t* _This, Database.JnxOverlayDataId_t* aKey)
    {
        bc.JnxOverlayTag_t.HandleJnxOverlayDataErase(aKey);
        SelectionDatabaseEvents(_This).OnJnxOverlayDataErase(aKey);
    }

    /// <summary>
    /// Every entry was replaced at once: the tag caches are dropped, then the listeners hear of
    /// the bulk erase of the given items.
    /// </summary>
    internal static void OnReplaceAllEntries2(bc.SelectionImpl_t* _This, NativeStd.JsItem* aWpts, NativeStd.ForeachSource* aRtes, NativeStd.TrackIdSet* aTrks, NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls, NativeStd.GovlList* aGovls)
    {
        // A single FlushTags call stands in for the per-kind clear and erase handlers used above.
        FlushTags(_This);
        // Every set is passed through unchanged, so the listeners get all removed items in one
        // OnBulkErase.
        SelectionDatabaseEvents(_This).OnBulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
    }
}
