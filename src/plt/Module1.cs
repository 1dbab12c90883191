// operator delete and the invalid-parameter report are the ones of the global Module1 (Module1.Memory.cs).
using static global::Module1;

namespace plt
{
static unsafe internal partial class Module1
{
// The C runtime's sqrt and abs, from System.Math. abs takes the float differences that its
// callers pass and, like the int import they went through, truncates them toward zero.
public static double sqrt(double p0) => System.Math.Sqrt(p0);

/// <summary>
/// The cast truncates before the absolute value is taken, so abs(-2.7f) gives (int)-2.7 = -2 and
/// then 2, and abs(3.9f) gives 3.
/// </summary>
public static int abs(float p0) => System.Math.Abs((int)p0);
}
static unsafe internal partial class Module1
{
/// <summary>
/// Returns the address of the vector embedded at byte offset 276 inside the profile plot object
/// rather than a copy, so writes through the result change the plot object itself.
/// </summary>
internal static unsafe NativeStd.YSeriesVector* GetYSeriesVector(bc.ProfilePlotBase_t* a)
{
var b = (NativeStd.YSeriesVector*)((byte*)a + 276);
return b;
}
/// <summary>
/// The int at byte offset 132 is a state slot shared with IsStateActive, ResetState, SetStateActive
/// and SetStateFinished, which write 0, 1 and 2 into it. This test is true only for 0.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsStateInitial(plt.PlotObject* a)
{
var b = *(int*)((byte*)a + 132) is 0;
return b;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsStateActive(plt.PlotObject* a)
{
var b = *(int*)((byte*)a + 132) is 1;
return b;
}
/// <summary>
/// Puts the state slot back to 0, the value IsStateInitial tests for.
/// </summary>
internal static unsafe void ResetState(plt.PlotObject* a)
{
*(int*)((byte*)a + 132) = 0;
}
/// <summary>
/// Frees and zeroes the handle slot at byte offset 32, the same slot ReleaseAllBuffers frees first.
/// </summary>
internal static unsafe void ReleaseSeriesBuffer(plt.PlotObject* a)
{
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 32));
}
/// <summary>
/// Frees and zeroes the handle slot at byte offset 36.
/// </summary>
internal static unsafe void ReleaseLabelBuffer(plt.PlotObject* a)
{
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 36));
}
/// <summary>
/// Frees the two handle slots at offsets 152 and 156. ReleaseAllBuffers does not touch these two,
/// so they need this call separately.
/// </summary>
internal static unsafe void ReleaseSecondaryBuffers(plt.PlotObject* a)
{
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 152));
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 156));
}
/// <summary>
/// The flag is one byte at offset 164. GetUpdateFlag reads that same byte and treats any nonzero
/// value as true.
/// </summary>
internal static unsafe void SetUpdateFlag(plt.PlotObject* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aValue)
{
*(bool*)((byte*)a + 164) = aValue;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool GetUpdateFlag(plt.PlotObject* a)
{
var b = *(byte*)((byte*)a + 164) is not 0;
return b;
}
/// <summary>
/// Assignment-style helper: CopyNativeHandle does the work, including skipping self-assignment, and
/// the destination is returned so calls can be chained.
/// </summary>
internal static unsafe Globals.DaqHandle* AssignNativeHandle(Globals.DaqHandle* a, Globals.DaqHandle* rhs)
{
CopyNativeHandle(a, rhs);
var b = a;
return b;
}
/// <summary>
/// Hands the element to AssignOwnedElement for the destination handle and returns the destination
/// for chaining.
/// </summary>
internal static unsafe Globals.DaqHandle* AssignHandleSource(Globals.DaqHandle* a, NativeStd.CqdElement* rhs)
{
AssignOwnedElement(a, rhs);
var b = a;
return b;
}
/// <summary>
/// The handle's first int holds the address of its owned block. It is deleted and then set to 0, so
/// the handle stops referring to freed memory and later calls see an empty slot.
/// </summary>
internal static unsafe void ReleaseNativeHandle(Globals.DaqHandle* a)
{
delete((void*)*(int*)a);
*(int*)a = 0;
}
internal static unsafe void SetStateActive(plt.PlotObject* a)
{
*(int*)((byte*)a + 132) = 1;
}
internal static unsafe void SetStateFinished(plt.PlotObject* a)
{
*(int*)((byte*)a + 132) = 2;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool HitTestPoint(plt.PlotObject* a, gdi.Point_t* aPoint)
{
// The int at offset 28 goes to IsPointInRegion, and the point is reinterpreted as a Gdiplus
// PointF, two floats at offsets 0 and 4. A nonzero int result counts as a hit.
var b = IsPointInRegion(*(int*)((byte*)a + 28), (Gdiplus.PointF*)(aPoint)) is not 0;
return b;
}
/// <summary>
/// Frees the handle slots at offsets 32, 36, 172 and 176 in that order, then moves the state slot
/// to 2 (finished).
/// </summary>
internal static unsafe void ReleaseAllBuffers(plt.PlotObject* a)
{
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 32));
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 36));
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 172));
ReleaseNativeHandle((Globals.DaqHandle*)((byte*)a + 176));
SetStateFinished(a);
}
/// <summary>
/// When both pointers are the same address nothing happens. Otherwise, a source with a marker
/// passes its stored element pointer to AssignOwnedElement. A source without one makes the
/// destination release its own block, so it ends up empty.
/// </summary>
internal static unsafe void CopyNativeHandle(Globals.DaqHandle* a, Globals.DaqHandle* rhs)
{
if ((nint)(a) != (nint)(rhs))
{
if (HasMarker(rhs))
AssignOwnedElement(a, (NativeStd.CqdElement*)*(int*)(rhs));
else
ReleaseNativeHandle(a);
}
}
/// <summary>
/// Compares the pointed-to ints and returns the pointer to the larger one. On a tie the left
/// pointer is returned: with *_Left = 3 and *_Right = 3 the result is _Left.
/// </summary>
internal static unsafe int* MaxPointer(int* _Left, int* _Right)
{
var a = *_Left < *_Right ? _Right : _Left;
return a;
}
/// <summary>
/// The color is read as one packed int with blue in bits 0-7, green in bits 8-15 and red in bits
/// 16-23. For 0x00A0B0C0 this gives blue 0xC0, green 0xB0 and red 0xA0.
/// </summary>
internal static unsafe byte ExtractBlue(Gdiplus.Color* a)
{
var b = (byte)(*(int*)a);
return b;
}
internal static unsafe byte GetBlue(Gdiplus.Color* a)
{
var b = ExtractBlue(a);
return b;
}
internal static unsafe byte ExtractGreen(Gdiplus.Color* a)
{
// The shift is done on uint, so the sign bit does not spread in, and the byte cast keeps only bits
// 8-15.
var b = (byte)(int)((uint)(*(int*)a) >> 8);
return b;
}
internal static unsafe byte GetGreen(Gdiplus.Color* a)
{
var b = ExtractGreen(a);
return b;
}
internal static unsafe byte ExtractRed(Gdiplus.Color* a)
{
var b = (byte)(int)((uint)(*(int*)a) >> 16);
return b;
}
internal static unsafe byte GetRed(Gdiplus.Color* a)
{
var b = ExtractRed(a);
return b;
}
/// <summary>
/// C# evaluates all the arguments before InitGdiplusColor runs, so the red, green and blue are read
/// from aColor first. That makes it safe for a and aColor to be the same color.
/// </summary>
internal static unsafe gdi.Color_t* SetColorWithAlpha(gdi.Color_t* a, gdi.Color_t* aColor, byte aAlpha)
{
InitGdiplusColor((Gdiplus.Color*)a, aAlpha, GetRed((Gdiplus.Color*)(aColor)), GetGreen((Gdiplus.Color*)(aColor)), GetBlue((Gdiplus.Color*)(aColor)));
return a;
}
/// <summary>
/// X is the float at offset 0 and y is the float at offset 4. Each difference passes through the
/// int-truncating abs before it is squared. Points (0,0) and (3.9,4.9) give dx 3 and dy 4, so the
/// result is 5 rather than about 6.26.
/// </summary>
internal static unsafe double ComputePointDistance2(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
{
double dx = abs((float)((*(float*)(aPointA)) - (*(float*)(aPointB))));
double dy = abs((float)((*(float*)((byte*)aPointA + 4)) - (*(float*)((byte*)aPointB + 4))));
return sqrt(dx * dx + dy * dy);
}
/// <summary>
/// Recomputed only when called. After mre or mrh changes, this must be called again for mrf to
/// match. With mre 10 and mrh 4, mrf is 10 / 8 = 1.25, and an mrh of 0 gives a double infinity or
/// NaN.
/// </summary>
internal static void UpdateHalfRatio()
{
mrf = mre / (2d * mrh);
}
/// <summary>
/// Like UpdateHalfRatio, this depends on mrh and is not refreshed automatically. With mrh 4, mri is
/// 45.
/// </summary>
internal static void UpdateDegreesScale()
{
mri = 180d / mrh;
}
/// <summary>
/// Same truncating distance as ComputePointDistance2, so fractional parts of each axis difference
/// are lost.
/// </summary>
internal static unsafe double MeasurePointDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
{
double dx = abs((float)((*(float*)(aPointA)) - (*(float*)(aPointB))));
double dy = abs((float)((*(float*)((byte*)aPointA + 4)) - (*(float*)((byte*)aPointB + 4))));
return sqrt(dx * dx + dy * dy);
}
/// <summary>
/// Same pattern as UpdateHalfRatio for mtk and mtn: with mtk 6 and mtn 3, mtl is 1.
/// </summary>
internal static void UpdateAltHalfRatio()
{
mtl = mtk / (2d * mtn);
}
/// <summary>
/// mto is 180 divided by mtn and must be recomputed after mtn changes.
/// </summary>
internal static void UpdateAltDegreesScale()
{
mto = 180d / mtn;
}
/// <summary>
/// Identical computation to ComputePointDistance2 and MeasurePointDistance.
/// </summary>
internal static unsafe double CalculatePointDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
{
double dx = abs((float)((*(float*)(aPointA)) - (*(float*)(aPointB))));
double dy = abs((float)((*(float*)((byte*)aPointA + 4)) - (*(float*)((byte*)aPointB + 4))));
return sqrt(dx * dx + dy * dy);
}
internal static bc.ProfileController_t GetController()
{
// Every call returns the same shared Instance, with no separate copy per caller.
bc.ProfileController_t a = bc.ProfileController_t.Instance;
return a;
}
/// <summary>
/// Empty here means size zero, meaning the first and last pointers are equal. A vector that still
/// holds reserved capacity can be empty.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsPointerVectorEmpty(NativeStd.PointerVector3* a)
{
var b = GetPointerVectorSize(a) is 0;
return b;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsPointerListEmpty(NativeStd.PointerList* a)
{
var b = GetPointerListSize(a) is 0;
return b;
}
/// <summary>
/// Reinterprets the ddg object as a PointerVector3, so it must share that layout. FreePointerVector
/// then destroys the elements, releases the buffer and zeroes the pointers.
/// </summary>
internal static unsafe void ClearPointerVector(NativeStd.ddg* a)
{
FreePointerVector((NativeStd.PointerVector3*)(a));
}
internal static unsafe void ClearPointerList(NativeStd.ddk* a)
{
FreePointerList((NativeStd.PointerList*)(a));
}
/// <summary>
/// Layout used by all the vector helpers: first at offset 12, last at 16, end of storage at 20,
/// with 8-byte elements. This returns capacity. With first 0x1000 and end 0x1040 it gives 64
/// &gt;&gt; 3 = 8, and it gives 0 when no buffer is held.
/// </summary>
internal static unsafe uint GetPointerVectorCount(NativeStd.PointerVector3* a)
{
var b = *(int*)((byte*)a + 12) is 0 ? (uint)0 : ((uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 3);
return b;
}
internal static unsafe NativeStd.PointerVector3Iterator* GetPointerVectorEnd(NativeStd.PointerVector3* a, NativeStd.PointerVector3Iterator* b)
{
// The end iterator starts at the last pointer (offset 16), one past the final element.
InitPointerIterator(b, (NativeStd.LinkedSet.const_iterator*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)(a));
var c = b;
return c;
}
internal static unsafe uint GetPointerVectorSize(NativeStd.PointerVector3* a)
{
// Size is (last - first) >> 3. With first 0x1000 and last 0x1018 there are 24 bytes, so the size
// is 3.
var b = (uint)((uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) >> 3);
return b;
}
/// <summary>
/// All three pointers are zeroed first, so any earlier buffer must already have been freed with
/// FreePointerVector. A capacity of 0 returns false and leaves the vector empty. Otherwise last
/// equals first (size 0) and end is first + capacity * 8.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool ReservePointerVector(NativeStd.PointerVector3* a, uint _Capacity)
{
*(int*)((byte*)a + 12) = *(int*)((byte*)a + 16) = *(int*)((byte*)a + 20) = 0;
bool b;
if (_Capacity is 0)
b = false;
else
{
// Requests above the allocator maximum raise the length error instead of allocating.
if (GetPointerVectorMaxSize(a) < _Capacity)
ThrowLengthError();
else
{
*(int*)((byte*)a + 12) = (int)AllocatePointerBuffer((NativeStd.PointerAllocator*)((byte*)a + 8), _Capacity);
*(int*)((byte*)a + 16) = *(int*)((byte*)a + 12);
*(int*)((byte*)a + 20) = *(int*)((byte*)a + 12) + (int)_Capacity * 8;
}
b = true;
}
return b;
}
internal static unsafe void FreePointerVector(NativeStd.PointerVector3* a)
{
// Only runs when a buffer exists. It destroys the elements in [first, last) and then deallocates.
// Zeroing afterwards makes a second call a no-op, because it finds first at 0.
if (*(int*)((byte*)a + 12) is not 0)
{
DestroyPointerVectorRange(a, (NativeStd.LinkedSet.const_iterator*)*(int*)((byte*)a + 12), (NativeStd.LinkedSet.const_iterator*)*(int*)((byte*)a + 16));
DeallocatePointerBuffer((NativeStd.PointerAllocator*)((byte*)a + 8), (NativeStd.LinkedSet.const_iterator*)*(int*)((byte*)a + 12), (uint)((uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 3));
}
*(int*)((byte*)a + 12) = *(int*)((byte*)a + 16) = *(int*)((byte*)a + 20) = 0;
}
internal static unsafe NativeStd.LinkedSet.const_iterator* FillPointerRange(NativeStd.PointerVector3* a, NativeStd.LinkedSet.const_iterator* _Ptr, uint _Count, NativeStd.LinkedSet.const_iterator* _Val)
{
// Writes _Count copies of the 8-byte _Val starting at _Ptr. The returned pointer is just past the
// filled range: for _Count 3 that is _Ptr + 24.
FillPlainElements(_Ptr, _Count, _Val, 8u);
var b = (NativeStd.LinkedSet.const_iterator*)((byte*)_Ptr + (int)(_Count * 8));
return b;
}
/// <summary>
/// Identity accessor: the allocator is the object passed in, with no state of its own read here.
/// </summary>
internal static unsafe NativeStd.PointerAllocator* GetPointerAllocator(NativeStd.PointerAllocator* a)
{
return a;
}
/// <summary>
/// The second allocator is ignored and the first is returned unchanged.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe NativeStd.PointerAllocator* GetPointerAllocator(NativeStd.PointerAllocator* a, NativeStd.PointerAllocator* other)
{
return a;
}
/// <summary>
/// The list uses the vector layout: first at 12, last at 16, end at 20, with 8-byte elements. This
/// returns capacity, or 0 when there is no buffer.
/// </summary>
internal static unsafe uint GetPointerListCount(NativeStd.PointerList* a)
{
var b = *(int*)((byte*)a + 12) is 0 ? (uint)0 : ((uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 3);
return b;
}
internal static unsafe NativeStd.ddn* GetPointerListEnd(NativeStd.PointerList* a, NativeStd.ddn* b)
{
// The end iterator is built from the last pointer at offset 16.
InitPointerListIterator(b, (NativeStd.RouteList.const_iterator*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)(a));
var c = b;
return c;
}
internal static unsafe uint GetPointerListSize(NativeStd.PointerList* a)
{
var b = (uint)((uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) >> 3);
return b;
}
/// <summary>
/// Same rules as ReservePointerVector: the pointers are zeroed first, 0 returns false, and
/// otherwise an empty buffer with room for _Capacity 8-byte elements is set up.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool ReservePointerList(NativeStd.PointerList* a, uint _Capacity)
{
*(int*)((byte*)a + 12) = *(int*)((byte*)a + 16) = *(int*)((byte*)a + 20) = 0;
bool b;
if (_Capacity is 0)
b = false;
else
{
if (GetPointerListMaxSize(a) < _Capacity)
ThrowLengthError();
else
{
*(int*)((byte*)a + 12) = (int)AllocatePointerListBuffer((NativeStd.PointerListAllocator*)((byte*)a + 8), _Capacity);
*(int*)((byte*)a + 16) = *(int*)((byte*)a + 12);
*(int*)((byte*)a + 20) = *(int*)((byte*)a + 12) + (int)_Capacity * 8;
}
b = true;
}
return b;
}
internal static unsafe void FreePointerList(NativeStd.PointerList* a)
{
// Destroys [first, last) and then releases the block. The pointers are zeroed in every case, so
// repeat calls do nothing.
if (*(int*)((byte*)a + 12) is not 0)
{
DestroyPointerListRange(a, (NativeStd.RouteList.const_iterator*)*(int*)((byte*)a + 12), (NativeStd.RouteList.const_iterator*)*(int*)((byte*)a + 16));
DeallocatePointerListBuffer((NativeStd.PointerListAllocator*)((byte*)a + 8), (NativeStd.RouteList.const_iterator*)*(int*)((byte*)a + 12), (uint)((uint)(*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 3));
}
*(int*)((byte*)a + 12) = *(int*)((byte*)a + 16) = *(int*)((byte*)a + 20) = 0;
}
internal static unsafe NativeStd.RouteList.const_iterator* FillPointerListRange(NativeStd.PointerList* a, NativeStd.RouteList.const_iterator* _Ptr, uint _Count, NativeStd.RouteList.const_iterator* _Val)
{
// Fills _Count 8-byte slots with _Val and returns _Ptr + _Count * 8.
FillPlainElements(_Ptr, _Count, _Val, 8u);
var b = (NativeStd.RouteList.const_iterator*)((byte*)_Ptr + (int)(_Count * 8));
return b;
}
internal static unsafe NativeStd.PointerListAllocator* GetPointerListAllocator(NativeStd.PointerListAllocator* a)
{
return a;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe NativeStd.PointerListAllocator* GetPointerListAllocator(NativeStd.PointerListAllocator* a, NativeStd.PointerListAllocator* other)
{
return a;
}
internal static unsafe NativeStd.PointerVector3Iterator* GetPointerVectorBegin(NativeStd.PointerVector3* a, NativeStd.PointerVector3Iterator* b)
{
// The begin iterator is built from the first pointer at offset 12. For an empty vector it equals
// the end iterator.
InitPointerIterator(b, (NativeStd.LinkedSet.const_iterator*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)(a));
var c = b;
return c;
}
internal static unsafe uint GetPointerVectorMaxSize(NativeStd.PointerVector3* a)
{
// The maximum comes from the allocator at offset 8, which is 536870911 elements.
var b = GetPointerMaxCount((NativeStd.PointerAllocator*)((byte*)a + 8));
return b;
}
internal static unsafe void DestroyPointerVectorRange(NativeStd.PointerVector3* a, NativeStd.LinkedSet.const_iterator* _First, NativeStd.LinkedSet.const_iterator* _Last)
{
// The named helper does not construct anything here. For each 8-byte slot in [_First, _Last) it
// calls DestroyPointerElement, and that call does nothing to the pointed-to objects.
ConstructPointerRange(_First, _Last, (NativeStd.PointerAllocator*)((byte*)a + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
}
internal static unsafe void DeallocatePointerBuffer(NativeStd.PointerAllocator* a, NativeStd.LinkedSet.const_iterator* _Ptr, uint count)
{
// The count and allocator go unused: the whole block is deleted at once through the global
// operator delete.
delete(_Ptr);
}
internal static unsafe NativeStd.LinkedSet.const_iterator* AllocatePointerBuffer(NativeStd.PointerAllocator* a, uint _Count)
{
// Requests _Count elements of 8 bytes each. ReservePointerVector has already checked _Count
// against the maximum.
var b = (NativeStd.LinkedSet.const_iterator*)AllocateElements(_Count, 8u);
return b;
}
internal static unsafe NativeStd.ddn* GetPointerListBegin(NativeStd.PointerList* a, NativeStd.ddn* b)
{
InitPointerListIterator(b, (NativeStd.RouteList.const_iterator*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)(a));
var c = b;
return c;
}
internal static unsafe uint GetPointerListMaxSize(NativeStd.PointerList* a)
{
var b = GetPointerListMaxCount((NativeStd.PointerListAllocator*)((byte*)a + 8));
return b;
}
internal static unsafe void DestroyPointerListRange(NativeStd.PointerList* a, NativeStd.RouteList.const_iterator* _First, NativeStd.RouteList.const_iterator* _Last)
{
ConstructPointerListRange(_First, _Last, (NativeStd.PointerListAllocator*)((byte*)a + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
}
internal static unsafe void DeallocatePointerListBuffer(NativeStd.PointerListAllocator* a, NativeStd.RouteList.const_iterator* _Ptr, uint count)
{
delete(_Ptr);
}
internal static unsafe NativeStd.RouteList.const_iterator* AllocatePointerListBuffer(NativeStd.PointerListAllocator* a, uint _Count)
{
var b = (NativeStd.RouteList.const_iterator*)AllocateElements(_Count, 8u);
return b;
}
internal static unsafe NativeStd.PointerVector3Iterator* InitPointerIterator(NativeStd.PointerVector3Iterator* a, NativeStd.LinkedSet.const_iterator* _Ptr, NativeStd._Container_base_aux* _Pvector)
{
SetPointerIteratorState((NativeStd.PointerIterator*)(a), (NativeStd.LinkedSet.const_iterator*)(_Ptr), _Pvector);
return a;
}
/// <summary>
/// An iterator with no container, or two iterators on different containers, goes to the
/// invalid-parameter report. The pointers at offset 4 are subtracted as ints and shifted
/// arithmetically, so the sign is kept: a at first + 8 minus _Right at first + 24 gives -16
/// &gt;&gt; 3 = -2.
/// </summary>
internal static unsafe int ComputeIteratorDifference(NativeStd.PointerIterator* a, NativeStd.PointerIterator* _Right)
{
if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(a)) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)(a), (NativeStd._Iterator_base_aux*)(_Right)))
_invalid_parameter_noinfo();
var b = (int)(uint)((int)(*(int*)((byte*)a + 4) - *(int*)((byte*)_Right + 4)) >> 3);
return b;
}
internal static unsafe NativeStd.ddn* InitPointerListIterator(NativeStd.ddn* a, NativeStd.RouteList.const_iterator* _Ptr, NativeStd._Container_base_aux* _Pvector)
{
SetPointerListIteratorState((NativeStd.PointerListIterator*)(a), (NativeStd.RouteList.const_iterator*)(_Ptr), _Pvector);
return a;
}
/// <summary>
/// Same check and signed element difference as ComputeIteratorDifference.
/// </summary>
internal static unsafe int ComputeListIteratorDifference(NativeStd.PointerListIterator* a, NativeStd.PointerListIterator* _Right)
{
if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(a)) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)(a), (NativeStd._Iterator_base_aux*)(_Right)))
_invalid_parameter_noinfo();
var b = (int)(uint)((int)(*(int*)((byte*)a + 4) - *(int*)((byte*)_Right + 4)) >> 3);
return b;
}
internal static unsafe uint GetPointerMaxCount(NativeStd.PointerAllocator* a)
{
// 536870911 times 8 is 4294967288, the largest multiple of 8 below 2^32. Capacity * 8 within this
// limit therefore fits in 32 bits.
const uint _Max_size = 536870911;
var b = _Max_size is 0 ? (uint)1 : _Max_size;
return b;
}
internal static unsafe uint GetPointerListMaxCount(NativeStd.PointerListAllocator* a)
{
const uint _Max_size = 536870911;
var b = _Max_size is 0 ? (uint)1 : _Max_size;
return b;
}
internal static unsafe NativeStd.PointerVector3Iterator* AdvancePointerIterator(NativeStd.PointerVector3Iterator* a, int _Off)
{
OffsetPointerIterator((NativeStd.PointerIterator*)(a), _Off);
var b = a;
return b;
}
/// <summary>
/// After the base is reset, the container must be non-null and _Ptr must lie in [first, last] of
/// that container (offsets 12 and 16). The end position is allowed, but anything past last is
/// reported. Only then is the iterator attached and the pointer stored at offset 4.
/// </summary>
internal static unsafe NativeStd.PointerIterator* SetPointerIteratorState(NativeStd.PointerIterator* a, NativeStd.LinkedSet.const_iterator* _Ptr, NativeStd._Container_base_aux* _Pvector)
{
ResetPointerIterator((NativeStd.PointerIteratorAux*)(a));
if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (nuint)_Ptr || (uint)(nuint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
_invalid_parameter_noinfo();
AdoptContainer((NativeStd._Iterator_base_aux*)(a), _Pvector);
*(int*)((byte*)a + 4) = (int)_Ptr;
return a;
}
internal static unsafe NativeStd.ddn* AdvancePointerListIterator(NativeStd.ddn* a, int _Off)
{
OffsetPointerListIterator((NativeStd.PointerListIterator*)(a), _Off);
var b = a;
return b;
}
internal static unsafe NativeStd.PointerListIterator* SetPointerListIteratorState(NativeStd.PointerListIterator* a, NativeStd.RouteList.const_iterator* _Ptr, NativeStd._Container_base_aux* _Pvector)
{
ResetPointerListIterator((NativeStd.PointerListIteratorAux*)(a));
if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (nuint)_Ptr || (uint)(nuint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
_invalid_parameter_noinfo();
AdoptContainer((NativeStd._Iterator_base_aux*)(a), _Pvector);
*(int*)((byte*)a + 4) = (int)_Ptr;
return a;
}
internal static unsafe NativeStd.PointerIteratorAux* ResetPointerIterator(NativeStd.PointerIteratorAux* a)
{
ResetPointerIteratorBase((NativeStd.PointerIteratorAuxBase*)(a));
return a;
}
internal static unsafe NativeStd.PointerListIteratorAux* ResetPointerListIterator(NativeStd.PointerListIteratorAux* a)
{
ResetPointerListIteratorBase((NativeStd.PointerListIteratorAuxBase*)(a));
return a;
}
internal static unsafe NativeStd.PointerIteratorAuxBase* ResetPointerIteratorBase(NativeStd.PointerIteratorAuxBase* a)
{
InitIteratorBaseAux((NativeStd._Iterator_base_aux*)(a));
return a;
}
internal static unsafe NativeStd.PointerListIteratorAuxBase* ResetPointerListIteratorBase(NativeStd.PointerListIteratorAuxBase* a)
{
InitIteratorBaseAux((NativeStd._Iterator_base_aux*)(a));
return a;
}
/// <summary>
/// The target is the current pointer plus _Off * 8, and it must stay within [first, last] of the
/// owning container. Stepping -1 from first, or +1 from last, is reported. The move is applied
/// after the checks.
/// </summary>
internal static unsafe NativeStd.PointerIterator* OffsetPointerIterator(NativeStd.PointerIterator* a, int _Off)
{
if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(a)))
_invalid_parameter_noinfo();
if ((uint)(*(int*)((byte*)a + 4) + _Off * 8) > (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)(a)) + 16)) || (uint)(*(int*)((byte*)a + 4) + _Off * 8) < (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)(a)) + 12)))
_invalid_parameter_noinfo();
*(int*)((byte*)a + 4) += _Off * 8;
var b = a;
return b;
}
/// <summary>
/// Same bounds rule as OffsetPointerIterator, using the list iterator's container.
/// </summary>
internal static unsafe NativeStd.PointerListIterator* OffsetPointerListIterator(NativeStd.PointerListIterator* a, int _Off)
{
if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(a)))
_invalid_parameter_noinfo();
if ((uint)(*(int*)((byte*)a + 4) + _Off * 8) > (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)(a)) + 16)) || (uint)(*(int*)((byte*)a + 4) + _Off * 8) < (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)(a)) + 12)))
_invalid_parameter_noinfo();
*(int*)((byte*)a + 4) += _Off * 8;
var b = a;
return b;
}
internal static unsafe NativeStd.LinkedSet.const_iterator* InsertPointerRange(NativeStd.PointerVector3* a, NativeStd.LinkedSet.const_iterator* _First, NativeStd.LinkedSet.const_iterator* _Last, NativeStd.LinkedSet.const_iterator* _Ptr)
{
// Copies [_First, _Last) to _Ptr as plain 8-byte values and returns whatever CopyPlainElements
// returns.
var b = (NativeStd.LinkedSet.const_iterator*)CopyPlainElements(_First, _Last, _Ptr, 8u);
return b;
}
/// <summary>
/// The allocator argument is ignored and the holder is returned as given.
/// </summary>
internal static unsafe NativeStd.AllocatorHolder* GetPointerAllocatorRef(NativeStd.AllocatorHolder* a, NativeStd.PointerAllocator* b)
{
return a;
}
internal static unsafe NativeStd.RouteList.const_iterator* InsertPointerListRange(NativeStd.PointerList* a, NativeStd.RouteList.const_iterator* _First, NativeStd.RouteList.const_iterator* _Last, NativeStd.RouteList.const_iterator* _Ptr)
{
var b = (NativeStd.RouteList.const_iterator*)CopyPlainElements(_First, _Last, _Ptr, 8u);
return b;
}
internal static unsafe NativeStd.AllocatorHolder* GetPointerListAllocatorRef(NativeStd.AllocatorHolder* a, NativeStd.PointerListAllocator* b)
{
return a;
}
/// <summary>
/// The tags carry no data. They only select overloads such as ConstructPointerRange, so a default
/// value is enough.
/// </summary>
internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetPointerIteratorTag(NativeStd.LinkedSet.const_iterator** first, NativeStd.LinkedSet.const_iterator** last)
{
NativeStd._Nonscalar_ptr_iterator_tag a = default;
return a;
}
internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetPointerListIteratorTag(NativeStd.RouteList.const_iterator** first, NativeStd.RouteList.const_iterator** last)
{
NativeStd._Nonscalar_ptr_iterator_tag a = default;
return a;
}
internal static unsafe void ConstructPointerRange(NativeStd.LinkedSet.const_iterator* _First, NativeStd.LinkedSet.const_iterator* _Last, NativeStd.PointerAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
{
// Advances 8 bytes per step. _Last must be reachable from _First in 8-byte steps, or the loop
// never meets it.
while (_First != _Last)
{
DestroyPointerElement(_Al, (NativeStd.LinkedSet.const_iterator*)(_First));
_First = (NativeStd.LinkedSet.const_iterator*)((byte*)_First + 8);
}
}
internal static unsafe NativeStd.LinkedSet.const_iterator* UnwrapPointerIterator(NativeStd.LinkedSet.const_iterator** _It)
{
NativeStd.LinkedSet.const_iterator* a;
NativeStd._Unchanged_checked_iterator_base_type_tag p0 = default;
// The checked variant just dereferences _It, so this returns the raw element pointer the iterator
// holds.
a = UnwrapPointerIteratorChecked(_It, p0);
return a;
}
internal static unsafe NativeStd.random_access_iterator_tag* GetRandomAccessTag(NativeStd.random_access_iterator_tag* a, NativeStd.LinkedSet.const_iterator** first, NativeStd.LinkedSet.const_iterator** last)
{
var b = a;
return b;
}
internal static unsafe NativeStd._Undefined_move_tag GetUndefinedMoveTag(NativeStd.LinkedSet.const_iterator** it)
{
NativeStd._Undefined_move_tag a = default;
return a;
}
internal static unsafe void ConstructPointerListRange(NativeStd.RouteList.const_iterator* _First, NativeStd.RouteList.const_iterator* _Last, NativeStd.PointerListAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
{
while (_First != _Last)
{
DestroyPointerListElement(_Al, (NativeStd.RouteList.const_iterator*)(_First));
_First = (NativeStd.RouteList.const_iterator*)((byte*)_First + 8);
}
}
internal static unsafe NativeStd.RouteList.const_iterator* UnwrapPointerListIterator(NativeStd.RouteList.const_iterator** _It)
{
NativeStd.RouteList.const_iterator* a;
NativeStd._Unchanged_checked_iterator_base_type_tag p0 = default;
a = UnwrapPointerListIteratorChecked(_It, p0);
return a;
}
internal static unsafe NativeStd.random_access_iterator_tag* GetRandomAccessTagList(NativeStd.random_access_iterator_tag* a, NativeStd.RouteList.const_iterator** first, NativeStd.RouteList.const_iterator** last)
{
var b = a;
return b;
}
internal static unsafe NativeStd._Undefined_move_tag GetUndefinedMoveTagList(NativeStd.RouteList.const_iterator** it)
{
NativeStd._Undefined_move_tag a = default;
return a;
}
/// <summary>
/// Constructing an element is a raw copy of 8 bytes from _Val into _Ptr.
/// </summary>
internal static unsafe void ConstructPointerElement(NativeStd.PointerAllocator* a, NativeStd.LinkedSet.const_iterator* _Ptr, NativeStd.LinkedSet.const_iterator* _Val)
{
CopyBlock(_Ptr, _Val, 8u);
}
internal static unsafe void DestroyPointerElement(NativeStd.PointerAllocator* a, NativeStd.LinkedSet.const_iterator* _Ptr)
{
// DestroyPointerTarget has an empty body, so destroying an element changes no memory. Storage is
// reclaimed only by the deallocate step.
DestroyPointerTarget((NativeStd.LinkedSet.const_iterator*)(_Ptr));
}
internal static unsafe void ConstructPointerListElement(NativeStd.PointerListAllocator* a, NativeStd.RouteList.const_iterator* _Ptr, NativeStd.RouteList.const_iterator* _Val)
{
CopyBlock(_Ptr, _Val, 8u);
}
internal static unsafe void DestroyPointerListElement(NativeStd.PointerListAllocator* a, NativeStd.RouteList.const_iterator* _Ptr)
{
DestroyPointerListTarget((NativeStd.RouteList.const_iterator*)(_Ptr));
}
internal static unsafe NativeStd.LinkedSet.const_iterator* MovePointerRange(NativeStd.LinkedSet.const_iterator* _First, NativeStd.LinkedSet.const_iterator* _Last, NativeStd.LinkedSet.const_iterator* _Dest, NativeStd.PointerAllocator* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag)
{
// Moving is a plain copy of 8-byte elements. The allocator and both tag parameters are not used.
NativeStd.LinkedSet.const_iterator* a = (NativeStd.LinkedSet.const_iterator*)CopyPlainElements(_First, _Last, _Dest, 8u);
return a;
}
internal static unsafe NativeStd.LinkedSet.const_iterator* UnwrapPointerIteratorChecked(NativeStd.LinkedSet.const_iterator** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
{
// The tag parameter selects this overload only. The result is the stored pointer with no checking.
NativeStd.LinkedSet.const_iterator* a = *_It;
return a;
}
internal static unsafe NativeStd.RouteList.const_iterator* MovePointerListRange(NativeStd.RouteList.const_iterator* _First, NativeStd.RouteList.const_iterator* _Last, NativeStd.RouteList.const_iterator* _Dest, NativeStd.PointerListAllocator* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag)
{
NativeStd.RouteList.const_iterator* a = (NativeStd.RouteList.const_iterator*)CopyPlainElements(_First, _Last, _Dest, 8u);
return a;
}
internal static unsafe NativeStd.RouteList.const_iterator* UnwrapPointerListIteratorChecked(NativeStd.RouteList.const_iterator** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
{
NativeStd.RouteList.const_iterator* a = *_It;
return a;
}
/// <summary>
/// Elements are raw 8-byte values with nothing to release, so the body is empty.
/// </summary>
internal static unsafe void DestroyPointerTarget(NativeStd.LinkedSet.const_iterator* _Ptr)
{
}
internal static unsafe void DestroyPointerListTarget(NativeStd.RouteList.const_iterator* _Ptr)
{
}
/// <summary>
/// Same pattern as UpdateHalfRatio for mvp and mvs: mvq must be recomputed after either one
/// changes.
/// </summary>
internal static void UpdateThirdHalfRatio()
{
mvq = mvp / (2d * mvs);
}
/// <summary>
/// mvt is 180 / mvs, so with mvs 9 it is 20.
/// </summary>
internal static void UpdateThirdDegreesScale()
{
mvt = 180d / mvs;
}
/// <summary>
/// Same truncating distance as ComputePointDistance2.
/// </summary>
internal static unsafe double ComputeSeriesDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
{
double dx = abs((float)((*(float*)(aPointA)) - (*(float*)(aPointB))));
double dy = abs((float)((*(float*)((byte*)aPointA + 4)) - (*(float*)((byte*)aPointB + 4))));
return sqrt(dx * dx + dy * dy);
}
internal static unsafe bc.ProfilePlotBase_t.YSeriesType_t GetYSeriesType(bc.ProfilePlotBase_t.YSeriesInfo_t* a)
{
// The first int of the 36-byte record is read straight into the enum, with no range check.
var b = (bc.ProfilePlotBase_t.YSeriesType_t)(*(int*)a);
return b;
}
internal static unsafe NativeStd.NativeString* GetYSeriesValues(bc.ProfilePlotBase_t.YSeriesInfo_t* a)
{
// The values string starts at byte 4 of the record and is returned in place, not copied.
var b = (NativeStd.NativeString*)((byte*)a + 4);
return b;
}
internal static unsafe gdi.Color_t* GetYSeriesColor(bc.ProfilePlotBase_t.YSeriesInfo_t* a)
{
// The color is at byte 32, the last 4 bytes of the 36-byte record that GetYSeriesAt steps through.
var b = (gdi.Color_t*)((byte*)a + 32);
return b;
}
internal static unsafe NativeStd.NativeString* GetDataSeriesValues(bc.ProfilePlotBase_t.DataSeriesInfo_t* a)
{
// In DataSeriesInfo the values string sits at offset 0, so the record's own address is returned.
var b = (NativeStd.NativeString*)(a);
return b;
}
internal static unsafe gdi.Color_t* GetDataSeriesColor(bc.ProfilePlotBase_t.DataSeriesInfo_t* a)
{
// The color of a DataSeriesInfo record is at byte 28.
var b = (gdi.Color_t*)((byte*)a + 28);
return b;
}
/// <summary>
/// The area is inset 2 pixels on the left. Unless the color is System.Drawing.Color.Transparent, a
/// square whose side is the height minus 4 is drawn first and the text area shifts right. With X 10
/// and height 20, the square is 16 pixels at X 12 and the text starts at X 30. Color equality
/// compares names too, so an ARGB color with zero alpha still gets a box.
/// </summary>
internal static void DrawLegendEntry(System.Drawing.Graphics aGraphics, System.Drawing.Rectangle aDrawingArea, System.Drawing.Color aColorBox, string aText, System.Drawing.Color aTextColor, System.Drawing.Font aFont)
{
int a = 2;
aDrawingArea.X += a;
aDrawingArea.Width -= a;
Native.StringFormatHolder b = null;
Native.BrushHolder c = null, d = null;
if (aColorBox != System.Drawing.Color.Transparent)
{
int e = aDrawingArea.Height - a - a;
var f = aDrawingArea;
f.Y += a;
f.Height = e;
f.Width = e;
using var g = new Native.BrushHolder(new System.Drawing.SolidBrush(aColorBox));
d = g;
aGraphics.FillRectangle((System.Drawing.Brush)d.Get(), f);
aDrawingArea.X += e + a;
aDrawingArea.Width -= e + a;
}
{
using var h = new Native.StringFormatHolder(new System.Drawing.StringFormat());
{
b = h;
// Centered line alignment combined with the Y of the vertical midpoint places the text centered on
// the area's middle line.
b.Get().LineAlignment = System.Drawing.StringAlignment.Center;
using var i = new Native.BrushHolder(new System.Drawing.SolidBrush(aTextColor));
{
c = i;
aGraphics.DrawString(aText, aFont, (System.Drawing.Brush)c.Get(), aDrawingArea.Left, aDrawingArea.Top + aDrawingArea.Height / 2, b.Get());
}
}
}
}
/// <summary>
/// Y series records are 36 bytes each, so count is (last - first) / 36: 72 bytes gives 2.
/// </summary>
internal static unsafe uint GetYSeriesCount(NativeStd.YSeriesVector* a)
{
var b = (uint)((uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 36);
return b;
}
internal static unsafe bc.ProfilePlotBase_t.YSeriesInfo_t* GetYSeriesAt(NativeStd.YSeriesVector* a, uint _Pos)
{
// Positions at or past the count go to the invalid-parameter report before the address is
// computed.
if (_Pos >= GetYSeriesCount(a))
_invalid_parameter_noinfo();
// Address is first + _Pos * 36. For _Pos 2 that is first + 72.
var b = (bc.ProfilePlotBase_t.YSeriesInfo_t*)((byte*)(*(int*)((byte*)a + 12)) + (int)(_Pos * 36));
return b;
}
internal static unsafe NativeStd.PlotInfoIterator2* InitSeriesIteratorBegin(NativeStd.DataSeriesVector* a, NativeStd.PlotInfoIterator2* b)
{
// The begin cursor is built from the first pointer at offset 12 of the data series vector.
SeekSeriesCursor(b, (bc.ProfilePlotBase_t.DataSeriesInfo_t*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)(a));
var c = b;
return c;
}
internal static unsafe NativeStd.PlotInfoIterator2* InitSeriesIteratorEnd(NativeStd.DataSeriesVector* a, NativeStd.PlotInfoIterator2* b)
{
// The end cursor uses the last pointer at offset 16, one past the final record.
SeekSeriesCursor(b, (bc.ProfilePlotBase_t.DataSeriesInfo_t*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)(a));
var c = b;
return c;
}
internal static unsafe bc.ProfilePlotBase_t.DataSeriesInfo_t* GetDataSeriesAt(NativeStd.PlotInfoIterator2* a)
{
// The iterator must belong to a container. Its pointer must also be below that container's last
// pointer, so dereferencing the end position is reported.
if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(a)))
_invalid_parameter_noinfo();
if ((uint)(*(int*)((byte*)a + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)(a)) + 16)))
_invalid_parameter_noinfo();
var b = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)(*(int*)((byte*)a + 4));
return b;
}
}
} // namespace plt
