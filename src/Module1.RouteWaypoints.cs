/*
 * Manages route data held in native memory, reached through raw pointers at fixed byte offsets,
 * and converts a few of its values for display. Two growable buffers share one layout: the int at
 * offset 12 is the start, 16 is the end of the used part and 20 is the end of the allocation.
 * Point elements are 16 bytes apart and waypoint elements 376. Waypoint iterators must point
 * inside their container's used range, and the iterator helpers check this before moving. Owner
 * slots store a pointer as a 32-bit int and are zeroed once the pointee is released or taken, and
 * the angle-factor methods must run after the fields they read are set.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Calls ReadValue on every binding, so each bound property is refreshed from its data source;
	/// a control with no bindings is left unchanged.
	/// </summary>
	internal static void ReadDataBindings(Control aControl)
	{
		foreach (Binding binding in aControl.DataBindings)
		{
			binding.ReadValue();
		}
	}
	/// <summary>
	/// Reinterprets the owner slot as a plain region pointer and passes it to DestroyRegionPointer.
	/// </summary>
	internal static unsafe void ReleaseOwnedHandle(Globals.RegionAutoPtr* self)
	{
		Module1.DestroyRegionPointer((NativeStd.RegionPointer*)self);
	}
	internal static unsafe void DeleteHandle(Globals.PcSlot* self)
	{
		Module1.DeleteAndReset(self);
	}
	/// <summary>
	/// Deletes the object whose address is in the slot's first int, then zeroes the slot so later
	/// reads find no pointer.
	/// </summary>
	internal static unsafe void DeleteAndReset(Globals.PcSlot* self)
	{
		delete((void*)*(int*)self);
		*(int*)self = 0;
	}
	/// <summary>
	/// Reads the pointer without clearing it, so the owner slot still holds it afterwards; compare
	/// GetOwnedPointerFromCyb, which empties the slot.
	/// </summary>
	internal static unsafe geo.Region_t* GetOwnedPointer(Globals.RegionAutoPtr* self)
	{
		geo.Region_t* result = Module1.GetRawPointer((NativeStd.RegionPointer*)self);
		return result;
	}
	internal static unsafe geo.Region_t* GetRawPointer(NativeStd.RegionPointer* self)
	{
		geo.Region_t* result = (geo.Region_t*)*(int*)self;
		return result;
	}
	/// <summary>
	/// Clears the slot without deleting anything; whatever the slot pointed to is left as it was.
	/// </summary>
	internal static unsafe Globals.PcSlot* ResetHandle(Globals.PcSlot* self)
	{
		*(int*)self = 0;
		return self;
	}
	/// <summary>
	/// Bytes between the start (offset 12) and the used end (offset 16), shifted right by 4 for
	/// 16-byte elements; a 48-byte span gives 3, and an empty vector with both ints zero gives 0.
	/// </summary>
	internal static unsafe uint GetPointCount(NativeStd.PointVector* self)
	{
		uint result = (uint)(*(int*)((IntPtr)self + 16) - *(int*)((IntPtr)self + 12) >> 4);
		return result;
	}
	/// <summary>
	/// An index at or past GetPointCount triggers _invalid_parameter_noinfo; otherwise the address
	/// is start + index * 16, so index 2 is 32 bytes past the start.
	/// </summary>
	internal static unsafe map.Point_t* GetPointAt(NativeStd.PointVector* self, uint _Pos)
	{
		if (_Pos >= Module1.GetPointCount(self))
		{
			_invalid_parameter_noinfo();
		}
		map.Point_t* result = (map.Point_t*)(*(int*)((IntPtr)self + 12) + (int)(_Pos * 16u));
		return result;
	}
	internal static unsafe void ClearPointVector(NativeStd.PointVectorProxy* self)
	{
		Module1.TidyPointVector((NativeStd.PointVectorStorage*)self);
	}
	/// <summary>
	/// Unlike GetOwnedPointer, the slot is cleared while the pointer is read, so the caller becomes
	/// the only holder of the region.
	/// </summary>
	internal static unsafe geo.Region_t* GetOwnedPointerFromCyb(Globals.RegionAutoPtr* self)
	{
		geo.Region_t* result = Module1.TakeOwnedPointer((NativeStd.RegionPointer*)self);
		return result;
	}
	/// <summary>
	/// Stores the pointer as a 32-bit int and does not release any pointer already held in the
	/// slot.
	/// </summary>
	internal static unsafe NativeStd.RegionPointer* AssignPointer(NativeStd.RegionPointer* self, geo.Region_t* _Ptr)
	{
		*(int*)self = (int)_Ptr;
		return self;
	}
	/// <summary>
	/// Destroys the used elements from offset 12 to 16, then frees the buffer with a count taken
	/// from the full allocation (offset 20 minus 12, divided by 16). The three ints are zeroed even
	/// when the start was already null, so a second call does nothing.
	/// </summary>
	internal static unsafe void ReleasePointVector(NativeStd.PointVector* self)
	{
		if (*(int*)((IntPtr)self + 12) != 0)
		{
			Module1.DestroyPointRange(self, (map.Point_t*)*(int*)((IntPtr)self + 12), (map.Point_t*)*(int*)((IntPtr)self + 16));
			Module1.FreePointBuffer((NativeStd.PointAllocator*)((IntPtr)self + 8), (map.Point_t*)*(int*)((IntPtr)self + 12), (uint)(*(int*)((IntPtr)self + 20) - *(int*)((IntPtr)self + 12) >> 4));
		}
		*(int*)((IntPtr)self + 12) = 0;
		*(int*)((IntPtr)self + 16) = 0;
		*(int*)((IntPtr)self + 20) = 0;
	}
	/// <summary>
	/// Reads the pointer, then zeroes the slot before returning it, so ownership moves to the
	/// caller and the slot reads as empty.
	/// </summary>
	internal static unsafe geo.Region_t* TakeOwnedPointer(NativeStd.RegionPointer* self)
	{
		geo.Region_t* result;
		geo.Region_t* pointer = (geo.Region_t*)*(int*)self;
		*(int*)self = 0;
		result = pointer;
		return result;
	}
	/// <summary>
	/// Uses the allocator stored at offset 8 of the vector.
	/// </summary>
	internal static unsafe void DestroyPointRange(NativeStd.PointVector* self, map.Point_t* _First, map.Point_t* _Last)
	{
		Module1.DestroyPointElements(_First, _Last, (NativeStd.PointAllocator*)((IntPtr)self + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
	}
	/// <summary>
	/// The count is not used; the whole block is released with delete.
	/// </summary>
	internal static unsafe void FreePointBuffer(NativeStd.PointAllocator* self, map.Point_t* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Writes the owner's address into the reference object and returns that reference.
	/// </summary>
	internal static unsafe Globals.RegionAutoPtr.AutoPtrRef* ConstructIteratorFromOwner(Globals.RegionAutoPtr* self, Globals.RegionAutoPtr.AutoPtrRef* reference)
	{
		Module1.AssignIteratorOwner(reference, self);
		Globals.RegionAutoPtr.AutoPtrRef* result = reference;
		return result;
	}
	internal static unsafe Globals.RegionAutoPtr.AutoPtrRef* AssignIteratorOwner(Globals.RegionAutoPtr.AutoPtrRef* self, Globals.RegionAutoPtr* aAutoPtr)
	{
		*(int*)self = (int)aAutoPtr;
		return self;
	}
	internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag ComparePointerIteratorTags(map.Point_t** first, map.Point_t** second)
	{
		NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return tag;
	}
	/// <summary>
	/// Walks the range in 16-byte steps and hands each element to DestroyPointElement; an empty
	/// range (_First equal to _Last) does nothing.
	/// </summary>
	internal static unsafe void DestroyPointElements(map.Point_t* _First, map.Point_t* _Last, NativeStd.PointAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.DestroyPointElement(_Al, _First);
			_First = (map.Point_t*)((IntPtr)_First + 16);
		}
	}
	internal static unsafe void DestroyPointElement(NativeStd.PointAllocator* self, map.Point_t* _Ptr)
	{
		Module1.DisposePoint(_Ptr);
	}
	/// <summary>
	/// The body is empty, so destroying a point element changes no memory.
	/// </summary>
	internal static unsafe void DisposePoint(map.Point_t* _Ptr)
	{
	}
	/// <summary>
	/// The path's bounding box is stored inline at byte 100 of the path; the returned address
	/// points into the path and is valid only while the path lives.
	/// </summary>
	internal static unsafe geo.Box_t* GetPathBox(gdb.Path_t* self)
	{
		geo.Box_t* result = (geo.Box_t*)((IntPtr)self + 100);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteIteratorEquals(gdb.Route_t.const_iterator* lhs, gdb.Route_t.const_iterator* rhs)
	{
		bool result = Module1.CompareRouteIterators(lhs, rhs);
		return result;
	}
	/// <summary>
	/// The route's box is stored inline at byte 28 of the route object.
	/// </summary>
	internal static unsafe geo.Box_t* GetRouteBox(gdb.Route_t* self)
	{
		geo.Box_t* result = (geo.Box_t*)((IntPtr)self + 28);
		return result;
	}
	/// <summary>
	/// Reads FullAngleA and PiA, so it must run after both are set; the result is FullAngleA
	/// divided by two times PiA.
	/// </summary>
	internal static void ComputeRadiansFactorA()
	{
		Module1.RadiansFactorA = Module1.FullAngleA / (2.0 * Module1.PiA);
	}
	internal static void ComputeDegreesFactorA()
	{
		Module1.DegreesFactorA = 180.0 / Module1.PiA;
	}
	internal static void ComputeRadiansFactorB()
	{
		Module1.RadiansFactorB = Module1.FullAngleB / (2.0 * Module1.PiB);
	}
	internal static void ComputeDegreesFactorB()
	{
		Module1.DegreesFactorB = 180.0 / Module1.PiB;
	}
	/// <summary>
	/// Treats the duplicate-route object as its exception base and throws it through
	/// ThrowException.
	/// </summary>
	internal static unsafe void ThrowDuplicateRoute(bc.DuplicateRoute_t* self)
	{
		Module1.ThrowException((Globals.Exception_t*)self);
	}
	/// <summary>
	/// Reads the maneuver's turn and picks a route symbol for it. Several turns share one symbol:
	/// sharp turns map to the plain left or right symbol, and U-turns and the second-exit
	/// roundabout entries map to the same roundabout symbol as entering a roundabout on that side.
	/// For example _TurnSharpRight gives _Right.
	/// </summary>
	internal static unsafe gdb.RouteSymbolTypes_t MapManeuverToSymbol(gdb.Maneuver_t* aManeuver)
	{
		gdb.RouteSymbolTypes_t result;
		gdb.Maneuver_t.Turn_t turn_t = Module1.GetManeuverTurn(aManeuver);
		switch (turn_t)
		{
		case gdb.Maneuver_t.Turn_t._TurnStraightAhead:
		// Staying in the right lane is drawn as straight, while staying in the left lane has its
		// own _KeepLeft symbol below.
		case gdb.Maneuver_t.Turn_t._TurnStayRightLane:
			result = gdb.RouteSymbolTypes_t._Straight;
			break;
		case gdb.Maneuver_t.Turn_t._TurnRight:
		case gdb.Maneuver_t.Turn_t._TurnSharpRight:
			result = gdb.RouteSymbolTypes_t._Right;
			break;
		case gdb.Maneuver_t.Turn_t._TurnRightEnterRoundabout:
		case gdb.Maneuver_t.Turn_t._TurnRightUTurn:
		case gdb.Maneuver_t.Turn_t._TurnRightEnterRoundaboutExit2:
			result = gdb.RouteSymbolTypes_t._RoundaboutRight;
			break;
		case gdb.Maneuver_t.Turn_t._TurnSlightRight:
			result = gdb.RouteSymbolTypes_t._SlightRight;
			break;
		case gdb.Maneuver_t.Turn_t._TurnHeavyRight:
			result = gdb.RouteSymbolTypes_t._HeavyRight;
			break;
		case gdb.Maneuver_t.Turn_t._TurnSlightLeft:
			result = gdb.RouteSymbolTypes_t._SlightLeft;
			break;
		case gdb.Maneuver_t.Turn_t._TurnLeftEnterRoundabout:
		case gdb.Maneuver_t.Turn_t._TurnLeftUTurn:
		case gdb.Maneuver_t.Turn_t._TurnLeftEnterRoundaboutExit2:
			result = gdb.RouteSymbolTypes_t._RoundaboutLeft;
			break;
		case gdb.Maneuver_t.Turn_t._TurnLeft:
		case gdb.Maneuver_t.Turn_t._TurnSharpLeft:
			result = gdb.RouteSymbolTypes_t._Left;
			break;
		case gdb.Maneuver_t.Turn_t._TurnStayLeftLane:
			result = gdb.RouteSymbolTypes_t._KeepLeft;
			break;
		case gdb.Maneuver_t.Turn_t._TurnLeftEnterOffRampHeavy:
			result = gdb.RouteSymbolTypes_t._HeavyLeft;
			break;
		case gdb.Maneuver_t.Turn_t._TurnExitRoundabout:
			result = gdb.RouteSymbolTypes_t._RoundaboutExit;
			break;
		// Any turn not listed above, including values added to Turn_t later, is drawn as straight.
		default:
			result = gdb.RouteSymbolTypes_t._Straight;
			break;
		}
		return result;
	}
	internal static unsafe Globals.RouteTrailSlot* ResetTrail(Globals.RouteTrailSlot* self)
	{
		*(int*)self = 0;
		return self;
	}
	/// <summary>
	/// Reads the item pointer at byte 4 of rhs and passes it to AssignTrailHandle, so the reference
	/// counts of the old and new items are updated there.
	/// </summary>
	internal static unsafe Globals.ImageListHolder* AssignTrailPointer(Globals.ImageListHolder* self, Globals.ImageListHolder* rhs)
	{
		Module1.AssignTrailHandle(self, (gdi.DynamicImageListItem_t*)*(int*)((IntPtr)rhs + 4));
		Globals.ImageListHolder* result = self;
		return result;
	}
	internal static unsafe void DestroyWaypointVectorProxy(NativeStd.WaypointVectorProxy* self)
	{
		Module1.DestroyWaypointVectorStorage((NativeStd.WaypointVectorStorage*)self);
	}
	/// <summary>
	/// Counts elements across the whole allocation, from the start at 12 to the allocation end at
	/// 20, in 376-byte steps; a null start gives 0. Three reserved elements give 1128 / 376 = 3.
	/// </summary>
	internal static unsafe uint GetWaypointVectorCount(NativeStd.WaypointVector* self)
	{
		int num;
		if (*(int*)((IntPtr)self + 12) == 0)
		{
			num = 0;
		}
		else
		{
			num = (*(int*)((IntPtr)self + 20) - *(int*)((IntPtr)self + 12)) / 376;
		}
		uint result = (uint)num;
		return result;
	}
	/// <summary>
	/// Creates an iterator at the used end (offset 16); the vector is passed along so the iterator
	/// is checked against its bounds.
	/// </summary>
	internal static unsafe NativeStd.WaypointIterator* CopyWaypointVector(NativeStd.WaypointVector* self, NativeStd.WaypointIterator* iterator)
	{
		Module1.ConstructWaypointVectorView(iterator, (gdb.RouteWaypoint_t*)*(int*)((IntPtr)self + 16), (NativeStd._Container_base_aux*)self);
		NativeStd.WaypointIterator* result = iterator;
		return result;
	}
	/// <summary>
	/// Counts only the used part, from 12 to 16, so right after ReserveWaypoints it returns 0
	/// whatever the capacity.
	/// </summary>
	internal static unsafe uint GetWaypointCapacity(NativeStd.WaypointVector* self)
	{
		uint result = (uint)((*(int*)((IntPtr)self + 16) - *(int*)((IntPtr)self + 12)) / 376);
		return result;
	}
	/// <summary>
	/// Clears all three ints before anything else, so the vector's earlier buffer is no longer
	/// referenced from here. A capacity of 0 leaves the vector empty and returns false. A capacity
	/// above GetWaypointMaxSize calls ThrowLengthError. Otherwise a buffer is allocated with the
	/// used end equal to the start; capacity 3 puts the allocation end at start + 1128.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveWaypoints(NativeStd.WaypointVector* self, uint _Capacity)
	{
		*(int*)((IntPtr)self + 12) = 0;
		*(int*)((IntPtr)self + 16) = 0;
		*(int*)((IntPtr)self + 20) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			if (Module1.GetWaypointMaxSize(self) < _Capacity)
			{
				Module1.ThrowLengthError();
			}
			else
			{
				*(int*)((IntPtr)self + 12) = (int)Module1.AllocateWaypoints((NativeStd.NativeValue3*)((IntPtr)self + 8), _Capacity);
				*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)self + 12);
				*(int*)((IntPtr)self + 20) = *(int*)((IntPtr)self + 12) + (int)_Capacity * 376;
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Same order as ReleasePointVector: destroy the used elements from 12 to 16, free the buffer
	/// sized from 12 to 20, then zero the three ints even when nothing was allocated.
	/// </summary>
	internal static unsafe void ReleaseWaypoints(NativeStd.WaypointVector* self)
	{
		if (*(int*)((IntPtr)self + 12) != 0)
		{
			Module1.DestroyWaypointRange(self, (gdb.RouteWaypoint_t*)*(int*)((IntPtr)self + 12), (gdb.RouteWaypoint_t*)*(int*)((IntPtr)self + 16));
			Module1.FreeWaypointBuffer((NativeStd.NativeValue3*)((IntPtr)self + 8), (gdb.RouteWaypoint_t*)*(int*)((IntPtr)self + 12), (uint)((*(int*)((IntPtr)self + 20) - *(int*)((IntPtr)self + 12)) / 376));
		}
		*(int*)((IntPtr)self + 12) = 0;
		*(int*)((IntPtr)self + 16) = 0;
		*(int*)((IntPtr)self + 20) = 0;
	}
	/// <summary>
	/// Copy-constructs _Count copies of _Val into raw memory from _Ptr on, then returns the address
	/// just past them; _Count 2 returns _Ptr + 752.
	/// </summary>
	internal static unsafe gdb.RouteWaypoint_t* EmplaceWaypoints(NativeStd.WaypointVector* self, gdb.RouteWaypoint_t* _Ptr, uint _Count, gdb.RouteWaypoint_t* _Val)
	{
		Module1.UninitializedFillWaypoints(_Ptr, _Count, _Val, (NativeStd.NativeValue3*)((IntPtr)self + 8));
		gdb.RouteWaypoint_t* result = (gdb.RouteWaypoint_t*)((IntPtr)_Ptr + (int)(_Count * 376u));
		return result;
	}
	internal static unsafe NativeStd.NativeValue3* GetAllocator(NativeStd.NativeValue3* self)
	{
		return self;
	}
	/// <summary>
	/// Returns self without copying anything from other.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeStd.NativeValue3* AssignAllocator(NativeStd.NativeValue3* self, NativeStd.NativeValue3* other)
	{
		return self;
	}
	/// <summary>
	/// Storing the same item again is skipped entirely, so its reference count does not change.
	/// </summary>
	internal static unsafe void AssignTrailHandle(Globals.ImageListHolder* self, gdi.DynamicImageListItem_t* aPointee)
	{
		if (!(*(int*)((IntPtr)self + 4) == (int)aPointee))
		{
			if (*(int*)((IntPtr)self + 4) != 0)
			{
				Module1.ReleaseImageListItem((gdi.DynamicImageListItem_t*)*(int*)((IntPtr)self + 4));
			}
			*(int*)((IntPtr)self + 4) = (int)aPointee;
			// This call adds a reference to the newly stored item. The old item has already been
			// released above, so reference counts stay balanced.
			Module1.RetainTrailHandle(self);
		}
	}
	/// <summary>
	/// An empty holder (zero at byte 4) adds no reference.
	/// </summary>
	internal static unsafe void RetainTrailHandle(Globals.ImageListHolder* self)
	{
		if (*(int*)((IntPtr)self + 4) == 0)
		{
			return;
		}
		Module1.AddImageListItemRef((gdi.DynamicImageListItem_t*)*(int*)((IntPtr)self + 4));
	}
	/// <summary>
	/// Creates an iterator at the start of the buffer (offset 12), checked against the same vector.
	/// </summary>
	internal static unsafe NativeStd.WaypointIterator* CopyWaypointRange(NativeStd.WaypointVector* self, NativeStd.WaypointIterator* iterator)
	{
		Module1.ConstructWaypointVectorView(iterator, (gdb.RouteWaypoint_t*)*(int*)((IntPtr)self + 12), (NativeStd._Container_base_aux*)self);
		NativeStd.WaypointIterator* result = iterator;
		return result;
	}
	internal static unsafe uint GetWaypointMaxSize(NativeStd.WaypointVector* self)
	{
		uint result = Module1.GetWaypointMaxCount((NativeStd.NativeValue3*)((IntPtr)self + 8));
		return result;
	}
	internal static unsafe void DestroyWaypointRange(NativeStd.WaypointVector* self, gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last)
	{
		Module1.DestroyWaypointElements(_First, _Last, (NativeStd.NativeValue3*)((IntPtr)self + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
	}
	internal static unsafe void FreeWaypointBuffer(NativeStd.NativeValue3* self, gdb.RouteWaypoint_t* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Only the memory is allocated here; no waypoint is constructed in it.
	/// </summary>
	internal static unsafe gdb.RouteWaypoint_t* AllocateWaypoints(NativeStd.NativeValue3* self, uint _Count)
	{
		gdb.RouteWaypoint_t* result = Module1.AllocateArray(_Count, (gdb.RouteWaypoint_t*)null);
		return result;
	}
	internal static unsafe NativeStd.WaypointIterator* ConstructWaypointVectorView(NativeStd.WaypointIterator* self, gdb.RouteWaypoint_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		Module1.InitWaypointIterator((NativeStd.WaypointConstIterator*)self, _Ptr, _Pvector);
		return self;
	}
	/// <summary>
	/// Both iterators must belong to the same container, or _invalid_parameter_noinfo is called.
	/// The result is the byte distance between their positions (offset 4) divided by 376, so 752
	/// bytes apart gives 2, and it is negative when self is before _Right.
	/// </summary>
	internal static unsafe int CountWaypointsBetween(NativeStd.WaypointConstIterator* self, NativeStd.WaypointConstIterator* _Right)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int result = (*(int*)((IntPtr)self + 4) - *(int*)((IntPtr)_Right + 4)) / 376;
		return result;
	}
	/// <summary>
	/// The constant is greater than zero, so the first branch is always taken and the result is
	/// that constant.
	/// </summary>
	internal static unsafe uint GetWaypointMaxCount(NativeStd.NativeValue3* self)
	{
		uint maxCount = 11422785u;
		uint count;
		if (0u < maxCount)
		{
			count = maxCount;
		}
		else
		{
			count = 1u;
		}
		uint result = count;
		return result;
	}
	internal static unsafe NativeStd.WaypointIterator* OffsetWaypointIterator(NativeStd.WaypointIterator* self, int _Off)
	{
		Module1.AdvanceWaypointIterator((NativeStd.WaypointConstIterator*)self, _Off);
		NativeStd.WaypointIterator* result = self;
		return result;
	}
	/// <summary>
	/// The pointer must lie between the container's start (offset 12) and used end (offset 16),
	/// both ends included, so a one-past-the-end position is accepted; a null container or an
	/// address outside that range calls _invalid_parameter_noinfo. The container is adopted before
	/// the position is stored at offset 4.
	/// </summary>
	internal static unsafe NativeStd.WaypointConstIterator* InitWaypointIterator(NativeStd.WaypointConstIterator* self, gdb.RouteWaypoint_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		Module1.ResetWaypointIteratorBase((NativeStd.WaypointIteratorBase*)self);
		if (_Pvector == null || (gdb.RouteWaypoint_t*)*(int*)((IntPtr)_Pvector + 12) > _Ptr || _Ptr > (gdb.RouteWaypoint_t*)*(int*)((IntPtr)_Pvector + 16))
		{
			_invalid_parameter_noinfo();
		}
		Module1.AdoptContainer((NativeStd._Iterator_base_aux*)self, _Pvector);
		*(int*)((IntPtr)self + 4) = (int)_Ptr;
		return self;
	}
	internal static unsafe NativeStd.WaypointIteratorBase* ResetWaypointIteratorBase(NativeStd.WaypointIteratorBase* self)
	{
		Module1.ResetIteratorBase((NativeStd.CheckedIteratorBase*)self);
		return self;
	}
	/// <summary>
	/// The target address is the current one plus _Off * 376 and must stay within the container's
	/// start and used end, compared as unsigned values; _Off may be negative. From the start, _Off
	/// 1 moves 376 bytes, which is allowed while the used end is at least that far.
	/// </summary>
	internal static unsafe NativeStd.WaypointConstIterator* AdvanceWaypointIterator(NativeStd.WaypointConstIterator* self, int _Off)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)self))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((IntPtr)self + 4) + _Off * 376) > (uint)(*(int*)((IntPtr)Module1.GetIteratorContainer((NativeStd._Iterator_base_aux*)self) + 16)) || (uint)(*(int*)((IntPtr)self + 4) + _Off * 376) < (uint)(*(int*)((IntPtr)Module1.GetIteratorContainer((NativeStd._Iterator_base_aux*)self) + 12)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((IntPtr)self + 4) = *(int*)((IntPtr)self + 4) + _Off * 376;
		NativeStd.WaypointConstIterator* result = self;
		return result;
	}
	/// <summary>
	/// Copy-constructs the source range into raw memory at _Ptr and returns where the copied
	/// elements end.
	/// </summary>
	internal static unsafe gdb.RouteWaypoint_t* InsertWaypointRange(NativeStd.WaypointVector* self, gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, gdb.RouteWaypoint_t* _Ptr)
	{
		gdb.RouteWaypoint_t* result = Module1.UninitializedCopyWaypoints(_First, _Last, _Ptr, (NativeStd.NativeValue3*)((IntPtr)self + 8));
		return result;
	}
	internal static unsafe NativeStd.AllocatorHolder* ReturnAllocatorRef(NativeStd.AllocatorHolder* self, NativeStd.NativeValue3* allocator)
	{
		return self;
	}
	internal static unsafe NativeStd.bidirectional_iterator_tag* ReturnIteratorTag(NativeStd.bidirectional_iterator_tag* tag, gdb.Route_t.via_iterator* iterator)
	{
		NativeStd.bidirectional_iterator_tag* result = tag;
		return result;
	}
	/// <summary>
	/// Moves one step per call, forward for a positive offset and backward for a negative one, so
	/// the cost grows with the offset; zero leaves the iterator in place.
	/// </summary>
	internal static unsafe void AdvanceViaIterator(gdb.Route_t.via_iterator* _Where, int _Off, NativeStd.bidirectional_iterator_tag tag)
	{
		while (0 < _Off)
		{
			Module1.IncrementViaIterator(_Where);
			_Off--;
		}
		while (_Off < 0)
		{
			Module1.DecrementViaIterator(_Where);
			_Off++;
		}
	}
	internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag CompareWaypointPointerTags(gdb.RouteWaypoint_t** first, gdb.RouteWaypoint_t** second)
	{
		NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return tag;
	}
	/// <summary>
	/// Walks in 376-byte steps and destroys each waypoint with the allocator passed in; an empty
	/// range does nothing.
	/// </summary>
	internal static unsafe void DestroyWaypointElements(gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, NativeStd.NativeValue3* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.DestroyWaypointAt(_Al, _First);
			_First = (gdb.RouteWaypoint_t*)((IntPtr)_First + 376);
		}
	}
	/// <summary>
	/// Fills in the default tag and calls the two-argument overload, which simply dereferences _It.
	/// </summary>
	internal static unsafe gdb.RouteWaypoint_t* GetUncheckedWaypointPointer(gdb.RouteWaypoint_t** _It)
	{
		NativeStd._Unchanged_checked_iterator_base_type_tag tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
		gdb.RouteWaypoint_t* result = Module1.GetUncheckedWaypointPointer(_It, tag);
		return result;
	}
	/// <summary>
	/// Uses assignment, not construction, so every slot in the range must already hold a waypoint;
	/// EmplaceWaypoints is the path for raw memory.
	/// </summary>
	internal static unsafe void FillWaypoints(gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, gdb.RouteWaypoint_t* _Val)
	{
		while (_First != _Last)
		{
			Module1.AssignWaypoint(_First, _Val);
			_First = (gdb.RouteWaypoint_t*)((IntPtr)_First + 376);
		}
	}
	internal static unsafe NativeStd.random_access_iterator_tag* ReturnRandomAccessTag(NativeStd.random_access_iterator_tag* tag, gdb.RouteWaypoint_t** first, gdb.RouteWaypoint_t** last)
	{
		NativeStd.random_access_iterator_tag* result = tag;
		return result;
	}
	internal static unsafe NativeStd._Undefined_move_tag ReturnMoveTag(gdb.RouteWaypoint_t** iterator)
	{
		NativeStd._Undefined_move_tag tag = default(NativeStd._Undefined_move_tag);
		return tag;
	}
	internal static unsafe gdb.RoutePointIntf_t* ReturnRoutePointIntf(gdb.RoutePointIntf_t* self, gdb.RoutePointIntf_t* other)
	{
		gdb.RoutePointIntf_t* result = self;
		return result;
	}
	internal static unsafe void ConstructWaypointAt(NativeStd.NativeValue3* self, gdb.RouteWaypoint_t* _Ptr, gdb.RouteWaypoint_t* _Val)
	{
		Module1.ConstructWaypoint(_Ptr, _Val);
	}
	internal static unsafe void DestroyWaypointAt(NativeStd.NativeValue3* self, gdb.RouteWaypoint_t* _Ptr)
	{
		Module1.DestroyWaypoint(_Ptr);
	}
	internal static unsafe gdb.RouteWaypoint_t* MoveWaypointRange(gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, gdb.RouteWaypoint_t* _Dest, NativeStd.NativeValue3* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag checkedTag)
	{
		gdb.RouteWaypoint_t* result = Module1.UninitializedMoveWaypoints(_First, _Last, _Dest, _Al);
		return result;
	}
	internal static unsafe gdb.RouteWaypoint_t* GetUncheckedWaypointPointer(gdb.RouteWaypoint_t** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
	{
		gdb.RouteWaypoint_t* result = *_It;
		return result;
	}
	/// <summary>
	/// Copies from the back, so a destination that overlaps the source further along still receives
	/// every element before it is overwritten. With two elements and destination end D, D - 376
	/// gets the last element and D - 752 the first, and D - 752 is returned as the new start.
	/// </summary>
	internal static unsafe gdb.RouteWaypoint_t* MoveWaypointRangeBackward(gdb.RouteWaypoint_t* _First, gdb.RouteWaypoint_t* _Last, gdb.RouteWaypoint_t* _Dest, NativeStd.forward_iterator_tag iteratorTag, NativeStd._Nonscalar_ptr_iterator_tag pointerTag, NativeStd._Range_checked_iterator_tag checkedTag)
	{
		while (_First != _Last)
		{
			_Last = (gdb.RouteWaypoint_t*)((IntPtr)_Last - 376);
			_Dest = (gdb.RouteWaypoint_t*)((IntPtr)_Dest - 376);
			Module1.AssignWaypoint(_Dest, _Last);
		}
		gdb.RouteWaypoint_t* result = _Dest;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreTimesEqual(Globals.Time_t* lhs, Globals.Time_t* rhs)
	{
		int num;
		// Equality is derived only from the less-than test: neither time orders before the other.
		if (!Module1.IsNativeTimeLess(lhs, rhs) && !Module1.IsNativeTimeLess(rhs, lhs))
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
	/// Subtracts the same constant from the first int of each time and divides by 86400 to get a
	/// day number, then compares the two. C# integer division truncates toward zero, so offsets
	/// from -86399 to 86399 all fall in day 0; offsets 86400 and 172799 both give day 1, and 172800
	/// gives day 2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreTimesSameDay(Globals.Time_t* self, Globals.Time_t* rhs)
	{
		bool result;
		int num3;
		if ((*(int*)rhs - 631177217) / 86400 == (*(int*)self - 631177217) / 86400)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		result = (num3 != 0);
		return result;
	}
	/// <summary>
	/// Returns the address of the field at byte 368 inside the waypoint, not a copy; it stays valid
	/// only as long as the waypoint does.
	/// </summary>
	internal static unsafe Globals.NativeProfileId* GetWaypointRouteStatus(gdb.RouteWaypoint_t* self)
	{
		Globals.NativeProfileId* result = (Globals.NativeProfileId*)((IntPtr)self + 368);
		return result;
	}
	internal static unsafe Globals.NativeFlag2* GetWaypointFieldAt312(gdb.RouteWaypoint_t* self)
	{
		Globals.NativeFlag2* result = (Globals.NativeFlag2*)((IntPtr)self + 312);
		return result;
	}
	internal static unsafe Globals.CoordinateSlot* GetWaypointFieldAt296(gdb.RouteWaypoint_t* self)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((IntPtr)self + 296);
		return result;
	}
	internal static unsafe Globals.CoordinateSlot* GetWaypointFieldAt280(gdb.RouteWaypoint_t* self)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((IntPtr)self + 280);
		return result;
	}
	internal static unsafe Globals.Vector2* GetWaypointFieldAt256(gdb.RouteWaypoint_t* self)
	{
		Globals.Vector2* result = (Globals.Vector2*)((IntPtr)self + 256);
		return result;
	}
	internal static unsafe Globals.LayoverDuration* GetWaypointFieldAt240(gdb.RouteWaypoint_t* self)
	{
		Globals.LayoverDuration* result = (Globals.LayoverDuration*)((IntPtr)self + 240);
		return result;
	}
	internal static unsafe Globals.Vector2* GetWaypointFieldAt228(gdb.RouteWaypoint_t* self)
	{
		Globals.Vector2* result = (Globals.Vector2*)((IntPtr)self + 228);
		return result;
	}
	/// <summary>
	/// The waypoint type is the int at byte 224; IsWaypointTypeOne compares the same int with 1.
	/// </summary>
	internal static unsafe gdb.RouteWaypoint_t.Type_t GetWaypointType(gdb.RouteWaypoint_t* self)
	{
		gdb.RouteWaypoint_t.Type_t result = (gdb.RouteWaypoint_t.Type_t)(*(int*)((IntPtr)self + 224));
		return result;
	}
	internal static unsafe Globals.CoordinateSlot* GetPathFieldAt136(gdb.Path_t* self)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((IntPtr)self + 136);
		return result;
	}
	internal static unsafe Globals.CoordinateSlot* GetPathFieldAt120(gdb.Path_t* self)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((IntPtr)self + 120);
		return result;
	}
	internal static unsafe Globals.CoordinateSlot* GetNodeFieldAt256(gdb.RouteNode_t* self)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((IntPtr)self + 256);
		return result;
	}
	internal static unsafe geo.Position_t* GetNodePosition(gdb.RouteNode_t* self)
	{
		geo.Position_t* result = (geo.Position_t*)((IntPtr)self + 4);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWaypointTypeOne(gdb.RouteWaypoint_t* self)
	{
		int num;
		if (*(int*)((IntPtr)self + 224) == 1)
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
	/// The trail slot is inline at byte 160; SetRouteTrail assigns through the same offset.
	/// </summary>
	internal static unsafe Globals.RouteTrailSlot* GetRouteTrail(gdb.Route_t* self)
	{
		Globals.RouteTrailSlot* result = (Globals.RouteTrailSlot*)((IntPtr)self + 160);
		return result;
	}
	internal static unsafe Globals.FlaggedValuePair* GetRouteSettings(gdb.Route_t* self)
	{
		Globals.FlaggedValuePair* result = (Globals.FlaggedValuePair*)((IntPtr)self + 136);
		return result;
	}
	internal static unsafe gdb.Links_t* GetRouteLinks(gdb.Route_t* self)
	{
		gdb.Links_t* result = (gdb.Links_t*)((IntPtr)self + 48);
		return result;
	}
	internal static unsafe NativeStd.NativeString* GetRouteNotes(gdb.Route_t* self)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((IntPtr)self + 76);
		return result;
	}
	/// <summary>
	/// Copies the string held at the start of the trail, then the ints at bytes 28 and 32, and
	/// returns the target so calls can be chained.
	/// </summary>
	internal static unsafe gdb.RouteTrail_t* AssignTrailData(gdb.RouteTrail_t* self, gdb.RouteTrail_t* source)
	{
		Module1.CopyNativeStringValue((NativeStd.NativeString*)self, (NativeStd.NativeString*)source);
		*(int*)((IntPtr)self + 28) = *(int*)((IntPtr)source + 28);
		*(int*)((IntPtr)self + 32) = *(int*)((IntPtr)source + 32);
		gdb.RouteTrail_t* result = self;
		return result;
	}
	/// <summary>
	/// Assigning a slot to itself does nothing. If rhs holds a pointer, that pointer is stored in
	/// self; if rhs is empty, self's pointer is released, so the slot ends up empty too.
	/// </summary>
	internal static unsafe void AssignTrailValue(Globals.RouteTrailSlot* self, Globals.RouteTrailSlot* rhs)
	{
		if (!(self == rhs))
		{
			if (Module1.HasRouteTrailPointer(rhs))
			{
				Module1.SetRouteTrailPointer(self, *(int*)rhs);
				return;
			}
			Module1.ReleaseRouteTrailPointer(self);
		}
	}
	internal static unsafe Globals.RouteTrailSlot* AssignTrailReference(Globals.RouteTrailSlot* self, Globals.RouteTrailSlot* rhs)
	{
		Module1.AssignTrailValue(self, rhs);
		Globals.RouteTrailSlot* result = self;
		return result;
	}
	internal static unsafe void SetRouteTrail(gdb.Route_t* self, Globals.RouteTrailSlot* aTrail)
	{
		Module1.AssignTrailReference((Globals.RouteTrailSlot*)((IntPtr)self + 160), aTrail);
	}
	internal static unsafe void SetRouteLinks(gdb.Route_t* self, gdb.Links_t* aLinks)
	{
		Module1.AssignLinks((gdb.Links_t*)((IntPtr)self + 48), aLinks);
	}
	/// <summary>
	/// A color of zero is replaced with 9, so the stored color is never zero after this call.
	/// </summary>
	internal static unsafe void SetRouteColor(gdb.Route_t* self, gdb.Color_t* aColor)
	{
		*(int*)((IntPtr)self + 72) = *(int*)aColor;
		if (*(int*)((IntPtr)self + 72) == 0)
		{
			*(int*)((IntPtr)self + 72) = 9;
		}
	}
	internal static unsafe void SetRouteNotes(gdb.Route_t* self, NativeStd.NativeString* aNotes)
	{
		Module1.CopyNativeStringValue((NativeStd.NativeString*)((IntPtr)self + 76), aNotes);
	}
	/// <summary>
	/// Zeroes the 8-byte value and the flag byte after it; ResetSettingsObject applies this to the
	/// start of the pair.
	/// </summary>
	internal static unsafe Globals.FlaggedValue* ResetSettingsFlags(Globals.FlaggedValue* self)
	{
		*(long*)self = 0L;
		*(sbyte*)((IntPtr)self + 8) = 0;
		return self;
	}
	internal static unsafe Globals.FlaggedValuePair* ResetSettingsObject(Globals.FlaggedValuePair* self)
	{
		Module1.ResetSettingsFlags((Globals.FlaggedValue*)self);
		return self;
	}
	/// <summary>
	/// Like the A and B versions, this depends on FullAngleC and PiC being set first.
	/// </summary>
	internal static void ComputeRadiansFactorC()
	{
		Module1.RadiansFactorC = Module1.FullAngleC / (2.0 * Module1.PiC);
	}
	internal static void ComputeDegreesFactorC()
	{
		Module1.DegreesFactorC = 180.0 / Module1.PiC;
	}
	/// <summary>
	/// Delegates to AssignNativeContainer with both pointers reinterpreted as containers.
	/// </summary>
	internal static unsafe NativeStd.ForeachSource* AssignTimeSpan(NativeStd.ForeachSource* self, NativeStd.ForeachSource* source)
	{
		Module1.AssignNativeContainer((NativeStd.NativeContainer*)self, (NativeStd.NativeContainer*)source);
		NativeStd.ForeachSource* result = self;
		return result;
	}
	/// <summary>
	/// The notes string sits at byte 0 of the trail, matching the string copied first in
	/// AssignTrailData.
	/// </summary>
	internal static unsafe NativeStd.NativeString* GetRouteNotesFromTrail(gdb.RouteTrail_t* self)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)self;
		return result;
	}
	internal static void ComputeRadiansFactorD()
	{
		Module1.RadiansFactorD = Module1.FullAngleD / (2.0 * Module1.PiD);
	}
	internal static void ComputeDegreesFactorD()
	{
		Module1.DegreesFactorD = 180.0 / Module1.PiD;
	}
	/// <summary>
	/// Arrival time is stored at byte 316 and departure at byte 324; GetDepartureTime returns the
	/// same 324 address.
	/// </summary>
	internal static unsafe void SetArrivalTime(gdb.RouteWaypoint_t* self, Globals.Time_t* aCalculatedArrivalTime)
	{
		Module1.AssignTime((Globals.Vector2*)((IntPtr)self + 316), aCalculatedArrivalTime);
	}
	internal static unsafe void SetDepartureTime(gdb.RouteWaypoint_t* self, Globals.Time_t* aCalculatedDepartureTime)
	{
		Module1.AssignTime((Globals.Vector2*)((IntPtr)self + 324), aCalculatedDepartureTime);
	}
	internal static unsafe Globals.Vector2* GetDepartureTime(gdb.RouteWaypoint_t* self)
	{
		Globals.Vector2* result = (Globals.Vector2*)((IntPtr)self + 324);
		return result;
	}
	internal static unsafe Globals.CoordinateSlot* GetWaypointFieldAt352(gdb.RouteWaypoint_t* self)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((IntPtr)self + 352);
		return result;
	}
	/// <summary>
	/// A zero horizontal difference is handled first: a positive vertical difference gives 90, and
	/// anything else gives 270, including identical points. Otherwise atan2 of the differences, in
	/// radians, is scaled to degrees, so the result lies between -180 and 180; from (0,0) to (1,1)
	/// gives atan2(1,1) ≈ 0.785, about 45 degrees.
	/// </summary>
	internal static unsafe float ComputeBearing(gdi.Point_t* aStartPoint, gdi.Point_t* aEndPoint)
	{
		float result;
		if ((double)(*(float*)aEndPoint) - (double)(*(float*)aStartPoint) == 0.0)
		{
			if ((double)(*(float*)((IntPtr)aEndPoint + 4)) - (double)(*(float*)((IntPtr)aStartPoint + 4)) > 0.0)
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
			float num = Module1.atan2((float)((double)(*(float*)((IntPtr)aEndPoint + 4)) - (double)(*(float*)((IntPtr)aStartPoint + 4))), (float)((double)(*(float*)aEndPoint) - (double)(*(float*)aStartPoint)));
			result = (float)((double)num * 180.0 / 3.1415920257568359);
		}
		return result;
	}
	/// <summary>
	/// Runs the rubber band's own destroy on the counter at byte 100 before the plain RefCounter
	/// destroy on the same address.
	/// </summary>
	internal static unsafe void ReleaseRubberBand(bc.RubberBandImpl_t* self)
	{
		Module1.DestroyRubberBandRefCounter((bc.RubberBandImpl_t*)((IntPtr)self + 100));
		Module1.DestroyRefCounter((Globals.RefCounter_t*)((IntPtr)self + 100));
	}
	internal static unsafe void RefreshRubberBand(bc.RubberBandImpl_t* self)
	{
		// Invalidates the canvas whose handle is the int at byte 12, so the band is redrawn.
		Module1.InvalidateCanvas(*(int*)((IntPtr)self + 12));
	}
	/// <summary>
	/// The flag at byte 98 is stored before the refresh, so the redraw already uses the new
	/// setting.
	/// </summary>
	internal static unsafe void SetRubberBandDrawLastLine(bc.RubberBandImpl_t* self, [MarshalAs(UnmanagedType.U1)] bool aDrawLastLine)
	{
		*(bool*)((IntPtr)self + 98) = aDrawLastLine;
		Module1.RefreshRubberBand(self);
	}
	/// <summary>
	/// True only when both coordinates differ by strictly less than PointTolerance; a difference
	/// exactly equal to the tolerance gives false. Because of the tolerance, points a and b can be
	/// close, and b and c close, while a and c are not.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArePointsClose(gdi.Point_t* self, gdi.Point_t* rhs)
	{
		int num;
		if (*(float*)self > (double)(*(float*)rhs) - (double)Module1.PointTolerance && *(float*)self < (double)(*(float*)rhs) + (double)Module1.PointTolerance && *(float*)((IntPtr)self + 4) > (double)(*(float*)((IntPtr)rhs + 4)) - (double)Module1.PointTolerance && *(float*)((IntPtr)self + 4) < (double)(*(float*)((IntPtr)rhs + 4)) + (double)Module1.PointTolerance)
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
	/// Equality here is the tolerance test of ArePointsClose, not an exact comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArePointsEqual(gdi.Point_t* lhs, gdi.Point_t* rhs)
	{
		bool result = Module1.ArePointsClose(lhs, rhs);
		return result;
	}
	internal static void ComputeRadiansFactorE()
	{
		Module1.RadiansFactorE = Module1.FullAngleE / (2.0 * Module1.PiE);
	}
	internal static void ComputeDegreesFactorE()
	{
		Module1.DegreesFactorE = 180.0 / Module1.PiE;
	}
	internal static unsafe void ReleaseRubberPolyline(bc.RubberPolylineImpl_t* self)
	{
		Module1.DestroyRubberPolylineRefCounter((bc.RubberPolylineImpl_t*)((IntPtr)self + 72));
		Module1.DestroyRefCounter((Globals.RefCounter_t*)((IntPtr)self + 72));
	}
	internal static unsafe void RefreshRubberPolyline(bc.RubberPolylineImpl_t* self)
	{
		Module1.InvalidateCanvas(*(int*)((IntPtr)self + 12));
	}
	/// <summary>
	/// Computes in double and narrows to float; a negative input gives NaN, as Math.Sqrt does.
	/// </summary>
	internal static float SqrtSingle(float _X)
	{
		float result = (float)Math.Sqrt((double)_X);
		return result;
	}
	internal static float Sqrt(float _X)
	{
		float result = Module1.SqrtSingle(_X);
		return result;
	}
	/// <summary>
	/// Unlike the other DegreesFactor methods, this divides PiF by 180 rather than 180 by Pi.
	/// </summary>
	internal static void ComputeDegreesFactorF()
	{
		Module1.DegreesFactorF = Module1.PiF / 180.0;
	}
	internal static unsafe void ThrowInvalidVersion(doc.InvalidVersionException_t* self)
	{
		Module1.ThrowException((Globals.Exception_t*)self);
	}
	/// <summary>
	/// Reads from the stream pointer stored at byte 136 of the input and returns the input so reads
	/// can be chained.
	/// </summary>
	internal static unsafe doc.Input_t* ReadIntoInput(doc.Input_t* aInput, NativeStd.NativeString* aData)
	{
		Module1.ReadFromStream(Module1.GetInputStream(aInput), aData);
		doc.Input_t* result = aInput;
		return result;
	}
	internal static unsafe bin.istream* GetInputStream(doc.Input_t* self)
	{
		bin.istream* result = (bin.istream*)*(int*)((IntPtr)self + 136);
		return result;
	}
	internal static unsafe doc.Input_t* ReadIntoInputInts(doc.Input_t* aInput, int* aData)
	{
		Module1.ReadFromStream(Module1.GetInputStream(aInput), aData);
		doc.Input_t* result = aInput;
		return result;
	}
	/// <summary>
	/// Reinterprets the start of the info object as an unsigned int and returns that address.
	/// </summary>
	internal static unsafe uint* GetInfoPointer(doc.Info_t* self)
	{
		uint* result = (uint*)self;
		return result;
	}
}
