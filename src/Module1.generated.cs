/*
 * Provides native-interop helpers for a selection object: they read fields at fixed byte offsets
 * inside native structures, keep managed objects reachable from native memory through GCHandle
 * values stored as ints, and forward database change callbacks. A selection observer holds a
 * SelectionImpl_t pointer 4 bytes in, and each observer callback reads that pointer and calls the
 * matching On...2 method. For updates and ground-overlay removals, that method first refreshes the
 * static tag class and then passes the change to the database-events sink stored 144 bytes into
 * the implementation. Handle slots follow one order: allocate with a null target, set and read the
 * target, then free once, which leaves zero in the slot. The remaining helpers reinterpret one
 * native address as another view type, write values to an output stream, or link and clear nodes
 * in the per-entity multi-index containers.
 */
using System;

internal unsafe partial class Module1
{
	/// <summary>
	/// These bodiless declarations carry MethodImplOptions.Unmanaged, so the runtime binds them to
	/// native code. The four WriteToStream overloads differ only in the value type, and overload
	/// resolution picks the one matching the argument, so WriteInt's dereferenced int reaches this
	/// one. Each returns a stream pointer, which lets writes be chained.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	public static extern bin.ostream* WriteToStream(bin.ostream* stream, int value);

	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	public static extern bin.ostream* WriteToStream(bin.ostream* stream, uint value);

	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	public static extern bin.ostream* WriteToStream(bin.ostream* stream, byte value);

	/// <summary>
	/// WriteData uses this overload, passing the native string pointer straight through without
	/// copying it on the managed side.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	public static extern bin.ostream* WriteToStream(bin.ostream* stream, NativeStd.NativeString* value);

	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	public static extern void NotifySelectionChangingNative(Database.Selection_t* selection);

	/// <summary>
	/// The same address is returned, read as an Info_t, with no conversion or check, so an Info_t
	/// view of an output object reads from the start of that object.
	/// </summary>
	internal static doc.Info_t* ToDocumentInfo(doc.Output_t* a)
	{
		doc.Info_t* b = (doc.Info_t*)(a);
		return b;
	}

	internal static ushort* GetVersionString(doc.Info_t* a)
	{
		// The version data starts 4 bytes into the info structure. It is read, then formatted, and
		// the formatted result comes back as a ushort pointer.
		ushort* b = FormatVersion(GetVersionData((doc.ApplicationDataVersion_t*)((int)(a) + 4)));
		return b;
	}

	internal static doc.Output_t* WriteData(doc.Output_t* aOutput, NativeStd.NativeString* aData)
	{
		// The output object does not write anything itself; the value goes to the stream whose
		// pointer GetOutputStream reads. Returning aOutput unchanged lets callers chain several
		// writes on one output.
		WriteToStream(GetOutputStream(aOutput), aData);
		doc.Output_t* a = aOutput;
		return a;
	}

	internal static bin.ostream* GetOutputStream(doc.Output_t* a)
	{
		// Unlike the Get...Index helpers further down, this dereferences the field: the output
		// stores a pointer to its stream 136 bytes in, and that stored pointer is returned, not
		// the field's address.
		bin.ostream* b = *(bin.ostream**)((int)(a) + 136);
		return b;
	}

	internal static doc.Output_t* WriteInt(doc.Output_t* aOutput, int* aData)
	{
		// The int is dereferenced here, so the caller's pointer must be valid. The int overload of
		// WriteToStream receives only the copied value, never the caller's pointer.
		WriteToStream(GetOutputStream(aOutput), *aData);
		doc.Output_t* a = aOutput;
		return a;
	}

	internal static bc.SearchManager_t GetSearchManager()
	{
		// Each call reads the singleton's Instance again rather than caching it in this class.
		bc.SearchManager_t a = Native.Singleton_t<bc.SearchManager_t>.Instance;
		return a;
	}

	internal static NativeStd.NodeList._Node* AllocateNodes(NativeStd.NodeAllocator5* a, uint _Count)
	{
		// The allocator argument a is not used; only the count is passed to AllocateArray.
		NativeStd.NodeList._Node* b = AllocateArray(_Count, (NativeStd.NodeList._Node*)null);
		return b;
	}

	internal static void ConstructNodes(NativeStd.NodeSet* a, NativeStd.NodeList._Node** _Ptr, NativeStd.NodeList._Node** _Val)
	{
		// The node-set argument a is not used; construction is delegated entirely to
		// ConstructNodePointer.
		ConstructNodePointer(_Ptr, _Val);
	}

	internal static NativeStd.NodeList._Node* GetNodeNext(NativeStd.NodeHeader2.NodeLink* a)
	{
		// A NodeLink keeps its next-node pointer 4 bytes in, and the stored pointer is what comes
		// back.
		NativeStd.NodeList._Node* b = *(NativeStd.NodeList._Node**)((int)(a) + 4);
		return b;
	}

	internal static uint GetNodeSize(NativeStd.NodeHeader2* a)
	{
		// The header embeds its allocator 16 bytes in, and the size limit is asked of that
		// embedded allocator.
		uint b = GetMaxSize((NativeStd.NameAllocator*)((int)(a) + 16));
		return b;
	}

	internal static NativeStd.NodeSet* GetNodeAllocator(NativeStd.NodeSet* a, NativeStd.NameAllocator* b)
	{
		// The first argument comes back unchanged and b is ignored, so the node set acts as its
		// own allocator.
		return a;
	}

	internal static void ConstructNodePointer(NativeStd.NodeList._Node** _Ptr, NativeStd.NodeList._Node** _Val)
	{
		NativeStd.NodeList._Node** a; NativeStd.NodeList._Node** b;
		void* c = (void*)(_Ptr);
		// Placement allocation of 4 bytes, the size of one node pointer, at the caller's address
		// _Ptr: the storage belongs to the caller and no new memory is taken.
		a = (NativeStd.NodeList._Node**)(PlacementAllocate(4u, c));
		// The pointed-to value is copied only when placement returns a non-null address; on null
		// nothing is written.
		if (a != null)
		{
			*(NativeStd.NodeList._Node**)(a) = *(NativeStd.NodeList._Node**)(_Val);
			b = a;
		}
		else
		{
			b = null;
		}
	}

