/*
 * Provides typed pointer casts, fixed-offset field accessors and iteration helpers over native
 * structures reached through raw pointers. It covers four multi-index container kinds (route,
 * track, Jnx, Kml), plus checked iterators over point and clickable vectors. Each container kind
 * has a parallel set of helpers. Holders store and load the container address. Create, Make and
 * Assign fill an iterator from the index sub-object at byte offset 9 of the container. Done, Next
 * and Deref then compare, advance and read the cursor slot. A GCHandle kept in native memory links
 * a rubber-band handle to a managed popup list, and a few static routines derive one shared double
 * from two others.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{


	/// <summary>
	/// Has no managed body; it is bound to native code, and the buffer pointer it returns is
	/// whatever that code produces.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe gdi.PointBuffer_t* ConstructPointBuffer(gdi.PointBuffer_t* p0);

	/// <summary>
	/// Native entry point with no managed body. ApplyMarqueeDisplayLayer calls it with the layer
	/// pointer stored in a marquee.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ApplyToolDisplayLayer(map.ToolDisplayLayer_t* p0);

	/// <summary>
	/// Reads the first four bytes of the counter as an int and reports whether it is non-zero.
	/// ReleaseColorCounter nulls that same leading word, so after a release this returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsColorCounterSet(Globals.ColorCounter* a)
	{
		bool result = *(int*)a != 0;
		return result;
	}

	/// <summary>
	/// Reinterprets the holder's address as the container, with no offset and no copy. The Track,
	/// Jnx and Kml versions below do the same for their own container types.
	/// </summary>
	internal static unsafe boost.multi_index.ContainerB* AsRouteContainer(boost.foreach_detail_.RouteContainerValueHolder* a)
	{
		boost.multi_index.ContainerB* result = (boost.multi_index.ContainerB*)((void*)a);
		return result;
	}

	internal static unsafe boost.multi_index.ContainerC* AsTrackContainer(boost.foreach_detail_.TrackContainerValueHolder* a)
	{
		boost.multi_index.ContainerC* result = (boost.multi_index.ContainerC*)((void*)a);
		return result;
	}

	internal static unsafe boost.multi_index.ContainerE* AsJnxContainer(boost.foreach_detail_.JnxContainerValueHolder* a)
	{
		boost.multi_index.ContainerE* result = (boost.multi_index.ContainerE*)((void*)a);
		return result;
	}

	internal static unsafe boost.multi_index.ContainerD* AsKmlContainer(boost.foreach_detail_.KmlContainerValueHolder* a)
	{
		boost.multi_index.ContainerD* result = (boost.multi_index.ContainerD*)((void*)a);
		return result;
	}

	/// <summary>
	/// Tests the leading word the same way IsColorCounterSet does. ReleaseCoyCounter clears that
	/// word, so a released counter reads as not set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCoyCounterSet(Globals.CoyCounter* a)
	{
		bool result = *(int*)a != 0;
		return result;
	}

	/// <summary>
	/// Frees the object whose pointer is stored in the counter's first word, then clears that word.
	/// </summary>
	internal unsafe static void ReleaseCoyCounter(Globals.CoyCounter* a)
	{
		// The pointer is written back as null after the delete. This makes IsCoyCounterSet report
		// false and leaves no stale address in the counter.
		delete(*(void**)a);
		*(void**)a = null;
	}

	/// <summary>
	/// Same release sequence as ReleaseCoyCounter: it deletes the pointed-to object and then nulls
	/// the stored pointer, which IsColorCounterSet checks.
	/// </summary>
	internal unsafe static void ReleaseColorCounter(Globals.ColorCounter* a)
	{
		delete(*(void**)a);
		*(void**)a = null;
	}

	/// <summary>
	/// Returns its first argument unchanged and never reads the second. The two methods that follow
	/// have the same shape.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeStd.AllocatorRefA* CastCpyRef(NativeStd.AllocatorRefA* a, NativeStd.AllocatorRefA* b)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.AllocatorRefB* CastCqaRef(NativeStd.AllocatorRefB* a, NativeStd.AllocatorRefB* b)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe NativeStd.BufferAllocator* IdentityBufferAllocator(NativeStd.BufferAllocator* a, NativeStd.BufferAllocator* b)
	{
		return a;
	}

	/// <summary>
	/// Like every tag helper in the four Foreach groups, this returns a null pointer of its result
	/// type and does not read its arguments. Only the static type of the result is passed on to the
	/// next tag helper.
	/// </summary>
	internal static unsafe boost.RouteContainerIsArray* RouteForeachContainerTag(boost.multi_index.ContainerB* a)
	{
		boost.RouteContainerIsArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.RouteContainerNotArray* RouteForeachNotTag(boost.RouteContainerIsArray* a)
	{
		boost.mpl.RouteContainerNotArray* result = null;
		return result;
	}

	/// <summary>
	/// The int argument is ignored, and the result is a null ForeachMarker pointer that
	/// RouteForeachAndTag accepts.
	/// </summary>
	internal static unsafe boost.mpl.ForeachMarker* RouteForeachMarker(boost.multi_index.ContainerB* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.RouteContainerIsRvalueCheck* RouteForeachAndTag(boost.mpl.RouteContainerNotArray* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.RouteContainerIsRvalueCheck* result = null;
		return result;
	}

	/// <summary>
	/// Takes the address of a container pointer plus a lookup-helper value and reads neither. The
	/// null result only feeds RouteForeachBeginNotTag.
	/// </summary>
	internal static unsafe boost.@foreach.RouteContainerIsNoncopyable* RouteForeachBeginProbe(boost.multi_index.ContainerB** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.RouteContainerIsNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.mpl.RouteContainerNotNoncopyable* RouteForeachBeginNotTag(boost.@foreach.RouteContainerIsNoncopyable* a)
	{
		boost.mpl.RouteContainerNotNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.RouteContainerIsLightweightProxy* RouteForeachEndProbe(boost.multi_index.ContainerB** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.RouteContainerIsLightweightProxy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.RouteContainerLightweightProxyCheck* RouteForeachEndAndTag(boost.mpl.RouteContainerNotNoncopyable* a, boost.@foreach.RouteContainerIsLightweightProxy* b)
	{
		boost.mpl.RouteContainerLightweightProxyCheck* result = null;
		return result;
	}

	/// <summary>
	/// Combines the rvalue-check and lightweight-proxy-check tags into a should-copy tag. Like its
	/// inputs, it is always null.
	/// </summary>
	internal static unsafe boost.mpl.RouteContainerShouldCopy* RouteForeachOrTag(boost.mpl.RouteContainerIsRvalueCheck* a, boost.mpl.RouteContainerLightweightProxyCheck* b)
	{
		boost.mpl.RouteContainerShouldCopy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* RouteForeachEndSeed(boost.multi_index.ContainerB* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	/// <summary>
	/// Produces the type tag that RouteForeachDone, RouteForeachNext and RouteForeachDeref take as
	/// their last argument. Those three never read it.
	/// </summary>
	internal static unsafe boost.foreach_detail_.RouteContainerTypeTag* RouteForeachTypeTag(boost.multi_index.ContainerB* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.RouteContainerTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// Loop-termination test for a route iteration, where cur and end are the slots holding the
	/// current and end iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.RouteContainerTypeTag* __unnamed002)
	{
		// Both slots are first viewed through AsRouteNode and then cast to MultiIndexNodeRk for
		// AreWaypointNodesEqual. The result is true once the cursor matches the end slot, and that
		// ends the loop.
		bool result = AreWaypointNodesEqual((boost.multi_index.detail.MultiIndexNodeRk*)(AsRouteNode(cur)), (boost.multi_index.detail.MultiIndexNodeRk*)(AsRouteNode(end)));
		return result;
	}

	/// <summary>
	/// Advance step of the route loop. It passes the cursor slot, viewed as a MultiIndexNodeRk, to
	/// ClearWaypointLinkNode, which updates it in place.
	/// </summary>
	internal unsafe static void RouteForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.RouteContainerTypeTag* __unnamed001)
	{
		ClearWaypointLinkNode((boost.multi_index.detail.MultiIndexNodeRk*)(AsRouteNode(cur)));
	}

	/// <summary>
	/// Reads the element under the cursor. The slot is cast to an IndexBIterator and handed to
	/// GetRouteIdFromNode, which returns a RouteId pointer.
	/// </summary>
	internal static unsafe gdb.RouteId_t* RouteForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.RouteContainerTypeTag* __unnamed001)
	{
		gdb.RouteId_t* result = GetRouteIdFromNode((NativeStd.IndexBIterator*)(AsRouteNode(cur)));
		return result;
	}

	/// <summary>
	/// Starts the track tag chain. It mirrors the route chain, with every helper up to
	/// TrackForeachTypeTag returning null and ignoring its arguments.
	/// </summary>
	internal static unsafe boost.TrackContainerIsArray* TrackForeachContainerTag(boost.multi_index.ContainerC* a)
	{
		boost.TrackContainerIsArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.TrackContainerNotArray* TrackForeachNotTag(boost.TrackContainerIsArray* a)
	{
		boost.mpl.TrackContainerNotArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* TrackForeachMarker(boost.multi_index.ContainerC* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.TrackContainerIsRvalueCheck* TrackForeachAndTag(boost.mpl.TrackContainerNotArray* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.TrackContainerIsRvalueCheck* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.TrackContainerIsNoncopyable* TrackForeachBeginProbe(boost.multi_index.ContainerC** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.TrackContainerIsNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.mpl.TrackContainerNotNoncopyable* TrackForeachBeginNotTag(boost.@foreach.TrackContainerIsNoncopyable* a)
	{
		boost.mpl.TrackContainerNotNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.TrackContainerIsLightweightProxy* TrackForeachEndProbe(boost.multi_index.ContainerC** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.TrackContainerIsLightweightProxy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.TrackContainerLightweightProxyCheck* TrackForeachEndAndTag(boost.mpl.TrackContainerNotNoncopyable* a, boost.@foreach.TrackContainerIsLightweightProxy* b)
	{
		boost.mpl.TrackContainerLightweightProxyCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.TrackContainerShouldCopy* TrackForeachOrTag(boost.mpl.TrackContainerIsRvalueCheck* a, boost.mpl.TrackContainerLightweightProxyCheck* b)
	{
		boost.mpl.TrackContainerShouldCopy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* TrackForeachEndSeed(boost.multi_index.ContainerC* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.TrackContainerTypeTag* TrackForeachTypeTag(boost.multi_index.ContainerC* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.TrackContainerTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// The track loop is finished when IsSameRmNode finds that the cursor and end slots, both
	/// viewed as MultiIndexNodeRm, are the same node.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TrackForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.TrackContainerTypeTag* __unnamed002)
	{
		bool result = IsSameRmNode(AsTrackNode(cur), AsTrackNode(end));
		return result;
	}

	/// <summary>
	/// Moves the track cursor by handing its slot to ClearTrackLinkNode, which modifies it in
	/// place. Nothing is returned.
	/// </summary>
	internal unsafe static void TrackForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.TrackContainerTypeTag* __unnamed001)
	{
		ClearTrackLinkNode(AsTrackNode(cur));
	}

	/// <summary>
	/// Returns the TrackId that GetTrackIdFromNode finds for the node under the cursor.
	/// </summary>
	internal static unsafe gdb.TrackId_t* TrackForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.TrackContainerTypeTag* __unnamed001)
	{
		gdb.TrackId_t* result = GetTrackIdFromNode(AsTrackNode(cur));
		return result;
	}

	/// <summary>
	/// Starts the Jnx tag chain, the same null-returning sequence as the route and track chains but
	/// typed for ContainerE.
	/// </summary>
	internal static unsafe boost.JnxContainerIsArray* JnxForeachContainerTag(boost.multi_index.ContainerE* a)
	{
		boost.JnxContainerIsArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.JnxContainerNotArray* JnxForeachNotTag(boost.JnxContainerIsArray* a)
	{
		boost.mpl.JnxContainerNotArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* JnxForeachMarker(boost.multi_index.ContainerE* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.JnxContainerIsRvalueCheck* JnxForeachAndTag(boost.mpl.JnxContainerNotArray* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.JnxContainerIsRvalueCheck* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.JnxContainerIsNoncopyable* JnxForeachBeginProbe(boost.multi_index.ContainerE** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.JnxContainerIsNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.mpl.JnxContainerNotNoncopyable* JnxForeachBeginNotTag(boost.@foreach.JnxContainerIsNoncopyable* a)
	{
		boost.mpl.JnxContainerNotNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.JnxContainerIsLightweightProxy* JnxForeachEndProbe(boost.multi_index.ContainerE** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.JnxContainerIsLightweightProxy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.JnxContainerLightweightProxyCheck* JnxForeachEndAndTag(boost.mpl.JnxContainerNotNoncopyable* a, boost.@foreach.JnxContainerIsLightweightProxy* b)
	{
		boost.mpl.JnxContainerLightweightProxyCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.JnxContainerShouldCopy* JnxForeachOrTag(boost.mpl.JnxContainerIsRvalueCheck* a, boost.mpl.JnxContainerLightweightProxyCheck* b)
	{
		boost.mpl.JnxContainerShouldCopy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* JnxForeachEndSeed(boost.multi_index.ContainerE* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.JnxContainerTypeTag* JnxForeachTypeTag(boost.multi_index.ContainerE* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.JnxContainerTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// The Jnx loop stops when IsSameRqNode reports that the cursor and end slots are the same
	/// MultiIndexNodeRq.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool JnxForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.JnxContainerTypeTag* __unnamed002)
	{
		bool result = IsSameRqNode(AsJnxNode(cur), AsJnxNode(end));
		return result;
	}

	/// <summary>
	/// Advances the Jnx cursor in place through ClearJnxLinkNode.
	/// </summary>
	internal unsafe static void JnxForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.JnxContainerTypeTag* __unnamed001)
	{
		ClearJnxLinkNode(AsJnxNode(cur));
	}

	/// <summary>
	/// Returns the Jnx overlay data id for the current node.
	/// </summary>
	internal static unsafe gdb.JnxOverlayDataId_t* JnxForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.JnxContainerTypeTag* __unnamed001)
	{
		gdb.JnxOverlayDataId_t* result = GetJnxOverlayDataIdFromNode(AsJnxNode(cur));
		return result;
	}

	/// <summary>
	/// Starts the Kml tag chain, typed for ContainerD. As in the other chains, each helper returns
	/// null.
	/// </summary>
	internal static unsafe boost.KmlContainerIsArray* KmlForeachContainerTag(boost.multi_index.ContainerD* a)
	{
		boost.KmlContainerIsArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.KmlContainerNotArray* KmlForeachNotTag(boost.KmlContainerIsArray* a)
	{
		boost.mpl.KmlContainerNotArray* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* KmlForeachMarker(boost.multi_index.ContainerD* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.KmlContainerIsRvalueCheck* KmlForeachAndTag(boost.mpl.KmlContainerNotArray* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.KmlContainerIsRvalueCheck* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.KmlContainerIsNoncopyable* KmlForeachBeginProbe(boost.multi_index.ContainerD** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.KmlContainerIsNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.mpl.KmlContainerNotNoncopyable* KmlForeachBeginNotTag(boost.@foreach.KmlContainerIsNoncopyable* a)
	{
		boost.mpl.KmlContainerNotNoncopyable* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.KmlContainerIsLightweightProxy* KmlForeachEndProbe(boost.multi_index.ContainerD** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.KmlContainerIsLightweightProxy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.KmlContainerLightweightProxyCheck* KmlForeachEndAndTag(boost.mpl.KmlContainerNotNoncopyable* a, boost.@foreach.KmlContainerIsLightweightProxy* b)
	{
		boost.mpl.KmlContainerLightweightProxyCheck* result = null;
		return result;
	}

	internal static unsafe boost.mpl.KmlContainerShouldCopy* KmlForeachOrTag(boost.mpl.KmlContainerIsRvalueCheck* a, boost.mpl.KmlContainerLightweightProxyCheck* b)
	{
		boost.mpl.KmlContainerShouldCopy* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* KmlForeachEndSeed(boost.multi_index.ContainerD* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.KmlContainerTypeTag* KmlForeachTypeTag(boost.multi_index.ContainerD* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.KmlContainerTypeTag* result = null;
		return result;
	}

	/// <summary>
	/// The Kml loop ends when IsSameRoNode finds the cursor and end slots to be the same
	/// MultiIndexNodeRo.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KmlForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.KmlContainerTypeTag* __unnamed002)
	{
		bool result = IsSameRoNode(AsKmlNode(cur), AsKmlNode(end));
		return result;
	}

	/// <summary>
	/// Advances the Kml cursor in place through ClearKmlLinkNode.
	/// </summary>
	internal unsafe static void KmlForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.KmlContainerTypeTag* __unnamed001)
	{
		ClearKmlLinkNode(AsKmlNode(cur));
	}

	/// <summary>
	/// Returns the Kml overlay data id for the current node.
	/// </summary>
	internal static unsafe gdb.KmlOverlayDataId_t* KmlForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.KmlContainerTypeTag* __unnamed001)
	{
		gdb.KmlOverlayDataId_t* result = GetKmlOverlayDataIdFromNode(AsKmlNode(cur));
		return result;
	}

	/// <summary>
	/// Copies the container pointer held at t into the holder's first pointer-sized word, so the
	/// holder refers to the caller's container and does not copy it. It returns the holder so calls
	/// can chain.
	/// </summary>
	internal unsafe static boost.foreach_detail_.RouteContainerPointerHolder* StoreRouteContainerRef(boost.foreach_detail_.RouteContainerPointerHolder* a, boost.multi_index.ContainerB** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal unsafe static boost.foreach_detail_.TrackContainerPointerHolder* StoreTrackContainerRef(boost.foreach_detail_.TrackContainerPointerHolder* a, boost.multi_index.ContainerC** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal unsafe static boost.foreach_detail_.JnxContainerPointerHolder* StoreJnxContainerRef(boost.foreach_detail_.JnxContainerPointerHolder* a, boost.multi_index.ContainerE** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal unsafe static boost.foreach_detail_.KmlContainerPointerHolder* StoreKmlContainerRef(boost.foreach_detail_.KmlContainerPointerHolder* a, boost.multi_index.ContainerD** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	/// <summary>
	/// Views a loop slot as the address of a container pointer, which is the layout
	/// StoreRouteContainerRef writes.
	/// </summary>
	internal static unsafe boost.multi_index.ContainerB** AsRouteContainerRef(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.ContainerB** result = (boost.multi_index.ContainerB**)a;
		return result;
	}

	/// <summary>
	/// Returns the container pointer unchanged.
	/// </summary>
	internal static unsafe boost.multi_index.ContainerB* IdentityRouteContainer(boost.multi_index.ContainerB* t)
	{
		boost.multi_index.ContainerB* result = t;
		return result;
	}

	/// <summary>
	/// Fills the iterator at a through MakeRouteIterator and returns a, so the result points into
	/// the caller's storage.
	/// </summary>
	internal static unsafe boost.multi_index.detail.rk* CreateRouteIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* r)
	{
		MakeRouteIterator(a, r);
		return a;
	}

	/// <summary>
	/// Like CreateRouteIterator, except that it goes through AssignRouteIterator and so takes the
	/// index's AssignWaypointLinkNode path.
	/// </summary>
	internal static unsafe boost.multi_index.detail.rk* CreateRouteLinkIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* r)
	{
		AssignRouteIterator(a, r);
		return a;
	}

	/// <summary>
	/// Views a loop slot as an rk pointer at the same address. RouteForeachDone, RouteForeachNext
	/// and RouteForeachDeref all read the cursor through this view.
	/// </summary>
	internal static unsafe boost.multi_index.detail.rk* AsRouteNode(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.detail.rk* result = (boost.multi_index.detail.rk*)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerC** AsTrackContainerRef(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.ContainerC** result = (boost.multi_index.ContainerC**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerC* IdentityTrackContainer(boost.multi_index.ContainerC* t)
	{
		boost.multi_index.ContainerC* result = t;
		return result;
	}

	/// <summary>
	/// Track counterpart of CreateRouteIterator, built on MakeTrackIterator.
	/// </summary>
	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* CreateTrackIterator(boost.multi_index.detail.MultiIndexNodeRm* a, boost.multi_index.ContainerC* r)
	{
		MakeTrackIterator(a, r);
		return a;
	}

	/// <summary>
	/// Track counterpart of CreateRouteLinkIterator, built on AssignTrackIterator.
	/// </summary>
	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* CreateTrackLinkIterator(boost.multi_index.detail.MultiIndexNodeRm* a, boost.multi_index.ContainerC* r)
	{
		AssignTrackIterator(a, r);
		return a;
	}

	/// <summary>
	/// Views a loop slot as a MultiIndexNodeRm, the form used by the track Done, Next and Deref
	/// helpers.
	/// </summary>
	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* AsTrackNode(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.detail.MultiIndexNodeRm* result = (boost.multi_index.detail.MultiIndexNodeRm*)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerE** AsJnxContainerRef(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.ContainerE** result = (boost.multi_index.ContainerE**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerE* IdentityJnxContainer(boost.multi_index.ContainerE* t)
	{
		boost.multi_index.ContainerE* result = t;
		return result;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRq* CreateJnxIterator(boost.multi_index.detail.MultiIndexNodeRq* a, boost.multi_index.ContainerE* r)
	{
		MakeJnxIterator(a, r);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRq* CreateJnxLinkIterator(boost.multi_index.detail.MultiIndexNodeRq* a, boost.multi_index.ContainerE* r)
	{
		AssignJnxIterator(a, r);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRq* AsJnxNode(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.detail.MultiIndexNodeRq* result = (boost.multi_index.detail.MultiIndexNodeRq*)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerD** AsKmlContainerRef(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.ContainerD** result = (boost.multi_index.ContainerD**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerD* IdentityKmlContainer(boost.multi_index.ContainerD* t)
	{
		boost.multi_index.ContainerD* result = t;
		return result;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRo* CreateKmlIterator(boost.multi_index.detail.MultiIndexNodeRo* a, boost.multi_index.ContainerD* r)
	{
		MakeKmlIterator(a, r);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRo* CreateKmlLinkIterator(boost.multi_index.detail.MultiIndexNodeRo* a, boost.multi_index.ContainerD* r)
	{
		AssignKmlIterator(a, r);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRo* AsKmlNode(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.detail.MultiIndexNodeRo* result = (boost.multi_index.detail.MultiIndexNodeRo*)a;
		return result;
	}

	/// <summary>
	/// Returns v unchanged and ignores the int argument.
	/// </summary>
	internal static unsafe boost.multi_index.ContainerB* PassRouteContainer(boost.multi_index.ContainerB* v, int __unnamed001)
	{
		boost.multi_index.ContainerB* result = v;
		return result;
	}

	/// <summary>
	/// Writes the container address into the slot at a. LoadRouteContainerPtr reads it back from
	/// the same word, so a store must come before a load.
	/// </summary>
	internal static unsafe boost.detail.RouteContainerAddressRef* StoreRouteContainerPtr(boost.detail.RouteContainerAddressRef* a, boost.multi_index.ContainerB* v)
	{
		*(boost.multi_index.ContainerB**)a = v;
		return a;
	}

	/// <summary>
	/// Reads back the container pointer that StoreRouteContainerPtr placed in the slot.
	/// </summary>
	internal static unsafe boost.multi_index.ContainerB* LoadRouteContainerPtr(boost.detail.RouteContainerAddressRef* a)
	{
		boost.multi_index.ContainerB* result = *(boost.multi_index.ContainerB**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerC* PassTrackContainer(boost.multi_index.ContainerC* v, int __unnamed001)
	{
		boost.multi_index.ContainerC* result = v;
		return result;
	}

	internal static unsafe boost.detail.TrackContainerAddressRef* StoreTrackContainerPtr(boost.detail.TrackContainerAddressRef* a, boost.multi_index.ContainerC* v)
	{
		*(boost.multi_index.ContainerC**)a = v;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerC* LoadTrackContainerPtr(boost.detail.TrackContainerAddressRef* a)
	{
		boost.multi_index.ContainerC* result = *(boost.multi_index.ContainerC**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerE* PassJnxContainer(boost.multi_index.ContainerE* v, int __unnamed001)
	{
		boost.multi_index.ContainerE* result = v;
		return result;
	}

	/// <summary>
	/// Jnx version of the store/load pair. Here the slot type is ctl, and LoadJnxContainerPtr reads
	/// the pointer back.
	/// </summary>
	internal static unsafe boost.detail.ctl* StoreJnxContainerPtr(boost.detail.ctl* a, boost.multi_index.ContainerE* v)
	{
		*(boost.multi_index.ContainerE**)a = v;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerE* LoadJnxContainerPtr(boost.detail.ctl* a)
	{
		boost.multi_index.ContainerE* result = *(boost.multi_index.ContainerE**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerD* PassKmlContainer(boost.multi_index.ContainerD* v, int __unnamed001)
	{
		boost.multi_index.ContainerD* result = v;
		return result;
	}

	internal static unsafe boost.detail.KmlContainerAddressRef* StoreKmlContainerPtr(boost.detail.KmlContainerAddressRef* a, boost.multi_index.ContainerD* v)
	{
		*(boost.multi_index.ContainerD**)a = v;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerD* LoadKmlContainerPtr(boost.detail.KmlContainerAddressRef* a)
	{
		boost.multi_index.ContainerD* result = *(boost.multi_index.ContainerD**)a;
		return result;
	}

	/// <summary>
	/// Builds a route iterator into a from the container's second index.
	/// </summary>
	internal static unsafe boost.multi_index.detail.rk* MakeRouteIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* c)
	{
		// The index sub-object is taken at byte offset 9 from the container's start. All eight
		// Make and Assign helpers use this same offset, each with its own index type.
		MakeSecondIndexIterator((boost.multi_index.detail.IndexB*)((byte*)c + (nint)9), (NativeStd.IndexBIterator*)a);
		return a;
	}

	/// <summary>
	/// Uses the same index address as MakeRouteIterator but fills a through AssignWaypointLinkNode
	/// rather than MakeSecondIndexIterator.
	/// </summary>
	internal static unsafe boost.multi_index.detail.rk* AssignRouteIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* c)
	{
		AssignWaypointLinkNode((boost.multi_index.detail.IndexB*)((byte*)c + (nint)9), (boost.multi_index.detail.MultiIndexNodeRk*)a);
		return a;
	}

	/// <summary>
	/// Track iterator built from the third index at offset 9. The Rm node is passed on without a
	/// cast.
	/// </summary>
	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* MakeTrackIterator(boost.multi_index.detail.MultiIndexNodeRm* a, boost.multi_index.ContainerC* c)
	{
		MakeThirdIndexIterator((boost.multi_index.detail.IndexC*)((byte*)c + (nint)9), a);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* AssignTrackIterator(boost.multi_index.detail.MultiIndexNodeRm* a, boost.multi_index.ContainerC* c)
	{
		AssignTrackLinkNode((boost.multi_index.detail.IndexC*)((byte*)c + (nint)9), a);
		return a;
	}

	/// <summary>
	/// Jnx iterator built from the fifth index at offset 9.
	/// </summary>
	internal static unsafe boost.multi_index.detail.MultiIndexNodeRq* MakeJnxIterator(boost.multi_index.detail.MultiIndexNodeRq* a, boost.multi_index.ContainerE* c)
	{
		MakeFifthIndexIterator((boost.multi_index.detail.IndexE*)((byte*)c + (nint)9), a);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRq* AssignJnxIterator(boost.multi_index.detail.MultiIndexNodeRq* a, boost.multi_index.ContainerE* c)
	{
		AssignJnxLinkNode((boost.multi_index.detail.IndexE*)((byte*)c + (nint)9), a);
		return a;
	}

	/// <summary>
	/// Kml iterator built from the fourth index at offset 9.
	/// </summary>
	internal static unsafe boost.multi_index.detail.MultiIndexNodeRo* MakeKmlIterator(boost.multi_index.detail.MultiIndexNodeRo* a, boost.multi_index.ContainerD* c)
	{
		MakeFourthIndexIterator((boost.multi_index.detail.IndexD*)((byte*)c + (nint)9), a);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRo* AssignKmlIterator(boost.multi_index.detail.MultiIndexNodeRo* a, boost.multi_index.ContainerD* c)
	{
		AssignKmlLinkNode((boost.multi_index.detail.IndexD*)((byte*)c + (nint)9), a);
		return a;
	}

	/// <summary>
	/// Reads the waypoint type as an int and returns true only when it equals 15.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialWaypointType(gdb.WaypointType_t* a)
	{
		bool result = *(int*)a == 15;
		return result;
	}

	/// <summary>
	/// Returns the address 60 bytes into the track id as a TrackType pointer. No value is read.
	/// </summary>
	internal static unsafe gdb.TrackType_t* GetTrackType(gdb.TrackId_t* a)
	{
		gdb.TrackType_t* result = (gdb.TrackType_t*)((byte*)a + (nint)60);
		return result;
	}

	/// <summary>
	/// Sets lnu to lnt divided by twice lpx. For example, lnt 360 and lpx 100 give 1.8. If lpx is
	/// 0, floating-point division yields infinity or NaN rather than throwing.
	/// </summary>
	internal static void ComputeHalfScaleY()
	{
		lnu = lnt / (2.0 * lpx);
	}

	/// <summary>
	/// Sets lpy to 180 divided by lpx, so lpx 1000 gives 0.18. It depends only on lpx, so it is
	/// independent of ComputeHalfScaleY's order.
	/// </summary>
	internal static void ComputeDegreesPerPixelY()
	{
		lpy = 180.0 / lpx;
	}

	/// <summary>
	/// Handles each axis on its own and leaves a zero width or height as it is. Rectangle is a
	/// value type, so the argument is copied and the caller's box is left unchanged.
	/// </summary>
	internal static Rectangle NormalizeRectangle(Rectangle aBox)
	{
		Rectangle result = aBox;
		// A negative width means the box was dragged leftward, so X moves to the left edge: X 100,
		// Width -30 gives X 70. Width is then made positive, giving 30.
		if (result.Width < 0)
		{
			result.X = result.X + result.Width;
			result.Width = -result.Width;
		}
		// Same as above for a box dragged upward: Y 50, Height -20 gives Y 30, with Height becoming
		// 20.
		if (result.Height < 0)
		{
			result.Y = result.Y + result.Height;
			result.Height = -result.Height;
		}
		return result;
	}

	/// <summary>
	/// Works on the member found 48 bytes into the marquee.
	/// </summary>
	internal unsafe static void ReleaseMarqueeMember(bc.PersistentMarqueeImpl_t* a)
	{
		bc.PersistentMarqueeImpl_t* ptr = (bc.PersistentMarqueeImpl_t*)((byte*)a + (nint)48);
		// The member reference is released before its counter is destroyed. Both calls receive the
		// same address, reinterpreted as a RefCounter for the second call.
		ReleaseMarqueeMemberReference(ptr);
		DestroyRefCounter((Globals.RefCounter_t*)ptr);
	}

	/// <summary>
	/// Assignment-style helper that copies b's point vector into a through
	/// AssignPointVectorContents, then returns a so it can be chained.
	/// </summary>
	[SpecialName]
	internal unsafe static gdi.PointBuffer_t* AssignPointBuffer(gdi.PointBuffer_t* a, gdi.PointBuffer_t* b)
	{
		AssignPointVectorContents((NativeStd.GdiPointVector*)a, (NativeStd.GdiPointVector*)b);
		return a;
	}

	/// <summary>
	/// Passes the layer pointer stored 12 bytes into the marquee to the native
	/// ApplyToolDisplayLayer.
	/// </summary>
	internal static unsafe void ApplyMarqueeDisplayLayer(bc.PersistentMarqueeImpl_t* a)
	{
		ApplyToolDisplayLayer(*(map.ToolDisplayLayer_t**)((byte*)a + (nint)12));
	}

	/// <summary>
	/// Builds a const iterator at b from the vector's begin pointer at offset 12. The vector itself
	/// is passed as the owning container so the iterator records its owner.
	/// </summary>
	internal static unsafe NativeStd.GdiPointConstIterator* PointVectorBegin(NativeStd.GdiPointVector* a, NativeStd.GdiPointConstIterator* b)
	{
		InitPointVectorIteratorAt(b, *(gdi.Point_t**)((byte*)a + (nint)12), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	/// <summary>
	/// Same as PointVectorBegin but uses the end pointer at offset 16.
	/// </summary>
	internal static unsafe NativeStd.GdiPointConstIterator* PointVectorEnd(NativeStd.GdiPointVector* a, NativeStd.GdiPointConstIterator* b)
	{
		InitPointVectorIteratorAt(b, *(gdi.Point_t**)((byte*)a + (nint)16), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	/// <summary>
	/// Copies the range from _First up to _Last into raw storage at _Ptr, using the allocator
	/// object 8 bytes into the vector. It returns the pointer that
	/// UninitializedCopyPointIteratorRange produces.
	/// </summary>
	internal unsafe static gdi.Point_t* CopyPointRange(NativeStd.GdiPointVector* a, NativeStd.GdiPointConstIterator _First, NativeStd.GdiPointConstIterator _Last, gdi.Point_t* _Ptr)
	{
		gdi.Point_t* result = UninitializedCopyPointIteratorRange(_First, _Last, _Ptr, (NativeStd.NativeStructA*)((byte*)a + (nint)8));
		return result;
	}

	/// <summary>
	/// Passes a default tag value so that the checked unwrapping overload is chosen, and ends up
	/// with the raw point pointer.
	/// </summary>
	internal static unsafe gdi.Point_t* UnwrapPointIterator(NativeStd.GdiPointConstIterator* _It)
	{
		NativeStd._Different_checked_iterator_base_type_tag tag = default(NativeStd._Different_checked_iterator_base_type_tag);
		return UnwrapPointIteratorChecked(_It, tag);
	}

	/// <summary>
	/// Returns a default tag without reading either argument. Only its type carries meaning.
	/// </summary>
	internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetPointIteratorCategory(NativeStd.GdiPointConstIterator* a, gdi.Point_t** b)
	{
		return default(NativeStd._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe gdi.Point_t* UnwrapPointIteratorChecked(NativeStd.GdiPointConstIterator* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return GetPointIteratorPtr(_It);
	}

	/// <summary>
	/// Returns the raw element pointer stored 4 bytes into the iterator, skipping the validity
	/// checks the clickable iterator helpers perform.
	/// </summary>
	internal static unsafe gdi.Point_t* GetPointIteratorPtr(NativeStd.GdiPointConstIterator* a)
	{
		gdi.Point_t* result = *(gdi.Point_t**)((byte*)a + (nint)4);
		return result;
	}

	/// <summary>
	/// Sets lra to lqz divided by twice lrc, for example 100 and 25 give 2.0. It follows the same
	/// shape as ComputeHalfScaleY.
	/// </summary>
	internal static void ComputeHalfScaleX()
	{
		lra = lqz / (2.0 * lrc);
	}

	/// <summary>
	/// Sets lrd to 180 divided by lrc, so lrc 90 gives 2.0.
	/// </summary>
	internal static void ComputeDegreesPerPixelX()
	{
		lrd = 180.0 / lrc;
	}

	/// <summary>
	/// Reinterprets the credit balance as a FlagState and hands off to FlagStateEquals, with the
	/// operands in the opposite order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CreditBalanceEquals(uint* lhs, Globals.CreditBalance* rhs)
	{
		return FlagStateEquals((Globals.FlagState*)((void*)rhs), lhs);
	}

	/// <summary>
	/// Equal only when the flag is set and its stored value matches the given uint.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FlagStateEquals(Globals.FlagState* a, uint* rhs)
	{
		bool result;
		// An unset flag compares unequal to every value, including 0. Its stored value is not read
		// in that case.
		if (!HasFlagSet(a))
		{
			result = false;
		}
		else
		{
			uint* lhs = GetFlagStateValue(a);
			result = (*(int*)lhs == *(int*)rhs);
		}
		return result;
	}

	/// <summary>
	/// Returns the credit balance embedded 552 bytes into the waypoint, as an interior pointer with
	/// no copy.
	/// </summary>
	internal static unsafe Globals.CreditBalance* GetWaypointCreditBalance(gdb.Waypoint_t* a)
	{
		Globals.CreditBalance* result = (Globals.CreditBalance*)((byte*)a + (nint)552);
		return result;
	}

	/// <summary>
	/// Hands back the shared Instance of the stack manager on every call.
	/// </summary>
	internal static bc.PhotoWaypointStackManager_t GetPhotoWaypointStackManager()
	{
		return bc.PhotoWaypointStackManager_t.Instance;
	}

	/// <summary>
	/// Sets lte to ltg divided by 180, so ltg 90 gives 0.5.
	/// </summary>
	internal static void ComputeRadiansPerDegree()
	{
		lte = ltg / 180.0;
	}

	/// <summary>
	/// Copies the rect's first two floats (offsets 0 and 4) into the point at b, then returns b.
	/// </summary>
	internal unsafe static gdi.Point_t* GetRectLocation(gdi.Rect_t* a, gdi.Point_t* b)
	{
		SetPointCoordinates(b, *(float*)a, *(float*)((byte*)a + (nint)4));
		return b;
	}

	/// <summary>
	/// Returns 1 when the width at offset 8 or the height at offset 12 is at or below
	/// 1.1920929E-07f, otherwise 0. The result is an int rather than a bool.
	/// </summary>
	internal unsafe static int IsRectFEmpty(Gdiplus.RectF* a)
	{
		// A zero or negative extent on either axis makes the rectangle count as empty, as does a
		// positive one too small to exceed the threshold.
		bool flag = *(float*)((byte*)a + (nint)8) <= 1.1920929E-07f || *(float*)((byte*)a + (nint)12) <= 1.1920929E-07f;
		int result;
		if (flag)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Each integer field of the Rectangle is converted to float and passed to InitRect in X, Y,
	/// Width, Height order. The function returns a.
	/// </summary>
	internal unsafe static gdi.Rect_t* SetRect(gdi.Rect_t* a, Rectangle aRectangle)
	{
		InitRect(a, (float)aRectangle.X, (float)aRectangle.Y, (float)aRectangle.Width, (float)aRectangle.Height);
		return a;
	}

	/// <summary>
	/// Returns the point embedded 28 bytes into the clickable stack.
	/// </summary>
	internal unsafe static gdi.Point_t* GetClickableStackPoint(map.ClickableStack_t* a)
	{
		gdi.Point_t* result = (gdi.Point_t*)((byte*)a + (nint)28);
		return result;
	}

	/// <summary>
	/// Returns the address of the uint value 24 bytes into the clickable stack.
	/// </summary>
	internal unsafe static uint* GetClickableStackValue(map.ClickableStack_t* a)
	{
		uint* result = (uint*)((byte*)a + (nint)24);
		return result;
	}

	/// <summary>
	/// Returns the waypoint id embedded 8 bytes into the nearest-result structure.
	/// </summary>
	internal unsafe static gdb.WaypointId_t* GetNearestWaypointId(map.WaypointNearestResult_t* a)
	{
		gdb.WaypointId_t* result = (gdb.WaypointId_t*)((byte*)a + (nint)8);
		return result;
	}

	/// <summary>
	/// Builds a square centred on the point whose side is twice theSize. For example, point (10,
	/// 20) with size 5 gives X 5, Y 15, width 10, height 10. A negative size gives negative
	/// extents, which NormalizeRectangle can flip.
	/// </summary>
	internal static Rectangle RectangleAroundPoint(int theX, int theY, int theSize)
	{
		Rectangle result = new Rectangle(theX - theSize, theY - theSize, theSize * 2, theSize * 2);
		return result;
	}

	/// <summary>
	/// Resolves the popup-list handle stored 8 bytes into the rubber-band handle and calls
	/// MapProductChanged on the managed list. The handle must already have been set by
	/// AllocPopupListHandle.
	/// </summary>
	internal unsafe static void NotifyMapProductChanged(bc.NativeRubberBandHandle* a)
	{
		GetPopupList((PopupListGcRoot*)((byte*)a + (nint)8)).MapProductChanged();
	}

	/// <summary>
	/// Builds an iterator at b from the begin pointer at offset 12 of the vector, with the vector
	/// recorded as its container.
	/// </summary>
	internal unsafe static NativeStd.IteratorHolder2* ClickableVectorBegin(NativeStd.VectorStorage* a, NativeStd.IteratorHolder2* b)
	{
		CreateIterator(b, *(map.Clickable_t***)((byte*)a + (nint)12), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	/// <summary>
	/// Builds the end iterator from the pointer at offset 16, the same word that the clickable
	/// iterator bounds checks compare against.
	/// </summary>
	internal unsafe static NativeStd.IteratorHolder2* ClickableVectorEnd(NativeStd.VectorStorage* a, NativeStd.IteratorHolder2* b)
	{
		CreateIterator(b, *(map.Clickable_t***)((byte*)a + (nint)16), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	/// <summary>
	/// Empty exactly when ClickableVectorSize is 0, which means the begin and end pointers are
	/// equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsClickableVectorEmpty(NativeStd.VectorStorage* a)
	{
		return ClickableVectorSize(a) == 0u;
	}

	/// <summary>
	/// Returns the address of the element slot under the iterator, after checking the iterator.
	/// </summary>
	internal unsafe static map.Clickable_t** DereferenceClickableIterator(NativeStd.ListIteratorBase3* a)
	{
		// An iterator that records no owning container is passed to _invalid_parameter_noinfo.
		bool flag = !IteratorHasContainer((NativeStd._Iterator_base_aux*)((void*)a));
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		// Compares the iterator's pointer at offset 4 with its container's end pointer at offset
		// 16, as unsigned values. A position at or past the end also goes to
		// _invalid_parameter_noinfo.
		bool flag2 = (uint)(*(int*)((byte*)a + (nint)4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)((void*)a)) + (nint)16));
		if (flag2)
		{
			_invalid_parameter_noinfo();
		}
		// The value returned is the element slot's address, not the Clickable pointer stored in
		// it.
		map.Clickable_t** result = *(map.Clickable_t***)((byte*)a + (nint)4);
		return result;
	}

	/// <summary>
	/// Runs the same owner and end checks as DereferenceClickableIterator before moving, so
	/// stepping an iterator that already sits at end is reported.
	/// </summary>
	internal unsafe static NativeStd.ListIteratorBase3* IncrementClickableIterator(NativeStd.ListIteratorBase3* a)
	{
		bool flag = !IteratorHasContainer((NativeStd._Iterator_base_aux*)((void*)a));
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		bool flag2 = (uint)(*(int*)((byte*)a + (nint)4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)((void*)a)) + (nint)16));
		if (flag2)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)a + (nint)4) = *(int*)((byte*)a + (nint)4) + 4;
		return a;
	}

	/// <summary>
	/// Returns the negation of IteratorEquals on the two iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ClickableIteratorsDiffer(NativeStd.ListIteratorBase3* a, NativeStd.ListIteratorBase3* _Right)
	{
		return !IteratorEquals(a, _Right);
	}

	/// <summary>
	/// Destroys the list through its base-class view, at the same address.
	/// </summary>
	internal unsafe static void DestroyClickableList(NativeStd.ClickableList* a)
	{
		DestructClickableList((NativeStd.ClickableListBase*)((void*)a));
	}

	/// <summary>
	/// Allocates a normal GCHandle for the popup list and stores it in the native slot. While that
	/// handle exists, the list stays reachable from native memory. FreePopupListHandle must be
	/// called once for each allocation.
	/// </summary>
	internal unsafe static PopupListGcRoot* AllocPopupListHandle(PopupListGcRoot* a, bc.PopupList_t t)
	{
		*(IntPtr*)a = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		return a;
	}

	/// <summary>
	/// Frees the handle stored in the slot and then zeroes the slot.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreePopupListHandle(PopupListGcRoot* a)
	{
		// This expects a handle previously stored by AllocPopupListHandle. Once this method has
		// zeroed the slot, the handle must not be freed again.
		GCHandle gCHandle = GCHandle.FromIntPtr(*(IntPtr*)a);
		gCHandle.Free();
		*(IntPtr*)a = IntPtr.Zero;
	}

	/// <summary>
	/// Recovers the managed list from the stored handle and casts its target. Calling this before
	/// AllocPopupListHandle, or after FreePopupListHandle, leaves the slot with no live handle.
	/// </summary>
	internal unsafe static bc.PopupList_t GetPopupList(PopupListGcRoot* a)
	{
		bc.PopupList_t result = (bc.PopupList_t)GCHandle.FromIntPtr(*(IntPtr*)a).Target;
		return result;
	}

	/// <summary>
	/// Element count computed from the begin pointer at offset 12 and the end pointer at offset 16.
	/// </summary>
	internal unsafe static uint ClickableVectorSize(NativeStd.VectorStorage* a)
	{
		// The byte difference is shifted right by 2, which divides by the 4-byte slot size. Begin
		// 0x1000 and end 0x1010 give 16 bytes, which is 4 elements.
		uint result = (uint)(*(int*)((byte*)a + (nint)16) - *(int*)((byte*)a + (nint)12) >> 2);
		return result;
	}
}
