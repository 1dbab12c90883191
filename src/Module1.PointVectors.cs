/*
 * Gives pointer-level access to native records laid out at fixed byte offsets: product records,
 * ownership holders for lines, DIB sections, pens and brushes, time spans, points, rectangles and
 * colours, plus checked iterators over a point vector, a position vector and a deque of nearest
 * results. Most helpers take a raw pointer first, read or write fields at fixed offsets, and
 * return that pointer so calls can chain, so every offset must match the native layout. A holder
 * keeps one pointer at offset 0: Init stores it, Get reads it, and Release returns it and zeros
 * the slot. The point vector keeps begin, end and end-of-storage at +12, +16 and +20 with 8-byte
 * points, and its iterators record their container and send out-of-range positions to
 * _invalid_parameter_noinfo. The animator layer proxy lives behind a GCHandle that must be
 * allocated before it is read or set, and freed once.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using NativeStd;

internal partial class Module1
{


	/// <summary>
	/// Takes y first, then x, as Math.Atan2 does, and returns radians. Float arguments bind to the
	/// float overload at the end of this class instead.
	/// </summary>
	public static double atan2(double p0, double p1) => Math.Atan2(p0, p1);

	/// <summary>
	/// The int is cast straight to the enum, so a stored value that names no member passes through
	/// as a bare number.
	/// </summary>
	internal unsafe static tdb.InstallType_t GetInstallType(tdb.Product_t* a)
	{
		// The install type is read from offset 144 of the product record, and the other getters
		// use offsets 156, 160, 168 and 232. These offsets must match the native record layout.
		tdb.InstallType_t result = (tdb.InstallType_t)(*(int*)((IntPtr)((void*)a) + 144));
		return result;
	}

	/// <summary>
	/// Returns the address of the version embedded in the product record, not a copy, so writes
	/// through it change the record.
	/// </summary>
	internal unsafe static tdb.Version_t* GetVersion(tdb.Product_t* a)
	{
		tdb.Version_t* result = (tdb.Version_t*)((IntPtr)((void*)a) + 232);
		return result;
	}

	/// <summary>
	/// Like GetVersion, this returns an address inside the record, here of the embedded string at
	/// +168, and it stays usable only as long as the product record does.
	/// </summary>
	internal unsafe static NativeString* GetProductString(tdb.Product_t* a)
	{
		NativeString* result = (NativeString*)((IntPtr)((void*)a) + 168);
		return result;
	}

	/// <summary>
	/// Reads the 32-bit field at +156 and keeps its upper 16 bits through HighWord. A stored
	/// 0x00120034 yields 0x0012.
	/// </summary>
	internal unsafe static ushort GetProductIdHighWord(tdb.Product_t* a)
	{
		ushort result = HighWord((uint)(*(int*)((IntPtr)((void*)a) + 156)));
		return result;
	}

	/// <summary>
	/// Returns the raw field at +160 reinterpreted as unsigned, so a stored -1 comes back as
	/// 4294967295.
	/// </summary>
	internal unsafe static uint GetProductAttribute(tdb.Product_t* a)
	{
		uint result = (uint)(*(int*)((IntPtr)((void*)a) + 160));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSentryOk(ih.sentry* a)
	{
		// The sentry's state flag is the byte at offset 4; any non-zero value means ok.
		bool result = *(sbyte*)((IntPtr)((void*)a) + 4) != 0;
		return result;
	}

	/// <summary>
	/// All teardown is left to DestroyLocaleFacetBase, which receives the same pointer.
	/// </summary>
	internal unsafe static void DestroyFacet(locale.facet* a)
	{
		DestroyLocaleFacetBase(a);
	}

	/// <summary>
	/// Zeros the first four bytes of the flag and returns the same pointer so the call can be
	/// chained.
	/// </summary>
	internal unsafe static Globals.NativeFlag2* ResetFlag(Globals.NativeFlag2* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static ushort HighWord(uint aProductId)
	{
		// For example, 0x00120034 gives 0x0012.
		ushort result = (ushort)(aProductId >> 16 & 65535u);
		return result;
	}

	/// <summary>
	/// For example, ext = 10 and exw = 2 give exu = 10 / 4 = 2.5.
	/// </summary>
	internal static void InitScaleConstant1()
	{
		// This must run after ext and exw are set. A zero exw makes the result infinite.
		exu = ext / (2.0 * exw);
	}

	/// <summary>
	/// For example, exw = 2 gives exx = 90.
	/// </summary>
	internal static void InitDegreeConstant1()
	{
		// This must run after exw is set. A zero exw makes the result infinite.
		exx = 180.0 / exw;
	}

	/// <summary>
	/// Teardown goes through DestroyLineAutoPtrBase, which sees the same memory as the base holder.
	/// </summary>
	internal unsafe static void DestroyLineAutoPtr(Globals.LineIntfAutoPtr* a)
	{
		DestroyLineAutoPtrBase((LineIntfAutoPtrBase*)a);
	}

	internal static bc.Animator_t GetAnimator()
	{
		bc.Animator_t result = Native.Singleton_t<bc.Animator_t>.Instance;
		return result;
	}

	/// <summary>
	/// Overwrites the holder's slot with aPtr and releases no earlier pointer, so calling it on a
	/// holder that already owns a line leaves that line with no owner.
	/// </summary>
	internal unsafe static Globals.LineIntfAutoPtr* InitLineAutoPtr(Globals.LineIntfAutoPtr* a, Database.LineIntf_t* aPtr)
	{
		InitAutoPtrBase((LineIntfAutoPtrBase*)a, aPtr);
		return a;
	}

	[SpecialName]
	internal unsafe static Globals.LineIntfAutoPtr* InitLineAutoPtr(Globals.LineIntfAutoPtr* a, Globals.LineIntfAutoPtr* aPtr)
	{
		// The source holder is released first, so only one holder owns the line afterwards.
		InitAutoPtrBase((LineIntfAutoPtrBase*)a, ReleaseLineAutoPtr(aPtr));
		return a;
	}

	/// <summary>
	/// After this call the holder's slot reads as null, and the caller holds the only copy of the
	/// returned pointer.
	/// </summary>
	internal unsafe static Database.LineIntf_t* ReleaseLineAutoPtr(Globals.LineIntfAutoPtr* a)
	{
		Database.LineIntf_t* result = ReleaseAutoPtrBase((LineIntfAutoPtrBase*)(void*)a);
		return result;
	}

	internal unsafe static void ResetLineAutoPtr(Globals.LineIntfAutoPtr* a, Database.LineIntf_t* aPtr)
	{
		ResetLineAutoPtrBase((LineIntfAutoPtrBase*)a, aPtr);
	}

	/// <summary>
	/// The holder is a single pointer at offset 0. The pen, brush and DIB section holders below use
	/// the same layout.
	/// </summary>
	internal unsafe static LineIntfAutoPtrBase* InitAutoPtrBase(LineIntfAutoPtrBase* a, Database.LineIntf_t* _Ptr)
	{
		*(Database.LineIntf_t**)a = _Ptr;
		return a;
	}

	internal unsafe static Database.LineIntf_t* ReleaseAutoPtrBase(LineIntfAutoPtrBase* a)
	{
		// Release hands the pointer to the caller and clears the holder, so the holder no longer
		// owns it.
		Database.LineIntf_t* ptr = *(Database.LineIntf_t**)a;
		*(int*)a = 0;
		Database.LineIntf_t* result = ptr;
		return result;
	}

	/// <summary>
	/// Makes b refer to holder a by storing a's address. No ownership moves, so a must outlive b.
	/// </summary>
	internal unsafe static Globals.LineIntfAutoPtr.LineIntfAutoPtrRef* ToLineAutoPtrRef(Globals.LineIntfAutoPtr* a, Globals.LineIntfAutoPtr.LineIntfAutoPtrRef* b)
	{
		InitLineAutoPtrRef(b, a);
		Globals.LineIntfAutoPtr.LineIntfAutoPtrRef* result = b;
		return result;
	}

	internal unsafe static Globals.LineIntfAutoPtr.LineIntfAutoPtrRef* InitLineAutoPtrRef(Globals.LineIntfAutoPtr.LineIntfAutoPtrRef* a, Globals.LineIntfAutoPtr* aAutoPtr)
	{
		*(Globals.LineIntfAutoPtr**)a = aAutoPtr;
		return a;
	}

	/// <summary>
	/// Compares the doubles at offset 0 of each span, so equal spans give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TimeSpanIsLess(Globals.TimeSpan_t* a, Globals.TimeSpan_t* rhs)
	{
		int num;
		// A NaN on either side makes this false, so TimeSpanIsGreater is false as well.
		if (*(double*)a < *(double*)rhs)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Swapping the arguments into TimeSpanIsLess gives lhs &gt; rhs. Equal spans again give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TimeSpanIsGreater(Globals.TimeSpan_t* lhs, Globals.TimeSpan_t* rhs)
	{
		bool result = TimeSpanIsLess(rhs, lhs);
		return result;
	}

	/// <summary>
	/// Subtracts in place and returns a. A span of 5.0 minus 1.5 leaves 3.5 in a and leaves
	/// aTimeSpan unchanged.
	/// </summary>
	internal unsafe static Globals.TimeSpan_t* SubtractTimeSpan(Globals.TimeSpan_t* a, Globals.TimeSpan_t* aTimeSpan)
	{
		*(double*)a -= *(double*)aTimeSpan;
		Globals.TimeSpan_t* result = a;
		return result;
	}

	/// <summary>
	/// Adds in place and returns a for chaining, so 2.0 plus 0.5 leaves 2.5 in a.
	/// </summary>
	internal unsafe static Globals.TimeSpan_t* AddTimeSpan(Globals.TimeSpan_t* a, Globals.TimeSpan_t* aTimeSpan)
	{
		*(double*)a += *(double*)aTimeSpan;
		Globals.TimeSpan_t* result = a;
		return result;
	}

	/// <summary>
	/// For example, faa = 6 and fad = 3 give fab = 1. A zero fad makes fab infinite.
	/// </summary>
	internal static void InitScaleConstant2()
	{
		// This must run after faa and fad are set.
		fab = faa / (2.0 * fad);
	}

	/// <summary>
	/// fad must be set first. For example, fad = 4 gives fae = 45, and a zero fad gives infinity.
	/// </summary>
	internal static void InitDegreeConstant2()
	{
		fae = 180.0 / fad;
	}

	/// <summary>
	/// The span is a single double at offset 0, stored here with no range check, so negative spans
	/// are accepted.
	/// </summary>
	internal unsafe static Globals.TimeSpan_t* InitTimeSpan(Globals.TimeSpan_t* a, double aSeconds)
	{
		*(double*)a = aSeconds;
		Globals.TimeSpan_t* result = a;
		return result;
	}

	/// <summary>
	/// For example, fcb = 3 gives fcc = 60. A zero fcb makes fcc infinite.
	/// </summary>
	internal static void InitDegreeConstant3()
	{
		// This must run after fcb is set.
		fcc = 180.0 / fcb;
	}

	/// <summary>
	/// Returns without touching a, b or c, so c keeps whatever it held before the call, and
	/// NearestResultsEmpty reports on that earlier state.
	/// </summary>
	internal unsafe static void AnimatorLayerGetNearest(bc.AnimatorDisplayLayer_t* a, geo.Position_t* b, Globals.LegendItem* c)
	{
	}

	/// <summary>
	/// Like AnimatorLayerGetNearest, this writes nothing to e, whatever the position and circle.
	/// </summary>
	internal unsafe static void AnimatorLayerGetNearestInCircle(bc.AnimatorDisplayLayer_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* e)
	{
	}

	internal unsafe static int GetAnimatorLayerOrder(bc.AnimatorDisplayLayer_t* a)
	{
		// Every animator layer reports order 6 and render phase 2, whatever its state.
		int result = 6;
		return result;
	}

	internal unsafe static map.RenderPhase_t GetAnimatorLayerRenderPhase(bc.AnimatorDisplayLayer_t* a)
	{
		map.RenderPhase_t result = (map.RenderPhase_t)2;
		return result;
	}

	/// <summary>
	/// Destroys the DIB section holder seen as PointerHolder3, whose pointer sits at offset 0.
	/// </summary>
	internal unsafe static void DestroyDibCanvasHandle(Globals.DibCanvasHandle* a)
	{
		DestroyDibSectionHolder((PointerHolder3*)a);
	}

	/// <summary>
	/// Copies both float coordinates from b to a through the PointF layout, with x at offset 0 and
	/// y at offset 4.
	/// </summary>
	[SpecialName]
	internal unsafe static gdi.Point_t* InitPoint(gdi.Point_t* a, gdi.Point_t* b)
	{
		CopyPointF((Gdiplus.PointF*)a, (Gdiplus.PointF*)b);
		return a;
	}

	/// <summary>
	/// Clears only the single byte at +20 of the layer and leaves every other field as it was.
	/// </summary>
	internal unsafe static void ClearAnimatorLayerFlag(bc.AnimatorDisplayLayer_t* a)
	{
		*(sbyte*)((IntPtr)((void*)a) + 20) = 0;
	}

	/// <summary>
	/// The GCHandle for the proxy lives at +4 of the factory, and AllocProxyHandle must have filled
	/// that slot before this runs, because every access converts the slot's value into a GCHandle.
	/// </summary>
	internal unsafe static bc.AnimatorDisplayLayer_t.delegate_proxy_type GetDelegateProxy(Interop.delegate_map.@internal.AnimatorLayerDelegateProxyFactory* a, bc.AnimatorDisplayLayer_t* pNativeTarget)
	{
		// The proxy is created once, on the first request, and cached in the handle. Later calls
		// return the same proxy, and later pNativeTarget values are ignored.
		if (GetProxyHandleTarget((AnimatorLayerProxyGcRoot*)((IntPtr)((void*)a) + 4)) == null)
		{
			SetProxyHandleTarget(
				(AnimatorLayerProxyGcRoot*)((IntPtr)((void*)a) + 4), new bc.AnimatorDisplayLayer_t.delegate_proxy_type(
					pNativeTarget));
		}
		bc.AnimatorDisplayLayer_t.delegate_proxy_type result = GetProxyHandleTarget((AnimatorLayerProxyGcRoot*)((IntPtr)((void*)a) + 4));
		return result;
	}

	/// <summary>
	/// Reads the held pointer without clearing it, so the handle keeps ownership. ReleaseDibSection
	/// is the call that hands ownership over.
	/// </summary>
	internal unsafe static gdi.DibSection_t* GetDibSection(Globals.DibCanvasHandle* a)
	{
		gdi.DibSection_t* result = GetDibSectionPtr((PointerHolder3*)a);
		return result;
	}

	/// <summary>
	/// Returns the pointer and zeros the slot, so the caller takes ownership of the DIB section.
	/// </summary>
	internal unsafe static gdi.DibSection_t* ReleaseDibSection(Globals.DibCanvasHandle* a)
	{
		gdi.DibSection_t* result = ReleaseDibSectionPtr((PointerHolder3*)a);
		return result;
	}

	/// <summary>
	/// Overwrites the slot and releases no earlier pointer held there.
	/// </summary>
	internal unsafe static PointerHolder3* InitDibSectionPtr(PointerHolder3* a, gdi.DibSection_t* _Ptr)
	{
		*(gdi.DibSection_t**)a = _Ptr;
		return a;
	}

	/// <summary>
	/// GCHandle.Alloc without a type argument makes a normal handle, which keeps any target alive
	/// until it is freed. The handle's IntPtr value is written into the slot at offset 0.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static AnimatorLayerProxyGcRoot* AllocProxyHandle(AnimatorLayerProxyGcRoot* a)
	{
		// The handle starts with a null target. SetProxyHandleTarget fills it in later.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)a = intPtr.ToPointer();
		return a;
	}

	/// <summary>
	/// Reads the handle back from the slot as a 32-bit value, the same way the getters and the
	/// setter do.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeProxyHandle(AnimatorLayerProxyGcRoot* a)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gchandle = (GCHandle)intPtr;
		// The handle is freed and the slot then zeroed. The handle must be freed exactly once.
		gchandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// The new target stays reachable by the garbage collector for as long as the handle lives.
	/// Setting null lets the old proxy be collected.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static AnimatorLayerProxyGcRoot* SetProxyHandleTarget(AnimatorLayerProxyGcRoot* a, bc.AnimatorDisplayLayer_t.delegate_proxy_type t)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Target = t;
		AnimatorLayerProxyGcRoot* result = a;
		return result;
	}

	/// <summary>
	/// A null target comes back as null, and GetDelegateProxy uses that as its "not yet created"
	/// test. A target of any other type makes the cast throw InvalidCastException.
	/// </summary>
	internal unsafe static bc.AnimatorDisplayLayer_t.delegate_proxy_type GetProxyHandleTarget(AnimatorLayerProxyGcRoot* a)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gchandle = (GCHandle)intPtr;
		bc.AnimatorDisplayLayer_t.delegate_proxy_type result = (bc.AnimatorDisplayLayer_t.delegate_proxy_type)gchandle.Target;
		return result;
	}

	/// <summary>
	/// Same body as GetProxyHandleTarget, reading the slot and casting the handle's target.
	/// </summary>
	internal unsafe static bc.AnimatorDisplayLayer_t.delegate_proxy_type GetProxyHandleTargetConst(AnimatorLayerProxyGcRoot* a)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gchandle = (GCHandle)intPtr;
		bc.AnimatorDisplayLayer_t.delegate_proxy_type result = (bc.AnimatorDisplayLayer_t.delegate_proxy_type)gchandle.Target;
		return result;
	}

	/// <summary>
	/// Reads the pointer at offset 0 and leaves the holder unchanged.
	/// </summary>
	internal unsafe static gdi.DibSection_t* GetDibSectionPtr(PointerHolder3* a)
	{
		gdi.DibSection_t* result = *(gdi.DibSection_t**)a;
		return result;
	}

	/// <summary>
	/// Zeros the slot after reading it, which is what makes ReleaseDibSection transfer ownership.
	/// </summary>
	internal unsafe static gdi.DibSection_t* ReleaseDibSectionPtr(PointerHolder3* a)
	{
		gdi.DibSection_t* ptr = *(gdi.DibSection_t**)a;
		*(int*)a = 0;
		gdi.DibSection_t* result = ptr;
		return result;
	}

	/// <summary>
	/// Records a's address in b, as ToLineAutoPtrRef does for line holders, without moving
	/// ownership.
	/// </summary>
	internal unsafe static Globals.DibCanvasHandle.DibCanvasHandleRef* ToDibCanvasHandleRef(Globals.DibCanvasHandle* a, Globals.DibCanvasHandle.DibCanvasHandleRef* b)
	{
		InitDibCanvasHandleRef(b, a);
		Globals.DibCanvasHandle.DibCanvasHandleRef* result = b;
		return result;
	}

	internal unsafe static Globals.DibCanvasHandle.DibCanvasHandleRef* InitDibCanvasHandleRef(Globals.DibCanvasHandle.DibCanvasHandleRef* a, Globals.DibCanvasHandle* aAutoPtr)
	{
		*(Globals.DibCanvasHandle**)a = aAutoPtr;
		return a;
	}

	[SpecialName]
	internal unsafe static Gdiplus.PointF* CopyPointF(Gdiplus.PointF* a, Gdiplus.PointF* point)
	{
		*(float*)a = *(float*)point;
		*(float*)((IntPtr)((void*)a) + 4) = *(float*)((IntPtr)((void*)point) + 4);
		return a;
	}

	/// <summary>
	/// Returns the raw 32-bit field at +12 of the DIB section, reinterpreted as unsigned.
	/// </summary>
	internal unsafe static uint GetDibSectionInfo(gdi.DibSection_t* a)
	{
		uint result = (uint)(*(int*)((IntPtr)((void*)a) + 12));
		return result;
	}

	/// <summary>
	/// Lays out x at offset 0 and y at offset 4, the layout that CopyPointF and GetAngleDegrees
	/// read.
	/// </summary>
	internal unsafe static Gdiplus.PointF* InitPointF(Gdiplus.PointF* a, float x, float y)
	{
		*(float*)a = x;
		*(float*)((IntPtr)((void*)a) + 4) = y;
		return a;
	}

	/// <summary>
	/// Writes through the PointF layout, so a gdi point has the same 8-byte x, y form, and the
	/// point vector code below steps by that 8-byte size.
	/// </summary>
	internal unsafe static gdi.Point_t* InitPoint(gdi.Point_t* a, float aX, float aY)
	{
		InitPointF((Gdiplus.PointF*)a, aX, aY);
		return a;
	}

	/// <summary>
	/// Writes nothing and returns a unchanged.
	/// </summary>
	internal unsafe static Globals.NonCopyable_t* InitNonCopyable(Globals.NonCopyable_t* a)
	{
		return a;
	}

	/// <summary>
	/// For example, fdh = 8 and fdk = 2 give fdi = 2. A zero fdk makes fdi infinite.
	/// </summary>
	internal static void InitScaleConstant4()
	{
		// This must run after fdh and fdk are set.
		fdi = fdh / (2.0 * fdk);
	}

	/// <summary>
	/// fdk must be set first. For example, fdk = 6 gives fdl = 30.
	/// </summary>
	internal static void InitDegreeConstant4()
	{
		fdl = 180.0 / fdk;
	}

	/// <summary>
	/// The loose end is moved first, through the base rubber band at the same address.
	/// </summary>
	internal unsafe static void MoveAnnotatedRubberBand(bc.AnnotatedRubberBandImpl_t* a, gdi.Point_t* aPoint)
	{
		MoveRubberBandLooseEnd((bc.RubberBandImpl_t*)(void*)a, aPoint);
		// The annotation text at +104 is refreshed after the move, so it reflects the new
		// position.
		UpdateAnnotationText((NativeString*)((IntPtr)((void*)a) + 104));
	}

	internal unsafe static void MoveAnnotatedRubberBand(bc.AnnotatedRubberBandImpl_t* a, geo.Position_t* aPosition)
	{
		MoveRubberBandLooseEnd((bc.RubberBandImpl_t*)(void*)a, aPosition);
		UpdateAnnotationText((NativeString*)((IntPtr)((void*)a) + 104));
	}

	/// <summary>
	/// Reads x at offset 0 and y at offset 4 of each point. When the x difference is exactly zero,
	/// the result is 90 for a positive y difference and 270 otherwise, so identical points such as
	/// (2,3) and (2,3) give 270. On the other path, start (0,0) and end (-1,-1) give about -135.
	/// </summary>
	internal unsafe static float GetAngleDegrees(gdi.Point_t* aStartPoint, gdi.Point_t* aEndPoint)
	{
		float result;
		if ((double)(*(float*)aEndPoint) - (double)(*(float*)aStartPoint) == 0.0)
		{
			if ((double)(*(float*)((IntPtr)((void*)aEndPoint) + 4)) - (double)(*(float*)((IntPtr)((void*)aStartPoint) + 4)) > 0.0)
			{
				result = 90f;
			}
			else
			{
				result = 270f;
			}
		}
		else
		{
			// Both differences are taken in double and then narrowed to float, so the float
			// overloads of atan2 at the bottom of this class are the ones called.
			float value = atan2((float)((double)(*(float*)((IntPtr)((void*)aEndPoint) + 4)) - (double)(*(float*)((IntPtr)((void*)aStartPoint) + 4))), (float)((double)(*(float*)aEndPoint) - (double)(*(float*)aStartPoint)));
			// Converts radians to degrees. For example, start (0,0) and end (1,1) gives atan2 of
			// about 0.785, which is about 45 degrees. On this path the result falls roughly
			// between -180 and 180, while the vertical case above yields 90 or 270.
			result = (float)((double)value * 180.0 / 3.1415920257568359);
		}
		return result;
	}

	/// <summary>
	/// Teardown goes through DestroyPenDescriptorHolder on the same memory seen as the base holder.
	/// </summary>
	internal unsafe static void DestroyPenHolder(Globals.PenDescriptorAutoPtr* a)
	{
		DestroyPenDescriptorHolder((PenDescriptorAutoPtrBase*)(void*)a);
	}

	/// <summary>
	/// Teardown goes through DestroyBrushDescriptorHolder on the same memory seen as the base
	/// holder.
	/// </summary>
	internal unsafe static void DestroyBrushHolder(Globals.BrushDescriptorAutoPtr* a)
	{
		DestroyBrushDescriptorHolder((BrushDescriptorAutoPtrBase*)(void*)a);
	}

	internal unsafe static void ReleaseAnnotatedRubberBandRef(bc.AnnotatedRubberBandImpl_t* a)
	{
		// The referenced object at +152 is released before its counter is updated.
		ReleaseAnnotatedBandReferent((bc.AnnotatedRubberBandImpl_t*)((IntPtr)((void*)a) + 152));
		DestroyRefCounter((Globals.RefCounter_t*)((IntPtr)((void*)a) + 152));
	}

	/// <summary>
	/// Stores aPtr through InitBrushPtr, which overwrites the slot and releases no earlier brush.
	/// </summary>
	internal unsafe static Globals.BrushDescriptorAutoPtr* InitBrushHolder(Globals.BrushDescriptorAutoPtr* a, gdi.BrushDescriptor_t* aPtr)
	{
		InitBrushPtr((BrushDescriptorAutoPtrBase*)(void*)a, aPtr);
		return a;
	}

	/// <summary>
	/// Stores aPtr through InitPenPtr, which overwrites the slot and releases no earlier pen.
	/// </summary>
	internal unsafe static Globals.PenDescriptorAutoPtr* InitPenHolder(Globals.PenDescriptorAutoPtr* a, gdi.PenDescriptor_t* aPtr)
	{
		InitPenPtr((PenDescriptorAutoPtrBase*)(void*)a, aPtr);
		return a;
	}

	/// <summary>
	/// Builds a checked iterator at the begin pointer at +12, tied to this vector. On an empty
	/// vector begin equals end.
	/// </summary>
	internal unsafe static PointVectorIterator* PointVectorBegin(GdiPointVector* a, PointVectorIterator* b)
	{
		InitPointVectorIterator(b, *(gdi.Point_t**)((IntPtr)((void*)a) + 12), (_Container_base_aux*)a);
		PointVectorIterator* result = b;
		return result;
	}

	/// <summary>
	/// The end pointer at +16 is one past the last point. It is a valid iterator position, but
	/// PointIteratorDeref rejects it.
	/// </summary>
	internal unsafe static PointVectorIterator* PointVectorEnd(GdiPointVector* a, PointVectorIterator* b)
	{
		InitPointVectorIterator(b, *(gdi.Point_t**)((IntPtr)((void*)a) + 16), (_Container_base_aux*)a);
		PointVectorIterator* result = b;
		return result;
	}

	internal unsafe static uint PointVectorSize(GdiPointVector* a)
	{
		// The size is (end - begin) >> 3 because each point is two floats, 8 bytes. For example,
		// begin at 1000 and end at 1040 gives 5 points.
		uint result = (uint)(*(int*)((IntPtr)((void*)a) + 16) - *(int*)((IntPtr)((void*)a) + 12) >> 3);
		return result;
	}

	/// <summary>
	/// Checks the index against the size before indexing. With size 5, index 5 is rejected, and
	/// index 2 with begin at 1000 gives 1000 + 16 = 1016.
	/// </summary>
	internal unsafe static gdi.Point_t* PointVectorAt(GdiPointVector* a, uint _Pos)
	{
		if (_Pos >= PointVectorSize(a))
		{
			_invalid_parameter_noinfo();
		}
		gdi.Point_t* result = (gdi.Point_t*)((byte*)*(gdi.Point_t**)((IntPtr)((void*)a) + 12) + _Pos * 8);
		return result;
	}

	/// <summary>
	/// The first check requires the iterator to be tied to a container, so a default-built iterator
	/// is rejected before its position is read.
	/// </summary>
	internal unsafe static gdi.Point_t* PointIteratorDeref(GdiPointConstIterator* a)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		// Dereferencing is rejected at or past end, even though construction allows end.
		if ((uint)(*(int*)((IntPtr)((void*)a) + 4)) >= (uint)(*(int*)((IntPtr)((void*)GetIteratorContainer((_Iterator_base_aux*)a)) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		gdi.Point_t* result = *(gdi.Point_t**)((IntPtr)((void*)a) + 4);
		return result;
	}

	/// <summary>
	/// Goes through PointIteratorDeref, so the arrow form on end is rejected as well.
	/// </summary>
	internal unsafe static gdi.Point_t* PointIteratorArrow(GdiPointConstIterator* a)
	{
		gdi.Point_t* result = PointIteratorDeref(a);
		return result;
	}

	/// <summary>
	/// After the checks it moves 8 bytes, one point. From 1032 in a vector ending at 1040 it
	/// reaches 1040, and a further increment is rejected.
	/// </summary>
	internal unsafe static GdiPointConstIterator* PointIteratorIncrement(GdiPointConstIterator* a)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		// The bound is checked before stepping, so incrementing from end is rejected rather than
		// moving past it.
		if ((uint)(*(int*)((IntPtr)((void*)a) + 4)) >= (uint)(*(int*)((IntPtr)((void*)GetIteratorContainer((_Iterator_base_aux*)a)) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((IntPtr)((void*)a) + 4) = *(int*)((IntPtr)((void*)a) + 4) + 8;
		GdiPointConstIterator* result = a;
		return result;
	}

	/// <summary>
	/// Negates PointIteratorEqual, so it carries the same container checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointIteratorNotEqual(GdiPointConstIterator* a, GdiPointConstIterator* _Right)
	{
		int num;
		if (!PointIteratorEqual(a, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// The nearest-result queue sits at +4 of the legend item.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NearestResultsEmpty(Globals.LegendItem* a)
	{
		bool result = NearestDequeEmpty((NearestResultQueue*)(void*)((IntPtr)((void*)a) + 4));
		return result;
	}

	/// <summary>
	/// Reads the front slot with no emptiness check here, so call NearestResultsEmpty first.
	/// </summary>
	internal unsafe static map.NearestResultIntf_t* GetFirstNearestResult(Globals.LegendItem* a)
	{
		map.NearestResultIntf_t* result = *NearestDequeFront((NearestResultQueue*)(void*)((IntPtr)((void*)a) + 4));
		return result;
	}

	internal unsafe static void DestroyAep(aep* a)
	{
		vsj((aer*)a);
	}

	/// <summary>
	/// Teardown goes through DestroyNearestDequeStorage on the same memory seen as the deque.
	/// </summary>
	internal unsafe static void DestroyNearestDeque(NearestResultQueue* a)
	{
		DestroyNearestDequeStorage((NearestResultDeque*)a);
	}

	internal unsafe static gdi.BrushDescriptor_t* GetBrushDescriptor(Globals.BrushDescriptorAutoPtr* a)
	{
		gdi.BrushDescriptor_t* result = GetBrushPtr((BrushDescriptorAutoPtrBase*)(void*)a);
		return result;
	}

	internal unsafe static BrushDescriptorAutoPtrBase* InitBrushPtr(BrushDescriptorAutoPtrBase* a, gdi.BrushDescriptor_t* _Ptr)
	{
		*(gdi.BrushDescriptor_t**)a = _Ptr;
		return a;
	}

	internal unsafe static gdi.PenDescriptor_t* GetPenDescriptor(Globals.PenDescriptorAutoPtr* a)
	{
		gdi.PenDescriptor_t* result = GetPenPtr((PenDescriptorAutoPtrBase*)(void*)a);
		return result;
	}

	internal unsafe static PenDescriptorAutoPtrBase* InitPenPtr(PenDescriptorAutoPtrBase* a, gdi.PenDescriptor_t* _Ptr)
	{
		*(gdi.PenDescriptor_t**)a = _Ptr;
		return a;
	}

	/// <summary>
	/// For example, begin at 1000 and end-of-storage at 1080 give a capacity of 10.
	/// </summary>
	internal unsafe static uint PointVectorCapacity(GdiPointVector* a)
	{
		int num;
		if (*(int*)((IntPtr)((void*)a) + 12) == 0)
		{
			num = 0;
		}
		else
		{
			// The capacity uses the end-of-storage field at +20 the same way. An unallocated
			// vector, with begin equal to zero, reports 0.
			num = (*(int*)((IntPtr)((void*)a) + 20) - *(int*)((IntPtr)((void*)a) + 12) >> 3);
		}
		uint result = (uint)num;
		return result;
	}

	/// <summary>
	/// The three pointers are zeroed first, so a zero capacity returns false with an empty vector.
	/// For a capacity of 5 and an allocation at 1000, end is set to 1000 and end-of-storage to
	/// 1040, which gives capacity 5 and size 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointVectorBuy(GdiPointVector* a, uint _Capacity)
	{
		*(int*)((IntPtr)((void*)a) + 12) = 0;
		*(int*)((IntPtr)((void*)a) + 16) = 0;
		*(int*)((IntPtr)((void*)a) + 20) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// Requests above PointVectorMaxSize go to ThrowLengthError instead of allocating.
			if (PointVectorMaxSize(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(gdi.Point_t**)((IntPtr)((void*)a) + 12) = AllocatePoints((NativeStructA*)(void*)((IntPtr)((void*)a) + 8), _Capacity);
				*(int*)((IntPtr)((void*)a) + 16) = *(int*)((IntPtr)((void*)a) + 12);
				*(int*)((IntPtr)((void*)a) + 20) = *(int*)((IntPtr)((void*)a) + 12) + (int)_Capacity * 8;
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Afterwards all three pointers are zero, so a second call skips the free and
	/// PointVectorCapacity reports 0.
	/// </summary>
	internal unsafe static void PointVectorTidy(GdiPointVector* a)
	{
		// Elements are destroyed before their storage is freed. The freed count is the capacity,
		// not the size.
		if (*(int*)((IntPtr)((void*)a) + 12) != 0)
		{
			PointVectorDestroyRange(a, *(gdi.Point_t**)((IntPtr)((void*)a) + 12), *(gdi.Point_t**)((IntPtr)((void*)a) + 16));
			DeallocatePoints((NativeStructA*)(void*)((IntPtr)((void*)a) + 8), *(gdi.Point_t**)((IntPtr)((void*)a) + 12), (uint)(*(int*)((IntPtr)((void*)a) + 20) - *(int*)((IntPtr)((void*)a) + 12) >> 3));
		}
		*(int*)((IntPtr)((void*)a) + 12) = 0;
		*(int*)((IntPtr)((void*)a) + 16) = 0;
		*(int*)((IntPtr)((void*)a) + 20) = 0;
	}

	/// <summary>
	/// For example, _Ptr at 1000 and a count of 3 fill 1000, 1008 and 1016 and return 1024.
	/// </summary>
	internal unsafe static gdi.Point_t* PointVectorFill(GdiPointVector* a, gdi.Point_t* _Ptr, uint _Count, gdi.Point_t* _Val)
	{
		UninitializedFillPoints(_Ptr, _Count, _Val, (NativeStructA*)(void*)((IntPtr)((void*)a) + 8));
		gdi.Point_t* result = (gdi.Point_t*)((IntPtr)((void*)_Ptr) + (int)(_Count * 8u));
		// Returns the position one past the last filled point, so the caller can continue from
		// there.
		return result;
	}

	/// <summary>
	/// Writes nothing and returns a unchanged.
	/// </summary>
	internal unsafe static NativeStructA* InitPointAllocator(NativeStructA* a)
	{
		return a;
	}

	/// <summary>
	/// The copy form ignores b and returns a unchanged.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeStructA* InitPointAllocator(NativeStructA* a, NativeStructA* b)
	{
		return a;
	}

	/// <summary>
	/// Two iterators are equal when their positions at +4 hold the same address, after both pass
	/// the container checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointIteratorEqual(GdiPointConstIterator* a, GdiPointConstIterator* _Right)
	{
		// Comparing iterators requires both to belong to the same container.
		if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int num;
		if (*(int*)((IntPtr)((void*)a) + 4) == *(int*)((IntPtr)((void*)_Right) + 4))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Hands off to InitCheckedPointIterator, which enforces the begin-to-end range.
	/// </summary>
	internal unsafe static PointVectorIterator* InitPointVectorIterator(PointVectorIterator* a, gdi.Point_t* _Ptr, _Container_base_aux* _Pvector)
	{
		InitCheckedPointIterator((GdiPointConstIterator*)a, _Ptr, _Pvector);
		return a;
	}

	/// <summary>
	/// Sets up an empty deque through InitEmptyNearestDeque on the same memory.
	/// </summary>
	internal unsafe static NearestResultQueue* InitNearestDeque(NearestResultQueue* a)
	{
		InitEmptyNearestDeque((NearestResultDeque*)a);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NearestDequeEmpty(NearestResultQueue* a)
	{
		bool result = NearestDequeBaseEmpty((NearestResultDeque*)a);
		return result;
	}

	internal unsafe static map.NearestResultIntf_t** NearestDequeFront(NearestResultQueue* a)
	{
		map.NearestResultIntf_t** result = GetNearestDequeFrontSlot((NearestResultDeque*)a);
		return result;
	}

	internal unsafe static void TidyContainer(aet* a)
	{
		TidyContainerBase((aeu*)a);
	}

	internal unsafe static void TidyContainerBase(aeu* a)
	{
		ReleaseContainerBase((_Container_base_aux*)a);
	}

	internal unsafe static gdi.BrushDescriptor_t* GetBrushPtr(BrushDescriptorAutoPtrBase* a)
	{
		gdi.BrushDescriptor_t* result = *(gdi.BrushDescriptor_t**)a;
		return result;
	}

	internal unsafe static gdi.PenDescriptor_t* GetPenPtr(PenDescriptorAutoPtrBase* a)
	{
		gdi.PenDescriptor_t* result = *(gdi.PenDescriptor_t**)a;
		return result;
	}

	/// <summary>
	/// Asks the allocator at +8, which always answers 536870911 points.
	/// </summary>
	internal unsafe static uint PointVectorMaxSize(GdiPointVector* a)
	{
		uint result = AllocatorMaxSize((NativeStructA*)(void*)((IntPtr)((void*)a) + 8));
		return result;
	}

	/// <summary>
	/// Hands the range to DestroyGdiPointRange together with the allocator at +8.
	/// </summary>
	internal unsafe static void PointVectorDestroyRange(GdiPointVector* a, gdi.Point_t* _First, gdi.Point_t* _Last)
	{
		DestroyGdiPointRange(_First, _Last, (NativeStructA*)(void*)((IntPtr)((void*)a) + 8));
	}

	/// <summary>
	/// The count is ignored, and only the pointer is passed to delete.
	/// </summary>
	internal unsafe static void DeallocatePoints(NativeStructA* a, gdi.Point_t* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Requests _Count points from AllocateArray. PointVectorBuy checks _Count against
	/// PointVectorMaxSize before calling this.
	/// </summary>
	internal unsafe static gdi.Point_t* AllocatePoints(NativeStructA* a, uint _Count)
	{
		gdi.Point_t* result = AllocateArray<gdi.Point_t>(_Count, null);
		return result;
	}

	/// <summary>
	/// The container's begin is read at +12 and its end at +16. With begin 1000 and end 1040, 1040
	/// is accepted, while 1048 and 992 are rejected.
	/// </summary>
	internal unsafe static GdiPointConstIterator* InitCheckedPointIterator(GdiPointConstIterator* a, gdi.Point_t* _Ptr, _Container_base_aux* _Pvector)
	{
		InitIteratorBaseA((PointVectorRanitBase*)a);
		// The iterator position may lie anywhere from begin to end inclusive, so end is a valid
		// position. It must belong to a non-null vector.
		if (_Pvector == null || (uint)(*(int*)((IntPtr)((void*)_Pvector) + 12)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((IntPtr)((void*)_Pvector) + 16))))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((_Iterator_base_aux*)a, _Pvector);
		*(gdi.Point_t**)((IntPtr)((void*)a) + 4) = _Ptr;
		return a;
	}

	/// <summary>
	/// For example, a at 1040 and _Right at 1000 give 40 &gt;&gt; 3 = 5, and the reverse order
	/// gives -5.
	/// </summary>
	internal unsafe static int PointIteratorDifference(GdiPointConstIterator* a, GdiPointConstIterator* _Right)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		// The byte difference is divided by 8, so the result counts points. It is negative when
		// the left iterator is earlier.
		int result = *(int*)((IntPtr)((void*)a) + 4) - *(int*)((IntPtr)((void*)_Right) + 4) >> 3;
		return result;
	}

	/// <summary>
	/// Clearing goes through ClearNearestDequeStorage on the same memory seen as the deque.
	/// </summary>
	internal unsafe static void ClearNearestDeque(NearestResultQueue* a)
	{
		ClearNearestDequeStorage((NearestResultDeque*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NearestDequeBaseEmpty(NearestResultDeque* a)
	{
		int num;
		// The deque counts as empty only when the element count at +28 is zero.
		if (*(int*)((IntPtr)((void*)a) + 28) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal unsafe static PointVectorRanitBase* InitIteratorBaseA(PointVectorRanitBase* a)
	{
		InitIteratorBaseB((PointVectorIteratorBase*)a);
		return a;
	}

	internal unsafe static PointVectorIteratorBase* InitIteratorBaseB(PointVectorIteratorBase* a)
	{
		InitIteratorBaseAux((_Iterator_base_aux*)a);
		return a;
	}

	internal unsafe static uint AllocatorMaxSize(NativeStructA* a)
	{
		// 536870911 is 2^29 - 1. Times 8 bytes per point that is 4294967288, the largest byte
		// count that fits in 32 bits.
		uint num = 536870911u;
		uint result;
		if (0u < num)
		{
			result = num;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Hands off to CheckedPointIteratorAdvance, which applies the bounds checks.
	/// </summary>
	internal unsafe static PointVectorIterator* PointIteratorAdvance(PointVectorIterator* a, int _Off)
	{
		CheckedPointIteratorAdvance((GdiPointConstIterator*)a, _Off);
		PointVectorIterator* result = a;
		return result;
	}

	/// <summary>
	/// The begin offset is the first index at +24, so on an empty deque begin equals the end
	/// position, first plus count.
	/// </summary>
	internal unsafe static NearestResultDequeIterator* NearestDequeBegin(NearestResultDeque* a, NearestResultDequeIterator* b)
	{
		InitNearestDequeIterator(b, (uint)(*(int*)((IntPtr)((void*)a) + 24)), (_Container_base_aux*)a);
		NearestResultDequeIterator* result = b;
		return result;
	}

	internal unsafe static NativeStructB* InitNearestAllocator(NativeStructB* a)
	{
		return a;
	}

	[SpecialName]
	internal unsafe static NativeStructB* InitNearestAllocator(NativeStructB* a, NativeStructB* b)
	{
		return a;
	}

	/// <summary>
	/// The count is ignored, and only the pointer is passed to delete.
	/// </summary>
	internal unsafe static void DeallocateNearestResults(NativeStructB* a, map.NearestResultIntf_t** _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// The count is ignored, and only the map pointer is passed to delete.
	/// </summary>
	internal unsafe static void DeallocateNearestResultMap(NearestResultDequeMapAllocator* a, map.NearestResultIntf_t*** _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static void DestroyNearestResultMapEntry(NearestResultDequeMapAllocator* a, map.NearestResultIntf_t*** _Ptr)
	{
		DestroyNearestResultMapValue(_Ptr);
	}

	internal unsafe static map.NearestResultIntf_t** DereferenceNearestIterator(NearestResultDequeIterator* a)
	{
		map.NearestResultIntf_t** result = DereferenceNearestDequeIterator((NearestResultDequeConstIterator*)a);
		return result;
	}

	/// <summary>
	/// With begin 1000, end 1040 and the iterator at 1032, an offset of 1 gives 1040 and is
	/// accepted, 2 gives 1048 and is rejected, and -5 gives 992 and is rejected.
	/// </summary>
	internal unsafe static GdiPointConstIterator* CheckedPointIteratorAdvance(GdiPointConstIterator* a, int _Off)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		// The offset is scaled by 8 bytes. The target may equal end but must not pass end or fall
		// before begin.
		if ((uint)(*(int*)((IntPtr)((void*)a) + 4) + _Off * 8) > (uint)(*(int*)((IntPtr)((void*)GetIteratorContainer((_Iterator_base_aux*)a)) + 16)) || (uint)(*(int*)((IntPtr)((void*)a) + 4) + _Off * 8) < (uint)(*(int*)((IntPtr)((void*)GetIteratorContainer((_Iterator_base_aux*)a)) + 12)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((IntPtr)((void*)a) + 4) = *(int*)((IntPtr)((void*)a) + 4) + _Off * 8;
		GdiPointConstIterator* result = a;
		return result;
	}

	internal unsafe static void DestroyNearestResultEntry(NativeStructB* a, map.NearestResultIntf_t** _Ptr)
	{
		DestroyNearestResultValue(_Ptr);
	}

	/// <summary>
	/// Hands off to InitCheckedNearestIterator, which checks the offset.
	/// </summary>
	internal unsafe static NearestResultDequeIterator* InitNearestDequeIterator(NearestResultDequeIterator* a, uint _Off, _Container_base_aux* _Pdeque)
	{
		InitCheckedNearestIterator((NearestResultDequeConstIterator*)a, _Off, _Pdeque);
		return a;
	}

	/// <summary>
	/// For example, with first 3 and count 4, offsets 3 through 7 are accepted, and 2 or 8 is
	/// rejected.
	/// </summary>
	internal unsafe static NearestResultDequeConstIterator* InitCheckedNearestIterator(NearestResultDequeConstIterator* a, uint _Off, _Container_base_aux* _Pdeque)
	{
		InitNearestIteratorBaseA((NearestResultDequeRanitBase*)(void*)a);
		// A deque iterator offset must lie within [first, first + count], with first at +24 and
		// count at +28. The one-past-last offset is allowed.
		if (_Pdeque == null || (uint)(*(int*)((IntPtr)((void*)_Pdeque) + 24)) > _Off || _Off > (uint)(*(int*)((IntPtr)((void*)_Pdeque) + 24) + *(int*)((IntPtr)((void*)_Pdeque) + 28)))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((_Iterator_base_aux*)a, _Pdeque);
		*(int*)((IntPtr)((void*)a) + 4) = (int)_Off;
		return a;
	}

	internal unsafe static NearestResultDequeRanitBase* InitNearestIteratorBaseA(NearestResultDequeRanitBase* a)
	{
		InitNearestIteratorBaseB((NearestResultDequeIteratorBase*)a);
		return a;
	}

	internal unsafe static NearestResultDequeIteratorBase* InitNearestIteratorBaseB(NearestResultDequeIteratorBase* a)
	{
		InitIteratorBaseAux((_Iterator_base_aux*)a);
		return a;
	}

	/// <summary>
	/// Hands the range to UninitializedMoveGdiPoints with the allocator at +8 and returns the end
	/// of the written range that it gives back.
	/// </summary>
	internal unsafe static gdi.Point_t* PointVectorMove(GdiPointVector* a, gdi.Point_t* _First, gdi.Point_t* _Last, gdi.Point_t* _Ptr)
	{
		gdi.Point_t* result = UninitializedMoveGdiPoints(_First, _Last, _Ptr, (NativeStructA*)(void*)((IntPtr)((void*)a) + 8));
		return result;
	}

	internal unsafe static AllocatorHolder* InitAllocatorHolderFromPoints(AllocatorHolder* a, NativeStructA* b)
	{
		return a;
	}

	/// <summary>
	/// Does nothing. Map entries are plain pointers and are given no teardown here.
	/// </summary>
	internal unsafe static void DestroyNearestResultMapValue(map.NearestResultIntf_t*** _Ptr)
	{
	}

	internal unsafe static NearestResultDequeMapAllocator* InitNearestMapAllocator(NearestResultDequeMapAllocator* a, NativeStructB* b)
	{
		return a;
	}

	/// <summary>
	/// Does nothing. Deque entries are plain pointers and are given no teardown here.
	/// </summary>
	internal unsafe static void DestroyNearestResultValue(map.NearestResultIntf_t** _Ptr)
	{
	}

	internal unsafe static AllocatorHolder* InitAllocatorHolderFromNearest(AllocatorHolder* a, NativeStructB* b)
	{
		return a;
	}

	/// <summary>
	/// Returns a default tag value that carries no data.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag GetPointerCategory(gdi.Point_t** a, gdi.Point_t** b)
	{
		_Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Calls DestroyPointAt for each point, and that call reaches DestroyPointValue, whose body is
	/// empty.
	/// </summary>
	internal unsafe static void DestroyPointRange(gdi.Point_t* _First, gdi.Point_t* _Last, NativeStructA* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while (_First != _Last)
		{
			DestroyPointAt(_Al, _First);
			// Steps by 8 bytes per point and stops when _First reaches _Last, so an empty range
			// does nothing.
			_First = (gdi.Point_t*)((IntPtr)((void*)_First) + 8);
		}
	}

	/// <summary>
	/// Passes a default tag to the overload below, which returns *_It.
	/// </summary>
	internal unsafe static gdi.Point_t* GetUncheckedPointer(gdi.Point_t** _It)
	{
		gdi.Point_t* result = GetUncheckedPointer(_It, default(_Unchanged_checked_iterator_base_type_tag));
		return result;
	}

	internal unsafe static random_access_iterator_tag* GetRandomAccessTag(random_access_iterator_tag* a, gdi.Point_t** b, gdi.Point_t** c)
	{
		random_access_iterator_tag* result = a;
		return result;
	}

	internal unsafe static _Undefined_move_tag GetMoveCategory(gdi.Point_t** a)
	{
		_Undefined_move_tag result = default(_Undefined_move_tag);
		return result;
	}

	/// <summary>
	/// The allocator argument is not used. The point is copy-built at _Ptr from _Val.
	/// </summary>
	internal unsafe static void ConstructPointAt(NativeStructA* a, gdi.Point_t* _Ptr, gdi.Point_t* _Val)
	{
		CopyConstructGdiPoint(_Ptr, _Val);
	}

	internal unsafe static void DestroyPointAt(NativeStructA* a, gdi.Point_t* _Ptr)
	{
		DestroyPointValue(_Ptr);
	}

	/// <summary>
	/// The move is carried out as a copy through UninitializedCopyGdiPoints, and this returns
	/// whatever that copy returns.
	/// </summary>
	internal unsafe static gdi.Point_t* UninitializedMovePoints(gdi.Point_t* _First, gdi.Point_t* _Last, gdi.Point_t* _Dest, NativeStructA* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		gdi.Point_t* result = UninitializedCopyGdiPoints(_First, _Last, _Dest, _Al);
		return result;
	}

	internal unsafe static gdi.Point_t* GetUncheckedPointer(gdi.Point_t** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		gdi.Point_t* result = *_It;
		return result;
	}

	internal unsafe static void DestroyPointValue(gdi.Point_t* _Ptr)
	{
	}

	/// <summary>
	/// The fields are written as x, y, width and height at offsets 0, 4, 8 and 12.
	/// </summary>
	internal unsafe static Gdiplus.RectF* InitRectF(Gdiplus.RectF* a, float x, float y, float width, float height)
	{
		*(float*)a = x;
		*(float*)((IntPtr)((void*)a) + 4) = y;
		*(float*)((IntPtr)((void*)a) + 8) = width;
		*(float*)((IntPtr)((void*)a) + 12) = height;
		return a;
	}

	/// <summary>
	/// Writes through the RectF layout, so a gdi rect has the same four-float form.
	/// </summary>
	internal unsafe static gdi.Rect_t* InitRect(gdi.Rect_t* a, float aX, float aY, float aWidth, float aHeight)
	{
		InitRectF((Gdiplus.RectF*)a, aX, aY, aWidth, aHeight);
		return a;
	}

	internal unsafe static float* MaxFloat(float* _Left, float* _Right)
	{
		float* result;
		// When the values are equal, or either is NaN, the left pointer is returned.
		if ((double)(*_Left) < (double)(*_Right))
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	internal unsafe static gdi.Point_t* InitPoint(gdi.Point_t* a, int aX, int aY)
	{
		// The integer coordinates are converted to float.
		InitPointF((Gdiplus.PointF*)a, aX, aY);
		return a;
	}

	/// <summary>
	/// Hands off to DereferenceCheckedPositionIterator on the same memory.
	/// </summary>
	internal unsafe static geo.Position_t* PositionIteratorDeref(dr* a)
	{
		geo.Position_t* result = DereferenceCheckedPositionIterator((VectorIterator3*)a);
		return result;
	}

	internal unsafe static dr* PositionIteratorAddAssign(dr* a, int _Off)
	{
		AdvanceCheckedPositionIterator((VectorIterator3*)a, _Off);
		dr* result = a;
		return result;
	}

	internal unsafe static dr* PositionIteratorSubtractAssign(dr* a, int _Off)
	{
		// Subtraction is done by adding the negated offset.
		dr* result = PositionIteratorAddAssign(a, -_Off);
		return result;
	}

	internal unsafe static dr* InitPositionIterator(dr* a, geo.Position_t* _Ptr, _Container_base_aux* _Pvector)
	{
		InitCheckedPositionIterator((VectorIterator3*)a, _Ptr, _Pvector);
		return a;
	}

	/// <summary>
	/// The end pointer is read at +16, the same offset the point vector uses.
	/// </summary>
	internal unsafe static dr* PositionVectorEnd(PositionVector* a, dr* b)
	{
		InitPositionIterator(b, *(geo.Position_t**)((IntPtr)((void*)a) + 16), (_Container_base_aux*)a);
		dr* result = b;
		return result;
	}

	/// <summary>
	/// The position vector sits at +4 of the polyline.
	/// </summary>
	internal unsafe static geo.Position_t* GetPolylinePositionData(geo.Polyline_t* a)
	{
		geo.Position_t* result = GetPositionData((PositionVector*)(void*)((IntPtr)((void*)a) + 4));
		return result;
	}

	/// <summary>
	/// Writes the whole colour value as one int, so any earlier contents of a are replaced.
	/// </summary>
	internal unsafe static Gdiplus.Color* InitBlackColor(Gdiplus.Color* a)
	{
		*(int*)a = -16777216;
		return a;
	}

	[SpecialName]
	internal unsafe static gdi.Color_t* CopyColor(gdi.Color_t* a, gdi.Color_t* aColor)
	{
		// Starts from 0xFF000000, opaque black, and then overwrites the whole 32-bit ARGB value
		// with the source colour.
		InitBlackColor((Gdiplus.Color*)a);
		*(int*)a = *(int*)aColor;
		return a;
	}

	/// <summary>
	/// Widens both arguments to double, calls the double atan2, which is Math.Atan2, and narrows
	/// the result back to float.
	/// </summary>
	internal static float atan2f(float _Y, float _X)
	{
		return (float)(atan2((double)_Y, (double)_X));
	}

	/// <summary>
	/// Float arguments bind here rather than to the double overload at the top of the class, and
	/// this is how GetAngleDegrees reaches atan2f.
	/// </summary>
	internal static float atan2(float _Y, float _X)
	{
		return atan2f(_Y, _X);
	}
}
