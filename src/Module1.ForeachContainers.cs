using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{


	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe gdi.PointBuffer_t* ConstructPointBuffer(gdi.PointBuffer_t* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ApplyToolDisplayLayer(map.ToolDisplayLayer_t* p0);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsColorCounterSet(Globals.ColorCounter* a)
	{
		// Reads the first 4 bytes as the flag; any non-zero value counts as set.
		bool result = *(int*)a != 0;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerB* AsRouteContainer(boost.foreach_detail_.cpl* a)
	{
		boost.multi_index.ContainerB* result = (boost.multi_index.ContainerB*)((void*)a);
		return result;
	}

	internal static unsafe boost.multi_index.ContainerC* AsTrackContainer(boost.foreach_detail_.cpm* a)
	{
		boost.multi_index.ContainerC* result = (boost.multi_index.ContainerC*)((void*)a);
		return result;
	}

	internal static unsafe boost.multi_index.ContainerE* AsJnxContainer(boost.foreach_detail_.cpn* a)
	{
		boost.multi_index.ContainerE* result = (boost.multi_index.ContainerE*)((void*)a);
		return result;
	}

	internal static unsafe boost.multi_index.ContainerD* AsKmlContainer(boost.foreach_detail_.cpo* a)
	{
		boost.multi_index.ContainerD* result = (boost.multi_index.ContainerD*)((void*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCoyCounterSet(Globals.CoyCounter* a)
	{
		bool result = *(int*)a != 0;
		return result;
	}

	internal unsafe static void ReleaseCoyCounter(Globals.CoyCounter* a)
	{
		// Frees the owned pointer and then nulls the slot, so a second release passes null to
		// delete and IsCoyCounterSet reports false.
		delete(*(void**)a);
		*(void**)a = null;
	}

	internal unsafe static void ReleaseColorCounter(Globals.ColorCounter* a)
	{
		// Same ownership rule as ReleaseCoyCounter: delete the pointer, then clear the slot so the
		// counter reads as unset.
		delete(*(void**)a);
		*(void**)a = null;
	}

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
	/// The Foreach tag helpers here return null and serve only as type markers that select
	/// overloads; they are never dereferenced.
	/// </summary>
	internal static unsafe boost.crv* RouteForeachContainerTag(boost.multi_index.ContainerB* a)
	{
		boost.crv* result = null;
		return result;
	}

	internal static unsafe boost.mpl.crw* RouteForeachNotTag(boost.crv* a)
	{
		boost.mpl.crw* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* RouteForeachMarker(boost.multi_index.ContainerB* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.crx* RouteForeachAndTag(boost.mpl.crw* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.crx* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.cry* RouteForeachBeginProbe(boost.multi_index.ContainerB** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.cry* result = null;
		return result;
	}

	internal static unsafe boost.mpl.crz* RouteForeachBeginNotTag(boost.@foreach.cry* a)
	{
		boost.mpl.crz* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.ctq* RouteForeachEndProbe(boost.multi_index.ContainerB** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.ctq* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csa* RouteForeachEndAndTag(boost.mpl.crz* a, boost.@foreach.ctq* b)
	{
		boost.mpl.csa* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csb* RouteForeachOrTag(boost.mpl.crx* a, boost.mpl.csa* b)
	{
		boost.mpl.csb* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* RouteForeachEndSeed(boost.multi_index.ContainerB* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.csd* RouteForeachTypeTag(boost.multi_index.ContainerB* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.csd* result = null;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.csd* __unnamed002)
	{
		// Iteration ends when the current node equals the end node; the Track, Jnx and Kml
		// variants below follow the same pattern.
		bool result = AreWaypointNodesEqual((boost.multi_index.detail.MultiIndexNodeRk*)(AsRouteNode(cur)), (boost.multi_index.detail.MultiIndexNodeRk*)(AsRouteNode(end)));
		return result;
	}

	internal unsafe static void RouteForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.csd* __unnamed001)
	{
		ClearWaypointLinkNode((boost.multi_index.detail.MultiIndexNodeRk*)(AsRouteNode(cur)));
	}

	internal static unsafe gdb.RouteId_t* RouteForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.csd* __unnamed001)
	{
		gdb.RouteId_t* result = GetRouteIdFromNode((NativeStd.IndexBIterator*)(AsRouteNode(cur)));
		return result;
	}

	internal static unsafe boost.csf* TrackForeachContainerTag(boost.multi_index.ContainerC* a)
	{
		boost.csf* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csg* TrackForeachNotTag(boost.csf* a)
	{
		boost.mpl.csg* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* TrackForeachMarker(boost.multi_index.ContainerC* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csh* TrackForeachAndTag(boost.mpl.csg* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.csh* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.csi* TrackForeachBeginProbe(boost.multi_index.ContainerC** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.csi* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csj* TrackForeachBeginNotTag(boost.@foreach.csi* a)
	{
		boost.mpl.csj* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.ctr* TrackForeachEndProbe(boost.multi_index.ContainerC** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.ctr* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csk* TrackForeachEndAndTag(boost.mpl.csj* a, boost.@foreach.ctr* b)
	{
		boost.mpl.csk* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csl* TrackForeachOrTag(boost.mpl.csh* a, boost.mpl.csk* b)
	{
		boost.mpl.csl* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* TrackForeachEndSeed(boost.multi_index.ContainerC* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.csn* TrackForeachTypeTag(boost.multi_index.ContainerC* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.csn* result = null;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TrackForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.csn* __unnamed002)
	{
		bool result = IsSameRmNode(AsTrackNode(cur), AsTrackNode(end));
		return result;
	}

	internal unsafe static void TrackForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.csn* __unnamed001)
	{
		ClearTrackLinkNode(AsTrackNode(cur));
	}

	internal static unsafe gdb.TrackId_t* TrackForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.csn* __unnamed001)
	{
		gdb.TrackId_t* result = GetTrackIdFromNode(AsTrackNode(cur));
		return result;
	}

	internal static unsafe boost.csp* JnxForeachContainerTag(boost.multi_index.ContainerE* a)
	{
		boost.csp* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csq* JnxForeachNotTag(boost.csp* a)
	{
		boost.mpl.csq* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* JnxForeachMarker(boost.multi_index.ContainerE* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csr* JnxForeachAndTag(boost.mpl.csq* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.csr* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.css* JnxForeachBeginProbe(boost.multi_index.ContainerE** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.css* result = null;
		return result;
	}

	internal static unsafe boost.mpl.cst* JnxForeachBeginNotTag(boost.@foreach.css* a)
	{
		boost.mpl.cst* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.cts* JnxForeachEndProbe(boost.multi_index.ContainerE** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.cts* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csu* JnxForeachEndAndTag(boost.mpl.cst* a, boost.@foreach.cts* b)
	{
		boost.mpl.csu* result = null;
		return result;
	}

	internal static unsafe boost.mpl.csv* JnxForeachOrTag(boost.mpl.csr* a, boost.mpl.csu* b)
	{
		boost.mpl.csv* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* JnxForeachEndSeed(boost.multi_index.ContainerE* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.csx* JnxForeachTypeTag(boost.multi_index.ContainerE* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.csx* result = null;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool JnxForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.csx* __unnamed002)
	{
		bool result = IsSameRqNode(AsJnxNode(cur), AsJnxNode(end));
		return result;
	}

	internal unsafe static void JnxForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.csx* __unnamed001)
	{
		ClearJnxLinkNode(AsJnxNode(cur));
	}

	internal static unsafe gdb.JnxOverlayDataId_t* JnxForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.csx* __unnamed001)
	{
		gdb.JnxOverlayDataId_t* result = GetJnxOverlayDataIdFromNode(AsJnxNode(cur));
		return result;
	}

	internal static unsafe boost.csz* KmlForeachContainerTag(boost.multi_index.ContainerD* a)
	{
		boost.csz* result = null;
		return result;
	}

	internal static unsafe boost.mpl.cta* KmlForeachNotTag(boost.csz* a)
	{
		boost.mpl.cta* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ForeachMarker* KmlForeachMarker(boost.multi_index.ContainerD* a, int b)
	{
		boost.mpl.ForeachMarker* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ctb* KmlForeachAndTag(boost.mpl.cta* a, boost.mpl.ForeachMarker* b)
	{
		boost.mpl.ctb* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.ctc* KmlForeachBeginProbe(boost.multi_index.ContainerD** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.ctc* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ctd* KmlForeachBeginNotTag(boost.@foreach.ctc* a)
	{
		boost.mpl.ctd* result = null;
		return result;
	}

	internal static unsafe boost.@foreach.ctt* KmlForeachEndProbe(boost.multi_index.ContainerD** a, boost_foreach_argument_dependent_lookup_hack b)
	{
		boost.@foreach.ctt* result = null;
		return result;
	}

	internal static unsafe boost.mpl.cte* KmlForeachEndAndTag(boost.mpl.ctd* a, boost.@foreach.ctt* b)
	{
		boost.mpl.cte* result = null;
		return result;
	}

	internal static unsafe boost.mpl.ctf* KmlForeachOrTag(boost.mpl.ctb* a, boost.mpl.cte* b)
	{
		boost.mpl.ctf* result = null;
		return result;
	}

	internal static unsafe boost.mpl.EndSentinelSeed* KmlForeachEndSeed(boost.multi_index.ContainerD* a)
	{
		boost.mpl.EndSentinelSeed* result = null;
		return result;
	}

	internal static unsafe boost.foreach_detail_.cth* KmlForeachTypeTag(boost.multi_index.ContainerD* a, boost.mpl.EndSentinelSeed* b)
	{
		boost.foreach_detail_.cth* result = null;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KmlForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.cth* __unnamed002)
	{
		bool result = IsSameRoNode(AsKmlNode(cur), AsKmlNode(end));
		return result;
	}

	internal unsafe static void KmlForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.cth* __unnamed001)
	{
		ClearKmlLinkNode(AsKmlNode(cur));
	}

	internal static unsafe gdb.KmlOverlayDataId_t* KmlForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.cth* __unnamed001)
	{
		gdb.KmlOverlayDataId_t* result = GetKmlOverlayDataIdFromNode(AsKmlNode(cur));
		return result;
	}

	internal unsafe static boost.foreach_detail_.csc* StoreRouteContainerRef(boost.foreach_detail_.csc* a, boost.multi_index.ContainerB** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal unsafe static boost.foreach_detail_.csm* StoreTrackContainerRef(boost.foreach_detail_.csm* a, boost.multi_index.ContainerC** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal unsafe static boost.foreach_detail_.csw* StoreJnxContainerRef(boost.foreach_detail_.csw* a, boost.multi_index.ContainerE** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal unsafe static boost.foreach_detail_.ctg* StoreKmlContainerRef(boost.foreach_detail_.ctg* a, boost.multi_index.ContainerD** t)
	{
		*(IntPtr*)a = *(IntPtr*)t;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerB** AsRouteContainerRef(boost.foreach_detail_.auto_any_base* a)
	{
		boost.multi_index.ContainerB** result = (boost.multi_index.ContainerB**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerB* IdentityRouteContainer(boost.multi_index.ContainerB* t)
	{
		boost.multi_index.ContainerB* result = t;
		return result;
	}

	internal static unsafe boost.multi_index.detail.rk* CreateRouteIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* r)
	{
		MakeRouteIterator(a, r);
		return a;
	}

	internal static unsafe boost.multi_index.detail.rk* CreateRouteLinkIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* r)
	{
		AssignRouteIterator(a, r);
		return a;
	}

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

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* CreateTrackIterator(boost.multi_index.detail.MultiIndexNodeRm* a, boost.multi_index.ContainerC* r)
	{
		MakeTrackIterator(a, r);
		return a;
	}

	internal static unsafe boost.multi_index.detail.MultiIndexNodeRm* CreateTrackLinkIterator(boost.multi_index.detail.MultiIndexNodeRm* a, boost.multi_index.ContainerC* r)
	{
		AssignTrackIterator(a, r);
		return a;
	}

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

	internal static unsafe boost.multi_index.ContainerB* PassRouteContainer(boost.multi_index.ContainerB* v, int __unnamed001)
	{
		boost.multi_index.ContainerB* result = v;
		return result;
	}

	internal static unsafe boost.detail.ctj* StoreRouteContainerPtr(boost.detail.ctj* a, boost.multi_index.ContainerB* v)
	{
		*(boost.multi_index.ContainerB**)a = v;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerB* LoadRouteContainerPtr(boost.detail.ctj* a)
	{
		boost.multi_index.ContainerB* result = *(boost.multi_index.ContainerB**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerC* PassTrackContainer(boost.multi_index.ContainerC* v, int __unnamed001)
	{
		boost.multi_index.ContainerC* result = v;
		return result;
	}

	internal static unsafe boost.detail.ctk* StoreTrackContainerPtr(boost.detail.ctk* a, boost.multi_index.ContainerC* v)
	{
		*(boost.multi_index.ContainerC**)a = v;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerC* LoadTrackContainerPtr(boost.detail.ctk* a)
	{
		boost.multi_index.ContainerC* result = *(boost.multi_index.ContainerC**)a;
		return result;
	}

	internal static unsafe boost.multi_index.ContainerE* PassJnxContainer(boost.multi_index.ContainerE* v, int __unnamed001)
	{
		boost.multi_index.ContainerE* result = v;
		return result;
	}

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

	internal static unsafe boost.detail.ctm* StoreKmlContainerPtr(boost.detail.ctm* a, boost.multi_index.ContainerD* v)
	{
		*(boost.multi_index.ContainerD**)a = v;
		return a;
	}

	internal static unsafe boost.multi_index.ContainerD* LoadKmlContainerPtr(boost.detail.ctm* a)
	{
		boost.multi_index.ContainerD* result = *(boost.multi_index.ContainerD**)a;
		return result;
	}

	internal static unsafe boost.multi_index.detail.rk* MakeRouteIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* c)
	{
		// Every container's index subobject starts at byte offset 9. All the Make and Assign
		// helpers below rely on this same offset, so a layout change must update all of them
		// together.
		MakeSecondIndexIterator((boost.multi_index.detail.IndexB*)((byte*)c + (nint)9), (NativeStd.IndexBIterator*)a);
		return a;
	}

	internal static unsafe boost.multi_index.detail.rk* AssignRouteIterator(boost.multi_index.detail.rk* a, boost.multi_index.ContainerB* c)
	{
		AssignWaypointLinkNode((boost.multi_index.detail.IndexB*)((byte*)c + (nint)9), (boost.multi_index.detail.MultiIndexNodeRk*)a);
		return a;
	}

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

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialWaypointType(gdb.WaypointType_t* a)
	{
		// Only type code 15 counts as special; every other value returns false.
		bool result = *(int*)a == 15;
		return result;
	}

	internal static unsafe gdb.TrackType_t* GetTrackType(gdb.TrackId_t* a)
	{
		// The track type lives at byte offset 60 of the track record.
		gdb.TrackType_t* result = (gdb.TrackType_t*)((byte*)a + (nint)60);
		return result;
	}

	internal static void ComputeHalfScaleY()
	{
		// Derived value that depends on lpx. Recompute it whenever lnt or lpx changes; lpx must be
		// non-zero or the result becomes infinite.
		lnu = lnt / (2.0 * lpx);
	}

	internal static void ComputeDegreesPerPixelY()
	{
		// Depends on lpx alone; with lpx 360 the result is 0.5. Keep this in step with
		// ComputeHalfScaleY when lpx changes.
		lpy = 180.0 / lpx;
	}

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

	internal unsafe static void ReleaseMarqueeMember(bc.PersistentMarqueeImpl_t* a)
	{
		// The member to release is at offset 48. It is released first and then its reference count
		// is dropped, so keep that order.
		bc.PersistentMarqueeImpl_t* ptr = (bc.PersistentMarqueeImpl_t*)((byte*)a + (nint)48);
		ReleaseMarqueeMemberReference(ptr);
		DestroyRefCounter((Globals.RefCounter_t*)ptr);
	}

	[SpecialName]
	internal unsafe static gdi.PointBuffer_t* AssignPointBuffer(gdi.PointBuffer_t* a, gdi.PointBuffer_t* b)
	{
		AssignPointVectorContents((NativeStd.GdiPointVector*)a, (NativeStd.GdiPointVector*)b);
		return a;
	}

	internal static unsafe void ApplyMarqueeDisplayLayer(bc.PersistentMarqueeImpl_t* a)
	{
		// Reads the display-layer pointer stored at offset 12 and passes it on.
		ApplyToolDisplayLayer(*(map.ToolDisplayLayer_t**)((byte*)a + (nint)12));
	}

	internal static unsafe NativeStd.GdiPointConstIterator* PointVectorBegin(NativeStd.GdiPointVector* a, NativeStd.GdiPointConstIterator* b)
	{
		// Begin pointer at offset 12; PointVectorEnd reads the end pointer at offset 16. The
		// iterator is tied to the vector for checked iteration.
		InitPointVectorIteratorAt(b, *(gdi.Point_t**)((byte*)a + (nint)12), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	internal static unsafe NativeStd.GdiPointConstIterator* PointVectorEnd(NativeStd.GdiPointVector* a, NativeStd.GdiPointConstIterator* b)
	{
		InitPointVectorIteratorAt(b, *(gdi.Point_t**)((byte*)a + (nint)16), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	internal unsafe static gdi.Point_t* CopyPointRange(NativeStd.GdiPointVector* a, NativeStd.GdiPointConstIterator _First, NativeStd.GdiPointConstIterator _Last, gdi.Point_t* _Ptr)
	{
		// The allocator used for the copy sits at offset 8 of the vector.
		gdi.Point_t* result = UninitializedCopyPointIteratorRange(_First, _Last, _Ptr, (NativeStd.NativeStructA*)((byte*)a + (nint)8));
		return result;
	}

	internal static unsafe gdi.Point_t* UnwrapPointIterator(NativeStd.GdiPointConstIterator* _It)
	{
		NativeStd._Different_checked_iterator_base_type_tag tag = default(NativeStd._Different_checked_iterator_base_type_tag);
		return UnwrapPointIteratorChecked(_It, tag);
	}

	internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetPointIteratorCategory(NativeStd.GdiPointConstIterator* a, gdi.Point_t** b)
	{
		return default(NativeStd._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe gdi.Point_t* UnwrapPointIteratorChecked(NativeStd.GdiPointConstIterator* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return GetPointIteratorPtr(_It);
	}

	internal static unsafe gdi.Point_t* GetPointIteratorPtr(NativeStd.GdiPointConstIterator* a)
	{
		// The raw element pointer of a checked iterator is at offset 4.
		gdi.Point_t* result = *(gdi.Point_t**)((byte*)a + (nint)4);
		return result;
	}

	internal static void ComputeHalfScaleX()
	{
		// Mirrors ComputeHalfScaleY for the X axis; lrc must be non-zero.
		lra = lqz / (2.0 * lrc);
	}

	internal static void ComputeDegreesPerPixelX()
	{
		// Mirrors ComputeDegreesPerPixelY for the X axis; with lrc 720 the result is 0.25.
		lrd = 180.0 / lrc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CreditBalanceEquals(uint* lhs, Globals.CreditBalance* rhs)
	{
		// Arguments are swapped on purpose: the balance is viewed as a flag state and the raw
		// value is passed as the right-hand side.
		return FlagStateEquals((Globals.FlagState*)((void*)rhs), lhs);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FlagStateEquals(Globals.FlagState* a, uint* rhs)
	{
		bool result;
		// An unset flag never compares equal, even when the stored value would match.
		if (!HasFlagSet(a))
		{
			result = false;
		}
		else
		{
			uint* lhs = GetFlagStateValue(a);
			// The comparison covers only the first 4 bytes of each side.
			result = (*(int*)lhs == *(int*)rhs);
		}
		return result;
	}

	internal static unsafe Globals.CreditBalance* GetWaypointCreditBalance(gdb.Waypoint_t* a)
	{
		// The credit balance lives at byte offset 552 inside a waypoint, so the waypoint layout
		// must keep that field there.
		Globals.CreditBalance* result = (Globals.CreditBalance*)((byte*)a + (nint)552);
		return result;
	}

	internal static bc.PhotoWaypointStackManager_t GetPhotoWaypointStackManager()
	{
		return bc.PhotoWaypointStackManager_t.Instance;
	}

	internal static void ComputeRadiansPerDegree()
	{
		// Divides ltg by 180 to get a per-degree factor. Recompute it whenever ltg changes.
		lte = ltg / 180.0;
	}

	internal unsafe static gdi.Point_t* GetRectLocation(gdi.Rect_t* a, gdi.Point_t* b)
	{
		// X is read from offset 0 and Y from offset 4 of the rect; width and height are ignored.
		SetPointCoordinates(b, *(float*)a, *(float*)((byte*)a + (nint)4));
		return b;
	}

	internal unsafe static int IsRectFEmpty(Gdiplus.RectF* a)
	{
		// A width or height at or below the single-precision epsilon (about 1.19e-7) counts as
		// empty, so zero, negative and tiny sizes all return 1. Width sits at offset 8 and height
		// at offset 12.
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

	internal unsafe static gdi.Rect_t* SetRect(gdi.Rect_t* a, Rectangle aRectangle)
	{
		InitRect(a, (float)aRectangle.X, (float)aRectangle.Y, (float)aRectangle.Width, (float)aRectangle.Height);
		return a;
	}

	internal unsafe static gdi.Point_t* GetClickableStackPoint(map.ClickableStack_t* a)
	{
		// Point at offset 28 and value at offset 24 of the clickable stack; the two accessors must
		// stay consistent with that layout.
		gdi.Point_t* result = (gdi.Point_t*)((byte*)a + (nint)28);
		return result;
	}

	internal unsafe static uint* GetClickableStackValue(map.ClickableStack_t* a)
	{
		uint* result = (uint*)((byte*)a + (nint)24);
		return result;
	}

	internal unsafe static gdb.WaypointId_t* GetNearestWaypointId(map.WaypointNearestResult_t* a)
	{
		// The nearest waypoint id sits at offset 8 of the result.
		gdb.WaypointId_t* result = (gdb.WaypointId_t*)((byte*)a + (nint)8);
		return result;
	}

	internal static Rectangle RectangleAroundPoint(int theX, int theY, int theSize)
	{
		// The box is centred on the point and has side 2 * theSize: point (10, 10) with size 3
		// gives X 7, Y 7, width 6, height 6. A negative size produces a negative width and height.
		Rectangle result = new Rectangle(theX - theSize, theY - theSize, theSize * 2, theSize * 2);
		return result;
	}

	internal unsafe static void NotifyMapProductChanged(bc.NativeRubberBandHandle* a)
	{
		// The popup-list handle sits at offset 8 inside the rubber-band handle. It must have been
		// allocated before this call.
		GetPopupList((afp*)((byte*)a + (nint)8)).MapProductChanged();
	}

	internal unsafe static NativeStd.IteratorHolder2* ClickableVectorBegin(NativeStd.VectorStorage* a, NativeStd.IteratorHolder2* b)
	{
		// Same begin and end layout as the point vector: begin pointer at offset 12, end pointer
		// at offset 16.
		CreateIterator(b, *(map.Clickable_t***)((byte*)a + (nint)12), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	internal unsafe static NativeStd.IteratorHolder2* ClickableVectorEnd(NativeStd.VectorStorage* a, NativeStd.IteratorHolder2* b)
	{
		CreateIterator(b, *(map.Clickable_t***)((byte*)a + (nint)16), (NativeStd._Container_base_aux*)((void*)a));
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsClickableVectorEmpty(NativeStd.VectorStorage* a)
	{
		return ClickableVectorSize(a) == 0u;
	}

	internal unsafe static map.Clickable_t** DereferenceClickableIterator(NativeStd.ListIteratorBase3* a)
	{
		// Checks first that the iterator is still attached to a container, because the end-pointer
		// lookup below reads through that container.
		bool flag = !IteratorHasContainer((NativeStd._Iterator_base_aux*)((void*)a));
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		// A position at or past the container's end pointer cannot be dereferenced; the unsigned
		// compare also treats addresses above 2 GB correctly.
		bool flag2 = (uint)(*(int*)((byte*)a + (nint)4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)((void*)a)) + (nint)16));
		if (flag2)
		{
			_invalid_parameter_noinfo();
		}
		map.Clickable_t** result = *(map.Clickable_t***)((byte*)a + (nint)4);
		return result;
	}

	internal unsafe static NativeStd.ListIteratorBase3* IncrementClickableIterator(NativeStd.ListIteratorBase3* a)
	{
		// The iterator must belong to a live container; otherwise the invalid-parameter handler is
		// raised before any pointer is read.
		bool flag = !IteratorHasContainer((NativeStd._Iterator_base_aux*)((void*)a));
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		// Compares the current element pointer at offset 4 with the owning container's end pointer
		// at its offset 16, unsigned, so a position at or past the end is reported before the
		// pointer moves.
		bool flag2 = (uint)(*(int*)((byte*)a + (nint)4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)((void*)a)) + (nint)16));
		if (flag2)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)a + (nint)4) = *(int*)((byte*)a + (nint)4) + 4;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ClickableIteratorsDiffer(NativeStd.ListIteratorBase3* a, NativeStd.ListIteratorBase3* _Right)
	{
		return !IteratorEquals(a, _Right);
	}

	internal unsafe static void DestroyClickableList(NativeStd.ClickableList* a)
	{
		DestructClickableList((NativeStd.ClickableListBase*)((void*)a));
	}

	internal unsafe static afp* AllocPopupListHandle(afp* a, bc.PopupList_t t)
	{
		*(IntPtr*)a = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		return a;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreePopupListHandle(afp* a)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(*(IntPtr*)a);
		gCHandle.Free();
		*(IntPtr*)a = IntPtr.Zero;
	}

	internal unsafe static bc.PopupList_t GetPopupList(afp* a)
	{
		// The slot must hold a handle made by AllocPopupListHandle; the cast fails if the target
		// is not a PopupList_t.
		bc.PopupList_t result = (bc.PopupList_t)GCHandle.FromIntPtr(*(IntPtr*)a).Target;
		return result;
	}

	internal unsafe static uint ClickableVectorSize(NativeStd.VectorStorage* a)
	{
		// The end pointer at offset 16 minus the begin pointer at offset 12 is a byte count;
		// shifting right by 2 divides by the 4-byte element size, so begin 0x1000 and end 0x1010
		// give 4 elements. An empty vector has begin equal to end and yields 0.
		uint result = (uint)(*(int*)((byte*)a + (nint)16) - *(int*)((byte*)a + (nint)12) >> 2);
		return result;
	}
}
