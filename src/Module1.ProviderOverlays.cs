/*
 * Helpers for Module1 that work directly on 32-bit native memory layouts: the storage headers of
 * tide extreme and tide point vectors, ranges of profile series and depth points, the provider and
 * resolution-option lists, the detail-level map, the overlay-id tree and single-pointer owners.
 * Most reads and writes go through fixed byte offsets, so a layout change in any of these
 * structures must be matched here. Checked iterators store their node pointer 4 bytes in, and
 * before a dereference they confirm that the iterator is attached to a container and is not on the
 * head node, which marks the end. The remaining methods convert native times and points to .NET
 * values, format an expiration date, and fill static double fields from other static fields; in
 * the pairs that divide a product, the product must be computed first.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

internal partial class Module1
{
	/// <summary>
	/// The two tag parameters carry no data and only pick this overload. _Al is passed through as
	/// the allocator, and the result is whatever UninitializedMoveTideProfileSeries returns.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t* MoveRange(bc.TidePredictionPlot_t.TideProfileSeries_t* _First, bc.TidePredictionPlot_t.TideProfileSeries_t* _Last, bc.TidePredictionPlot_t.TideProfileSeries_t* _Dest, NativeStd.NativeValueS* _Al, NativeStd._Undefined_move_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t* result = Module1.UninitializedMoveTideProfileSeries(_First, _Last, _Dest, _Al);
		return result;
	}

	/// <summary>
	/// Dereferences the iterator slot and returns the element pointer stored there, with no range
	/// or container check.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t* ReadPointer(bc.TidePredictionPlot_t.TideProfileSeries_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t* result = *_It;
		return result;
	}

	/// <summary>
	/// Takes two hops: GetDepthPointOf, then ReadDepthPointTarget, which reads the node pointer 4
	/// bytes into the iterator without checks.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* GetDepthPointTarget(NativeStd.DepthPointIterator2* _It)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* result = Module1.GetDepthPointOf(_It, default(NativeStd._Different_checked_iterator_base_type_tag));
		return result;
	}

	/// <summary>
	/// Both arguments are ignored and the tag is an empty default, so only the parameter types
	/// matter to the caller's overload choice.
	/// </summary>
	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag MakeNonscalarTag(NativeStd.DepthPointIterator2* __unnamed000, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t** __unnamed001)
	{
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Despite the name, this copies [_First, _Last) into the storage at _Ptr through
	/// UninitializedCopyTideDepthPoints. It hands over the allocator found 8 bytes into _Al and
	/// returns that copy's result.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* GetDepthPointAt(NativeStd.DepthPointVector2* _Al, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _First, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _Last, bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _Ptr)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* result = Module1.UninitializedCopyTideDepthPoints(_First, _Last, _Ptr, (NativeStd.NativeValueQ*)((long)_Al + 8L));
		return result;
	}

	/// <summary>
	/// The empty body means destroying a DepthPoint_t here runs no code.
	/// </summary>
	internal unsafe static void DestroyDepthPoint2(bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* _Ptr)
	{
	}

	internal unsafe static void DeleteProfileSeries(bc.TidePredictionPlot_t.TideProfileSeries_t* _Ptr)
	{
		Module1.DeallocateProfileSeries(_Ptr, 0u);
	}

	/// <summary>
	/// Bit 0 of bDeleting decides whether the memory is freed after DestructTideProfileSeries runs. With 0, as from
	/// DeleteProfileSeries, only DestructTideProfileSeries runs and the block stays allocated.
	/// </summary>
	internal unsafe static void* DeallocateProfileSeries(bc.TidePredictionPlot_t.TideProfileSeries_t* _This, uint bDeleting)
	{
		Module1.DestructTideProfileSeries(_This);
		if ((bDeleting & 1u) != 0u)
		{
			void* ptr = (void*)_This;
			delete(ptr);
		}
		// The same address comes back whether or not the block was freed. After a call with bit 0
		// set it must not be dereferenced.
		void* result = (void*)_This;
		return result;
	}

	/// <summary>
	/// The tag is ignored. ReadIteratorTarget reads the node pointer without the container and end
	/// checks that GetProviderAtIterator makes.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* GetDepthPointFromIterator(NativeStd.DepthPointConstIterator* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* result = Module1.ReadIteratorTarget(_It);
		return result;
	}

	/// <summary>
	/// Walks both ranges from the end toward the front, 352 bytes per TideProfileSeries_t, so when
	/// the destination overlaps and lies after the source, no element is overwritten before it is
	/// read. It returns the start of the written range: moving 2 elements into a range ending at D
	/// leaves _Dest at D - 704. An empty range returns _Dest unchanged.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t* MoveBackwardProfileSeries(bc.TidePredictionPlot_t.TideProfileSeries_t* _First, bc.TidePredictionPlot_t.TideProfileSeries_t* _Last, bc.TidePredictionPlot_t.TideProfileSeries_t* _Dest, NativeStd.forward_iterator_tag __unnamed003, NativeStd._Nonscalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		while (_First != _Last)
		{
			_Last = (bc.TidePredictionPlot_t.TideProfileSeries_t*)((long)_Last - 352L);
			_Dest = (bc.TidePredictionPlot_t.TideProfileSeries_t*)((long)_Dest - 352L);
			// Each target slot is assigned to rather than constructed, so it is expected to hold
			// an existing element.
			Module1.AssignTideProfileSeries(_Dest, _Last);
		}
		bc.TidePredictionPlot_t.TideProfileSeries_t* result = _Dest;
		return result;
	}

	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* GetDepthPointOf(NativeStd.DepthPointIterator2* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* result = Module1.ReadDepthPointTarget(_It);
		return result;
	}

	/// <summary>
	/// The node pointer sits 4 bytes into the const iterator. It is read as is, so an end or
	/// detached iterator is not caught here.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* ReadIteratorTarget(NativeStd.DepthPointConstIterator* _Iter)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* result = *(bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t**)((long)_Iter + 4L);
		return result;
	}

	/// <summary>
	/// Uses the same layout as ReadIteratorTarget, for the non-const iterator type.
	/// </summary>
	internal unsafe static bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* ReadDepthPointTarget(NativeStd.DepthPointIterator2* _Iter)
	{
		bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* result = *(bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t**)((long)_Iter + 4L);
		return result;
	}

	/// <summary>
	/// rph becomes 180 divided by rpg, so rpg must be set first. For example, rpg of 90 gives rph
	/// of 2, and rpg of 0 gives infinity, since double division does not throw.
	/// </summary>
	internal static void SetRadianToDegreeFactor()
	{
		Module1.rph = 180.0 / Module1.rpg;
	}

	/// <summary>
	/// Reads six ints in C struct tm order: seconds at 0, minutes at 4, hours at 8, day of month at
	/// 12, month counted from 0 at 16, and years since 1900 at 20. Any fields after these are
	/// ignored, and the result is always marked Utc.
	/// </summary>
	internal unsafe static DateTime ToDateTimeFromTm(LocalTimeInfo* aUTCTime)
	{
		// A month field of 0 becomes 1, and a year field of n becomes n + 1900. DateTime throws
		// ArgumentOutOfRangeException for parts outside its ranges, such as a seconds field of 60.
		DateTime result = new DateTime(*(int*)((long)aUTCTime + 20L) + 1900, *(int*)((long)aUTCTime + 16L) + 1, *(int*)((long)aUTCTime + 12L), *(int*)((long)aUTCTime + 8L), *(int*)((long)aUTCTime + 4L), *(int*)((long)aUTCTime + 0L), 0, DateTimeKind.Utc);
		return result;
	}

	/// <summary>
	/// Gives the Euclidean distance between two points stored as two floats, x at offset 0 and y at
	/// offset 4. The differences are taken in float and squared in double, and Math.Abs does not
	/// change the square. Points (0,0) and (3,4) give 5.
	/// </summary>
	internal unsafe static double ComputePointDistance4(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
	{
		double result = Math.Sqrt((double)Math.Abs(*(float*)aPointA - *(float*)aPointB) * (double)Math.Abs(*(float*)aPointA - *(float*)aPointB) + (double)Math.Abs(*((float*)aPointA + 1L) - *((float*)aPointB + 1L)) * (double)Math.Abs(*((float*)aPointA + 1L) - *((float*)aPointB + 1L)));
		return result;
	}

	/// <summary>
	/// rpm becomes 180 divided by rpl, so rpl must be set before this runs. An rpl of 0 yields
	/// infinity rather than an exception.
	/// </summary>
	internal static void SetDegreeFactorRpm()
	{
		Module1.rpm = 180.0 / Module1.rpl;
	}

	/// <summary>
	/// Uses the same formula and offsets as ComputePointDistance4, so both return the same value
	/// for the same points.
	/// </summary>
	internal unsafe static double MeasurePointDistance2(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
	{
		double result = Math.Sqrt((double)Math.Abs(*(float*)aPointA - *(float*)aPointB) * (double)Math.Abs(*(float*)aPointA - *(float*)aPointB) + (double)Math.Abs(*((float*)aPointA + 1L) - *((float*)aPointB + 1L)) * (double)Math.Abs(*((float*)aPointA + 1L) - *((float*)aPointB + 1L)));
		return result;
	}

	/// <summary>
	/// rpv becomes rpu divided by twice rpx. For example, rpu 10 and rpx 2.5 give 2, and rpx 0
	/// gives infinity or NaN.
	/// </summary>
	internal static void SetHalfRatio()
	{
		Module1.rpv = Module1.rpu / (2.0 * Module1.rpx);
	}

	/// <summary>
	/// Reads the same rpx as SetHalfRatio, so both depend on rpx being set before they run.
	/// </summary>
	internal static void SetRpyFactor()
	{
		Module1.rpy = 180.0 / Module1.rpx;
	}

	/// <summary>
	/// Reinterprets the dxb pointer as dxe and leaves all work to avmf.
	/// </summary>
	internal unsafe static void ReleaseStdBuffer(NativeStd.dxb* _This)
	{
		Module1.avmf((NativeStd.dxe*)_This);
	}

	/// <summary>
	/// Reinterprets the dxd pointer as dxf and leaves all work to avmj.
	/// </summary>
	internal unsafe static void ReleaseBuffer(NativeStd.dxd* _This)
	{
		Module1.avmj((NativeStd.dxf*)_This);
	}

	/// <summary>
	/// The vector header keeps its allocator at 8 and three pointers stored as 32-bit ints: first
	/// at 12, last at 16 and end of storage at 20. All three are zeroed up front, so a zero
	/// capacity leaves an empty vector and returns false.
	/// </summary>
	internal unsafe static bool ReserveExtremes(NativeStd.ExtremeVector* _This, uint _Capacity)
	{
		*(int*)((long)_This + 12L) = 0;
		*(int*)((long)_This + 16L) = 0;
		*(int*)((long)_This + 20L) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// The limit is the fixed count returned by GetExtremeMaxCount, reached through the
			// allocator at offset 8.
			if (Module1.GetExtremeMaxSize(_This) < _Capacity)
			{
				Module1.ThrowLengthError();
			}
			else
			{
				*(int*)((long)_This + 12L) = (int)Module1.AllocateExtremes((NativeStd.NativeValueA*)((long)_This + 8L), _Capacity);
				*(int*)((long)_This + 16L) = *(int*)((long)_This + 12L);
				*(int*)((long)_This + 20L) = *(int*)((long)_This + 12L) + (int)_Capacity * 32;
			}
			// True is returned even after ThrowLengthError handles an oversize request. In that case all three
			// pointers are still zero.
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Teardown runs only when first is nonzero. The three pointers are then zeroed in every case,
	/// so a second call finds first at 0 and does nothing more.
	/// </summary>
	internal unsafe static void ReleaseExtremes(NativeStd.ExtremeVector* _This)
	{
		if (*(int*)((long)_This + 12L) != 0)
		{
			Module1.DestroyExtremeRange(_This, *(mpl.TideExtreme_t**)((long)_This + 12L), *(mpl.TideExtreme_t**)((long)_This + 16L));
			// The element count handed back is (end - first) >> 5, dividing by the 32-byte stride.
			// For example, 128 bytes gives 4.
			Module1.DeallocateExtremes((NativeStd.NativeValueA*)((long)_This + 8L), *(mpl.TideExtreme_t**)((long)_This + 12L), (uint)(*(int*)((long)_This + 20L) - *(int*)((long)_This + 12L) >> 5));
		}
		*(int*)((long)_This + 12L) = 0;
		*(int*)((long)_This + 16L) = 0;
		*(int*)((long)_This + 20L) = 0;
	}

	/// <summary>
	/// Returns its argument unchanged, so the allocator carries no state of its own.
	/// </summary>
	internal unsafe static NativeStd.NativeValueA* GetExtremeAllocator(NativeStd.NativeValueA* _This)
	{
		return _This;
	}

	/// <summary>
	/// Follows the same header layout, zero-capacity rule and return values as ReserveExtremes, but
	/// with 24-byte TidePoint_t elements and the limit from GetPointMaxSize.
	/// </summary>
	internal unsafe static bool ReserveTidePoints(NativeStd.TidePointVector* _This, uint _Capacity)
	{
		*(int*)((long)_This + 12L) = 0;
		*(int*)((long)_This + 16L) = 0;
		*(int*)((long)_This + 20L) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			if (Module1.GetPointMaxSize(_This) < _Capacity)
			{
				Module1.ThrowLengthError();
			}
			else
			{
				*(int*)((long)_This + 12L) = (int)Module1.AllocatePoints((NativeStd.NativeValueC*)((long)_This + 8L), _Capacity);
				*(int*)((long)_This + 16L) = *(int*)((long)_This + 12L);
				*(int*)((long)_This + 20L) = *(int*)((long)_This + 12L) + (int)_Capacity * 24;
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Like ReleaseExtremes, this runs teardown only for a nonzero first and then zeroes all three
	/// pointers.
	/// </summary>
	internal unsafe static void ReleaseTidePoints(NativeStd.TidePointVector* _This)
	{
		if (*(int*)((long)_This + 12L) != 0)
		{
			Module1.DestroyPointRange(_This, *(mpl.TidePoint_t**)((long)_This + 12L), *(mpl.TidePoint_t**)((long)_This + 16L));
			// The count is divided by 24 rather than shifted, since 24 is not a power of two. For
			// example, 96 bytes gives 4.
			Module1.DeallocatePoints((NativeStd.NativeValueC*)((long)_This + 8L), *(mpl.TidePoint_t**)((long)_This + 12L), (uint)((*(int*)((long)_This + 20L) - *(int*)((long)_This + 12L)) / 24));
		}
		*(int*)((long)_This + 12L) = 0;
		*(int*)((long)_This + 16L) = 0;
		*(int*)((long)_This + 20L) = 0;
	}

	internal unsafe static NativeStd.NativeValueC* GetPointAllocator(NativeStd.NativeValueC* _This)
	{
		return _This;
	}

	/// <summary>
	/// The limit comes from the allocator embedded 8 bytes into the vector.
	/// </summary>
	internal unsafe static uint GetExtremeMaxSize(NativeStd.ExtremeVector* _This)
	{
		uint result = Module1.GetExtremeMaxCount((NativeStd.NativeValueA*)((long)_This + 8L));
		return result;
	}

	internal unsafe static void DestroyExtremeRange(NativeStd.ExtremeVector* _This, mpl.TideExtreme_t* _First, mpl.TideExtreme_t* _Last)
	{
		Module1.DestroyTideExtremeElements(_First, _Last, (NativeStd.NativeValueA*)((long)_This + 8L));
	}

	/// <summary>
	/// The element count is ignored and the whole block is released with delete.
	/// </summary>
	internal unsafe static void DeallocateExtremes(NativeStd.NativeValueA* _This, mpl.TideExtreme_t* _Ptr, uint __unnamed001)
	{
		void* ptr = (void*)_Ptr;
		delete(ptr);
	}

	/// <summary>
	/// The allocator is unused. The null second argument, typed as TideExtreme_t*, selects the
	/// AllocateArray overload for this element type.
	/// </summary>
	internal unsafe static mpl.TideExtreme_t* AllocateExtremes(NativeStd.NativeValueA* _This, uint _Count)
	{
		mpl.TideExtreme_t* result = Module1.AllocateArray(_Count, (mpl.TideExtreme_t*)null);
		return result;
	}

	internal unsafe static uint GetPointMaxSize(NativeStd.TidePointVector* _This)
	{
		uint result = Module1.GetPointMaxCount((NativeStd.NativeValueC*)((long)_This + 8L));
		return result;
	}

	internal unsafe static void DestroyPointRange(NativeStd.TidePointVector* _This, mpl.TidePoint_t* _First, mpl.TidePoint_t* _Last)
	{
		Module1.DestroyTidePointElements(_First, _Last, (NativeStd.NativeValueC*)((long)_This + 8L));
	}

	internal unsafe static void DeallocatePoints(NativeStd.NativeValueC* _This, mpl.TidePoint_t* _Ptr, uint __unnamed001)
	{
		void* ptr = (void*)_Ptr;
		delete(ptr);
	}

	internal unsafe static mpl.TidePoint_t* AllocatePoints(NativeStd.NativeValueC* _This, uint _Count)
	{
		mpl.TidePoint_t* result = Module1.AllocateArray(_Count, (mpl.TidePoint_t*)null);
		return result;
	}

	/// <summary>
	/// Multiplied by the 32-byte stride used in ReserveExtremes, 134217727 gives 4294967264, just
	/// under 2^32.
	/// </summary>
	internal unsafe static uint GetExtremeMaxCount(NativeStd.NativeValueA* _This)
	{
		uint result = 134217727u;
		return result;
	}

	/// <summary>
	/// Multiplied by the 24-byte stride used in ReserveTidePoints, 178956970 gives 4294967280, just
	/// under 2^32.
	/// </summary>
	internal unsafe static uint GetPointMaxCount(NativeStd.NativeValueC* _This)
	{
		uint result = 178956970u;
		return result;
	}

	/// <summary>
	/// The source allocator is ignored and _This is returned as is. The same holds for
	/// CopyPointAllocator.
	/// </summary>
	internal unsafe static NativeStd.AllocatorHolder* CopyExtremeAllocator(NativeStd.AllocatorHolder* _This, NativeStd.NativeValueA* __unnamed000)
	{
		return _This;
	}

	internal unsafe static NativeStd.AllocatorHolder* CopyPointAllocator(NativeStd.AllocatorHolder* _This, NativeStd.NativeValueC* __unnamed000)
	{
		return _This;
	}

	/// <summary>
	/// Both arguments are ignored, and an empty tag is returned for overload selection.
	/// </summary>
	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag MakeExtremeIteratorTag(mpl.TideExtreme_t** __unnamed000, mpl.TideExtreme_t** __unnamed001)
	{
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Steps 32 bytes per element, calling FreeExtreme on each. _Last must lie a whole number of
	/// elements past _First, or the != test never stops the loop.
	/// </summary>
	internal unsafe static void DestroyExtremeElements(mpl.TideExtreme_t* _First, mpl.TideExtreme_t* _Last, NativeStd.NativeValueA* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while (_First != _Last)
		{
			Module1.FreeExtreme(_Al, _First);
			_First = (mpl.TideExtreme_t*)((long)_First + 32L);
		}
	}

	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag MakePointIteratorTag(mpl.TidePoint_t** __unnamed000, mpl.TidePoint_t** __unnamed001)
	{
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Steps 24 bytes per TidePoint_t, with the same whole-element rule as DestroyExtremeElements.
	/// </summary>
	internal unsafe static void DestroyPointElements(mpl.TidePoint_t* _First, mpl.TidePoint_t* _Last, NativeStd.NativeValueC* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while (_First != _Last)
		{
			Module1.FreePoint(_Al, _First);
			_First = (mpl.TidePoint_t*)((long)_First + 24L);
		}
	}

	/// <summary>
	/// The allocator argument is ignored, and the element goes straight to FreeExtremeObject.
	/// </summary>
	internal unsafe static void FreeExtreme(NativeStd.NativeValueA* __unnamed000, mpl.TideExtreme_t* _Ptr)
	{
		Module1.FreeExtremeObject(_Ptr);
	}

	internal unsafe static void FreePoint(NativeStd.NativeValueC* __unnamed000, mpl.TidePoint_t* _Ptr)
	{
		Module1.FreePointObject(_Ptr);
	}

	/// <summary>
	/// The empty body means each TideExtreme_t needs no teardown, so destroying a range only walks
	/// it.
	/// </summary>
	internal unsafe static void FreeExtremeObject(mpl.TideExtreme_t* _Ptr)
	{
	}

	/// <summary>
	/// Likewise empty for TidePoint_t.
	/// </summary>
	internal unsafe static void FreePointObject(mpl.TidePoint_t* _Ptr)
	{
	}

	/// <summary>
	/// rsb becomes 180 divided by rsa, so rsa must be set first. An rsa of 0 gives infinity.
	/// </summary>
	internal static void SetInverseAngleRsb()
	{
		Module1.rsb = 180.0 / Module1.rsa;
	}

	/// <summary>
	/// Reads the Instance exposed by Native.Singleton_t for this type. Nothing is created or cached
	/// here.
	/// </summary>
	internal unsafe static bc.TidePredictionTime_t GetTidePredictionTimeInstance()
	{
		bc.TidePredictionTime_t result = Native.Singleton_t<bc.TidePredictionTime_t>.Instance;
		return result;
	}

	internal unsafe static TimeSpan GetLocalUtcOffset()
	{
		TimeZoneInfo timeZoneInfo = null;
		timeZoneInfo = TimeZoneInfo.Local;
		// The offset now, daylight saving included, as the picker that asks for it starts at now.
		TimeSpan result = timeZoneInfo.GetUtcOffset(DateTime.UtcNow);
		return result;
	}

	/// <summary>
	/// Adds the span, then reapplies aDate's Kind. For example, a midnight date plus 6h30 gives
	/// 06:30 on the same day, and a 25-hour span rolls into the next day.
	/// </summary>
	internal unsafe static DateTime ApplyTimeOfDay(DateTime aDate, TimeSpan aTimeOfDay)
	{
		DateTime result = DateTime.SpecifyKind(aDate + aTimeOfDay, (aDate).Kind);
		return result;
	}

	/// <summary>
	/// Reads the dialog viewer's Instance from Native.Singleton_t, the same way as
	/// GetTidePredictionTimeInstance.
	/// </summary>
	internal unsafe static bc.TidePredictionTimeDialogViewer_t GetTideDialogViewerInstance()
	{
		bc.TidePredictionTimeDialogViewer_t result = Native.Singleton_t<bc.TidePredictionTimeDialogViewer_t>.Instance;
		return result;
	}

	/// <summary>
	/// The provider pointer is reinterpreted with no offset, so the NativeString view starts at the
	/// provider's first byte.
	/// </summary>
	internal unsafe static NativeStd.NativeString* ToProviderBase(gcs.Provider_t* __unnamed000)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((void*)__unnamed000);
		return result;
	}

	/// <summary>
	/// This is only a pass-through: every check is made in GetProviderAtIterator.
	/// </summary>
	internal unsafe static gcs.Provider_t* GetProviderFromNode(NativeStd.ProviderList.ProviderConstIterator* _It)
	{
		gcs.Provider_t* result = Module1.GetProviderAtIterator(_It);
		return result;
	}

	/// <summary>
	/// Uses the same bit-0 rule as DeallocateProfileSeries. DestructJnxOverlayData always runs, and the memory is
	/// freed only when the bit is set.
	/// </summary>
	internal unsafe static void* DeleteOverlayData(gdb.JnxOverlayData_t* _This, uint bDeleting)
	{
		Module1.DestructJnxOverlayData(_This);
		if ((bDeleting & 1u) != 0u)
		{
			void* ptr = (void*)_This;
			delete(ptr);
		}
		void* result = (void*)_This;
		return result;
	}

	/// <summary>
	/// A checked dereference. The iterator must belong to a container and must not be on the head
	/// node, which is stored 20 bytes into the container and marks the end. Either failure goes to
	/// _invalid_parameter_noinfo, and if that handler returns, the read still happens.
	/// </summary>
	internal unsafe static gcs.Provider_t* GetProviderAtIterator(NativeStd.ProviderList.ProviderConstIterator* _It)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_It))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((long)_It + 4L) == *(int*)((long)GetIteratorContainer((NativeStd._Iterator_base_aux*)_It) + 20L))
		{
			_invalid_parameter_noinfo();
		}
		// The current node pointer is the word 4 bytes into the iterator.
		gcs.Provider_t* result = Module1.GetProviderFromNodeValue(*(NativeStd.ProviderListNodes._Node**)((long)_It + 4L));
		return result;
	}

	/// <summary>
	/// The Provider_t value lives 8 bytes into the list node, after its two link words.
	/// </summary>
	internal unsafe static gcs.Provider_t* GetProviderFromNodeValue(NativeStd.ProviderListNodes._Node* _Pnode)
	{
		gcs.Provider_t* result = (gcs.Provider_t*)((long)_Pnode + 8L);
		return result;
	}

	/// <summary>
	/// rsh becomes 2 * rsf * rsg. For example, rsf 3 and rsg 4 give 24.
	/// </summary>
	internal unsafe static void ComputeRsh()
	{
		Module1.rsh = 2.0 * Module1.rsf * Module1.rsg;
	}

	/// <summary>
	/// Reads rsh, so ComputeRsh must run first, or a stale or zero value is divided. An rsj of 0
	/// gives infinity or NaN.
	/// </summary>
	internal static void ComputeRsk()
	{
		Module1.rsk = Module1.rsh / Module1.rsj;
	}

	/// <summary>
	/// Reads the Instance exposed by Native.Singleton_t for the imagery dialog viewer.
	/// </summary>
	internal unsafe static bc.BirdsEyeImageryDialogViewer_t GetBirdsEyeDialogInstance()
	{
		bc.BirdsEyeImageryDialogViewer_t result = Native.Singleton_t<bc.BirdsEyeImageryDialogViewer_t>.Instance;
		return result;
	}

	/// <summary>
	/// rss becomes 2 * rsq * rsr. ComputeRsv reads the result.
	/// </summary>
	internal static void ComputeRss()
	{
		Module1.rss = 2.0 * Module1.rsq * Module1.rsr;
	}

	/// <summary>
	/// Divides rss, so it depends on ComputeRss having run. An rsu of 0 gives infinity or NaN.
	/// </summary>
	internal static void ComputeRsv()
	{
		Module1.rsv = Module1.rss / Module1.rsu;
	}

	/// <summary>
	/// Returns a pointer into the provider itself, 212 bytes in, so it is valid only while that
	/// provider is.
	/// </summary>
	internal unsafe static geo.Box_t* GetProviderBox(gcs.Provider_t* __unnamed000)
	{
		geo.Box_t* result = (geo.Box_t*)((long)__unnamed000 + 212L);
		return result;
	}

	/// <summary>
	/// The signed int at offset 52 is reinterpreted as unsigned, so a stored -1 reads as
	/// 4294967295.
	/// </summary>
	internal unsafe static uint GetSessionLimit(gcs.ServerSession_t* __unnamed000)
	{
		uint result = (uint)(*(int*)((long)__unnamed000 + 52L));
		return result;
	}

	/// <summary>
	/// The region is embedded 252 bytes into the factory, and the returned pointer shares the
	/// factory's lifetime.
	/// </summary>
	internal unsafe static geo.Region_t* GetOverlayFactoryRegion(gcs.OverlayFactory_t* __unnamed000)
	{
		geo.Region_t* result = (geo.Region_t*)((long)__unnamed000 + 252L);
		return result;
	}

	/// <summary>
	/// The server session is embedded 8 bytes into the factory, so the limit is read from factory
	/// offset 60.
	/// </summary>
	internal unsafe static uint GetFactorySessionLimit(gcs.OverlayFactory_t* __unnamed000)
	{
		uint result = Module1.GetSessionLimit((gcs.ServerSession_t*)((long)__unnamed000 + 8L));
		return result;
	}

	/// <summary>
	/// SpecialName marks this as an operator. Both id sets are reinterpreted as JnxOverlayMap for
	/// AssignJnxOverlayIdSet, and _Result is returned so assignments can chain.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeStd.JnxOverlayDataIdSet* AssignStdObject(NativeStd.JnxOverlayDataIdSet* _Result, NativeStd.JnxOverlayDataIdSet* _Right)
	{
		Module1.AssignJnxOverlayIdSet((NativeStd.JnxOverlayMap*)_Result, (NativeStd.JnxOverlayMap*)_Right);
		return _Result;
	}

	/// <summary>
	/// When the flag is set, the stored time is converted to a DateTime and formatted with the
	/// current culture's short date pattern. Otherwise the "--" entry is looked up in the resource
	/// manager, and ResourceManager.GetString returns null if that entry is missing.
	/// </summary>
	internal unsafe static string FormatExpirationDate(Globals.Vector2* aExpirationDate)
	{
		string result;
		if (Module1.IsQmFlagSet((Globals.NativeSlotBase*)aExpirationDate))
		{
			DateTime dateTime = Module1.TimeToDateTime(Module1.GetSlotTime((Globals.NativeSlotBase*)aExpirationDate));
			result = (dateTime).ToShortDateString();
		}
		else
		{
			result = Module1.GetResManager2().GetString("--");
		}
		return result;
	}

	/// <summary>
	/// Reinterprets the holder type and leaves the release to ReleaseJnxFilePointer.
	/// </summary>
	internal unsafe static void ResetOverlayHolder(Globals.JnxFileAutoPtr* __unnamed000)
	{
		Module1.ReleaseJnxFilePointer((NativeStd.JnxFileAutoPtr*)__unnamed000);
	}

	/// <summary>
	/// Returns the element the set iterator refers to, through GetSetConstValue.
	/// </summary>
	internal unsafe static gdb.JnxOverlayDataId_t* GetOverlayDataIdFromIterator(NativeStd.JnxOverlayMap.const_iterator* _This)
	{
		gdb.JnxOverlayDataId_t* result = Module1.GetSetConstValue(_This);
		return result;
	}

	internal unsafe static bool IsContainerEmpty(NativeStd.TreeContainerCompact* _Tree)
	{
		int num;
		// The container is empty exactly when GetUintKeySetSize reports a count of zero.
		if (Module1.GetUintKeySetSize(_Tree) == 0u)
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
	/// Follows the same checked-dereference pattern as GetProviderAtIterator, but this tree keeps
	/// its head node 24 bytes into the container. The node pointer at offset 4 is passed to
	/// GetUintKeyNodeValue as an int.
	/// </summary>
	internal unsafe static uint* GetConstIteratorValue2(NativeStd.TreeContainerCompact.const_iterator* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((long)_This + 4L) == *(int*)((long)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 24L))
		{
			_invalid_parameter_noinfo();
		}
		uint* result = Module1.GetUintKeyNodeValue(*(int*)((long)_This + 4L));
		return result;
	}

	/// <summary>
	/// Clears the stored pointer without freeing it. Whatever it pointed to is no longer reachable
	/// through this holder.
	/// </summary>
	internal unsafe static Globals.NativeBuffer2* ZeroHandle(Globals.NativeBuffer2* _This)
	{
		*(IntPtr*)_This = default(IntPtr);
		return _This;
	}

	/// <summary>
	/// Frees through ReleaseHandleValue, which also clears the slot.
	/// </summary>
	internal unsafe static void ReleaseHandle(Globals.NativeBuffer2* _This)
	{
		Module1.ReleaseHandleValue(_This);
	}

	/// <summary>
	/// After this call the holder is null and the caller owns the returned file.
	/// </summary>
	internal unsafe static jnx.File_t* TakeFile(Globals.JnxFileAutoPtr* _This)
	{
		jnx.File_t* result = Module1.ExtractFile((NativeStd.JnxFileAutoPtr*)_This);
		return result;
	}

	/// <summary>
	/// Copies the key comparer stored 20 bytes into the tree into _Result, and returns _Result.
	/// </summary>
	internal unsafe static NativeStd.AssignOperator* CopyStdNodeFrom(NativeStd.JnxOverlayMap* _Tree, NativeStd.AssignOperator* _Result)
	{
		Module1.AssignStatelessKeyComparer(_Result, (NativeStd.AssignOperator*)((long)_Tree + 20L));
		NativeStd.AssignOperator* result = _Result;
		return result;
	}

	/// <summary>
	/// The tree is ignored, and _Result comes back unchanged.
	/// </summary>
	internal unsafe static NativeStd.KeyedMapCompare* ReturnSelf(NativeStd.JnxOverlayMap* _Tree, NativeStd.KeyedMapCompare* _Result)
	{
		NativeStd.KeyedMapCompare* result = _Result;
		return result;
	}

	/// <summary>
	/// Makes _Tree a copy of _Right. The head node at offset 24 is passed as the parent of the
	/// copied root, and the size at offset 28 is copied. The root slot is overwritten directly, so
	/// _Tree is expected to hold no nodes beforehand.
	/// </summary>
	internal unsafe static void CopyTreeFrom(NativeStd.JnxOverlayMap* _Tree, NativeStd.JnxOverlayMap* _Right)
	{
		*(int*)Module1.GetJnxOverlayTreeRootSlot(_Tree) = (int)Module1.CopyJnxOverlaySubtree(_Tree, *(int*)Module1.GetJnxOverlayTreeRootSlot(_Right), *(int*)((long)_Tree + 24L));
		*(int*)((long)_Tree + 28L) = (int)Module1.GetJnxOverlayTreeSize(_Right);
		// The cached leftmost and rightmost nodes serve begin and the last element. For an empty
		// copy with a nil root, both point at the head, so begin equals end.
		if (*Module1.JnxOverlayNodeIsNil(*(int*)Module1.GetJnxOverlayTreeRootSlot(_Tree)) == 0)
		{
			*(int*)Module1.GetJnxOverlayTreeLeftmostSlot(_Tree) = (int)Module1.JnxOverlaySubtreeMin(*(int*)Module1.GetJnxOverlayTreeRootSlot(_Tree));
			*(int*)Module1.GetJnxOverlayTreeRightmostSlot(_Tree) = (int)Module1.JnxOverlaySubtreeMax(*(int*)Module1.GetJnxOverlayTreeRootSlot(_Tree));
		}
		else
		{
			*(int*)Module1.GetJnxOverlayTreeLeftmostSlot(_Tree) = *(int*)((long)_Tree + 24L);
			*(int*)Module1.GetJnxOverlayTreeRightmostSlot(_Tree) = *(int*)((long)_Tree + 24L);
		}
	}

	/// <summary>
	/// Any nonzero first word counts as holding a handle.
	/// </summary>
	internal unsafe static bool HasHandle(Globals.NativeBuffer2* _Target)
	{
		int num;
		if (*(int*)_Target != 0)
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
	/// Deletes the pointed-to block, then zeroes the slot so that HasHandle reports false
	/// afterwards.
	/// </summary>
	internal unsafe static void ReleaseHandleValue(Globals.NativeBuffer2* _Target)
	{
		void* ptr = *(void**)_Target;
		delete(ptr);
		*(IntPtr*)_Target = default(IntPtr);
	}

	/// <summary>
	/// Reads, then clears: it returns the previous pointer and leaves the holder null, so a later
	/// release through the holder does not touch this file.
	/// </summary>
	internal unsafe static jnx.File_t* ExtractFile(NativeStd.JnxFileAutoPtr* _This)
	{
		jnx.File_t* result;
		jnx.File_t* result2 = *(jnx.File_t**)_This;
		*(IntPtr*)_This = default(IntPtr);
		result = result2;
		return result;
	}

	/// <summary>
	/// Returns a pointer to the larger value, and _Left on ties. For example, 5 and 5 give _Left,
	/// while 3 and 7 give _Right.
	/// </summary>
	internal unsafe static ulong* MaxUint64Pointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if (*_Left < *_Right)
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	/// <summary>
	/// Follows the same rule for 32-bit values: _Left wins ties.
	/// </summary>
	internal unsafe static uint* MaxUint32Pointer(uint* _Left, uint* _Right)
	{
		uint* result;
		if (*_Left < *_Right)
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	/// <summary>
	/// True only when the status map is empty and IsOverlayCleared also holds. With a non-empty
	/// map, &amp;&amp; skips the IsOverlayCleared call.
	/// </summary>
	internal unsafe static bool IsOverlayDataVisible(gdb.JnxOverlayData_t* _This)
	{
		int num;
		if (Module1.IsMapEmpty((NativeStd.MapContainer2*)Module1.GetStatusBlock(_This)) && Module1.IsOverlayCleared(_This))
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
	/// rtj becomes 2 * rth * rti. ComputeRtm reads the result.
	/// </summary>
	internal static void ComputeRtj()
	{
		Module1.rtj = 2.0 * Module1.rth * Module1.rti;
	}

	/// <summary>
	/// Depends on ComputeRtj having run first. An rtl of 0 gives infinity or NaN.
	/// </summary>
	internal static void ComputeRtm()
	{
		Module1.rtm = Module1.rtj / Module1.rtl;
	}

	/// <summary>
	/// rtv becomes 2 * rtt * rtu. ComputeRty reads the result.
	/// </summary>
	internal static void ComputeRtv()
	{
		Module1.rtv = 2.0 * Module1.rtt * Module1.rtu;
	}

	/// <summary>
	/// Depends on ComputeRtv having run first. An rtx of 0 gives infinity or NaN.
	/// </summary>
	internal static void ComputeRty()
	{
		Module1.rty = Module1.rtv / Module1.rtx;
	}

	/// <summary>
	/// The option's first int is read as its DetailLevel_t.
	/// </summary>
	internal unsafe static gcs.DetailLevel_t GetDetailLevelFromOption(gcs.ProviderResolutionOption_t* __unnamed000)
	{
		gcs.DetailLevel_t result = (gcs.DetailLevel_t)(*(int*)__unnamed000);
		return result;
	}

	/// <summary>
	/// The node 24 bytes into the map is the head, so the iterator built here is the end iterator.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelMap.const_iterator* MakeConstIteratorAt(NativeStd.DetailLevelMap* _This, NativeStd.DetailLevelMap.const_iterator* _Result)
	{
		Module1.InitConstIterator(_Result, *(NativeStd.DetailLevelMapNodes._Node**)((long)_This + 24L), _This);
		NativeStd.DetailLevelMap.const_iterator* result = _Result;
		return result;
	}

	/// <summary>
	/// Starts at the head node, stored 20 bytes into the list, and follows its first link word
	/// through GetNodeHandle, which yields the first element: a begin iterator.
	/// </summary>
	internal unsafe static NativeStd.ProviderResolutionList.ProviderResolution* MakeIteratorFromChild(NativeStd.ProviderResolutionList* _This, NativeStd.ProviderResolutionList.ProviderResolution* _Result)
	{
		Module1.InitProviderIterator(_Result, *Module1.GetNodeHandle(*(NativeStd.ResolutionOptionListNodes._Node**)((long)_This + 20L)), _This);
		NativeStd.ProviderResolutionList.ProviderResolution* result = _Result;
		return result;
	}

	/// <summary>
	/// Wraps the head node itself, giving the end iterator that AdvanceProviderIterator stops at.
	/// </summary>
	internal unsafe static NativeStd.ProviderResolutionList.ProviderResolution* MakeIterator(NativeStd.ProviderResolutionList* _This, NativeStd.ProviderResolutionList.ProviderResolution* _Result)
	{
		Module1.InitProviderIterator(_Result, *(NativeStd.ResolutionOptionListNodes._Node**)((long)_This + 20L), _This);
		NativeStd.ProviderResolutionList.ProviderResolution* result = _Result;
		return result;
	}

	/// <summary>
	/// The element count sits 24 bytes into the list, and a zero count means empty.
	/// </summary>
	internal unsafe static bool IsEmptyProviderMap(NativeStd.ProviderResolutionList* _This)
	{
		int num;
		if (*(int*)((long)_This + 24L) == 0)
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

	internal unsafe static gcs.ProviderResolutionOption_t* GetOptionFromIterator(NativeStd.ProviderResolutionList.ProviderResolution* _This)
	{
		gcs.ProviderResolutionOption_t* result = Module1.GetOptionFromProviderIterator(_This);
		return result;
	}

	/// <summary>
	/// A checked increment: a detached or end iterator is reported first. The node is then replaced
	/// by its first word, the next link.
	/// </summary>
	internal unsafe static NativeStd.ProviderResolutionList.ProviderResolution* AdvanceProviderIterator(NativeStd.ProviderResolutionList.ProviderResolution* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((long)_This + 4L) == *(int*)((long)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 20L))
		{
			_invalid_parameter_noinfo();
		}
		*(NativeStd.ResolutionOptionListNodes._Node**)((long)_This + 4L) = *Module1.GetNodeHandle(*(NativeStd.ResolutionOptionListNodes._Node**)((long)_This + 4L));
		NativeStd.ProviderResolutionList.ProviderResolution* result = _This;
		return result;
	}

	/// <summary>
	/// This is the negation of EqualsProviderIterator, which also checks that both iterators share
	/// a container.
	/// </summary>
	internal unsafe static bool IsNotEqualProviderIterator(NativeStd.ProviderResolutionList.ProviderResolution* _This, NativeStd.ProviderResolutionList.ProviderResolution* _Right)
	{
		int num;
		if (!Module1.EqualsProviderIterator(_This, _Right))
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

	internal unsafe static NativeStd.DetailLevelValue* GetValueFromConstIterator(NativeStd.DetailLevelMap.const_iterator* _This)
	{
		NativeStd.DetailLevelValue* result = Module1.GetValueFromIterator(_This);
		return result;
	}

	/// <summary>
	/// This is the negation of EqualsConstIterator, with the same container checks.
	/// </summary>
	internal unsafe static bool IsNotEqualConstIterator2(NativeStd.DetailLevelMap.const_iterator* _This, NativeStd.DetailLevelMap.const_iterator* _Right)
	{
		int num;
		if (!Module1.EqualsConstIterator(_This, _Right))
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
	/// The node value is reinterpreted as a DetailLevel_t, so the key is the value's first field.
	/// </summary>
	internal unsafe static gcs.DetailLevel_t* GetDetailLevelFromNode(NativeStd.DetailLevelMapNodes._Node* _Pnode)
	{
		gcs.DetailLevel_t* result = Module1.CastToDetailLevel(Module1.GetValueFromNode(_Pnode));
		return result;
	}

	/// <summary>
	/// Gives a lower bound, not an exact match: the result may be end or a node whose key is
	/// greater than _Keyval. Callers must compare the key before treating it as found.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelMap.const_iterator* FindDetailLevelIterator(NativeStd.DetailLevelMap* _This, NativeStd.DetailLevelMap.const_iterator* _Result, gcs.DetailLevel_t* _Keyval)
	{
		Module1.InitConstIterator(_Result, Module1.FindLowerBoundDetailLevel(_This, _Keyval), _This);
		NativeStd.DetailLevelMap.const_iterator* result = _Result;
		return result;
	}

	/// <summary>
	/// A signed comparison of the first ints, so -1 orders before 0.
	/// </summary>
	internal unsafe static bool IsLessDetailLevel(NativeStd.DetailLevelLess* __unnamed000, gcs.DetailLevel_t* _Left, gcs.DetailLevel_t* _Right)
	{
		int num;
		if (*(int*)_Left < *(int*)_Right)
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
	/// Reinterprets the node as a pointer to its own first word, which holds the next link used for
	/// traversal.
	/// </summary>
	internal unsafe static NativeStd.ResolutionOptionListNodes._Node** GetNodeHandle(NativeStd.ResolutionOptionListNodes._Node* _Pnode)
	{
		NativeStd.ResolutionOptionListNodes._Node** result = (NativeStd.ResolutionOptionListNodes._Node**)((void*)_Pnode);
		return result;
	}

	/// <summary>
	/// Initialises the base, stores the node at offset 4, then attaches the iterator to the list. A
	/// null list is reported before AdoptContainer is reached.
	/// </summary>
	internal unsafe static NativeStd.ProviderResolutionList.ProviderResolution* InitProviderIterator(NativeStd.ProviderResolutionList.ProviderResolution* _This, NativeStd.ResolutionOptionListNodes._Node* _Pnode, NativeStd.ProviderResolutionList* _Plist)
	{
		Module1.InitIteratorBase((NativeStd.ResolutionOptionIteratorBase*)_This);
		*(NativeStd.ResolutionOptionListNodes._Node**)((long)_This + 4L) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)_This, (NativeStd._Container_base_aux*)_Plist);
		return _This;
	}

	internal unsafe static gcs.ProviderResolutionOption_t* GetOptionFromProviderIterator(NativeStd.ProviderResolutionList.ProviderResolution* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((long)_This + 4L) == *(int*)((long)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 20L))
		{
			_invalid_parameter_noinfo();
		}
		gcs.ProviderResolutionOption_t* result = Module1.GetOptionFromNode(*(NativeStd.ResolutionOptionListNodes._Node**)((long)_This + 4L));
		return result;
	}

	/// <summary>
	/// _This must be attached, and both iterators must share a container per AreIteratorBasesEqual.
	/// After that, equality is plain node identity.
	/// </summary>
	internal unsafe static bool EqualsProviderIterator(NativeStd.ProviderResolutionList.ProviderResolution* _This, NativeStd.ProviderResolutionList.ProviderResolution* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)_This, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int num;
		if (*(int*)((long)_This + 4L) == *(int*)((long)_Right + 4L))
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
	/// Sets up the detail-map iterator the same way as InitProviderIterator.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelMap.const_iterator* InitConstIterator(NativeStd.DetailLevelMap.const_iterator* _This, NativeStd.DetailLevelMapNodes._Node* _Pnode, NativeStd.DetailLevelMap* _Plist)
	{
		Module1.InitConstIteratorBase((NativeStd.DetailLevelMapIteratorAux*)_This);
		*(NativeStd.DetailLevelMapNodes._Node**)((long)_This + 4L) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)_This, (NativeStd._Container_base_aux*)_Plist);
		return _This;
	}

	/// <summary>
	/// Here the end marker is the head node stored 24 bytes into the map, not 20 as in the lists.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelValue* GetValueFromIterator(NativeStd.DetailLevelMap.const_iterator* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((long)_This + 4L) == *(int*)((long)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 24L))
		{
			_invalid_parameter_noinfo();
		}
		NativeStd.DetailLevelValue* result = Module1.GetValueFromNode(*(NativeStd.DetailLevelMapNodes._Node**)((long)_This + 4L));
		return result;
	}

	internal unsafe static bool EqualsConstIterator(NativeStd.DetailLevelMap.const_iterator* _This, NativeStd.DetailLevelMap.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)_This, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int num;
		if (*(int*)((long)_This + 4L) == *(int*)((long)_Right + 4L))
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
	/// An unchecked read of the node word at offset 4.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelMapNodes._Node* GetNodeFromConstIterator(NativeStd.DetailLevelMap.const_iterator* _Iter)
	{
		NativeStd.DetailLevelMapNodes._Node* result = *(NativeStd.DetailLevelMapNodes._Node**)((long)_Iter + 4L);
		return result;
	}

	internal unsafe static NativeStd.ResolutionOptionIteratorBase* InitIteratorBase(NativeStd.ResolutionOptionIteratorBase* _This)
	{
		Module1.InitResolutionOptionIteratorRoot((NativeStd.ResolutionOptionIteratorRoot*)_This);
		return _This;
	}

	internal unsafe static NativeStd.DetailLevelMapIteratorAux* InitConstIteratorBase(NativeStd.DetailLevelMapIteratorAux* _This)
	{
		Module1.InitDetailLevelMapIteratorAuxBase((NativeStd.DetailLevelMapIteratorAuxBase*)_This);
		return _This;
	}

	internal unsafe static NativeStd.ResolutionOptionIteratorRoot* InitResolutionOptionIteratorRoot(NativeStd.ResolutionOptionIteratorRoot* _This)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
		return _This;
	}

	internal unsafe static NativeStd.DetailLevelMapIteratorAuxBase* InitDetailLevelMapIteratorAuxBase(NativeStd.DetailLevelMapIteratorAuxBase* _This)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
		return _This;
	}

	/// <summary>
	/// The value sits 12 bytes into the node, after the left, parent and right links at 0, 4 and 8.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelValue* GetValueFromNode(NativeStd.DetailLevelMapNodes._Node* _Pnode)
	{
		NativeStd.DetailLevelValue* result = (NativeStd.DetailLevelValue*)((long)_Pnode + 12L);
		return result;
	}

	/// <summary>
	/// A standard lower-bound walk that starts at the root and keeps the head as the result. A node
	/// whose key is less than _Keyval sends the search right. Otherwise that node becomes the
	/// candidate and the search goes left, stopping at a nil node. With keys 1, 3 and 5, key 3
	/// yields node 3, key 4 yields node 5, and key 6 yields the head, meaning end.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelMapNodes._Node* FindLowerBoundDetailLevel(NativeStd.DetailLevelMap* _This, gcs.DetailLevel_t* _Keyval)
	{
		NativeStd.DetailLevelMapNodes._Node* xptr = *Module1.GetRootHandle(_This);
		NativeStd.DetailLevelMapNodes._Node* xptr2 = *(NativeStd.DetailLevelMapNodes._Node**)((long)_This + 24L);
		while (*Module1.GetIsNilFlag3(xptr) == 0)
		{
			if (Module1.IsLessDetailLevel((NativeStd.DetailLevelLess*)((long)_This + 8L), Module1.GetDetailLevelFromNode(xptr), _Keyval))
			{
				xptr = *Module1.GetRightChildHandle(xptr);
			}
			else
			{
				xptr2 = xptr;
				xptr = *Module1.GetLeftChildHandle(xptr);
			}
		}
		NativeStd.DetailLevelMapNodes._Node* result = xptr2;
		return result;
	}

	internal unsafe static gcs.DetailLevel_t* CastToDetailLevel(NativeStd.DetailLevelValue* _Val)
	{
		gcs.DetailLevel_t* result = (gcs.DetailLevel_t*)((void*)_Val);
		return result;
	}

	internal unsafe static gcs.ProviderResolutionOption_t* GetOptionFromNode(NativeStd.ResolutionOptionListNodes._Node* _Pnode)
	{
		gcs.ProviderResolutionOption_t* result = (gcs.ProviderResolutionOption_t*)((long)_Pnode + 8L);
		return result;
	}

	/// <summary>
	/// A nonzero byte at offset 45 marks a nil node, which ends the search in
	/// FindLowerBoundDetailLevel.
	/// </summary>
	internal unsafe static sbyte* GetIsNilFlag3(NativeStd.DetailLevelMapNodes._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((void*)((long)_Pnode + 45L));
		return result;
	}

	internal unsafe static NativeStd.DetailLevelMapNodes._Node** GetLeftChildHandle(NativeStd.DetailLevelMapNodes._Node* _Pnode)
	{
		NativeStd.DetailLevelMapNodes._Node** result = (NativeStd.DetailLevelMapNodes._Node**)((void*)_Pnode);
		return result;
	}

	internal unsafe static NativeStd.DetailLevelMapNodes._Node** GetRightChildHandle(NativeStd.DetailLevelMapNodes._Node* _Pnode)
	{
		NativeStd.DetailLevelMapNodes._Node** result = (NativeStd.DetailLevelMapNodes._Node**)((void*)((long)_Pnode + 8L));
		return result;
	}

	/// <summary>
	/// The head's parent link at offset 4 holds the root, so the root is reached through the head.
	/// </summary>
	internal unsafe static NativeStd.DetailLevelMapNodes._Node** GetRootHandle(NativeStd.DetailLevelMap* _This)
	{
		NativeStd.DetailLevelMapNodes._Node** result = Module1.GetHeadHandle(*(NativeStd.DetailLevelMapNodes._Node**)((long)_This + 24L));
		return result;
	}

	internal unsafe static NativeStd.DetailLevelMapNodes._Node** GetHeadHandle(NativeStd.DetailLevelMapNodes._Node* _Pnode)
	{
		NativeStd.DetailLevelMapNodes._Node** result = (NativeStd.DetailLevelMapNodes._Node**)((void*)((long)_Pnode + 4L));
		return result;
	}

	/// <summary>
	/// ruh becomes 2 * ruf * rug. ComputeRuk reads the result.
	/// </summary>
	internal static void ComputeRuh()
	{
		Module1.ruh = 2.0 * Module1.ruf * Module1.rug;
	}

	/// <summary>
	/// Depends on ComputeRuh having run first. A ruj of 0 gives infinity or NaN.
	/// </summary>
	internal static void ComputeRuk()
	{
		Module1.ruk = Module1.ruh / Module1.ruj;
	}

	/// <summary>
	/// rus becomes 2 * ruq * rur. ComputeRuv reads the result.
	/// </summary>
	internal static void ComputeRus()
	{
		Module1.rus = 2.0 * Module1.ruq * Module1.rur;
	}

	/// <summary>
	/// Depends on ComputeRus having run first.
	/// </summary>
	internal static void ComputeRuv()
	{
		Module1.ruv = Module1.rus / Module1.ruu;
	}

	/// <summary>
	/// rvd becomes 2 * rvb * rvc. ComputeRvg reads the result.
	/// </summary>
	internal static void ComputeRvd()
	{
		Module1.rvd = 2.0 * Module1.rvb * Module1.rvc;
	}

	/// <summary>
	/// Depends on ComputeRvd having run first. An rvf of 0 gives infinity or NaN.
	/// </summary>
	internal static void ComputeRvg()
	{
		Module1.rvg = Module1.rvd / Module1.rvf;
	}

	/// <summary>
	/// rvo becomes 2 * rvm * rvn. ComputeRvr reads the result.
	/// </summary>
	internal static void ComputeRvo()
	{
		Module1.rvo = 2.0 * Module1.rvm * Module1.rvn;
	}

	/// <summary>
	/// Depends on ComputeRvo having run first. An rvq of 0 gives infinity or NaN.
	/// </summary>
	internal static void ComputeRvr()
	{
		Module1.rvr = Module1.rvo / Module1.rvq;
	}
}
