/*
 * Helper routines bridge managed code and native memory for the data-exporter, stylesheet and
 * converter-plugin collections, and classify tool types. Native containers are reached through raw
 * byte offsets. In each one, +8 is the allocator passed to helpers, +12 the first element, +16 one
 * past the last used element, and +20 one past the end of the storage. Iterators keep their
 * current position at +4 and are checked against their container's first and last pointers before
 * they are read or moved. Fatal-error dialog notifications recover the dialog from a GC handle
 * stored at +4 of the observer and post the handler back through BeginInvoke.
 */
using plg;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Returns true for the map-editing tools. The tool value is first shifted down by 4 and then
	/// matched against the listed members, so the tools that return true are those whose underlying
	/// value is 4 above one of these cases.
	/// </summary>
	internal static bool IsMapEditTool(bc.ToolBelt_t.ToolType_t aToolType)
	{
		bool result;
		// The shift means a tool whose value is 4 above ePointer's value matches the ePointer
		// case. Any shifted value that lands on no listed member, including values that become
		// negative, falls to default and gives false.
		switch ((bc.ToolBelt_t.ToolType_t)((int)aToolType - 4))
		{
		case bc.ToolBelt_t.ToolType_t.ePointer:
		case bc.ToolBelt_t.ToolType_t.eHand:
		case bc.ToolBelt_t.ToolType_t.eZoom:
		case bc.ToolBelt_t.ToolType_t.eTrackCreate:
		case bc.ToolBelt_t.ToolType_t.eTrackDivide:
		case bc.ToolBelt_t.ToolType_t.eTrackErase:
		case bc.ToolBelt_t.ToolType_t.eTrackMovePoint:
		case bc.ToolBelt_t.ToolType_t.eAutoRouteInsert:
		case bc.ToolBelt_t.ToolType_t.eAutoRouteDivide:
		case bc.ToolBelt_t.ToolType_t.eAutoRouteErase:
		case bc.ToolBelt_t.ToolType_t.eMarineRouteCreate:
		case bc.ToolBelt_t.ToolType_t.eMarineRouteDivide:
			result = true;
			break;
		default:
			result = false;
			break;
		}
		return result;
	}

	/// <summary>
	/// Works the same way as IsMapEditTool but shifts by 3 and matches a smaller set. A tool counts
	/// as a selection tool when its value minus 3 equals one of the four listed members.
	/// </summary>
	internal static bool IsSelectionTool(bc.ToolBelt_t.ToolType_t aToolType)
	{
		bool result;
		switch ((bc.ToolBelt_t.ToolType_t)((int)aToolType - 3))
		{
		case bc.ToolBelt_t.ToolType_t.ePointer:
		case bc.ToolBelt_t.ToolType_t.eTrackDivide:
		case bc.ToolBelt_t.ToolType_t.eAutoRouteInsert:
		case bc.ToolBelt_t.ToolType_t.eMarineRouteDivide:
			result = true;
			break;
		default:
			result = false;
			break;
		}
		return result;
	}

	internal static unsafe bool TrackTypesEqual(gdb.TrackType_t* lhs, gdb.TrackType_t* rhs)
	{
		return AreTrackTypeValuesEqual(lhs, rhs);
	}

	/// <summary>
	/// Reads the first 32-bit word of the waypoint type and returns true only when it equals 17.
	/// Any other value, zero included, gives false.
	/// </summary>
	internal static unsafe bool IsStartWaypoint(gdb.WaypointType_t* aWayType)
	{
		return *(int*)aWayType == 17;
	}

	/// <summary>
	/// Writes the shared static hkw from hku and hkv. For example, hku = 3 and hkv = 0.5 give 2 × 3
	/// × 0.5 = 3.0.
	/// </summary>
	internal static void ComputeCoefficientProduct()
	{
		hkw = 2.0 * hku * hkv;
	}

	/// <summary>
	/// Reads hkw, so ComputeCoefficientProduct has to run first for hkz to use the current product.
	/// Because this is double division, hky = 0 yields infinity or NaN rather than an exception.
	/// </summary>
	internal static void ComputeCoefficientRatio()
	{
		hkz = hkw / hky;
	}

	/// <summary>
	/// Reinterprets the art preferences pointer as the gdb layout and hands it to
	/// DestroyRoutePreferences, so both types must share that memory layout.
	/// </summary>
	internal static unsafe void ApplyRouteOptions(art.RoutePreferences_t* lhs)
	{
		DestroyRoutePreferences((gdb.RoutePreferences_t*)lhs);
	}

	/// <summary>
	/// Rounds half away from zero before truncating to uint. For example, 2.5 + 0.5 = 3.0 gives 3,
	/// and 2.4 + 0.5 = 2.9 gives 2.
	/// </summary>
	internal static unsafe void RoundToUnsigned(double* aValue, uint* aRoundedValue)
	{
		// Zero takes this branch, so 0.0 becomes 0.5 and truncates to 0. Negative inputs subtract
		// 0.5 instead.
		if (*aValue >= 0.0)
		{
			*aRoundedValue = (uint)(*aValue + 0.5);
		}
		else
		{
			*aRoundedValue = (uint)(*aValue - 0.5);
		}
	}

	/// <summary>
	/// Treats the first 32-bit word of the handle as the handle value, so only a zero word counts
	/// as no handle.
	/// </summary>
	internal static unsafe bool HasHandle(Globals.NullableHandle* aCanvas)
	{
		return *(int*)aCanvas != 0;
	}

	/// <summary>
	/// The slot's first field is read as the window handle pointer itself; no checks are made.
	/// </summary>
	internal static unsafe win.WindowHandle* ReadWindowHandle(NativeStd.NativeSlot* lhs)
	{
		return *(win.WindowHandle**)lhs;
	}

	internal static unsafe win.WindowHandle* GetWindowHandleFromBlock(Globals.HandleBlock* lhs)
	{
		return ReadWindowHandle((NativeStd.NativeSlot*)lhs);
	}

	internal static unsafe mat.DistUnitsTypes_t GetDistanceUnits(mat.Units_t* lhs)
	{
		// The handle block sits 104 bytes into the units object. Its shared object is resolved to
		// the distance-units option, whose first 32-bit word is cast to the enum.
		return (mat.DistUnitsTypes_t)(*(int*)GetDistanceUnitsOptionValue((win.HandleWrapper*)GetHandleBlockSharedObject((Globals.HandleBlock*)((byte*)lhs + 104))));
	}

	/// <summary>
	/// This and the next five observer callbacks have empty bodies, so these update notifications
	/// have no effect through this observer.
	/// </summary>
	internal static unsafe void OnUpdateStarted(upd.SoftwareUpdateObserver_t* ptr0)
	{
	}

	internal static unsafe void OnAutoDownloadChanged(upd.SoftwareUpdateObserver_t* ptr0, bool aIsAutoDownloading)
	{
	}

	internal static unsafe void OnUpdateCheckStarted(upd.SoftwareUpdateObserver_t* ptr0)
	{
	}

	internal static unsafe void OnUpdateCheckCompleted(upd.SoftwareUpdateObserver_t* ptr0)
	{
	}

	internal static unsafe void OnUpdatePhaseChanged(upd.SoftwareUpdateObserver_t* ptr0, net.Phase_t aPhase)
	{
	}

	internal static unsafe void OnUpdateProgress(upd.SoftwareUpdateObserver_t* ptr0, int aSoftwareUpdateType, NativeStd.NativeString* aVersion)
	{
	}

	/// <summary>
	/// Called from the update observer when an update is found. The handler is queued rather than
	/// run inline.
	/// </summary>
	internal static unsafe void NotifyUpdateAvailable(bc.ErrorSoftwareUpdateObserver_t* ptr0, bool aIsAutoDownloading)
	{
		// Both calls read the same GC handle at offset 4 of the observer and return the same
		// dialog. One supplies the handler instance and the other the control that marshals it.
		bc.FatalErrorDialog_t fatalErrorDialog_t = GetDialogFromHandle((GcHandleSlot*)((byte*)ptr0 + 4));
		// BeginInvoke posts HandleSoftwareUpdateAvailable to the thread that owns the dialog's
		// window and returns at once, so this callback does not wait for the handler.
		GetDialogTarget((GcHandleSlot*)((byte*)ptr0 + 4)).BeginInvoke(new bc.ErrorSoftwareUpdateHandler(fatalErrorDialog_t.HandleSoftwareUpdateAvailable));
	}

	/// <summary>
	/// Same pattern as NotifyUpdateAvailable, but posts the no-update handler.
	/// </summary>
	internal static unsafe void NotifyNoUpdateAvailable(bc.ErrorSoftwareUpdateObserver_t* ptr0)
	{
		bc.FatalErrorDialog_t fatalErrorDialog_t = GetDialogFromHandle((GcHandleSlot*)((byte*)ptr0 + 4));
		GetDialogTarget((GcHandleSlot*)((byte*)ptr0 + 4)).BeginInvoke(new bc.ErrorSoftwareUpdateHandler(fatalErrorDialog_t.HandleNoSoftwareUpdateAvailable));
	}

	/// <summary>
	/// Same pattern as NotifyUpdateAvailable, but posts the error handler.
	/// </summary>
	internal static unsafe void NotifyUpdateError(bc.ErrorSoftwareUpdateObserver_t* ptr0)
	{
		bc.FatalErrorDialog_t fatalErrorDialog_t = GetDialogFromHandle((GcHandleSlot*)((byte*)ptr0 + 4));
		GetDialogTarget((GcHandleSlot*)((byte*)ptr0 + 4)).BeginInvoke(new bc.ErrorSoftwareUpdateHandler(fatalErrorDialog_t.HandleSoftwareUpdateError));
	}

	/// <summary>
	/// Allocates a normal GC handle, which keeps the dialog reachable from native memory, and
	/// stores it as a 32-bit value in the slot. Each call needs a matching FreeDialogHandle, or the
	/// dialog is never collected.
	/// </summary>
	internal static unsafe GcHandleSlot* StoreDialogHandle(GcHandleSlot* ptr0, bc.FatalErrorDialog_t t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)ptr0 = intPtr.ToInt32();
		return ptr0;
	}

	/// <summary>
	/// Frees the GC handle held in the slot and zeroes the slot. The dialog lookups below must not
	/// be used on the slot after this.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void FreeDialogHandle(GcHandleSlot* ptr0)
	{
		IntPtr intPtr = new IntPtr(*(int*)ptr0);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)ptr0 = 0;
	}

	/// <summary>
	/// Turns the stored 32-bit value back into a GCHandle and casts its target to the dialog type.
	/// The slot must hold a handle created by StoreDialogHandle.
	/// </summary>
	internal static unsafe bc.FatalErrorDialog_t GetDialogFromHandle(GcHandleSlot* ptr0)
	{
		IntPtr intPtr = new IntPtr(*(int*)ptr0);
		GCHandle gCHandle = (GCHandle)intPtr;
		bc.FatalErrorDialog_t result = (bc.FatalErrorDialog_t)gCHandle.Target;
		return result;
	}

	/// <summary>
	/// Has the same body as GetDialogFromHandle and returns the same object for the same slot.
	/// </summary>
	internal static unsafe bc.FatalErrorDialog_t GetDialogTarget(GcHandleSlot* ptr0)
	{
		IntPtr intPtr = new IntPtr(*(int*)ptr0);
		GCHandle gCHandle = (GCHandle)intPtr;
		bc.FatalErrorDialog_t result = (bc.FatalErrorDialog_t)gCHandle.Target;
		return result;
	}

	internal static unsafe void ClearAutoPtr(Globals.NativeResource* lhs)
	{
		DestroyExporterAutoPtr((NativeStd.UniquePtr*)lhs);
	}

	internal static unsafe void ClearExporterList(Globals.ExporterVectorHolder* lhs)
	{
		DestroyExporterVectorHolder((NativeStd.VectorHolder2*)lhs);
	}

	/// <summary>
	/// Moves ownership: ReleaseAutoPtr takes the pointer out of rhs and nulls it, and
	/// SetUniquePointer writes that pointer into lhs. Returning lhs allows chained assignment.
	/// </summary>
	[SpecialName]
	internal static unsafe Globals.NativeResource* AssignAutoPtr(Globals.NativeResource* lhs, Globals.NativeResource* rhs)
	{
		SetUniquePointer((NativeStd.UniquePtr*)lhs, ReleaseAutoPtr(rhs));
		return lhs;
	}

	/// <summary>
	/// Stores a raw exporter pointer directly into the holder's first field through
	/// SetUniquePointer.
	/// </summary>
	internal static unsafe Globals.NativeResource* AssignAutoPtrRaw(Globals.NativeResource* lhs, bc.DataExporter_t* rhs)
	{
		SetUniquePointer((NativeStd.UniquePtr*)lhs, rhs);
		return lhs;
	}

	internal static unsafe bc.DataExporter_t* ReleaseAutoPtr(Globals.NativeResource* _AutoPtr)
	{
		return ReleaseUniquePointer((NativeStd.UniquePtr*)_AutoPtr);
	}

	internal static unsafe void ResetAutoPtr(Globals.NativeResource* _AutoPtr, bc.DataExporter_t* aPtr)
	{
		ResetExporterAutoPtr((NativeStd.UniquePtr*)_AutoPtr, aPtr);
	}

	/// <summary>
	/// Overwrites the holder's first field with the given pointer and touches nothing else.
	/// </summary>
	internal static unsafe NativeStd.UniquePtr* SetUniquePointer(NativeStd.UniquePtr* _AutoPtr, bc.DataExporter_t* _Ptr)
	{
		*(bc.DataExporter_t**)_AutoPtr = _Ptr;
		return _AutoPtr;
	}

	/// <summary>
	/// Builds a checked iterator at the first element, offset 12. GetVectorEndIterator uses offset
	/// 16, so the two bound a loop over the used elements.
	/// </summary>
	internal static unsafe NativeStd.VectorIterator2* GetVectorBeginIterator(NativeStd.VectorBase* lhs, NativeStd.VectorIterator2* rhs)
	{
		InitIterator(rhs, *(bc.DataExporter_t***)((byte*)lhs + 12), (NativeStd._Container_base_aux*)lhs);
		return rhs;
	}

	internal static unsafe NativeStd.VectorIterator2* GetVectorEndIterator(NativeStd.VectorBase* lhs, NativeStd.VectorIterator2* aMap)
	{
		InitIterator(aMap, *(bc.DataExporter_t***)((byte*)lhs + 16), (NativeStd._Container_base_aux*)lhs);
		return aMap;
	}

	internal static unsafe Globals.ExporterVector* GetExporterVector(Globals.ExporterVectorHolder* _Keyval)
	{
		return GetHolderValue((NativeStd.VectorHolder2*)_Keyval);
	}

	/// <summary>
	/// Goes through the checked GetIteratorPointer, so reading the end position triggers the
	/// invalid-parameter handler.
	/// </summary>
	internal static unsafe bc.DataExporter_t** GetIteratorCurrent(NativeStd.VectorIterator2* _Where)
	{
		return GetIteratorPointer((NativeStd.IteratorBase2*)_Where);
	}

	internal static unsafe NativeStd.VectorIterator2* AdvanceIterator(NativeStd.VectorIterator2* _Where)
	{
		IncrementIterator((NativeStd.IteratorBase2*)_Where);
		return _Where;
	}

	internal static unsafe bool IteratorsNotEqual(NativeStd.IteratorBase2* lhs, NativeStd.IteratorBase2* _Right)
	{
		return !IteratorsEqual(lhs, _Right);
	}

	internal static unsafe void ReleaseVectorBase(NativeStd.VectorOwner* _Where)
	{
		ReleaseContainerBase((NativeStd._Container_base_aux*)_Where);
	}

	/// <summary>
	/// Returns the held pointer and leaves the holder null, so ownership passes to the caller.
	/// </summary>
	internal static unsafe bc.DataExporter_t* ReleaseUniquePointer(NativeStd.UniquePtr* _AutoPtr)
	{
		bc.DataExporter_t* result = *(bc.DataExporter_t**)_AutoPtr;
		*(bc.DataExporter_t**)_AutoPtr = null;
		return result;
	}

	internal static unsafe uint GetVectorCapacity(NativeStd.VectorBase* aVector)
	{
		// The capacity is the number of 4-byte slots between the first element and the end of
		// storage, for example 20 bytes >> 2 = 5. A null first pointer means no storage and gives
		// 0.
		return (*(int*)((byte*)aVector + 12) == 0) ? 0u : (uint)(*(int*)((byte*)aVector + 20) - *(int*)((byte*)aVector + 12) >> 2);
	}

	internal static unsafe uint GetVectorCount(NativeStd.VectorBase* aVector)
	{
		// The count is the bytes used divided by 4 per slot. For example, first 0x1000 and last
		// 0x100C give 12 >> 2 = 3. An empty or cleared vector has equal pointers and gives 0.
		return (uint)(*(int*)((byte*)aVector + 16) - *(int*)((byte*)aVector + 12) >> 2);
	}

	/// <summary>
	/// All three pointers are cleared first, so after a zero request or the over-limit path the
	/// vector is empty rather than left holding stale storage. The result is true whenever
	/// _Capacity is nonzero, including after the ThrowLengthError path.
	/// </summary>
	internal static unsafe bool ReserveVector(NativeStd.VectorBase* aVector, uint _Capacity)
	{
		*(bc.DataExporter_t***)((byte*)aVector + 12) = null;
		*(bc.DataExporter_t***)((byte*)aVector + 16) = null;
		*(bc.DataExporter_t***)((byte*)aVector + 20) = null;
		bool result;
		if (_Capacity == 0)
		{
			result = false;
		}
		else
		{
			// The limit comes from GetMaxAllocationCount, which is 1073741823. For an allowed
			// request such as 5, the block holds 5 slots, last equals first, and end of storage is
			// first + 20 bytes.
			if (GetVectorMaxSize(aVector) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(bc.DataExporter_t***)((byte*)aVector + 12) = AllocateBlock((NativeStd.NativeCopyable*)((byte*)aVector + 8), _Capacity);
				*(bc.DataExporter_t***)((byte*)aVector + 16) = *(bc.DataExporter_t***)((byte*)aVector + 12);
				*(bc.DataExporter_t***)((byte*)aVector + 20) = (bc.DataExporter_t**)((byte*)*(bc.DataExporter_t***)((byte*)aVector + 12) + (int)_Capacity * 4);
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Empties the vector and frees its storage, then leaves all three pointers null so the vector
	/// can be reserved again.
	/// </summary>
	internal static unsafe void ClearVector(NativeStd.VectorBase* aVector)
	{
		if (*(bc.DataExporter_t***)((byte*)aVector + 12) != null)
		{
			// The elements are destroyed before the block is freed, because their storage must
			// still be valid while they are destroyed.
			DestroyRange(aVector, *(bc.DataExporter_t***)((byte*)aVector + 12), *(bc.DataExporter_t***)((byte*)aVector + 16));
			// The slot count passed in is the capacity, (end − first) >> 2, not the used count.
			DeallocateBlock((NativeStd.NativeCopyable*)((byte*)aVector + 8), *(bc.DataExporter_t***)((byte*)aVector + 12), (uint)(*(int*)((byte*)aVector + 20) - *(int*)((byte*)aVector + 12) >> 2));
		}
		*(bc.DataExporter_t***)((byte*)aVector + 12) = null;
		*(bc.DataExporter_t***)((byte*)aVector + 16) = null;
		*(bc.DataExporter_t***)((byte*)aVector + 20) = null;
	}

	/// <summary>
	/// Fills _Count uninitialized slots with *_Val and returns the slot just past them. For
	/// example, a count of 3 returns _Ptr + 12 bytes.
	/// </summary>
	internal static unsafe bc.DataExporter_t** FillRange(NativeStd.VectorBase* lhs, bc.DataExporter_t** _Ptr, uint _Count, bc.DataExporter_t** _Val)
	{
		UninitializedFillExporterPointers(_Ptr, _Count, _Val, (NativeStd.NativeCopyable*)((byte*)lhs + 8));
		return (bc.DataExporter_t**)((byte*)_Ptr + (int)(_Count * 4u));
	}

	internal static unsafe NativeStd.NativeCopyable* GetAllocatorPassthrough(NativeStd.NativeCopyable* _This)
	{
		return _This;
	}

	/// <summary>
	/// Returns lhs unchanged and copies nothing from rhs.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeStd.NativeCopyable* AssignAllocator(NativeStd.NativeCopyable* lhs, NativeStd.NativeCopyable* rhs)
	{
		return lhs;
	}

	internal static unsafe Globals.ExporterVector* GetHolderValue(NativeStd.VectorHolder2* _Keyval)
	{
		return *(Globals.ExporterVector**)_Keyval;
	}

	internal static unsafe NativeStd.VectorIterator2* InitIterator(NativeStd.VectorIterator2* lhs, bc.DataExporter_t** _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		SetIteratorPosition((NativeStd.IteratorBase2*)lhs, _Ptr, _Pvector);
		return lhs;
	}

	/// <summary>
	/// Returns the iterator's current slot after two checks: the iterator must belong to a
	/// container, and its position must be below that container's last pointer at +16.
	/// </summary>
	internal static unsafe bc.DataExporter_t** GetIteratorPointer(NativeStd.IteratorBase2* lhs)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)lhs))
		{
			_invalid_parameter_noinfo();
		}
		// Positions are compared as unsigned 32-bit values. The end position equals last, so
		// dereferencing it fails this test.
		if ((uint)(*(int*)((byte*)lhs + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)lhs) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		return *(bc.DataExporter_t***)((byte*)lhs + 4);
	}

	/// <summary>
	/// Applies the same two checks as GetIteratorPointer, then moves the iterator forward by one
	/// 4-byte slot. An iterator already at the end cannot be advanced.
	/// </summary>
	internal static unsafe NativeStd.IteratorBase2* IncrementIterator(NativeStd.IteratorBase2* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)_This + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)_This + 4) += 4;
		return _This;
	}

	/// <summary>
	/// Both iterators must belong to the same container, and lhs must have one, before the
	/// positions at +4 are compared.
	/// </summary>
	internal static unsafe bool IteratorsEqual(NativeStd.IteratorBase2* lhs, NativeStd.IteratorBase2* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)lhs) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)lhs, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)lhs + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static unsafe uint GetVectorMaxSize(NativeStd.VectorBase* _This)
	{
		return GetMaxAllocationCount((NativeStd.NativeCopyable*)((byte*)_This + 8));
	}

	internal static unsafe void DestroyRange(NativeStd.VectorBase* _This, bc.DataExporter_t** _First, bc.DataExporter_t** _Last)
	{
		DestroyExporterPointerRange(_First, _Last, (NativeStd.NativeCopyable*)((byte*)_This + 8));
	}

	internal static unsafe void DeallocateBlock(NativeStd.NativeCopyable* lhs, bc.DataExporter_t** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe bc.DataExporter_t** AllocateBlock(NativeStd.NativeCopyable* _This, uint _Count)
	{
		return (bc.DataExporter_t**)AllocateArray<uint>(_Count, null);
	}

	/// <summary>
	/// Binds an iterator to a container at a given slot. The slot may lie anywhere from first to
	/// last inclusive, so the end position is accepted.
	/// </summary>
	internal static unsafe NativeStd.IteratorBase2* SetIteratorPosition(NativeStd.IteratorBase2* _This, bc.DataExporter_t** _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		ResetIteratorInfo((NativeStd.IteratorWrapper*)_This);
		// A null container, or a slot below first or above last, goes to the invalid-parameter
		// handler before the container is adopted.
		if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (nuint)_Ptr || !((nuint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 16))))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)_This, _Pvector);
		*(bc.DataExporter_t***)((byte*)_This + 4) = _Ptr;
		return _This;
	}

	/// <summary>
	/// Returns the signed distance in elements from _Right to lhs. For example, lhs at 0x1004 and
	/// _Right at 0x1010 give −12 &gt;&gt; 2 = −3.
	/// </summary>
	internal static unsafe int IteratorDistance(NativeStd.IteratorBase2* lhs, NativeStd.IteratorBase2* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)lhs) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)lhs, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)lhs + 4) - *(int*)((byte*)_Right + 4) >> 2;
	}

	internal static unsafe NativeStd.IteratorWrapper* ResetIteratorInfo(NativeStd.IteratorWrapper* _This)
	{
		ValidateIterator((NativeStd.IteratorCore*)_This);
		return _This;
	}

	internal static unsafe NativeStd.IteratorCore* ValidateIterator(NativeStd.IteratorCore* _This)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_This);
		return _This;
	}

	internal static unsafe uint GetMaxAllocationCount(NativeStd.NativeCopyable* _This)
	{
		uint count = 1073741823u;
		// The constant is never zero, so this always returns 1073741823. The fallback of 1 is
		// never taken.
		return (0u < count) ? count : 1u;
	}

	internal static unsafe NativeStd.VectorIterator2* OffsetIterator(NativeStd.VectorIterator2* lhs, int _Off)
	{
		MoveIteratorByOffset((NativeStd.IteratorBase2*)lhs, _Off);
		return lhs;
	}

	/// <summary>
	/// Moves the iterator by _Off elements, 4 bytes each, after checking that the new position
	/// stays between first and last inclusive.
	/// </summary>
	internal static unsafe NativeStd.IteratorBase2* MoveIteratorByOffset(NativeStd.IteratorBase2* _This, int _Off)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		// For example, an iterator at first + 8 moved by −3 would land at first − 4, which is
		// below first, so the handler is called.
		if ((uint)(*(int*)((byte*)_This + 4) + _Off * 4) > (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 16)) || (uint)(*(int*)((byte*)_This + 4) + _Off * 4) < (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 12)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)_This + 4) += _Off * 4;
		return _This;
	}

	/// <summary>
	/// Creates an auto-pointer reference whose first field points to the auto-pointer itself, so
	/// the reference can be used later to reach its owner.
	/// </summary>
	internal static unsafe Globals.NativeResource.AutoPtrRef* WrapAutoPtrRef(Globals.NativeResource* aAutoPtr, Globals.NativeResource.AutoPtrRef* lhs)
	{
		InitAutoPtrRef(lhs, aAutoPtr);
		return lhs;
	}

	internal static unsafe bc.DataExporter_t** MoveExportersIntoRawStorage(NativeStd.VectorBase* lhs, bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Ptr)
	{
		return UninitializedMoveExporterPointers(_First, _Last, _Ptr, (NativeStd.NativeCopyable*)((byte*)lhs + 8));
	}

	internal static unsafe NativeStd.AllocatorHolder* GetNullAllocator(NativeStd.AllocatorHolder* lhs, NativeStd.NativeCopyable* rhs)
	{
		return lhs;
	}

	internal static unsafe Globals.NativeResource.AutoPtrRef* InitAutoPtrRef(Globals.NativeResource.AutoPtrRef* _This, Globals.NativeResource* aAutoPtr)
	{
		*(Globals.NativeResource**)_This = aAutoPtr;
		return _This;
	}

	internal static unsafe bc.DataExporter_t** GetUncheckedIterator(bc.DataExporter_t*** _It)
	{
		NativeStd._Unchanged_checked_iterator_base_type_tag uncheckedIteratorBaseTypeTag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
		return GetUncheckedIteratorBase(_It, uncheckedIteratorBaseTypeTag);
	}

	internal static unsafe NativeStd.random_access_iterator_tag* ConvertIteratorTag(NativeStd.random_access_iterator_tag* __unnamed000, bc.DataExporter_t*** __unnamed001, bc.DataExporter_t*** __unnamed002)
	{
		return __unnamed000;
	}

	internal static unsafe NativeStd._Scalar_ptr_iterator_tag GetScalarIteratorTag(bc.DataExporter_t*** __unnamed000, bc.DataExporter_t*** __unnamed001)
	{
		return default(NativeStd._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Copies the pointer slots from [_First, _Last) to _Dest and returns the position just past
	/// the copied block. Because memmove_s is used, overlapping ranges are handled correctly.
	/// </summary>
	internal static unsafe bc.DataExporter_t** CopyRangeForward(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Dest, NativeStd.random_access_iterator_tag __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		// The element count is derived from the byte span. For example, a 16-byte span gives 4
		// slots and a result of _Dest + 16.
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		bc.DataExporter_t** result = (bc.DataExporter_t**)((byte*)_Dest + num * 4);
		// An empty or reversed range copies nothing, but the result is still _Dest offset by the
		// count.
		if (num > 0)
		{
			memmove_s(_Dest, (uint)(num * 4), _First, (uint)(num * 4));
		}
		return result;
	}

	internal static unsafe void FillRangeCount(bc.DataExporter_t** _First, uint _Count, bc.DataExporter_t** _Val, NativeStd.NativeCopyable* __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		FillExporterPointerSlots(_First, _Count, _Val);
	}

	/// <summary>
	/// Has an empty body, so the pointer slots in the range are left as they are.
	/// </summary>
	internal static unsafe void DeallocateRange(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, NativeStd.NativeCopyable* _Al, NativeStd._Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	/// <summary>
	/// Reads *_Val again on every step while writing it to each slot up to _Last.
	/// </summary>
	internal static unsafe void FillRangeWithValue(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Val)
	{
		while (_First != _Last)
		{
			*_First = *_Val;
			_First++;
		}
	}

	internal static unsafe NativeStd._Undefined_move_tag GetUndefinedMoveTag(bc.DataExporter_t*** __unnamed000)
	{
		return default(NativeStd._Undefined_move_tag);
	}

	internal static unsafe bc.DataExporter_t** GetUncheckedIteratorBase(bc.DataExporter_t*** _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}

	/// <summary>
	/// Passes straight through to UninitializedCopyExporterPointers and returns its result.
	/// </summary>
	internal static unsafe bc.DataExporter_t** MoveRangeForward(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Dest, NativeStd.NativeCopyable* _Al, NativeStd._Undefined_move_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		return UninitializedCopyExporterPointers(_First, _Last, _Dest, _Al);
	}

	/// <summary>
	/// _Dest here is the end of the destination range. The block is copied so that it ends there,
	/// and its start is returned. For example, 3 slots with _Dest at 0x2010 copy to 0x2004.
	/// </summary>
	internal static unsafe bc.DataExporter_t** MoveRangeBackward(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Dest, NativeStd.random_access_iterator_tag __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		bc.DataExporter_t** ptr = (bc.DataExporter_t**)((byte*)_Dest - num * 4);
		if (num > 0)
		{
			memmove_s(ptr, (uint)(num * 4), _First, (uint)(num * 4));
		}
		return ptr;
	}

	internal static unsafe NativeStd.random_access_iterator_tag* ConvertTagRef(NativeStd.random_access_iterator_tag* __unnamed000, bc.DataExporter_t*** __unnamed001)
	{
		return __unnamed000;
	}

	/// <summary>
	/// Writes *_Val into exactly _Count consecutive slots starting at _First. A count of 0 writes
	/// nothing.
	/// </summary>
	internal static unsafe void FillCount(bc.DataExporter_t** _First, uint _Count, bc.DataExporter_t** _Val, NativeStd._Range_checked_iterator_tag __unnamed003)
	{
		while (0u < _Count)
		{
			*_First = *_Val;
			_Count -= 1u;
			_First++;
		}
	}

	/// <summary>
	/// Does the same as CopyRangeForward but computes the count as unsigned, so any range with
	/// nonzero bytes is copied.
	/// </summary>
	internal static unsafe bc.DataExporter_t** CopyRangeToDest(bc.DataExporter_t** _First, bc.DataExporter_t** _Last, bc.DataExporter_t** _Dest, NativeStd.NativeCopyable* __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((byte*)_Last - (byte*)_First >> 2);
		bc.DataExporter_t** result = (bc.DataExporter_t**)((byte*)_Dest + (int)(num * 4u));
		if (num > 0)
		{
			memmove_s(_Dest, num * 4u, _First, num * 4u);
		}
		return result;
	}

	/// <summary>
	/// Calls TreeDestroy with a null second argument.
	/// </summary>
	internal static unsafe void ClearStreamState(Globals.StreamHolder* _This)
	{
		TreeDestroy((NativeStd.NodeList2*)_This, null);
	}

	/// <summary>
	/// The temp file's name string is stored 8 bytes into the object, and a pointer to its
	/// characters is returned.
	/// </summary>
	internal static unsafe char* GetTempFileName(win.SmartTempFile_t* _This)
	{
		return GetNativeStringChars((NativeStd.NativeString*)((byte*)_This + 8));
	}

	internal static void ShowErrorMessage(Exception aException)
	{
		// The box is owned by the application's main window, shows the exception message under the
		// localized "Error" title, and has a single OK button and the Hand icon.
		MessageBox.Show(GetApplication().MainWindowHandle, aException.Message, GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
	}

	/// <summary>
	/// Both exporter kinds are destroyed through the shared DataExporter_t base routine, which
	/// relies on the base being at the start of each object.
	/// </summary>
	internal static unsafe void ReleaseGdbExporter(bx.GdbExporter_t* _This)
	{
		DestroyDataExporterBase((bc.DataExporter_t*)_This);
	}

	internal static unsafe void ReleaseGpxExporter(bx.GpxExporter_t* _This)
	{
		DestroyDataExporterBase((bc.DataExporter_t*)_This);
	}

	/// <summary>
	/// Each of these five count methods reinterprets the index as its header and returns the size
	/// of the container that owns it.
	/// </summary>
	internal static unsafe uint GetIndexCountA(boost.multi_index.detail.IndexA* _This)
	{
		return GetMultiIndexCount((boost.multi_index.detail.HeaderA*)_This);
	}

	internal static unsafe uint GetIndexCountB(boost.multi_index.detail.IndexB* _This)
	{
		return GetOrderedCount((boost.multi_index.detail.HeaderB*)_This);
	}

	internal static unsafe uint GetIndexCountC(boost.multi_index.detail.IndexC* _This)
	{
		return GetHashedCount((boost.multi_index.detail.HeaderC*)_This);
	}

	internal static unsafe uint GetIndexCountD(boost.multi_index.detail.IndexD* _This)
	{
		return GetRankedCount((boost.multi_index.detail.HeaderD*)_This);
	}

	internal static unsafe uint GetIndexCountE(boost.multi_index.detail.IndexE* _This)
	{
		return GetSequencedCount((boost.multi_index.detail.HeaderE*)_This);
	}

	internal static unsafe bc.DataExporter_t* GetExporterAt(Globals.ExporterVector* _This, uint aIndex)
	{
		// The inner vector begins 4 bytes into the exporter vector. The element slot at aIndex is
		// looked up and the exporter pointer stored there is returned.
		return *(bc.DataExporter_t**)GetElementAtIndex((NativeStd.VectorBase*)((byte*)_This + 4), aIndex);
	}

	/// <summary>
	/// The const iterator wraps a checked iterator at +4, so the same end and ownership checks
	/// apply before the exporter is read.
	/// </summary>
	internal static unsafe bc.DataExporter_t* GetExporterFromIterator(Globals.ExporterVector.const_iterator* lhs)
	{
		return *GetIteratorPointer((NativeStd.IteratorBase2*)((byte*)lhs + 4));
	}

	/// <summary>
	/// Despite its name, this returns true when the two iterators point at different positions,
	/// because it calls IteratorsNotEqual.
	/// </summary>
	internal static unsafe bool ConstIteratorsEqual2(Globals.ExporterVector.const_iterator* lhs, Globals.ExporterVector.const_iterator* rhs)
	{
		return IteratorsNotEqual((NativeStd.IteratorBase2*)((byte*)lhs + 4), (NativeStd.IteratorBase2*)((byte*)rhs + 4));
	}

	internal static unsafe Globals.ExporterVectorHolder* AssignExporterVector(Globals.ExporterVectorHolder* lhs, Globals.ExporterVector* aPtr)
	{
		SetPointerValue((NativeStd.VectorHolder2*)lhs, aPtr);
		return lhs;
	}

	/// <summary>
	/// Takes the vector pointer out of aPtr through TransferPointer and stores it in lhs, moving
	/// ownership from aPtr to lhs.
	/// </summary>
	[SpecialName]
	internal static unsafe Globals.ExporterVectorHolder* AssignExporterVectorHolder(Globals.ExporterVectorHolder* lhs, Globals.ExporterVectorHolder* aPtr)
	{
		SetPointerValue((NativeStd.VectorHolder2*)lhs, TransferPointer(aPtr));
		return lhs;
	}

	/// <summary>
	/// Builds plugin iterators from the first (+12) and last (+16) pointers, the same layout the
	/// vectors use.
	/// </summary>
	internal static unsafe NativeStd.ListIterator* GetListBeginIterator(NativeStd.ListBase* lhs, NativeStd.ListIterator* rhs)
	{
		AssignConverterIterator(rhs, *(plg.ConverterPlugin_t**)((byte*)lhs + 12), (NativeStd._Container_base_aux*)lhs);
		return rhs;
	}

	internal static unsafe NativeStd.ListIterator* GetListEndIterator(NativeStd.ListBase* lhs, NativeStd.ListIterator* rhs)
	{
		AssignConverterIterator(rhs, *(plg.ConverterPlugin_t**)((byte*)lhs + 16), (NativeStd._Container_base_aux*)lhs);
		return rhs;
	}

	/// <summary>
	/// Applies the same checks as GetIteratorPointer, then returns the current plugin record
	/// pointer.
	/// </summary>
	internal static unsafe plg.ConverterPlugin_t* GetConverterPluginCurrent(NativeStd.PluginIterator* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)_This + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		return *(plg.ConverterPlugin_t**)((byte*)_This + 4);
	}

	/// <summary>
	/// After the checks, the position advances 176 bytes, which is one plugin record's stride in
	/// this layout.
	/// </summary>
	internal static unsafe NativeStd.PluginIterator* AdvancePluginIterator(NativeStd.PluginIterator* _This)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)_This + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)_This) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)_This + 4) += 176;
		return _This;
	}

	/// <summary>
	/// Returns the negation of AreConverterIteratorsEqual, so it is true while a loop has not yet
	/// reached the end iterator.
	/// </summary>
	internal static unsafe bool PluginIteratorsNotEqual(NativeStd.PluginIterator* lhs, NativeStd.PluginIterator* _Right)
	{
		return !AreConverterIteratorsEqual(lhs, _Right);
	}

	internal static unsafe void ReleaseBlockList(NativeStd.BlockListHolder* _Where)
	{
		ReleaseContainerBase((NativeStd._Container_base_aux*)_Where);
	}

	internal static unsafe void ReleaseListNode(NativeStd.ListNodeHolder2* _Where)
	{
		ReleaseContainerBase((NativeStd._Container_base_aux*)_Where);
	}

	internal static unsafe uint GetMultiIndexCount(boost.multi_index.detail.HeaderA* _This)
	{
		return GetMultiIndexSizeA(PrimaryContainerOf(_This));
	}

	internal static unsafe uint GetOrderedCount(boost.multi_index.detail.HeaderB* _This)
	{
		return GetMultiIndexSizeB(GetMultiIndexContainerOfHeaderB(_This));
	}

	internal static unsafe uint GetHashedCount(boost.multi_index.detail.HeaderC* _This)
	{
		return GetMultiIndexSizeC(GetMultiIndexContainerOfHeaderC(_This));
	}

	internal static unsafe uint GetRankedCount(boost.multi_index.detail.HeaderD* _This)
	{
		return GetMultiIndexSizeD(GetMultiIndexContainerOfHeaderD(_This));
	}

	internal static unsafe uint GetSequencedCount(boost.multi_index.detail.HeaderE* _This)
	{
		return GetMultiIndexSizeE(GetMultiIndexContainerOfHeaderE(_This));
	}

	/// <summary>
	/// Creates stylesheet iterators at first (+12) and last (+16), which bound the used blocks.
	/// </summary>
	internal static unsafe NativeStd.BlockIterator* GetBeginIteratorBlock(NativeStd.BlockVectorBase* lhs, NativeStd.BlockIterator* rhs)
	{
		BindStylesheetIterator(rhs, *(Stylesheet_t**)((byte*)lhs + 12), (NativeStd._Container_base_aux*)lhs);
		return rhs;
	}

	internal static unsafe NativeStd.BlockIterator* GetEndIteratorBlock(NativeStd.BlockVectorBase* lhs, NativeStd.BlockIterator* rhs)
	{
		BindStylesheetIterator(rhs, *(Stylesheet_t**)((byte*)lhs + 16), (NativeStd._Container_base_aux*)lhs);
		return rhs;
	}

	internal static unsafe uint GetBlockCount(NativeStd.BlockVectorBase* aVector)
	{
		// Each stylesheet block takes 60 bytes, so a 180-byte used span gives 3.
		return (uint)((*(int*)((byte*)aVector + 16) - *(int*)((byte*)aVector + 12)) / 60);
	}

	/// <summary>
	/// Follows the same rules as ReserveVector, but with 60-byte elements: all pointers are
	/// cleared, a zero request returns false, and the end of storage becomes first + capacity × 60.
	/// </summary>
	internal static unsafe bool ReserveBlocks(NativeStd.BlockVectorBase* aVector, uint _Capacity)
	{
		*(Stylesheet_t**)((byte*)aVector + 12) = null;
		*(Stylesheet_t**)((byte*)aVector + 16) = null;
		*(Stylesheet_t**)((byte*)aVector + 20) = null;
		bool result;
		if (_Capacity == 0)
		{
			result = false;
		}
		else
		{
			// Requests above GetStylesheetCapacity go to ThrowLengthError. If it returns, nothing
			// is allocated, yet the method still returns true.
			if (GetStylesheetCapacity(aVector) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(Stylesheet_t**)((byte*)aVector + 12) = AllocateStylesheetBlock((NativeStd.NativeMovable*)((byte*)aVector + 8), _Capacity);
				*(Stylesheet_t**)((byte*)aVector + 16) = *(Stylesheet_t**)((byte*)aVector + 12);
				*(Stylesheet_t**)((byte*)aVector + 20) = (Stylesheet_t*)((byte*)*(Stylesheet_t**)((byte*)aVector + 12) + (int)_Capacity * 60);
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Destroys the used blocks, frees the storage using a capacity of (end − first) / 60, and then
	/// nulls all three pointers.
	/// </summary>
	internal static unsafe void ClearBlocks(NativeStd.BlockVectorBase* aVector)
	{
		if (*(Stylesheet_t**)((byte*)aVector + 12) != null)
		{
			DestroyStylesheetRange(aVector, *(Stylesheet_t**)((byte*)aVector + 12), *(Stylesheet_t**)((byte*)aVector + 16));
			FreeStylesheetBlock((NativeStd.NativeMovable*)((byte*)aVector + 8), *(Stylesheet_t**)((byte*)aVector + 12), (uint)((*(int*)((byte*)aVector + 20) - *(int*)((byte*)aVector + 12)) / 60));
		}
		*(Stylesheet_t**)((byte*)aVector + 12) = null;
		*(Stylesheet_t**)((byte*)aVector + 16) = null;
		*(Stylesheet_t**)((byte*)aVector + 20) = null;
	}
}
