/*
 * Wraps native nearest-result lists, track iterators, a track-filter holder and time helpers for
 * managed callers, mostly by reading raw pointers at fixed byte offsets and forwarding to
 * lower-level helpers. The five result kinds (waypoint, route, track, overlay, Jnx overlay) each
 * repeat one chain: the Nearest* holder keeps its list 4 bytes in, the list is treated as a deque,
 * and emptiness, front access, construction, clearing and destruction all pass down through casts
 * to deque-level calls. Deque iterators start from a value read inside the container, and that
 * value is range-checked before the iterator is attached to the container. Track iterators hold a
 * leading word, a segment iterator at offset 4 and a point cursor at offset 12, and the reset,
 * advance and read helpers work on those parts. The time helpers convert a local DateTime in the
 * user's time zone to UTC before storing it.
 */
using UserWaypointFilter_t = bc.UserWaypointFilter_t;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Native method with no managed body. PreserveSig keeps the native signature, the bool comes
	/// back as one byte, and SuppressUnmanagedCodeSecurity skips the runtime's security stack walk
	/// on each call. RouteIteratorEquals forwards to it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool TrackIteratorsEqual(gdb.Track_t.const_iterator* p0, gdb.Track_t.const_iterator* p1);

	/// <summary>
	/// Converts the native time with TimeToDateTime and formats the result with FormatDateTime;
	/// this method does no time-zone conversion of its own.
	/// </summary>
	internal static unsafe string FormatUtcTime(Globals.Time_t* aUTCTime)
	{
		checked
		{
			string result = FormatDateTime(TimeToDateTime(aUTCTime));
			return result;
		}
	}

	internal static unsafe Globals.Time_t* SetUtcTimeFromLocal(Globals.Time_t* a, DateTime aLocalDateTime)
	{
		checked
		{
			// TimeZoneInfo.ConvertTime throws ArgumentException when a Local or Utc kind disagrees
			// with the source zone. Clearing the kind makes the value read purely as a wall-clock
			// time in the user's zone.
			if (aLocalDateTime.Kind != DateTimeKind.Unspecified)
			{
				aLocalDateTime = DateTime.SpecifyKind(aLocalDateTime, DateTimeKind.Unspecified);
			}
			Globals.Time_t* result;
			// Reads the value in the zone from GetUserSettings and converts it to UTC. For
			// example, 14:00 in a zone at UTC+2 becomes 12:00 UTC. A wall-clock time the zone
			// skips, such as one inside a daylight-saving gap, makes ConvertTime throw
			// ArgumentException.
			DateTime dateTime = TimeZoneInfo.ConvertTime(aLocalDateTime, GetUserSettings().TimeZone(), TimeZoneInfo.Utc);
			// Writes into the caller's Time_t and returns that same pointer, so calls can be
			// chained.
			SetTimeFromUtc(a, dateTime);
			result = a;
			return result;
		}
	}

	/// <summary>
	/// Joins the calendar day of aDate with the clock time of aTime, then stores the result as UTC
	/// through SetUtcTimeFromLocal.
	/// </summary>
	internal static unsafe Globals.Time_t* SetTimeFromDateAndTime(Globals.Time_t* a, DateTime aDate, DateTime aTime)
	{
		checked
		{
			DateTime dateTime = aDate;
			// Only hours, minutes and seconds are taken off aDate, so its fractional second stays,
			// and aTime's milliseconds are dropped. Example: aDate at 10:15:30.250 and aTime at
			// 08:05:00.900 give the same day at 08:05:00.250.
			TimeSpan value = new TimeSpan(aDate.Hour, aDate.Minute, aDate.Second);
			dateTime = dateTime.Subtract(value);
			TimeSpan value2 = new TimeSpan(aTime.Hour, aTime.Minute, aTime.Second);
			dateTime = dateTime.Add(value2);
			// The combined value goes through the user-zone conversion, so both inputs count as
			// local times in that zone.
			SetUtcTimeFromLocal(a, dateTime);
			Globals.Time_t* result = a;
			return result;
		}
	}

	/// <summary>
	/// Returns the shared ToolBelt_t instance held by Native.Singleton_t.
	/// </summary>
	internal static bc.ToolBelt_t GetToolBelt()
	{
		checked
		{
			bc.ToolBelt_t result = Native.Singleton_t<bc.ToolBelt_t>.Instance;
			return result;
		}
	}

	/// <summary>
	/// The filter argument is never read. A waypoint is filtered out only when its type fails
	/// IsValidWaypointType, so every filter gives the same answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWaypointFilteredOut(UserWaypointFilter_t* a, gdb.WaypointId_t* aWaypointId)
	{
		checked
		{
			bool result = !IsValidWaypointType(GetWaypointType(aWaypointId));
			return result;
		}
	}

	/// <summary>
	/// Clears the filter by treating the user filter as a gdb.Filter_t at the same address. This
	/// relies on the user filter starting with a Filter_t.
	/// </summary>
	internal static unsafe void ClearUserWaypointFilter(UserWaypointFilter_t* a)
	{
		ClearFilter((gdb.Filter_t*)a);
	}

	/// <summary>
	/// Each Nearest* holder keeps its result list 4 bytes past its start. This Has method and every
	/// Has/Get pair below add 4 before passing the list on.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNearestWaypoint(Globals.NearestWaypoints* a)
	{
		checked
		{
			bool result = !IsNearestListEmpty((NativeStd.WaypointNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Dereferences the front slot without checking for an empty list, so call HasNearestWaypoint
	/// first. It returns the stored result pointer, not a copy of the result.
	/// </summary>
	internal static unsafe map.WaypointNearestResult_t* GetNearestWaypoint(Globals.NearestWaypoints* a)
	{
		checked
		{
			map.WaypointNearestResult_t* result = *NearestListFront((NativeStd.WaypointNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Route counterpart of HasNearestWaypoint, using the same 4-byte offset.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNearestRoute(Globals.NearestRoutes* a)
	{
		checked
		{
			bool result = !IsNearestListEmpty((NativeStd.RouteNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Reads the route front without checking for an empty list; pair it with HasNearestRoute.
	/// </summary>
	internal static unsafe map.RouteNearestResult_t* GetNearestRoute(Globals.NearestRoutes* a)
	{
		checked
		{
			map.RouteNearestResult_t* result = *NearestListFront((NativeStd.RouteNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Track counterpart of the emptiness check; GetNearestTrack relies on it being true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNearestTrack(Globals.NearestTracks* a)
	{
		checked
		{
			bool result = !IsNearestListEmpty((NativeStd.TrackNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Reads the track front without checking for an empty list; pair it with HasNearestTrack.
	/// </summary>
	internal static unsafe map.TrackNearestResult_t* GetNearestTrack(Globals.NearestTracks* a)
	{
		checked
		{
			map.TrackNearestResult_t* result = *NearestListFront((NativeStd.TrackNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Overlay counterpart of the emptiness check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNearestOverlay(Globals.NearestOverlays* a)
	{
		checked
		{
			bool result = !IsNearestListEmpty((NativeStd.OverlayNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Reads the overlay front without checking for an empty list; pair it with HasNearestOverlay.
	/// </summary>
	internal static unsafe map.OverlayNearestResult_t* GetNearestOverlay(Globals.NearestOverlays* a)
	{
		checked
		{
			map.OverlayNearestResult_t* result = *NearestListFront((NativeStd.OverlayNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Jnx overlay counterpart of the emptiness check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNearestJnxOverlay(Globals.NearestJnxOverlays* a)
	{
		checked
		{
			bool result = !IsNearestListEmpty((NativeStd.JnxOverlayNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Reads the Jnx overlay front without checking for an empty list; pair it with
	/// HasNearestJnxOverlay.
	/// </summary>
	internal static unsafe map.JnxOverlayNearestResult_t* GetNearestJnxOverlay(Globals.NearestJnxOverlays* a)
	{
		checked
		{
			map.JnxOverlayNearestResult_t* result = *NearestListFront((NativeStd.JnxOverlayNearestList*)checked(unchecked((nint)a + 4)));
			return result;
		}
	}

	/// <summary>
	/// Each DestroyNearestList overload treats the list as its deque and destroys that. The list
	/// and the deque therefore share one address and layout.
	/// </summary>
	internal static unsafe void DestroyNearestList(NativeStd.WaypointNearestList* a)
	{
		DestroyNearestDeque((NativeStd.WaypointNearestDeque*)a);
	}

	internal static unsafe void DestroyNearestList(NativeStd.RouteNearestList* a)
	{
		DestroyNearestDeque((NativeStd.RouteNearestDeque*)a);
	}

	internal static unsafe void DestroyNearestList(NativeStd.TrackNearestList* a)
	{
		DestroyNearestDeque((NativeStd.TrackNearestDeque*)a);
	}

	internal static unsafe void DestroyNearestList(NativeStd.OverlayNearestList* a)
	{
		DestroyNearestDeque((NativeStd.OverlayNearestDeque*)a);
	}

	internal static unsafe void DestroyNearestList(NativeStd.JnxOverlayNearestList* a)
	{
		DestroyNearestDeque((NativeStd.JnxOverlayNearestDeque*)a);
	}

	/// <summary>
	/// Constructs the deque in place in memory the caller supplies and returns that same pointer;
	/// nothing is allocated for the list object here.
	/// </summary>
	internal static unsafe NativeStd.WaypointNearestList* ConstructNearestList(NativeStd.WaypointNearestList* a)
	{
		checked
		{
			ConstructNearestDeque((NativeStd.WaypointNearestDeque*)a);
			return a;
		}
	}

	/// <summary>
	/// The list is empty exactly when IsContainerEmpty says so for the same memory seen as a deque.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearestListEmpty(NativeStd.WaypointNearestList* a)
	{
		checked
		{
			bool result = IsContainerEmpty((NativeStd.WaypointNearestDeque*)a);
			return result;
		}
	}

	/// <summary>
	/// Returns the address of the front slot, which is a pointer to the result pointer;
	/// GetNearestWaypoint dereferences it once.
	/// </summary>
	internal static unsafe map.WaypointNearestResult_t** NearestListFront(NativeStd.WaypointNearestList* a)
	{
		checked
		{
			map.WaypointNearestResult_t** result = DequeFront((NativeStd.WaypointNearestDeque*)a);
			return result;
		}
	}

	/// <summary>
	/// Route version of in-place construction; the other list methods below follow the waypoint
	/// pattern for each kind.
	/// </summary>
	internal static unsafe NativeStd.RouteNearestList* ConstructNearestList(NativeStd.RouteNearestList* a)
	{
		checked
		{
			ConstructNearestDeque((NativeStd.RouteNearestDeque*)a);
			return a;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearestListEmpty(NativeStd.RouteNearestList* a)
	{
		checked
		{
			bool result = IsContainerEmpty((NativeStd.RouteNearestDeque*)a);
			return result;
		}
	}

	internal static unsafe map.RouteNearestResult_t** NearestListFront(NativeStd.RouteNearestList* a)
	{
		checked
		{
			map.RouteNearestResult_t** result = DequeFront((NativeStd.RouteNearestDeque*)a);
			return result;
		}
	}

	/// <summary>
	/// Track version of in-place construction.
	/// </summary>
	internal static unsafe NativeStd.TrackNearestList* ConstructNearestList(NativeStd.TrackNearestList* a)
	{
		checked
		{
			ConstructNearestDeque((NativeStd.TrackNearestDeque*)a);
			return a;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearestListEmpty(NativeStd.TrackNearestList* a)
	{
		checked
		{
			bool result = IsContainerEmpty((NativeStd.TrackNearestDeque*)a);
			return result;
		}
	}

	internal static unsafe map.TrackNearestResult_t** NearestListFront(NativeStd.TrackNearestList* a)
	{
		checked
		{
			map.TrackNearestResult_t** result = DequeFront((NativeStd.TrackNearestDeque*)a);
			return result;
		}
	}

	/// <summary>
	/// Overlay version of in-place construction.
	/// </summary>
	internal static unsafe NativeStd.OverlayNearestList* ConstructNearestList(NativeStd.OverlayNearestList* a)
	{
		checked
		{
			ConstructNearestDeque((NativeStd.OverlayNearestDeque*)a);
			return a;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearestListEmpty(NativeStd.OverlayNearestList* a)
	{
		checked
		{
			bool result = IsContainerEmpty((NativeStd.OverlayNearestDeque*)a);
			return result;
		}
	}

	internal static unsafe map.OverlayNearestResult_t** NearestListFront(NativeStd.OverlayNearestList* a)
	{
		checked
		{
			map.OverlayNearestResult_t** result = DequeFront((NativeStd.OverlayNearestDeque*)a);
			return result;
		}
	}

	/// <summary>
	/// Jnx overlay version of in-place construction.
	/// </summary>
	internal static unsafe NativeStd.JnxOverlayNearestList* ConstructNearestList(NativeStd.JnxOverlayNearestList* a)
	{
		checked
		{
			ConstructNearestDeque((NativeStd.JnxOverlayNearestDeque*)a);
			return a;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearestListEmpty(NativeStd.JnxOverlayNearestList* a)
	{
		checked
		{
			bool result = IsContainerEmpty((NativeStd.JnxOverlayNearestDeque*)a);
			return result;
		}
	}

	internal static unsafe map.JnxOverlayNearestResult_t** NearestListFront(NativeStd.JnxOverlayNearestList* a)
	{
		checked
		{
			map.JnxOverlayNearestResult_t** result = DequeFront((NativeStd.JnxOverlayNearestDeque*)a);
			return result;
		}
	}

	/// <summary>
	/// DestroyDequeVal calls DestroyDequeMap, which calls DestroyDequeAlloc. Each outer layer is
	/// only a cast to the next, so nothing is released at the two outer layers.
	/// </summary>
	internal static unsafe void DestroyDequeVal(NativeStd.WaypointDequeVal* a)
	{
		DestroyDequeMap((NativeStd.WaypointDequeMap*)a);
	}

	internal static unsafe void DestroyDequeVal(NativeStd.RouteDequeVal* a)
	{
		DestroyDequeMap((NativeStd.RouteDequeMap*)a);
	}

	internal static unsafe void DestroyDequeVal(NativeStd.TrackDequeVal* a)
	{
		DestroyDequeMap((NativeStd.TrackDequeMap*)a);
	}

	internal static unsafe void DestroyDequeVal(NativeStd.OverlayDequeVal* a)
	{
		DestroyDequeMap((NativeStd.OverlayDequeMap*)a);
	}

	internal static unsafe void DestroyDequeVal(NativeStd.JnxOverlayDequeVal* a)
	{
		DestroyDequeMap((NativeStd.JnxOverlayDequeMap*)a);
	}

	/// <summary>
	/// Passes the map on to the allocator-level destroy at the same address.
	/// </summary>
	internal static unsafe void DestroyDequeMap(NativeStd.WaypointDequeMap* a)
	{
		DestroyDequeAlloc((NativeStd.WaypointDequeAlloc*)a);
	}

	internal static unsafe void DestroyDequeMap(NativeStd.RouteDequeMap* a)
	{
		DestroyDequeAlloc((NativeStd.RouteDequeAlloc*)a);
	}

	internal static unsafe void DestroyDequeMap(NativeStd.TrackDequeMap* a)
	{
		DestroyDequeAlloc((NativeStd.TrackDequeAlloc*)a);
	}

	internal static unsafe void DestroyDequeMap(NativeStd.OverlayDequeMap* a)
	{
		DestroyDequeAlloc((NativeStd.OverlayDequeAlloc*)a);
	}

	internal static unsafe void DestroyDequeMap(NativeStd.JnxOverlayDequeMap* a)
	{
		DestroyDequeAlloc((NativeStd.JnxOverlayDequeAlloc*)a);
	}

	/// <summary>
	/// Each ClearNearestList overload forwards to ClearDeque at the same address.
	/// </summary>
	internal static unsafe void ClearNearestList(NativeStd.WaypointNearestList* a)
	{
		ClearDeque((NativeStd.WaypointNearestDeque*)a);
	}

	/// <summary>
	/// The deque is empty exactly when the signed 32-bit value at byte offset 28 is zero, so a
	/// negative value counts as non-empty. Every IsContainerEmpty overload reads this same offset,
	/// so all five deque types must keep that field in the same place.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsContainerEmpty(NativeStd.WaypointNearestDeque* a)
	{
		checked
		{
			bool result = unchecked(*(int*)((nint)a + 28)) == 0;
			return result;
		}
	}

	internal static unsafe void ClearNearestList(NativeStd.RouteNearestList* a)
	{
		ClearDeque((NativeStd.RouteNearestDeque*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsContainerEmpty(NativeStd.RouteNearestDeque* a)
	{
		checked
		{
			bool result = unchecked(*(int*)((nint)a + 28)) == 0;
			return result;
		}
	}

	internal static unsafe void ClearNearestList(NativeStd.TrackNearestList* a)
	{
		ClearDeque((NativeStd.TrackNearestDeque*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsContainerEmpty(NativeStd.TrackNearestDeque* a)
	{
		checked
		{
			bool result = unchecked(*(int*)((nint)a + 28)) == 0;
			return result;
		}
	}

	internal static unsafe void ClearNearestList(NativeStd.OverlayNearestList* a)
	{
		ClearDeque((NativeStd.OverlayNearestDeque*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsContainerEmpty(NativeStd.OverlayNearestDeque* a)
	{
		checked
		{
			bool result = unchecked(*(int*)((nint)a + 28)) == 0;
			return result;
		}
	}

	internal static unsafe void ClearNearestList(NativeStd.JnxOverlayNearestList* a)
	{
		ClearDeque((NativeStd.JnxOverlayNearestDeque*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsContainerEmpty(NativeStd.JnxOverlayNearestDeque* a)
	{
		checked
		{
			bool result = unchecked(*(int*)((nint)a + 28)) == 0;
			return result;
		}
	}

	/// <summary>
	/// Reads the 32-bit value at offset 24 of the deque as unsigned and uses it as the starting
	/// position. InitDequeIterator binds the iterator to the deque, building it in the caller's
	/// memory b, which is returned.
	/// </summary>
	internal static unsafe NativeStd.WaypointDequeIterator* CreateWaypointIterator(NativeStd.WaypointNearestDeque* a, NativeStd.WaypointDequeIterator* b)
	{
		checked
		{
			InitDequeIterator(b, unchecked((uint)*(int*)((nint)a + 24)), (NativeStd._Container_base_aux*)a);
			NativeStd.WaypointDequeIterator* result = b;
			return result;
		}
	}

	/// <summary>
	/// The allocator adapters hold no state, so both InitAllocator forms just return the target
	/// pointer unchanged.
	/// </summary>
	internal static unsafe NativeStd.SwapRefA* InitAllocator(NativeStd.SwapRefA* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.SwapRefA* InitAllocator(NativeStd.SwapRefA* a, NativeStd.SwapRefA* b)
	{
		return a;
	}

	/// <summary>
	/// Frees the block with delete; the count argument is ignored.
	/// </summary>
	internal static unsafe void DeallocateResult(NativeStd.SwapRefA* a, map.WaypointNearestResult_t** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Frees the map block with delete; the count argument is ignored.
	/// </summary>
	internal static unsafe void DeallocateMap(NativeStd.WaypointMapAllocator* a, map.WaypointNearestResult_t*** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Destroying a map entry does nothing, because DestroyPointer has an empty body.
	/// </summary>
	internal static unsafe void DestroyMapEntry(NativeStd.WaypointMapAllocator* a, map.WaypointNearestResult_t*** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// Same start value and binding as CreateWaypointIterator, for route deques.
	/// </summary>
	internal static unsafe NativeStd.RouteDequeIterator* CreateRouteIterator(NativeStd.RouteNearestDeque* a, NativeStd.RouteDequeIterator* b)
	{
		checked
		{
			InitDequeIterator(b, unchecked((uint)*(int*)((nint)a + 24)), (NativeStd._Container_base_aux*)a);
			NativeStd.RouteDequeIterator* result = b;
			return result;
		}
	}

	internal static unsafe NativeStd.SwapRefB* InitAllocator(NativeStd.SwapRefB* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.SwapRefB* InitAllocator(NativeStd.SwapRefB* a, NativeStd.SwapRefB* b)
	{
		return a;
	}

	internal static unsafe void DeallocateResult(NativeStd.SwapRefB* a, map.RouteNearestResult_t** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DeallocateMap(NativeStd.RouteMapAllocator* a, map.RouteNearestResult_t*** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DestroyMapEntry(NativeStd.RouteMapAllocator* a, map.RouteNearestResult_t*** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// Same start value and binding as CreateWaypointIterator, for track deques.
	/// </summary>
	internal static unsafe NativeStd.TrackDequeIterator* CreateTrackIterator(NativeStd.TrackNearestDeque* a, NativeStd.TrackDequeIterator* b)
	{
		checked
		{
			InitDequeIterator(b, unchecked((uint)*(int*)((nint)a + 24)), (NativeStd._Container_base_aux*)a);
			NativeStd.TrackDequeIterator* result = b;
			return result;
		}
	}

	internal static unsafe NativeStd.SwapRefC* InitAllocator(NativeStd.SwapRefC* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.SwapRefC* InitAllocator(NativeStd.SwapRefC* a, NativeStd.SwapRefC* b)
	{
		return a;
	}

	internal static unsafe void DeallocateResult(NativeStd.SwapRefC* a, map.TrackNearestResult_t** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DeallocateMap(NativeStd.TrackMapAllocator* a, map.TrackNearestResult_t*** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DestroyMapEntry(NativeStd.TrackMapAllocator* a, map.TrackNearestResult_t*** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// Same start value and binding as CreateWaypointIterator, for overlay deques.
	/// </summary>
	internal static unsafe NativeStd.OverlayDequeIterator* CreateOverlayIterator(NativeStd.OverlayNearestDeque* a, NativeStd.OverlayDequeIterator* b)
	{
		checked
		{
			InitDequeIterator(b, unchecked((uint)*(int*)((nint)a + 24)), (NativeStd._Container_base_aux*)a);
			NativeStd.OverlayDequeIterator* result = b;
			return result;
		}
	}

	internal static unsafe NativeStd.SwapRefD* InitAllocator(NativeStd.SwapRefD* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.SwapRefD* InitAllocator(NativeStd.SwapRefD* a, NativeStd.SwapRefD* b)
	{
		return a;
	}

	internal static unsafe void DeallocateResult(NativeStd.SwapRefD* a, map.OverlayNearestResult_t** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DeallocateMap(NativeStd.OverlayMapAllocator* a, map.OverlayNearestResult_t*** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DestroyMapEntry(NativeStd.OverlayMapAllocator* a, map.OverlayNearestResult_t*** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// Same start value and binding as CreateWaypointIterator, for Jnx overlay deques.
	/// </summary>
	internal static unsafe NativeStd.JnxOverlayDequeIterator* CreateJnxOverlayIterator(NativeStd.JnxOverlayNearestDeque* a, NativeStd.JnxOverlayDequeIterator* b)
	{
		checked
		{
			InitDequeIterator(b, unchecked((uint)*(int*)((nint)a + 24)), (NativeStd._Container_base_aux*)a);
			NativeStd.JnxOverlayDequeIterator* result = b;
			return result;
		}
	}

	internal static unsafe NativeStd.SwapRefE* InitAllocator(NativeStd.SwapRefE* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.SwapRefE* InitAllocator(NativeStd.SwapRefE* a, NativeStd.SwapRefE* b)
	{
		return a;
	}

	internal static unsafe void DeallocateResult(NativeStd.SwapRefE* a, map.JnxOverlayNearestResult_t** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DeallocateMap(NativeStd.JnxOverlayMapAllocator* a, map.JnxOverlayNearestResult_t*** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DestroyMapEntry(NativeStd.JnxOverlayMapAllocator* a, map.JnxOverlayNearestResult_t*** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// The non-const dereference reuses the const iterator's logic through a cast and yields the
	/// address of the slot at the current position.
	/// </summary>
	internal static unsafe map.WaypointNearestResult_t** DereferenceIterator(NativeStd.WaypointDequeIterator* a)
	{
		checked
		{
			map.WaypointNearestResult_t** result = DereferenceConstIterator((NativeStd.WaypointDequeConstIterator*)a);
			return result;
		}
	}

	internal static unsafe map.RouteNearestResult_t** DereferenceIterator(NativeStd.RouteDequeIterator* a)
	{
		checked
		{
			map.RouteNearestResult_t** result = DereferenceConstIterator((NativeStd.RouteDequeConstIterator*)a);
			return result;
		}
	}

	internal static unsafe map.TrackNearestResult_t** DereferenceIterator(NativeStd.TrackDequeIterator* a)
	{
		checked
		{
			map.TrackNearestResult_t** result = DereferenceConstIterator((NativeStd.TrackDequeConstIterator*)a);
			return result;
		}
	}

	internal static unsafe map.OverlayNearestResult_t** DereferenceIterator(NativeStd.OverlayDequeIterator* a)
	{
		checked
		{
			map.OverlayNearestResult_t** result = DereferenceConstIterator((NativeStd.OverlayDequeConstIterator*)a);
			return result;
		}
	}

	internal static unsafe map.JnxOverlayNearestResult_t** DereferenceIterator(NativeStd.JnxOverlayDequeIterator* a)
	{
		checked
		{
			map.JnxOverlayNearestResult_t** result = DereferenceConstIterator((NativeStd.JnxOverlayDequeConstIterator*)a);
			return result;
		}
	}

	/// <summary>
	/// Result slots hold plain pointers, so destroying a slot does nothing and the result it points
	/// to is left alone.
	/// </summary>
	internal static unsafe void DestroyResult(NativeStd.SwapRefA* a, map.WaypointNearestResult_t** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	internal static unsafe void DestroyResult(NativeStd.SwapRefB* a, map.RouteNearestResult_t** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	internal static unsafe void DestroyResult(NativeStd.SwapRefC* a, map.TrackNearestResult_t** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	internal static unsafe void DestroyResult(NativeStd.SwapRefD* a, map.OverlayNearestResult_t** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	internal static unsafe void DestroyResult(NativeStd.SwapRefE* a, map.JnxOverlayNearestResult_t** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// Each InitDequeIterator overload builds the const form in the same memory and returns the
	/// mutable view of it.
	/// </summary>
	internal static unsafe NativeStd.WaypointDequeIterator* InitDequeIterator(NativeStd.WaypointDequeIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			InitDequeConstIterator((NativeStd.WaypointDequeConstIterator*)a, _Off, _Pdeque);
			return a;
		}
	}

	internal static unsafe NativeStd.RouteDequeIterator* InitDequeIterator(NativeStd.RouteDequeIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			InitDequeConstIterator((NativeStd.RouteDequeConstIterator*)a, _Off, _Pdeque);
			return a;
		}
	}

	internal static unsafe NativeStd.TrackDequeIterator* InitDequeIterator(NativeStd.TrackDequeIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			InitDequeConstIterator((NativeStd.TrackDequeConstIterator*)a, _Off, _Pdeque);
			return a;
		}
	}

	internal static unsafe NativeStd.OverlayDequeIterator* InitDequeIterator(NativeStd.OverlayDequeIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			InitDequeConstIterator((NativeStd.OverlayDequeConstIterator*)a, _Off, _Pdeque);
			return a;
		}
	}

	internal static unsafe NativeStd.JnxOverlayDequeIterator* InitDequeIterator(NativeStd.JnxOverlayDequeIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			InitDequeConstIterator((NativeStd.JnxOverlayDequeConstIterator*)a, _Off, _Pdeque);
			return a;
		}
	}

	/// <summary>
	/// The iterator base is constructed first so that AdoptContainer attaches a freshly built
	/// iterator.
	/// </summary>
	internal static unsafe NativeStd.WaypointDequeConstIterator* InitDequeConstIterator(NativeStd.WaypointDequeConstIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			ConstructIteratorBase((NativeStd.WaypointIteratorBase*)a);
			// Calls _invalid_parameter_noinfo when the container is null, when _Off is below the
			// value at offset 24, or when _Off is above that value plus the one at offset 28.
			// Example: with 5 and 3 stored there, positions 5 through 8 pass, while 4 and 9 fail.
			// The sum is computed unchecked, so it cannot throw OverflowException.
			if (_Pdeque == null || unchecked((uint)*(int*)((nint)_Pdeque + 24) > _Off || _Off > (uint)(*(int*)((nint)_Pdeque + 24) + *(int*)((nint)_Pdeque + 28))))
			{
				_invalid_parameter_noinfo();
			}
			// After the check the iterator is attached to the deque, and _Off is stored at byte
			// offset 4 of the iterator.
			AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pdeque);
			*(int*)((nint)a + 4) = unchecked((int)_Off);
			return a;
		}
	}

	/// <summary>
	/// Same construction order and range rule as the waypoint version.
	/// </summary>
	internal static unsafe NativeStd.RouteDequeConstIterator* InitDequeConstIterator(NativeStd.RouteDequeConstIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			ConstructIteratorBase((NativeStd.RouteIteratorBase*)a);
			if (_Pdeque == null || unchecked((uint)*(int*)((nint)_Pdeque + 24) > _Off || _Off > (uint)(*(int*)((nint)_Pdeque + 24) + *(int*)((nint)_Pdeque + 28))))
			{
				_invalid_parameter_noinfo();
			}
			AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pdeque);
			*(int*)((nint)a + 4) = unchecked((int)_Off);
			return a;
		}
	}

	/// <summary>
	/// Same construction order and range rule as the waypoint version.
	/// </summary>
	internal static unsafe NativeStd.TrackDequeConstIterator* InitDequeConstIterator(NativeStd.TrackDequeConstIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			ConstructIteratorBase((NativeStd.TrackIteratorBase*)a);
			if (_Pdeque == null || unchecked((uint)*(int*)((nint)_Pdeque + 24) > _Off || _Off > (uint)(*(int*)((nint)_Pdeque + 24) + *(int*)((nint)_Pdeque + 28))))
			{
				_invalid_parameter_noinfo();
			}
			AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pdeque);
			*(int*)((nint)a + 4) = unchecked((int)_Off);
			return a;
		}
	}

	/// <summary>
	/// Same construction order and range rule as the waypoint version.
	/// </summary>
	internal static unsafe NativeStd.OverlayDequeConstIterator* InitDequeConstIterator(NativeStd.OverlayDequeConstIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			ConstructIteratorBase((NativeStd.OverlayIteratorBase*)a);
			if (_Pdeque == null || unchecked((uint)*(int*)((nint)_Pdeque + 24) > _Off || _Off > (uint)(*(int*)((nint)_Pdeque + 24) + *(int*)((nint)_Pdeque + 28))))
			{
				_invalid_parameter_noinfo();
			}
			AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pdeque);
			*(int*)((nint)a + 4) = unchecked((int)_Off);
			return a;
		}
	}

	/// <summary>
	/// Same construction order and range rule as the waypoint version.
	/// </summary>
	internal static unsafe NativeStd.JnxOverlayDequeConstIterator* InitDequeConstIterator(NativeStd.JnxOverlayDequeConstIterator* a, uint _Off, NativeStd._Container_base_aux* _Pdeque)
	{
		checked
		{
			ConstructIteratorBase((NativeStd.JnxOverlayIteratorBase*)a);
			if (_Pdeque == null || unchecked((uint)*(int*)((nint)_Pdeque + 24) > _Off || _Off > (uint)(*(int*)((nint)_Pdeque + 24) + *(int*)((nint)_Pdeque + 28))))
			{
				_invalid_parameter_noinfo();
			}
			AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pdeque);
			*(int*)((nint)a + 4) = unchecked((int)_Off);
			return a;
		}
	}

	/// <summary>
	/// Building the iterator base is a chain of casts that ends in ClearIteratorProxy on the same
	/// memory; every kind follows this chain.
	/// </summary>
	internal static unsafe NativeStd.WaypointIteratorBase* ConstructIteratorBase(NativeStd.WaypointIteratorBase* a)
	{
		ConstructRanit((NativeStd.WaypointRanit*)a);
		return a;
	}

	internal static unsafe NativeStd.RouteIteratorBase* ConstructIteratorBase(NativeStd.RouteIteratorBase* a)
	{
		ConstructRanit((NativeStd.RouteRanit*)a);
		return a;
	}

	internal static unsafe NativeStd.TrackIteratorBase* ConstructIteratorBase(NativeStd.TrackIteratorBase* a)
	{
		ConstructRanit((NativeStd.TrackRanit*)a);
		return a;
	}

	internal static unsafe NativeStd.OverlayIteratorBase* ConstructIteratorBase(NativeStd.OverlayIteratorBase* a)
	{
		ConstructRanit((NativeStd.OverlayRanit*)a);
		return a;
	}

	internal static unsafe NativeStd.JnxOverlayIteratorBase* ConstructIteratorBase(NativeStd.JnxOverlayIteratorBase* a)
	{
		ConstructRanit((NativeStd.JnxOverlayRanit*)a);
		return a;
	}

	/// <summary>
	/// Clears the proxy part of the iterator in place and returns the same pointer.
	/// </summary>
	internal static unsafe NativeStd.WaypointRanit* ConstructRanit(NativeStd.WaypointRanit* a)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe NativeStd.RouteRanit* ConstructRanit(NativeStd.RouteRanit* a)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe NativeStd.TrackRanit* ConstructRanit(NativeStd.TrackRanit* a)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe NativeStd.OverlayRanit* ConstructRanit(NativeStd.OverlayRanit* a)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe NativeStd.JnxOverlayRanit* ConstructRanit(NativeStd.JnxOverlayRanit* a)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)a);
		return a;
	}

	/// <summary>
	/// A stored pointer needs no destruction, so these bodies are empty and can be called any
	/// number of times.
	/// </summary>
	internal static unsafe void DestroyPointer(map.WaypointNearestResult_t*** _Ptr)
	{
	}

	internal static unsafe void DestroyPointer(map.RouteNearestResult_t*** _Ptr)
	{
	}

	internal static unsafe void DestroyPointer(map.TrackNearestResult_t*** _Ptr)
	{
	}

	internal static unsafe void DestroyPointer(map.OverlayNearestResult_t*** _Ptr)
	{
	}

	internal static unsafe void DestroyPointer(map.JnxOverlayNearestResult_t*** _Ptr)
	{
	}

	/// <summary>
	/// Rebinding to another element type returns the same allocator object; b is ignored.
	/// </summary>
	internal static unsafe NativeStd.WaypointMapAllocator* RebindAllocator(NativeStd.WaypointMapAllocator* a, NativeStd.SwapRefA* b)
	{
		return a;
	}

	internal static unsafe void DestroyPointer(map.WaypointNearestResult_t** _Ptr)
	{
	}

	internal static unsafe NativeStd.RouteMapAllocator* RebindAllocator(NativeStd.RouteMapAllocator* a, NativeStd.SwapRefB* b)
	{
		return a;
	}

	internal static unsafe void DestroyPointer(map.RouteNearestResult_t** _Ptr)
	{
	}

	internal static unsafe NativeStd.TrackMapAllocator* RebindAllocator(NativeStd.TrackMapAllocator* a, NativeStd.SwapRefC* b)
	{
		return a;
	}

	internal static unsafe void DestroyPointer(map.TrackNearestResult_t** _Ptr)
	{
	}

	internal static unsafe NativeStd.OverlayMapAllocator* RebindAllocator(NativeStd.OverlayMapAllocator* a, NativeStd.SwapRefD* b)
	{
		return a;
	}

	internal static unsafe void DestroyPointer(map.OverlayNearestResult_t** _Ptr)
	{
	}

	internal static unsafe NativeStd.JnxOverlayMapAllocator* RebindAllocator(NativeStd.JnxOverlayMapAllocator* a, NativeStd.SwapRefE* b)
	{
		return a;
	}

	internal static unsafe void DestroyPointer(map.JnxOverlayNearestResult_t** _Ptr)
	{
	}

	/// <summary>
	/// The holder needs no setup from the allocator, so it is returned untouched.
	/// </summary>
	internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolder(NativeStd.AllocatorHolder* a, NativeStd.SwapRefA* b)
	{
		return a;
	}

	internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolder(NativeStd.AllocatorHolder* a, NativeStd.SwapRefB* b)
	{
		return a;
	}

	internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolder(NativeStd.AllocatorHolder* a, NativeStd.SwapRefC* b)
	{
		return a;
	}

	internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolder(NativeStd.AllocatorHolder* a, NativeStd.SwapRefD* b)
	{
		return a;
	}

	internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolder(NativeStd.AllocatorHolder* a, NativeStd.SwapRefE* b)
	{
		return a;
	}

	/// <summary>
	/// Reads the current trackpoint from the point cursor 12 bytes into the track iterator.
	/// </summary>
	internal static unsafe gdb.Trackpoint_t* GetIteratorTrackpoint(gdb.Track_t.iterator* a)
	{
		checked
		{
			gdb.Trackpoint_t* result = CurrentTrackpoint((NativeStd.SequenceNode.SequenceNodeCursor*)checked(unchecked((nint)a + 12)));
			return result;
		}
	}

	/// <summary>
	/// Returns the same address reinterpreted as a position, with no copy, so the Position_t fields
	/// are read from the start of the trackpoint.
	/// </summary>
	internal static unsafe geo.Position_t* TrackpointToPosition(gdb.Trackpoint_t* a)
	{
		checked
		{
			geo.Position_t* result = (geo.Position_t*)a;
			return result;
		}
	}

	/// <summary>
	/// Returns the tr.ResManagerImpl_t singleton typed as its base, so callers see only
	/// ResManagerBase_t members.
	/// </summary>
	internal static Native.ResManagerBase_t GetResManager2()
	{
		checked
		{
			Native.ResManagerBase_t result = Native.Singleton_t<tr.ResManagerImpl_t>.Instance;
			return result;
		}
	}

	/// <summary>
	/// Compares two track const iterators through the native TrackIteratorsEqual.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteIteratorEquals(gdb.Track_t.const_iterator* lhs, gdb.Track_t.const_iterator* rhs)
	{
		checked
		{
			bool result = TrackIteratorsEqual(lhs, rhs);
			return result;
		}
	}

	/// <summary>
	/// Moves a node cursor one step forward in place and returns the same cursor.
	/// </summary>
	internal static unsafe NativeStd.SequenceNode.SequenceNodeLink* AdvanceConstIterator(NativeStd.SequenceNode.SequenceNodeLink* a)
	{
		checked
		{
			// A cursor with no container is passed to _invalid_parameter_noinfo before the step.
			// The node pointer at offset 4 is then replaced by the one RightLinkOf2 returns for
			// it.
			if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
			{
				_invalid_parameter_noinfo();
			}
			*(int*)((nint)a + 4) = *(int*)RightLinkOf2((NativeStd.mj._Node*)unchecked(*(int*)((nint)a + 4)));
			// After the move, landing on the node stored at offset 20 of the owning container also
			// goes to _invalid_parameter_noinfo. The check applies to the position after the step,
			// not before it.
			if (*(int*)((nint)a + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
			{
				_invalid_parameter_noinfo();
			}
			NativeStd.SequenceNode.SequenceNodeLink* result = a;
			return result;
		}
	}

	/// <summary>
	/// Mutable wrapper that runs the const advance on the same memory.
	/// </summary>
	internal static unsafe NativeStd.SequenceNode.SequenceNodeCursor* AdvanceIterator(NativeStd.SequenceNode.SequenceNodeCursor* a)
	{
		checked
		{
			AdvanceConstIterator((NativeStd.SequenceNode.SequenceNodeLink*)a);
			NativeStd.SequenceNode.SequenceNodeCursor* result = a;
			return result;
		}
	}

	/// <summary>
	/// Builds cursor b over sequence a, starting at the node pointer stored at offset 20 of a,
	/// through InitTrackRange.
	/// </summary>
	internal static unsafe NativeStd.SequenceNode.SequenceNodeCursor* SeekSegmentIterator(NativeStd.SequenceNode* a, NativeStd.SequenceNode.SequenceNodeCursor* b)
	{
		checked
		{
			InitTrackRange(b, (NativeStd.mj._Node*)*(int*)((nint)a + 20), a);
			NativeStd.SequenceNode.SequenceNodeCursor* result = b;
			return result;
		}
	}

	internal static unsafe gdb.Trackpoint_t* GetSegmentFirstPoint(gdb.TrackSegment_t* a)
	{
		checked
		{
			gdb.Trackpoint_t* result = SequenceFirstTrackpoint((NativeStd.SequenceNode*)a);
			return result;
		}
	}

	/// <summary>
	/// Same two-check advance as AdvanceConstIterator, but each step uses LgNextLink.
	/// </summary>
	internal static unsafe NativeStd.ConditionSet.ConditionSetLink* AdvanceConstSegmentIterator(NativeStd.ConditionSet.ConditionSetLink* a)
	{
		checked
		{
			if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
			{
				_invalid_parameter_noinfo();
			}
			*(int*)((nint)a + 4) = *(int*)LgNextLink((NativeStd.lg._Node*)unchecked(*(int*)((nint)a + 4)));
			if (*(int*)((nint)a + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
			{
				_invalid_parameter_noinfo();
			}
			NativeStd.ConditionSet.ConditionSetLink* result = a;
			return result;
		}
	}

	/// <summary>
	/// Mutable wrapper that runs the const segment advance in place.
	/// </summary>
	internal static unsafe NativeStd.ConditionSet.ConditionSetNode* AdvanceSegmentIterator(NativeStd.ConditionSet.ConditionSetNode* a)
	{
		checked
		{
			AdvanceConstSegmentIterator((NativeStd.ConditionSet.ConditionSetLink*)a);
			NativeStd.ConditionSet.ConditionSetNode* result = a;
			return result;
		}
	}

	/// <summary>
	/// ReleaseEmptyTrack is called first, and only then is the segment set 1136 bytes into Track_t
	/// read, so the read sees any change that call made. The first segment's first trackpoint is
	/// returned.
	/// </summary>
	internal static unsafe gdb.Trackpoint_t* GetTrackFirstPoint(gdb.Track_t* a)
	{
		checked
		{
			ReleaseEmptyTrack(a);
			gdb.Trackpoint_t* result = GetSegmentFirstPoint(ConditionSetFirstSegment((NativeStd.ConditionSet*)checked(unchecked((nint)a + 1136))));
			return result;
		}
	}

	/// <summary>
	/// ScaledRadius = 2 × RadiusScale × Radius; for example, RadiusScale 0.5 and Radius 3 give 3.0.
	/// ComputeRatioU reads this field, so call this method first.
	/// </summary>
	internal static void ComputeScaledRadius()
	{
		checked
		{
			ScaledRadius = 2.0 * RadiusScale * Radius;
		}
	}

	/// <summary>
	/// Divides the stored ScaledRadius, so a stale value gives a stale ratio. With ScaledRadius 3.0
	/// and RatioDivisor 2, RatioU is 1.5. Because these are doubles, a zero divisor yields infinity
	/// or NaN rather than an exception.
	/// </summary>
	internal static void ComputeRatioU()
	{
		checked
		{
			RatioU = ScaledRadius / RatioDivisor;
		}
	}

	/// <summary>
	/// Clears the iterator core with ResetIteratorUc, then sets the node pointer at offset 4 to
	/// zero.
	/// </summary>
	internal static unsafe NativeStd.ConditionSet.ConditionSetLink* ResetConstSegmentIterator(NativeStd.ConditionSet.ConditionSetLink* a)
	{
		checked
		{
			ResetIteratorUc((NativeStd.ConditionIteratorCore*)a);
			*(int*)((nint)a + 4) = 0;
			return a;
		}
	}

	/// <summary>
	/// Mutable wrapper that resets the same memory through the const form.
	/// </summary>
	internal static unsafe NativeStd.ConditionSet.ConditionSetNode* ResetSegmentIterator(NativeStd.ConditionSet.ConditionSetNode* a)
	{
		checked
		{
			ResetConstSegmentIterator((NativeStd.ConditionSet.ConditionSetLink*)a);
			return a;
		}
	}

	/// <summary>
	/// Resets each part of the track iterator in turn: the leading word is zeroed, then the segment
	/// iterator at offset 4 and the point cursor at offset 12 are reset.
	/// </summary>
	internal static unsafe gdb.Track_t.iterator* ResetTrackIterator(gdb.Track_t.iterator* a)
	{
		checked
		{
			*(int*)a = 0;
			ResetSegmentIterator((NativeStd.ConditionSet.ConditionSetNode*)checked(unchecked((nint)a + 4)));
			ResetConditionIteratorBase((NativeStd.SequenceNode.SequenceNodeConstLink*)checked(unchecked((nint)a + 12)));
			return a;
		}
	}

	/// <summary>
	/// Overwrites the holder's pointer with aPtr; the previous pointer is neither returned nor
	/// freed here.
	/// </summary>
	internal static unsafe Globals.TrackFilterHolder* SetTrackFilter(Globals.TrackFilterHolder* a, gdb.TrackFilterIntf_t* aPtr)
	{
		checked
		{
			AssignFilterPointer((NativeStd.TrackFilterAutoPtr*)a, aPtr);
			return a;
		}
	}

	/// <summary>
	/// Moves ownership: ReleaseTrackFilter empties the source holder and its pointer goes into a,
	/// so afterward only a refers to the filter.
	/// </summary>
	[SpecialName]
	internal static unsafe Globals.TrackFilterHolder* CopyTrackFilter(Globals.TrackFilterHolder* a, Globals.TrackFilterHolder* aPtr)
	{
		checked
		{
			AssignFilterPointer((NativeStd.TrackFilterAutoPtr*)a, ReleaseTrackFilter(aPtr));
			return a;
		}
	}

	/// <summary>
	/// Reads the pointer without taking it, so the holder still keeps it afterward.
	/// </summary>
	internal static unsafe gdb.TrackFilterIntf_t* GetTrackFilter(Globals.TrackFilterHolder* a)
	{
		checked
		{
			gdb.TrackFilterIntf_t* result = PeekFilterPointer((NativeStd.TrackFilterAutoPtr*)a);
			return result;
		}
	}

	/// <summary>
	/// Gives the pointer to the caller and zeroes the holder, so a second call returns null.
	/// </summary>
	internal static unsafe gdb.TrackFilterIntf_t* ReleaseTrackFilter(Globals.TrackFilterHolder* a)
	{
		checked
		{
			gdb.TrackFilterIntf_t* result = TakeFilterPointer((NativeStd.TrackFilterAutoPtr*)a);
			return result;
		}
	}

	/// <summary>
	/// Forwards to ResetFilterPointer with the holder seen as its auto-pointer.
	/// </summary>
	internal static unsafe void ResetTrackFilter(Globals.TrackFilterHolder* a, gdb.TrackFilterIntf_t* aPtr)
	{
		ResetFilterPointer((NativeStd.TrackFilterAutoPtr*)a, aPtr);
	}

	/// <summary>
	/// Frees the buffer on the assumption that its elements were constructed.
	/// </summary>
	internal static unsafe void DestroyBuffer(NativeStd.DoubleBuffer* a)
	{
		FreeBuffer(a, true);
	}

	/// <summary>
	/// Writes only the first 32-bit slot, storing the pointer as an int, so the holder is a single
	/// word.
	/// </summary>
	internal static unsafe NativeStd.TrackFilterAutoPtr* AssignFilterPointer(NativeStd.TrackFilterAutoPtr* a, gdb.TrackFilterIntf_t* _Ptr)
	{
		*(int*)a = (int)_Ptr;
		return a;
	}

	internal static unsafe gdb.TrackFilterIntf_t* PeekFilterPointer(NativeStd.TrackFilterAutoPtr* a)
	{
		gdb.TrackFilterIntf_t* result = (gdb.TrackFilterIntf_t*)(*(int*)a);
		return result;
	}

	/// <summary>
	/// The slot is read before it is zeroed, so the returned value is the one held before the call.
	/// </summary>
	internal static unsafe gdb.TrackFilterIntf_t* TakeFilterPointer(NativeStd.TrackFilterAutoPtr* a)
	{
		gdb.TrackFilterIntf_t* result = (gdb.TrackFilterIntf_t*)(*(int*)a);
		*(int*)a = 0;
		return result;
	}

	/// <summary>
	/// When _Constructed is set and the block pointer is non-zero, elements go through
	/// DestroyElement and the block is deleted. The three 32-bit slots at offsets 0, 4 and 8 are
	/// zeroed in every case, so the buffer always ends empty, even when nothing was freed.
	/// </summary>
	internal static unsafe void FreeBuffer(NativeStd.DoubleBuffer* a, [MarshalAs(UnmanagedType.U1)] bool _Constructed)
	{
		checked
		{
			if (_Constructed)
			{
				if (*(int*)a != 0)
				{
					uint num = 1u;
					// Elements are 8-byte doubles, so element num sits at block + num × 8. The
					// limit is the 32-bit value at offset 4, compared unsigned; for example, a
					// limit of 3 visits num 1 and 2.
					while (num < unchecked((uint)*(int*)((nint)a + 4)))
					{
						DestroyElement((double*)unchecked(*(int*)a + (int)(num * 8u)));
						num += 1u;
					}
					delete((void*)(*(int*)a));
				}
			}
			*(int*)((nint)a + 4) = 0;
			*(int*)a = 0;
			*(int*)((nint)a + 8) = 0;
		}
	}

	/// <summary>
	/// A double needs no destruction, so the body is empty.
	/// </summary>
	internal static unsafe void DestroyElement(double* _Ptr)
	{
	}

	/// <summary>
	/// The tag carries no data, so a is returned unchanged and b is ignored.
	/// </summary>
	internal static unsafe NativeStd.bidirectional_iterator_tag* SetBidirectionalTag(NativeStd.bidirectional_iterator_tag* a, gdb.Track_t.iterator* b)
	{
		checked
		{
			NativeStd.bidirectional_iterator_tag* result = a;
			return result;
		}
	}

	/// <summary>
	/// Same read as GetIteratorTrackpoint: the current trackpoint from the cursor 12 bytes in.
	/// </summary>
	internal static unsafe gdb.Trackpoint_t* GetIteratorCurrentPoint(gdb.Track_t.iterator* a)
	{
		checked
		{
			gdb.Trackpoint_t* result = CurrentTrackpoint((NativeStd.SequenceNode.SequenceNodeCursor*)checked(unchecked((nint)a + 12)));
			return result;
		}
	}

	/// <summary>
	/// Const counterpart of ResetTrackIterator. It zeroes the leading word, then resets the segment
	/// link at offset 4 and the point link at offset 12 with the const helpers.
	/// </summary>
	internal static unsafe gdb.Track_t.const_iterator* ResetConstTrackIterator(gdb.Track_t.const_iterator* a)
	{
		checked
		{
			*(int*)a = 0;
			ResetConstSegmentIterator((NativeStd.ConditionSet.ConditionSetLink*)checked(unchecked((nint)a + 4)));
			ResetConditionIterator((NativeStd.SequenceNode.SequenceNodeLink*)checked(unchecked((nint)a + 12)));
			return a;
		}
	}

	/// <summary>
	/// Reads through IteratorTrackpoint rather than CurrentTrackpoint, because the cursor in a
	/// const iterator is a link type.
	/// </summary>
	internal static unsafe gdb.Trackpoint_t* GetConstIteratorPoint(gdb.Track_t.const_iterator* a)
	{
		checked
		{
			gdb.Trackpoint_t* result = IteratorTrackpoint((NativeStd.SequenceNode.SequenceNodeLink*)checked(unchecked((nint)a + 12)));
			return result;
		}
	}

	/// <summary>
	/// The name lives 4 bytes into TrackId_t, and AssignName writes it there.
	/// </summary>
	internal static unsafe void SetTrackName(gdb.TrackId_t* a, gdb.Name_t* aName)
	{
		AssignName((gdb.Name_t*)checked(unchecked((nint)a + 4)), aName);
	}

	/// <summary>
	/// Second radius set: ScaledRadiusB = 2 × RadiusScaleB × RadiusB, which ComputeRatioW then
	/// divides by RatioDivisorB, so call these in that order. Example: RadiusB 10 and scale 0.25
	/// give 5.0, and a divisor of 4 makes RatioW 1.25.
	/// </summary>
	internal static void ComputeScaledRadiusB()
	{
		checked
		{
			ScaledRadiusB = 2.0 * RadiusScaleB * RadiusB;
		}
	}

	internal static void ComputeRatioW()
	{
		checked
		{
			RatioW = ScaledRadiusB / RatioDivisorB;
		}
	}

	/// <summary>
	/// Reserves aCapacity in the end-point storage, treated as a vector, and returns the same
	/// pointer.
	/// </summary>
	internal static unsafe bc.EndPoints_t* ReserveEndPoints(bc.EndPoints_t* a, uint aCapacity)
	{
		checked
		{
			ReserveStorage((NativeStd.EndPointVector*)a, aCapacity);
			return a;
		}
	}

	/// <summary>
	/// Stores the database pointer in the comparer's first 32-bit slot; no other part of the
	/// comparer is set.
	/// </summary>
	internal static unsafe ch.CompareTrackTimes_t* SetCompareDatabase(ch.CompareTrackTimes_t* a, gdb.Database_t* aDatabase)
	{
		checked
		{
			*(int*)a = unchecked((int)aDatabase);
			return a;
		}
	}

	/// <summary>
	/// Builds a TrackId iterator in b at the pointer held at offset 12 of the vector, with the
	/// vector as its container.
	/// </summary>
	internal static unsafe NativeStd.TrackIdIterator* CreateStringIterator(NativeStd.TrackIdVector* a, NativeStd.TrackIdIterator* b)
	{
		checked
		{
			ConstructTrackIdIterator((NativeStd.TrackIdVectorIterator*)b, (gdb.TrackId_t*)(*(int*)((nint)a + 12)), (NativeStd._Container_base_aux*)a);
			NativeStd.TrackIdIterator* result = b;
			return result;
		}
	}

	/// <summary>
	/// Same as CreateStringIterator, but starts at the pointer held at offset 16.
	/// </summary>
	internal static unsafe NativeStd.TrackIdIterator* CreateEndStringIterator(NativeStd.TrackIdVector* a, NativeStd.TrackIdIterator* b)
	{
		checked
		{
			ConstructTrackIdIterator((NativeStd.TrackIdVectorIterator*)b, (gdb.TrackId_t*)(*(int*)((nint)a + 16)), (NativeStd._Container_base_aux*)a);
			NativeStd.TrackIdIterator* result = b;
			return result;
		}
	}
}