	internal static NativeStd.NodeAllocator5* GetNodeAllocatorBase(NativeStd.NodeAllocator5* a, NativeStd.NameAllocator* b)
	{
		return a;
	}

	internal static bc.DisplayGroup_t GetDisplayGroupOf(bc.SelectionImpl_t* a)
	{
		// The selection keeps its display-group handle 132 bytes in; the same field is read by the
		// group-selection helpers and cleared by ResetSelection.
		bc.DisplayGroup_t b = GetDisplayGroupTarget((DisplayGroupHandle*)((int)(a) + 132));
		return b;
	}

	internal static bc.Selection_t GetSelection()
	{
		bc.Selection_t a = Native.Singleton_t<bc.Selection_t>.Instance;
		return a;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static NativeStd.NativeSwapper3* AssignSwapper(NativeStd.NativeSwapper3* a, NativeStd.NativeSwapper3* b)
	{
		// This assignment operator copies nothing from b; it only returns the left-hand operand,
		// as the single-argument overload below also does.
		return a;
	}

	internal static void RouteKeyChanged(bc.SelectionGdbObserver_t* a, Database.RouteId_t* aOldKey, Database.RouteId_t* aNewKey)
	{
		// Every observer callback from here to TransactionComplete has this shape. It reads the
		// SelectionImpl_t pointer stored 4 bytes into the observer and forwards all its arguments
		// unchanged to the On...2 method for the same event.
		OnRouteKeyChanged2(*(bc.SelectionImpl_t**)((int)(a) + 4), aOldKey, aNewKey);
	}

	internal static void ClearRoutes(bc.SelectionGdbObserver_t* a)
	{
		OnRoutesCleared2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void EraseRoute(bc.SelectionGdbObserver_t* a, Database.RouteId_t* key)
	{
		OnRouteErase2(*(bc.SelectionImpl_t**)((int)(a) + 4), key);
	}

	internal static void InsertRoute(bc.SelectionGdbObserver_t* a, Database.RouteId_t* aKey, Database.Route_t* aValue)
	{
		OnRouteInsert2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void UpdateRoute(bc.SelectionGdbObserver_t* a, Database.RouteId_t* aKey, Database.Route_t* aValue)
	{
		OnRouteUpdate2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void BeginTransaction(bc.SelectionGdbObserver_t* a)
	{
		OnStartTransaction2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void TrackKeyChanged(bc.SelectionGdbObserver_t* a, Database.TrackId_t* aOldKey, Database.TrackId_t* aNewKey)
	{
		OnTrackKeyChanged2(*(bc.SelectionImpl_t**)((int)(a) + 4), aOldKey, aNewKey);
	}

	internal static void ClearTracks(bc.SelectionGdbObserver_t* a)
	{
		OnTracksCleared2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void EraseTrack(bc.SelectionGdbObserver_t* a, Database.TrackId_t* key)
	{
		OnTrackErase2(*(bc.SelectionImpl_t**)((int)(a) + 4), key);
	}

	internal static void InsertTrack(bc.SelectionGdbObserver_t* a, Database.TrackId_t* aKey, Database.Track_t* aValue)
	{
		OnTrackInsert2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void UpdateTrack(bc.SelectionGdbObserver_t* a, Database.TrackId_t* aKey, Database.Track_t* aValue)
	{
		OnTrackUpdate2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void WaypointKeyChanged(bc.SelectionGdbObserver_t* a, Database.WaypointId_t* aOldKey, Database.WaypointId_t* aNewKey)
	{
		OnWaypointKeyChanged2(*(bc.SelectionImpl_t**)((int)(a) + 4), aOldKey, aNewKey);
	}

	internal static void ClearWaypoints(bc.SelectionGdbObserver_t* a)
	{
		OnWaypointsCleared2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void EraseWaypoint(bc.SelectionGdbObserver_t* a, Database.WaypointId_t* key)
	{
		OnWaypointErase2(*(bc.SelectionImpl_t**)((int)(a) + 4), key);
	}

	internal static void InsertWaypoint(bc.SelectionGdbObserver_t* a, Database.WaypointId_t* aKey, Database.Waypoint_t* aValue)
	{
		OnWaypointInsert2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void UpdateWaypoint(bc.SelectionGdbObserver_t* a, Database.WaypointId_t* aKey, Database.Waypoint_t* aValue)
	{
		OnWaypointUpdate2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void KmlOverlayKeyChanged(bc.SelectionGdbObserver_t* a, Database.KmlOverlayDataId_t* aOldKey, Database.KmlOverlayDataId_t* aNewKey)
	{
		OnKmlOverlayDataKeyChanged2(*(bc.SelectionImpl_t**)((int)(a) + 4), aOldKey, aNewKey);
	}

	internal static void ClearKmlOverlays(bc.SelectionGdbObserver_t* a)
	{
		OnKmlOverlayDataCleared2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void EraseKmlOverlay(bc.SelectionGdbObserver_t* a, Database.KmlOverlayDataId_t* aKey)
	{
		OnKmlOverlayDataErase2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey);
	}

	internal static void InsertKmlOverlay(bc.SelectionGdbObserver_t* a, Database.KmlOverlayDataId_t* aKey, Database.KmlOverlayData_t* aValue, NativeStd.GovlsList* aGovls)
	{
		// KML overlay inserts are the only insert that also carries a list of ground overlays;
		// that list is passed on as is.
		OnKmlOverlayDataInsert2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue, aGovls);
	}

	internal static void UpdateKmlOverlay(bc.SelectionGdbObserver_t* a, Database.KmlOverlayDataId_t* aKey, Database.KmlOverlayData_t* aValue)
	{
		OnKmlOverlayDataUpdate2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void JnxOverlayKeyChanged(bc.SelectionGdbObserver_t* a, Database.JnxOverlayDataId_t* aOldKey, Database.JnxOverlayDataId_t* aNewKey)
	{
		OnJnxOverlayDataKeyChanged2(*(bc.SelectionImpl_t**)((int)(a) + 4), aOldKey, aNewKey);
	}

	internal static void ClearJnxOverlays(bc.SelectionGdbObserver_t* a)
	{
		OnJnxOverlayDataCleared2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void EraseJnxOverlay(bc.SelectionGdbObserver_t* a, Database.JnxOverlayDataId_t* aKey)
	{
		OnJnxOverlayDataErase2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey);
	}

	internal static void InsertJnxOverlay(bc.SelectionGdbObserver_t* a, Database.JnxOverlayDataId_t* aKey, Database.JnxOverlayData_t* aValue)
	{
		OnJnxOverlayDataInsert2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void UpdateJnxOverlay(bc.SelectionGdbObserver_t* a, Database.JnxOverlayDataId_t* aKey, Database.JnxOverlayData_t* aValue)
	{
		OnJnxOverlayDataUpdate2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void ClearKmlGroundOverlays(bc.SelectionGdbObserver_t* a)
	{
		OnKmlGroundOverlaysCleared2(*(bc.SelectionImpl_t**)((int)(a) + 4));
	}

	internal static void EraseKmlGroundOverlay(bc.SelectionGdbObserver_t* a, Database.KmlGroundOverlayId_t* key)
	{
		OnKmlGroundOverlayErase2(*(bc.SelectionImpl_t**)((int)(a) + 4), key);
	}

	internal static void UpdateKmlGroundOverlay(bc.SelectionGdbObserver_t* a, Database.KmlGroundOverlayId_t* aKey, Database.KmlGroundOverlay_t* aValue)
	{
		OnKmlGroundOverlayUpdate2(*(bc.SelectionImpl_t**)((int)(a) + 4), aKey, aValue);
	}

	internal static void ReplaceAllEntries(bc.SelectionGdbObserver_t* a, NativeStd.JsItem* aWpts, NativeStd.ForeachSource* aRtes, NativeStd.TrackIdSet* aTrks, NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls, NativeStd.GovlList* aGovls)
	{
		// A full replacement hands over six collections at once, in the order waypoints, routes,
		// tracks, KML overlays, JNX overlays and ground overlays.
		OnReplaceAllEntries2(*(bc.SelectionImpl_t**)((int)(a) + 4), aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
	}

	internal static void TransactionComplete(bc.SelectionGdbObserver_t* a, NativeStd.TableChangeSet* aTableChanges)
	{
		OnTransactionComplete2(*(bc.SelectionImpl_t**)((int)(a) + 4), aTableChanges);
	}

	internal static NativeStd.ChangeObserverList* GetChangeObservers(Database.Selection_t* a)
	{
		// This returns the address of the embedded observer list 4 bytes in, not a value read from
		// it, so callers act on the selection's own list.
		NativeStd.ChangeObserverList* b = (NativeStd.ChangeObserverList*)((int)(a) + 4);
		return b;
	}

	internal static boost.multi_index.ContainerC* GetRouteIndex(Database.Selection_t* a)
	{
		// The five indexes are embedded 16 bytes apart: KML overlays at 36, JNX at 52, waypoints
		// at 68, tracks at 84 and routes at 100. Each accessor returns the field's address rather
		// than dereferencing it.
		boost.multi_index.ContainerC* b = (boost.multi_index.ContainerC*)((int)(a) + 100);
		return b;
	}

	internal static boost.multi_index.ContainerB* GetTrackIndex(Database.Selection_t* a)
	{
		boost.multi_index.ContainerB* b = (boost.multi_index.ContainerB*)((int)(a) + 84);
		return b;
	}

	internal static boost.multi_index.ContainerA* GetWaypointIndex(Database.Selection_t* a)
	{
		boost.multi_index.ContainerA* b = (boost.multi_index.ContainerA*)((int)(a) + 68);
		return b;
	}

	internal static boost.multi_index.ContainerD* GetKmlOverlayIndex(Database.Selection_t* a)
	{
		boost.multi_index.ContainerD* b = (boost.multi_index.ContainerD*)((int)(a) + 36);
		return b;
	}

	internal static boost.multi_index.ContainerE* GetJnxOverlayIndex(Database.Selection_t* a)
	{
		boost.multi_index.ContainerE* b = (boost.multi_index.ContainerE*)((int)(a) + 52);
		return b;
	}

	internal static void ClearObservers(NativeStd.ChangeObserverList* a)
	{
		// The observer list is treated as a generic list container for clearing; it must have that
		// container's layout at its start.
		ClearListContainer((NativeStd.ListContainer2*)(a));
	}

	internal static Globals.BufferSlot* GetSelectionEntry(gfi.Selection_t* a)
	{
		// The net offset is 4, since -116 + 120 = 4, so the slot lies 4 bytes past the selection
		// address.
		Globals.BufferSlot* b = (Globals.BufferSlot*)((int)(a) - 116 + 120);
		return b;
	}

	internal static void DisposeEntries(Globals.EntryTable* a)
	{
		DisposeObserverSlot((NativeStd.ObserverSlot*)(a));
	}

	internal static void SelectGroupIfCurrent(bc.SelectionImpl_t* a, bc.DisplayGroup_t aGroup)
	{
		System.Guid b;
		System.Guid c = aGroup.Id;
		// Re-selects only when the selection already holds a group and that group's Id equals
		// aGroup.Id. For example, a held group with Id X and an update for X calls
		// SelectGroupById(X), while an update for Y or no held group does nothing. Testing the
		// handle target first avoids reading .Id from a null group.
		if (GetDisplayGroupTarget((DisplayGroupHandle*)((int)(a) + 132)) != null && GetDisplayGroupFromHandle((DisplayGroupHandle*)((int)(a) + 132)).Id == c)
		{
			b = aGroup.Id;
			SelectGroupById(a, b);
		}
	}

	internal static void SetSelectedGroupId(bc.SelectionImpl_t* a, System.Guid aId)
	{
		// Selects when no group is held or the held group's Id differs, so asking again for the
		// group already selected makes no call. Short-circuit evaluation keeps .Id from being read
		// when the target is null.
		if (GetDisplayGroupTarget((DisplayGroupHandle*)((int)(a) + 132)) == null || GetDisplayGroupFromHandle((DisplayGroupHandle*)((int)(a) + 132)).Id != aId)
		{
			SelectGroupById(a, aId);
		}
	}

	internal static void NotifySelectionChanged(bc.SelectionImpl_t* a)
	{
		// The selection-events sink lives in the slot 136 bytes in, the same slot
		// GetSelectionEvents reads and ResetSelection clears.
		GetSelectionEventsImplOf((Interop.SelectionSinkSlot*)((int)(a) + 136)).OnSelectionChanged();
	}

	internal static void NotifyBeforeSelectionChanged(bc.SelectionImpl_t* a)
	{
		// The managed sink hears about the change before the native NotifySelectionChanging call
		// runs, so handlers run while the native selection is still unchanged by it.
		GetSelectionEventsImplOf((Interop.SelectionSinkSlot*)((int)(a) + 136)).OnBeforeSelectionChanged();
		NotifySelectionChanging((Database.Selection_t*)(a));
	}

	internal static void SelectByTag(bc.SelectionImpl_t* a, object aTag)
	{
		bc.JnxOverlayTag_t b; bc.KmlOverlayTag_t c; bc.TrackTag_t e; bc.WaypointTag_t f; bc.RouteTag_t g;
		g = null;
		f = null;
		e = null;
		c = null;
		b = null;
		// Tag types are tried in a fixed order: route, waypoint, track, KML overlay, JNX overlay.
		// The first match wins and selects by its Id. For example, a TrackTag_t fails the first
		// two tests and selects on the third. A null tag, or any other type such as
		// GroundOverlayTag_t, leaves the selection untouched, because as yields null.
		g = aTag as bc.RouteTag_t;
		if (g != null)
		{
			SelectById(a, g.Id);
		}
		else
		{
			f = aTag as bc.WaypointTag_t;
			if (f != null)
			{
				SelectById(a, f.Id);
			}
			else
			{
				e = aTag as bc.TrackTag_t;
				if (e != null)
				{
					SelectById(a, e.Id);
				}
				else
				{
					c = aTag as bc.KmlOverlayTag_t;
					if (c != null)
					{
						SelectById(a, c.Id);
					}
					else
					{
						b = aTag as bc.JnxOverlayTag_t;
						if (b != null)
						{
							SelectById(a, b.Id);
						}
					}
				}
			}
		}
	}

	internal static bc.SelectionEvents_t GetSelectionEvents(bc.SelectionImpl_t* a)
	{
		// The sink is returned through its SelectionEvents_t type; the slot itself is not changed.
		bc.SelectionEvents_t b = GetSelectionEventsImpl((Interop.SelectionSinkSlot*)((int)(a) + 136));
		return b;
	}

	internal static bc.DatabaseEvents_t GetDatabaseEvents(bc.SelectionImpl_t* a)
	{
		// The database-events sink occupies the slot 144 bytes in; every On...2 forwarder below
		// reads it.
		bc.DatabaseEvents_t b = GetDatabaseEventsImpl((Interop.DatabaseEventsHandle*)((int)(a) + 144));
		return b;
	}

	internal static void FlushTags(bc.SelectionImpl_t* a)
	{
		// The selection argument is not used; each of the six tag classes flushes its own static
		// state, so this affects every selection, not just a.
		bc.WaypointTag_t.Flush();
		bc.RouteTag_t.Flush();
		bc.TrackTag_t.Flush();
		bc.KmlOverlayTag_t.Flush();
		bc.JnxOverlayTag_t.Flush();
		bc.GroundOverlayTag_t.Flush();
	}

	internal static void SetSortedOrder(bc.SelectionImpl_t* a, bc.SortedOrderIntf_t aSortedOrder)
	{
		// The sorted-order handle lives 156 bytes in. Only the target of the existing GCHandle
		// changes, so the handle must already have been allocated.
		SetSortedOrderTarget((SortedOrderHandle*)((int)(a) + 156), aSortedOrder);
	}

	internal static void ResetSelection(bc.SelectionImpl_t* a)
	{
		// Each slot is given null in turn: display group, selection sink, database sink, sorted
		// order, then the int at 148 and the observer. Tag caches are flushed last, after every
		// reference has been dropped.
		SetDisplayGroupTarget((DisplayGroupHandle*)((int)(a) + 132), null);
		ReplaceSelectionEvents((Interop.SelectionSinkSlot*)((int)(a) + 136), null);
		ReplaceDatabaseEvents((Interop.DatabaseEventsHandle*)((int)(a) + 144), null);
		SetSortedOrderTarget((SortedOrderHandle*)((int)(a) + 156), null);
		*(int*)((int)(a) + 148) = 0;
		SetObserverPtr((Globals.EntryTable*)((int)(a) + 152), null);
		FlushTags(a);
	}

	internal static void UnsubscribeDisplayGroupUpdated(bc.SelectionImpl_t* a)
	{
		// Because GetDelegateProxy caches its proxy in a handle, repeated calls return the same
		// proxy object. Delegate equality compares target and method, so -= can match a handler
		// added earlier from that same proxy.
		GetDisplayGroupManager().DisplayGroupUpdated -= new bc.DisplayGroupUpdatedHandler_t(GetDelegateProxy((Interop.delegate_map.@internal.DelegateMap2*)((int)(a) + 124), a).DisplayGroupUpdated);
	}

	internal static void OnRouteInsert2(bc.SelectionImpl_t* a, Database.RouteId_t* aKey, Database.Route_t* aValue)
	{
		// Inserts go straight to the sink; only updates and ground-overlay removals touch the
		// static tag classes first.
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnRouteInsert(aKey, aValue);
	}

	internal static void OnRouteUpdate2(bc.SelectionImpl_t* a, Database.RouteId_t* aKey, Database.Route_t* aValue)
	{
		// The tag class refreshes its cached route data before the sink runs, so listeners reached
		// through OnRouteUpdate see tags that already reflect the new value.
		bc.RouteTag_t.HandleRouteUpdate(aKey, aValue);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnRouteUpdate(aKey, aValue);
	}

	internal static void OnStartTransaction2(bc.SelectionImpl_t* a)
	{
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnStartTransaction();
	}

	internal static void OnTrackInsert2(bc.SelectionImpl_t* a, Database.TrackId_t* aKey, Database.Track_t* aValue)
	{
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnTrackInsert(aKey, aValue);
	}

	internal static void OnTrackUpdate2(bc.SelectionImpl_t* a, Database.TrackId_t* aKey, Database.Track_t* aValue)
	{
		bc.TrackTag_t.HandleTrackUpdate(aKey, aValue);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnTrackUpdate(aKey, aValue);
	}

	internal static void OnWaypointInsert2(bc.SelectionImpl_t* a, Database.WaypointId_t* aKey, Database.Waypoint_t* aValue)
	{
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnWaypointInsert(aKey, aValue);
	}

	internal static void OnWaypointUpdate2(bc.SelectionImpl_t* a, Database.WaypointId_t* aKey, Database.Waypoint_t* aValue)
	{
		bc.WaypointTag_t.HandleWaypointUpdate(aKey, aValue);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnWaypointUpdate(aKey, aValue);
	}

	internal static void OnKmlOverlayDataInsert2(bc.SelectionImpl_t* a, Database.KmlOverlayDataId_t* aKey, Database.KmlOverlayData_t* aValue, NativeStd.GovlsList* aGovls)
	{
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnKmlOverlayDataInsert(aKey, aValue, aGovls);
	}

	internal static void OnKmlOverlayDataUpdate2(bc.SelectionImpl_t* a, Database.KmlOverlayDataId_t* aKey, Database.KmlOverlayData_t* aValue)
	{
		bc.KmlOverlayTag_t.HandleKmlOverlayDataUpdate(aKey, aValue);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnKmlOverlayDataUpdate(aKey, aValue);
	}

	internal static void OnJnxOverlayDataInsert2(bc.SelectionImpl_t* a, Database.JnxOverlayDataId_t* aKey, Database.JnxOverlayData_t* aValue)
	{
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnJnxOverlayDataInsert(aKey, aValue);
	}

	internal static void OnJnxOverlayDataUpdate2(bc.SelectionImpl_t* a, Database.JnxOverlayDataId_t* aKey, Database.JnxOverlayData_t* aValue)
	{
		bc.JnxOverlayTag_t.HandleJnxOverlayDataUpdate(aKey, aValue);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnJnxOverlayDataUpdate(aKey, aValue);
	}

	internal static void OnKmlGroundOverlaysCleared2(bc.SelectionImpl_t* a)
	{
		// Ground-overlay clears and erases also go through the tag class first, so any tag for a
		// removed overlay is dealt with before the sink runs.
		bc.GroundOverlayTag_t.HandleKmlGroundOverlaysCleared();
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnKmlGroundOverlaysCleared();
	}

	internal static void OnKmlGroundOverlayErase2(bc.SelectionImpl_t* a, Database.KmlGroundOverlayId_t* key)
	{
		bc.GroundOverlayTag_t.HandleKmlGroundOverlayErase(key);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnKmlGroundOverlayErase(key);
	}

	internal static void OnKmlGroundOverlayUpdate2(bc.SelectionImpl_t* a, Database.KmlGroundOverlayId_t* aKey, Database.KmlGroundOverlay_t* aValue)
	{
		bc.GroundOverlayTag_t.HandleKmlGroundOverlayUpdate(aKey, aValue);
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnKmlGroundOverlayUpdate(aKey, aValue);
	}

	internal static void OnTransactionComplete2(bc.SelectionImpl_t* a, NativeStd.TableChangeSet* aTableChanges)
	{
		// The change set is passed through by pointer, so the sink reads the same native table
		// changes the observer received.
		GetDatabaseEventsImplOf((Interop.DatabaseEventsHandle*)((int)(a) + 144)).OnTransactionComplete(aTableChanges);
	}

	internal static boost.multi_index.detail.MultiIndexNodeRi* ConstructRouteNode(boost.multi_index.detail.IndexA* a, boost.multi_index.detail.MultiIndexNodeRi* b)
	{
		// The header's link slot holds a link pointer, which is turned back into its node. The new
		// node b is linked in relative to that node, and b itself is returned so the caller can
		// keep using it.
		LinkRouteNodeAt(a, b, GetNodeFromLinkRy((boost.multi_index.detail.LinkNode*)(*(boost.multi_index.detail.OrderedNodeLink**)GetLinkSlot(GetHeaderNode(a)))));
		boost.multi_index.detail.MultiIndexNodeRi* c = b;
		return c;
	}

	internal static void ReleaseRouteIndex(boost.multi_index.detail.IndexA* a)
	{
		// Releasing an index means viewing its address as the header and clearing the container
		// that header owns; the node objects are handled by that clear.
		ReleaseRouteNode((boost.multi_index.detail.HeaderA*)(a));
	}

	internal static boost.multi_index.detail.MultiIndexNodeRk* ConstructTrackNode(boost.multi_index.detail.IndexB* a, boost.multi_index.detail.MultiIndexNodeRk* b)
	{
		LinkWaypointNodeAt(a, b, GetNodeFromLinkRk((boost.multi_index.detail.LinkNode*)(*(boost.multi_index.detail.OrderedNodeLink**)GetLinkSlotRk(GetHeaderRj(a)))));
		boost.multi_index.detail.MultiIndexNodeRk* c = b;
		return c;
	}

	internal static void ReleaseTrackIndex(boost.multi_index.detail.IndexB* a)
	{
		ReleaseTrackNode((boost.multi_index.detail.HeaderB*)(a));
	}

	internal static boost.multi_index.detail.MultiIndexNodeRm* ConstructWaypointNode(boost.multi_index.detail.IndexC* a, boost.multi_index.detail.MultiIndexNodeRm* b)
	{
		LinkTrackNodeAt(a, b, GetNodeFromLinkRm((boost.multi_index.detail.LinkNode*)(*(boost.multi_index.detail.OrderedNodeLink**)GetLinkSlotRm(GetHeaderRl(a)))));
		boost.multi_index.detail.MultiIndexNodeRm* c = b;
		return c;
	}

	internal static void ReleaseWaypointIndex(boost.multi_index.detail.IndexC* a)
	{
		ReleaseWaypointNode((boost.multi_index.detail.HeaderC*)(a));
	}

	internal static boost.multi_index.detail.MultiIndexNodeRo* ConstructKmlOverlayNode(boost.multi_index.detail.IndexD* a, boost.multi_index.detail.MultiIndexNodeRo* b)
	{
		LinkKmlNodeAt(a, b, GetNodeFromLinkRo((boost.multi_index.detail.LinkNode*)(*(boost.multi_index.detail.OrderedNodeLink**)GetLinkSlotRo(GetHeaderRn(a)))));
		boost.multi_index.detail.MultiIndexNodeRo* c = b;
		return c;
	}

	internal static void ReleaseKmlOverlayIndex(boost.multi_index.detail.IndexD* a)
	{
		ReleaseKmlNode((boost.multi_index.detail.HeaderD*)(a));
	}

	internal static boost.multi_index.detail.MultiIndexNodeRq* ConstructJnxOverlayNode(boost.multi_index.detail.IndexE* a, boost.multi_index.detail.MultiIndexNodeRq* b)
	{
		LinkJnxNodeAt(a, b, GetNodeFromLinkRq((boost.multi_index.detail.LinkNode*)(*(boost.multi_index.detail.OrderedNodeLink**)GetLinkSlotRq(GetHeaderRp(a)))));
		boost.multi_index.detail.MultiIndexNodeRq* c = b;
		return c;
	}

	internal static void ReleaseJnxOverlayIndex(boost.multi_index.detail.IndexE* a)
	{
		ReleaseJnxNode((boost.multi_index.detail.HeaderE*)(a));
	}

	internal static bc.SelectionImpl_t.delegate_proxy_type GetDelegateProxy(Interop.delegate_map.@internal.DelegateMap2* a, bc.SelectionImpl_t* pNativeTarget)
	{
		// The proxy is created lazily on the first call only, bound to pNativeTarget. Later calls
		// ignore pNativeTarget and return the stored proxy, so one map always hands out the same
		// proxy.
		if (GetDelegateTarget((DelegateHandle2*)((int)(a) + 4)) == null)
		{
			SetDelegateTarget((DelegateHandle2*)((int)(a) + 4), new bc.SelectionImpl_t.delegate_proxy_type(pNativeTarget));
		}
		bc.SelectionImpl_t.delegate_proxy_type b = GetDelegateTarget((DelegateHandle2*)((int)(a) + 4));
		return b;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static DisplayGroupHandle* AllocateGcHandle(DisplayGroupHandle* a)
	{
		// A Normal GCHandle with a null target is allocated, and its value is stored as an int in
		// the first 4 bytes of the slot. The target can later be set on this handle without
		// allocating again.
		System.IntPtr b = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null));
		*(int*)(a) = (int)(b);
		return a;
	}

	internal static bc.DisplayGroup_t GetDisplayGroupFromHandle(DisplayGroupHandle* a)
	{
		bc.DisplayGroup_t b; System.IntPtr c; System.Runtime.InteropServices.GCHandle e;
		// The GCHandle is rebuilt from the stored int. If the slot holds zero, because it was
		// never allocated or was already freed, the conversion from IntPtr throws
		// InvalidOperationException.
		c = new System.IntPtr((void*)*(int*)(a));
		e = ((System.Runtime.InteropServices.GCHandle)(c));
		// A null target yields null; a target of any other type throws InvalidCastException at
		// this cast.
		b = ((bc.DisplayGroup_t)(e.Target));
		return b;
	}

	internal static Interop.SelectionSinkSlot* AssignSelectionEventsPtr(Interop.SelectionSinkSlot* a, bc.SelectionEventsImpl_t _ptr)
	{
		// Unlike ReplaceSelectionEvents, this path allocates a fresh handle for the sink through
		// SetSelectionEventsHandle.
		SetSelectionEventsHandle((SelectionEventsPtr*)(a), _ptr);
		return a;
	}

	internal static Interop.SelectionSinkSlot* ReplaceSelectionEvents(Interop.SelectionSinkSlot* a, bc.SelectionEventsImpl_t _right)
	{
		// The slot keeps its existing handle; only the assigned sink changes, through
		// SetSelectionSink.
		Interop.SelectionSinkSlot* b = AssignSelectionEventsValue(a, _right);
		return b;
	}

	internal static bc.SelectionEventsImpl_t GetSelectionEventsImpl(Interop.SelectionSinkSlot* a)
	{
		bc.SelectionEventsImpl_t b = GetSelectionSink((SelectionEventsPtr*)(a));
		return b;
	}

	internal static bc.SelectionEventsImpl_t GetSelectionEventsImplOf(Interop.SelectionSinkSlot* a)
	{
		// This is identical to GetSelectionEventsImpl: both read the sink through the same
		// SelectionEventsPtr view of the slot.
		bc.SelectionEventsImpl_t b = GetSelectionSink((SelectionEventsPtr*)(a));
		return b;
	}

	internal static Interop.DatabaseEventsHandle* AssignDatabaseEventsPtr(Interop.DatabaseEventsHandle* a, bc.DatabaseEventsImpl_t _ptr)
	{
		// Mirrors AssignSelectionEventsPtr for the database sink, allocating the handle through
		// AllocateEventsHandle.
		AllocateEventsHandle((DatabaseSinkHandle*)(a), _ptr);
		return a;
	}

	internal static Interop.DatabaseEventsHandle* ReplaceDatabaseEvents(Interop.DatabaseEventsHandle* a, bc.DatabaseEventsImpl_t _right)
	{
		Interop.DatabaseEventsHandle* b = SetDatabaseSink(a, _right);
		return b;
	}

	internal static bc.DatabaseEventsImpl_t GetDatabaseEventsImpl(Interop.DatabaseEventsHandle* a)
	{
		bc.DatabaseEventsImpl_t b = GetDatabaseSink((DatabaseSinkHandle*)(a));
		return b;
	}

	internal static bc.DatabaseEventsImpl_t GetDatabaseEventsImplOf(Interop.DatabaseEventsHandle* a)
	{
		// This is identical to GetDatabaseEventsImpl; the On...2 forwarders use this one.
		bc.DatabaseEventsImpl_t b = GetDatabaseSink((DatabaseSinkHandle*)(a));
		return b;
	}

	internal static Globals.EntryTable* AssignObserverPtr(Globals.EntryTable* a, Database.Observer_t* aPtr)
	{
		// The entry table is treated as an observer slot; assigning returns the table so calls can
		// be chained.
		SetObserverSlot((NativeStd.ObserverSlot*)(a), aPtr);
		return a;
	}

	internal static Database.Observer_t* GetObserverPtr(Globals.EntryTable* a)
	{
		Database.Observer_t* b = GetObserverSlot((NativeStd.ObserverSlot*)(a));
		return b;
	}

	internal static void SetObserverPtr(Globals.EntryTable* a, Database.Observer_t* aPtr)
	{
		// ResetSelection clears the observer through this setter by passing null.
		StoreObserverSlot((NativeStd.ObserverSlot*)(a), aPtr);
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static SortedOrderHandle* AllocSortedOrderHandle(SortedOrderHandle* a)
	{
		// Same lifecycle as AllocateGcHandle: a null-target Normal handle whose int value fills
		// the slot's first 4 bytes.
		System.IntPtr b = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null));
		*(int*)(a) = (int)(b);
		return a;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeSortedOrderHandle(SortedOrderHandle* a)
	{
		System.IntPtr b = new System.IntPtr((void*)*(int*)(a)); System.Runtime.InteropServices.GCHandle c;
		c = ((System.Runtime.InteropServices.GCHandle)(b));
		// Freeing releases the handle. The slot is then zeroed, so a later read or second free on
		// it fails at the IntPtr-to-GCHandle conversion and never touches the released handle.
		c.Free();
		*(int*)(a) = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static SortedOrderHandle* SetSortedOrderTarget(SortedOrderHandle* a, bc.SortedOrderIntf_t t)
	{
		SortedOrderHandle* b; System.IntPtr c; System.Runtime.InteropServices.GCHandle e;
		c = new System.IntPtr((void*)*(int*)(a));
		e = ((System.Runtime.InteropServices.GCHandle)(c));
		// Only the existing handle's target is replaced, so setting null keeps the handle
		// allocated; that is how ResetSelection clears the sorted order without freeing it.
		e.Target = ((object)(t));
		b = a;
		return b;
	}

	internal static bc.SortedOrderIntf_t GetSortedOrderTarget(SortedOrderHandle* a)
	{
		bc.SortedOrderIntf_t b; System.IntPtr c; System.Runtime.InteropServices.GCHandle e;
		c = new System.IntPtr((void*)*(int*)(a));
		e = ((System.Runtime.InteropServices.GCHandle)(c));
		b = ((bc.SortedOrderIntf_t)(e.Target));
		return b;
	}

	internal static Database.TrackId_t* GetTrackIdPtr(boost.TrackIdKey* a)
	{
		// The key pointer is reinterpreted as the index node it belongs to, and the id pointer
		// comes from that node. The other three Get...IdPtr helpers work the same way.
		Database.TrackId_t* b = GetTrackIdFromNode((boost.multi_index.detail.MultiIndexNodeRm*)(a));

		return b;
	}

	internal static Database.RouteId_t* GetRouteIdPtr(boost.RouteIdKey* a)
	{
		Database.RouteId_t* b = GetRouteIdFromNode((NativeStd.IndexBIterator*)(a));

		return b;
	}

	internal static Database.KmlOverlayDataId_t* GetKmlOverlayDataIdPtr(boost.KmlOverlayDataIdKey* a)
	{
		Database.KmlOverlayDataId_t* b = GetKmlOverlayDataIdFromNode((boost.multi_index.detail.MultiIndexNodeRo*)(a));

		return b;
	}

	internal static Database.JnxOverlayDataId_t* GetJnxOverlayDataIdPtr(boost.JnxOverlayDataIdKey* a)
	{
		Database.JnxOverlayDataId_t* b = GetJnxOverlayDataIdFromNode((boost.multi_index.detail.MultiIndexNodeRq*)(a));

		return b;
	}

	internal static NativeStd.JsItem* ToStdWaypointList(boost.foreach_detail_.WaypointRange* a)
	{
		// Each foreach range is the same address read as the list type that ReplaceAllEntries
		// expects; nothing is copied.
		NativeStd.JsItem* b = (NativeStd.JsItem*)(a);
		return b;
	}

	internal static NativeStd.ForeachSource* ToStdRouteList(boost.foreach_detail_.RouteRange* a)
	{
		NativeStd.ForeachSource* b = (NativeStd.ForeachSource*)(a);
		return b;
	}

	internal static NativeStd.GovlList* ToStdGroundOverlayList(boost.foreach_detail_.GroundOverlayRange* a)
	{
		NativeStd.GovlList* b = (NativeStd.GovlList*)(a);
		return b;
	}

	internal static void ReleaseStdDla(NativeStd.ReleaseLevelA* a)
	{
		// The release passes through four reinterpretations of the same address, DLA to B to C to
		// D, before ReleaseStorage frees the storage.
		ReleaseDlb((NativeStd.ReleaseLevelB*)(a));
	}

	internal static void ReleaseDlb(NativeStd.ReleaseLevelB* a)
	{
		ReleaseCwp((NativeStd.ReleaseLevelC*)(a));
	}

	internal static void ReleaseCwp(NativeStd.ReleaseLevelC* a)
	{
		ReleaseCxh((NativeStd.ReleaseLevelD*)(a));
	}

	internal static void ReleaseCxh(NativeStd.ReleaseLevelD* a)
	{
		ReleaseStorage((NativeStd.ReleaseLevelE*)(a));
	}

	internal static boost.multi_index.detail.NodeRefC* ConstructDlrNode(boost.multi_index.detail.IndexHeadA* a, boost.multi_index.detail.NodeRefC* b, boost.multi_index.detail.NodeC* node)
	{
		// Each Construct...Node helper below stores the node into the reference b and returns b;
		// the index head argument a is not used.
		SetNodeRefC(b, node);
		boost.multi_index.detail.NodeRefC* c = b;
		return c;
	}

	internal static void ReleaseRouteNode(boost.multi_index.detail.HeaderA* a)
	{
		// Each Release...Node helper clears the container that its header owns, reached through
		// the matching ...ContainerOf accessor.
		ClearContainerA(PrimaryContainerOf(a));
	}

	internal static boost.multi_index.detail.NodeRefA* ConstructDlsNode(boost.multi_index.detail.IndexHeadB* a, boost.multi_index.detail.NodeRefA* b, boost.multi_index.detail.NodeA* node)
	{
		SetNodeRefA(b, node);
		boost.multi_index.detail.NodeRefA* c = b;
		return c;
	}

	internal static void ReleaseTrackNode(boost.multi_index.detail.HeaderB* a)
	{
		ClearContainerB(SecondaryContainerOf(a));
	}

	internal static boost.multi_index.detail.NodeRefB* ConstructDltNode(boost.multi_index.detail.IndexHeadC* a, boost.multi_index.detail.NodeRefB* b, boost.multi_index.detail.NodeB* node)
	{
		SetNodeRefB(b, node);
		boost.multi_index.detail.NodeRefB* c = b;
		return c;
	}

	internal static void ReleaseWaypointNode(boost.multi_index.detail.HeaderC* a)
	{
		ClearContainerC(TertiaryContainerOf(a));
	}

	internal static boost.multi_index.detail.IndexIteratorNode* ConstructDluNode(boost.multi_index.detail.IndexBase* a, boost.multi_index.detail.IndexIteratorNode* b, boost.multi_index.detail.LinkNode* node)
	{
		SetNodeRefD(b, node);
		boost.multi_index.detail.IndexIteratorNode* c = b;
		return c;
	}

	internal static void ReleaseKmlNode(boost.multi_index.detail.HeaderD* a)
	{
		ClearContainerD(QuaternaryContainerOf(a));
	}

	internal static boost.multi_index.detail.IndexNode* ConstructDlvNode(boost.multi_index.detail.IndexHeadE* a, boost.multi_index.detail.IndexNode* b, boost.multi_index.detail.NodeE* node)
	{
		SetNodeRefE(b, node);
		boost.multi_index.detail.IndexNode* c = b;
		return c;
	}

	internal static void ReleaseJnxNode(boost.multi_index.detail.HeaderE* a)
	{
		ClearContainerE(QuinaryContainerOf(a));
	}

	internal static NativeStd.NativeSwapper3* AssignSwapper(NativeStd.NativeSwapper3* a)
	{
		// This single-argument overload likewise returns its argument unchanged.
		return a;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static DelegateHandle2* AllocDelegateHandle(DelegateHandle2* a)
	{
		// Same allocation pattern as the other handle slots; GetDelegateProxy relies on its null
		// target to decide when to create the proxy.
		System.IntPtr b = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null));
		*(int*)(a) = (int)(b);
		return a;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeDelegateHandle(DelegateHandle2* a)
	{
		// After freeing, the slot is zeroed, so GetDelegateProxy on this map can no longer read a
		// released handle; the conversion throws instead.
		System.IntPtr b = new System.IntPtr((void*)*(int*)(a)); System.Runtime.InteropServices.GCHandle c;
		c = ((System.Runtime.InteropServices.GCHandle)(b));
		c.Free();
		*(int*)(a) = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static DelegateHandle2* SetDelegateTarget(DelegateHandle2* a, bc.SelectionImpl_t.delegate_proxy_type t)
	{
		DelegateHandle2* b; System.IntPtr c; System.Runtime.InteropServices.GCHandle e;
		c = new System.IntPtr((void*)*(int*)(a));
		e = ((System.Runtime.InteropServices.GCHandle)(c));
		// Replaces the target on the handle already in the slot; the handle itself is not
		// reallocated.
		e.Target = ((object)(t));
		b = a;
		return b;
	}

	internal static bc.SelectionImpl_t.delegate_proxy_type GetDelegateTarget(DelegateHandle2* a)
	{
		bc.SelectionImpl_t.delegate_proxy_type b; System.IntPtr c; System.Runtime.InteropServices.GCHandle e;
		c = new System.IntPtr((void*)*(int*)(a));
		e = ((System.Runtime.InteropServices.GCHandle)(c));
		b = ((bc.SelectionImpl_t.delegate_proxy_type)(e.Target));
		return b;
	}

	internal static bc.SelectionImpl_t.delegate_proxy_type GetDelegateTargetCopy(DelegateHandle2* a)
	{
		bc.SelectionImpl_t.delegate_proxy_type b; System.IntPtr c; System.Runtime.InteropServices.GCHandle e;
		c = new System.IntPtr((void*)*(int*)(a));
		e = ((System.Runtime.InteropServices.GCHandle)(c));
		// This is identical to GetDelegateTarget: it returns the same stored proxy object, not a
		// copy of it.
		b = ((bc.SelectionImpl_t.delegate_proxy_type)(e.Target));
		return b;
	}

	internal static Interop.SelectionSinkSlot* AssignSelectionEventsValue(Interop.SelectionSinkSlot* a, bc.SelectionEventsImpl_t _right)
	{
		// The sink is assigned through SetSelectionSink, and the slot pointer comes back for
		// chaining.
		SetSelectionSink(a, _right);
		Interop.SelectionSinkSlot* b = a;
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool HasSelectionEvents(Interop.SelectionSinkSlot* a)
	{
		int c;
		// The sink is tested for null, so true means a sink is present. MarshalAs U1 returns the
		// result to native callers as a single byte.
		if (GetSelectionSink((SelectionEventsPtr*)(a)) != null)
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		bool b = c != 0;
		return b;
	}

	internal static SelectionEventsPtr* SetSelectionEventsHandle(SelectionEventsPtr* a, bc.SelectionEventsImpl_t t)
	{
		// A new handle with t as its target is allocated on each call, and its int value
		// overwrites whatever the slot held before.
		System.IntPtr b = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(t));
		*(int*)(a) = (int)(b);
		return a;
	}
}
