/*
 * Raw-memory helpers that rebuild checked container, iterator and allocator operations over native
 * structures by reading fields at fixed byte offsets. They also provide accessors for tracks,
 * units settings and device-support checks. Vectors are read as pointers at offsets 12 and 16 and,
 * where capacity matters, 20, with the allocator at offset 8. The checked iterators keep their
 * position at offset 4, next to a container link tested by IteratorHasContainer and
 * GetIteratorContainer. Construction goes through thin wrappers to element constructors,
 * destruction walks a range at the element stride before the block is freed, and bad iterator use
 * is reported through _invalid_parameter_noinfo.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal unsafe partial class Module1
{
	/// <summary>
	/// Fills _Count uninitialized track-line slots starting at _Ptr with copies of *_Val, using the
	/// allocator embedded at offset 8 of the container. It returns the first slot after the filled
	/// range so a caller can keep writing from there.
	/// </summary>
	internal static gdb.TrackLine_t* UninitializedFillTrackLines(NativeStd.TrackLineContainer* container, gdb.TrackLine_t* _Ptr, uint _Count, gdb.TrackLine_t* _Val)
	{
		UninitializedFillTrackLineRange(_Ptr, _Count, _Val, (NativeStd.LineAllocator*)((byte*)container + 8));
		// Track lines are 24 bytes each, so a count of 3 returns _Ptr advanced by 72 bytes, and a
		// count of 0 returns _Ptr unchanged.
		return (gdb.TrackLine_t*)((byte*)_Ptr + (int)(_Count * 24u));
	}

	/// <summary>
	/// The limit comes from the line allocator stored 8 bytes into the container, so it always
	/// equals LineAllocatorMaxSize.
	/// </summary>
	internal static uint TrackLineContainerMaxSize(NativeStd.TrackLineContainer* container)
	{
		return LineAllocatorMaxSize((NativeStd.LineAllocator*)((byte*)container + 8));
	}

	/// <summary>
	/// Requests an array of _Count track lines from AllocateArray; the null pointer argument
	/// carries only the element type.
	/// </summary>
	internal static gdb.TrackLine_t* AllocateTrackLines(NativeStd.LineAllocator* allocator, uint _Count)
	{
		return AllocateArray(_Count, (gdb.TrackLine_t*)null);
	}

	/// <summary>
	/// Reads the node pointer held at offset 4 of the iterator with no container or end check,
	/// unlike IncrementConditionIterator.
	/// </summary>
	internal static NativeStd.lg._Node* GetConditionNode(NativeStd.ConditionSet.kl* iterator)
	{
		return *(NativeStd.lg._Node**)((byte*)iterator + 4);
	}

	/// <summary>
	/// Same limit as SegmentAllocatorMaxSize, matching the 24-byte track-line stride seen in
	/// UninitializedFillTrackLines. The conditional would return 1 only for a zero count, which
	/// this constant never is.
	/// </summary>
	internal static uint LineAllocatorMaxSize(NativeStd.LineAllocator* allocator)
	{
		uint count = 178956970u;
		return 0u < count ? count : 1u;
	}

	/// <summary>
	/// The set's limit is taken from the NativeBlockB allocator located 16 bytes into the set.
	/// </summary>
	internal static uint ConditionSetMaxSize(NativeStd.ConditionSet* set)
	{
		return NativeBlockBMaxSize((NativeStd.NativeBlockB*)((byte*)set + 16));
	}

	/// <summary>
	/// Copies *_Val into the slot at _Ptr through ConstructTrackSegmentElement.
	/// </summary>
	internal static void ConstructTrackSegment(NativeStd.NativeBlockB* allocator, gdb.TrackSegment_t* _Ptr, gdb.TrackSegment_t* _Val)
	{
		ConstructTrackSegmentElement(_Ptr, _Val);
	}

	/// <summary>
	/// Advances a list iterator by one node, in place. The iterator must be attached to a
	/// container, and its node at offset 4 must differ from the node stored at offset 20 of that
	/// container, which it may not step past. Either failure is reported before the move. The next
	/// node is then read through LgHeadLink and written back into the same iterator, which is
	/// returned.
	/// </summary>
	internal static NativeStd.ConditionSet.kl* IncrementConditionIterator(NativeStd.ConditionSet.kl* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		NativeStd.lg._Node** node = (NativeStd.lg._Node**)((byte*)iterator + 4);
		if (*node == *(NativeStd.lg._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
		{
			_invalid_parameter_noinfo();
		}
		*node = *(NativeStd.lg._Node**)LgHeadLink(*node);
		return iterator;
	}

	/// <summary>
	/// Fixed element limit for NativeBlockB; the zero guard has no effect because the constant is
	/// nonzero.
	/// </summary>
	internal static uint NativeBlockBMaxSize(NativeStd.NativeBlockB* allocator)
	{
		uint count = 4549753u;
		return 0u < count ? count : 1u;
	}

	/// <summary>
	/// Allocator conversions here hand back the pointer they were given, so only the static type
	/// changes.
	/// </summary>
	internal static NativeStd.ls* ConvertAllocatorLs(NativeStd.ls* allocator, NativeStd.NativeBlockB* other)
	{
		return allocator;
	}

	/// <summary>
	/// Writes a node pointer into the 4-byte slot at _Ptr. PlacementAllocate supplies the slot to
	/// write into, and the copy is skipped when that result is null.
	/// </summary>
	internal static void ConstructLgNodePointer(NativeStd.lg._Node** _Ptr, NativeStd.lg._Node** _Val)
	{
		NativeStd.lg._Node** slot = (NativeStd.lg._Node**)PlacementAllocate(4u, (void*)_Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	/// <summary>
	/// Returns the holder unchanged, as the other conversions do.
	/// </summary>
	internal static NativeStd.AllocatorHolder* ConvertLineAllocator(NativeStd.AllocatorHolder* allocator, NativeStd.LineAllocator* other)
	{
		return allocator;
	}

	internal static NativeStd.lr* ConvertAllocatorLr(NativeStd.lr* allocator, NativeStd.NativeBlockB* other)
	{
		return allocator;
	}

	internal static NativeStd.AllocatorHolder* ConvertNativeBlockBAllocator(NativeStd.AllocatorHolder* allocator, NativeStd.NativeBlockB* other)
	{
		return allocator;
	}

	/// <summary>
	/// Copy-constructs one track line at _Ptr from _Val.
	/// </summary>
	internal static void AllocatorConstructTrackLine(NativeStd.LineAllocator* allocator, gdb.TrackLine_t* _Ptr, gdb.TrackLine_t* _Val)
	{
		CopyConstructTrackLineElement(_Ptr, _Val);
	}

	/// <summary>
	/// A track line begins with its segment vector, so both line pointers are reinterpreted as that
	/// vector and the copy is done vector to vector.
	/// </summary>
	internal static gdb.TrackLine_t* ConstructTrackLine(gdb.TrackLine_t* line, gdb.TrackLine_t* other)
	{
		ConstructTrackLineSegmentVector((NativeStd.SegmentVector*)line, (NativeStd.SegmentVector*)other);
		return line;
	}

	/// <summary>
	/// Copies the segments in [_First, _Last) into raw storage at _Ptr with the segment allocator
	/// at offset 8 of the vector, and returns what UninitializedCopyTrackLineSegments returns.
	/// </summary>
	internal static gdb.TrackLineSegment_t* UninitializedCopySegments(NativeStd.SegmentVector* vector, NativeStd.SegmentIterator _First, NativeStd.SegmentIterator _Last, gdb.TrackLineSegment_t* _Ptr)
	{
		return UninitializedCopyTrackLineSegments(_First, _Last, _Ptr, (NativeStd.SegmentAllocator*)((byte*)vector + 8));
	}

	internal static gdb.TrackLineSegment_t* GetSegmentIteratorBase(NativeStd.SegmentIterator* _It)
	{
		// Picks the overload taking the base-type tag, which ends in GetSegmentIteratorPointer.
		return GetSegmentIteratorBase(_It, default(NativeStd._Different_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Returns an empty tag value whose type alone selects an overload.
	/// </summary>
	internal static NativeStd._Nonscalar_ptr_iterator_tag GetSegmentPointerCategory(NativeStd.SegmentIterator* first, gdb.TrackLineSegment_t** destination)
	{
		return default(NativeStd._Nonscalar_ptr_iterator_tag);
	}

	internal static gdb.TrackLineSegment_t* GetSegmentIteratorBase(NativeStd.SegmentIterator* _It, NativeStd._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return GetSegmentIteratorPointer(_It);
	}

	/// <summary>
	/// The raw segment pointer sits at offset 4 of the iterator and is returned without any range
	/// check.
	/// </summary>
	internal static gdb.TrackLineSegment_t* GetSegmentIteratorPointer(NativeStd.SegmentIterator* iterator)
	{
		return *(gdb.TrackLineSegment_t**)((byte*)iterator + 4);
	}

	internal static void ConstructTrackLineSegment(NativeStd.SegmentAllocator* allocator, gdb.TrackLineSegment_t* _Ptr, gdb.TrackLineSegment_t* _Val)
	{
		ConstructTrackLineSegmentElement(_Ptr, _Val);
	}

	/// <summary>
	/// Same stepping rule as IncrementConditionIterator for mj nodes. An attached iterator that is
	/// not already at the node held at container offset 20 moves to the node read through
	/// HeadLinkOf.
	/// </summary>
	internal static NativeStd.SequenceNode.SequenceNodeLink* IncrementSequenceNodeLink(NativeStd.SequenceNode.SequenceNodeLink* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		NativeStd.mj._Node** node = (NativeStd.mj._Node**)((byte*)iterator + 4);
		if (*node == *(NativeStd.mj._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
		{
			_invalid_parameter_noinfo();
		}
		*node = *(NativeStd.mj._Node**)HeadLinkOf(*node);
		return iterator;
	}

	/// <summary>
	/// Raw node read at offset 4, with no checks.
	/// </summary>
	internal static NativeStd.mj._Node* GetSequenceNode(NativeStd.SequenceNode.SequenceNodeLink* iterator)
	{
		return *(NativeStd.mj._Node**)((byte*)iterator + 4);
	}

	internal static void ConstructTrackpoint(NativeStd.TrackpointAllocator* allocator, gdb.Trackpoint_t* _Ptr, gdb.Trackpoint_t* _Val)
	{
		ConstructTrackpointElement(_Ptr, _Val);
	}

	/// <summary>
	/// Fixed element limit for trackpoints; the nonzero constant means the guard never substitutes
	/// 1.
	/// </summary>
	internal static uint TrackpointAllocatorMaxSize(NativeStd.TrackpointAllocator* allocator)
	{
		uint count = 31580641u;
		return 0u < count ? count : 1u;
	}

	/// <summary>
	/// Uses the trackpoint allocator stored 16 bytes into the sequence.
	/// </summary>
	internal static uint SequenceNodeMaxSize(NativeStd.SequenceNode* sequence)
	{
		return TrackpointAllocatorMaxSize((NativeStd.TrackpointAllocator*)((byte*)sequence + 16));
	}

	/// <summary>
	/// The count is the byte distance from first (offset 12) to last (offset 16) divided by the
	/// 24-byte segment size. Pointers 72 bytes apart give 3, and an empty vector with both pointers
	/// null gives 0.
	/// </summary>
	internal static uint SegmentVectorSize(NativeStd.SegmentVector* vector)
	{
		return (uint)((*(byte**)((byte*)vector + 16) - *(byte**)((byte*)vector + 12)) / 24);
	}

	internal static NativeStd.mj._Node* AllocateSequenceNodes(NativeStd.mm* allocator, uint _Count)
	{
		return AllocateArray(_Count, (NativeStd.mj._Node*)null);
	}

	/// <summary>
	/// Same placement pattern as ConstructLgNodePointer, for mj node pointers.
	/// </summary>
	internal static void ConstructMjNodePointer(NativeStd.mj._Node** _Ptr, NativeStd.mj._Node** _Val)
	{
		NativeStd.mj._Node** slot = (NativeStd.mj._Node**)PlacementAllocate(4u, (void*)_Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	internal static void AllocatorConstructMjNodePointer(NativeStd.mn* allocator, NativeStd.mj._Node** _Ptr, NativeStd.mj._Node** _Val)
	{
		ConstructMjNodePointer(_Ptr, _Val);
	}

	/// <summary>
	/// This allocator holds no state to set up, so the pointer comes back as given.
	/// </summary>
	internal static NativeStd.TrackpointAllocator* ConstructTrackpointAllocator(NativeStd.TrackpointAllocator* allocator)
	{
		return allocator;
	}

	internal static NativeStd.AllocatorHolder* ConvertTrackpointAllocator(NativeStd.AllocatorHolder* allocator, NativeStd.TrackpointAllocator* other)
	{
		return allocator;
	}

	internal static NativeStd.mm* ConvertTrackpointAllocatorToMm(NativeStd.mm* allocator, NativeStd.TrackpointAllocator* other)
	{
		return allocator;
	}

	internal static NativeStd.mn* ConvertTrackpointAllocatorToMn(NativeStd.mn* allocator, NativeStd.TrackpointAllocator* other)
	{
		return allocator;
	}

	internal static NativeStd.AllocatorHolder* ConvertSegmentAllocator(NativeStd.AllocatorHolder* allocator, NativeStd.SegmentAllocator* other)
	{
		return allocator;
	}

	internal static NativeStd.SegmentAllocator* ConstructSegmentAllocator(NativeStd.SegmentAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// This is the limit BuySegmentVector checks through SegmentVectorMaxSize.
	/// </summary>
	internal static uint SegmentAllocatorMaxSize(NativeStd.SegmentAllocator* allocator)
	{
		uint count = 178956970u;
		return 0u < count ? count : 1u;
	}

	/// <summary>
	/// The vector's allocator lives at offset 8.
	/// </summary>
	internal static uint SegmentVectorMaxSize(NativeStd.SegmentVector* vector)
	{
		return SegmentAllocatorMaxSize((NativeStd.SegmentAllocator*)((byte*)vector + 8));
	}

	internal static gdb.TrackLineSegment_t* AllocateSegments(NativeStd.SegmentAllocator* allocator, uint _Count)
	{
		return AllocateArray(_Count, (gdb.TrackLineSegment_t*)null);
	}

	/// <summary>
	/// Sets up storage for an empty segment vector. First, last and end of storage (offsets 12, 16,
	/// 20) are cleared before anything else, so a zero capacity leaves a valid empty vector and
	/// returns false. After allocation the vector is empty but has room: last equals first, and end
	/// lies capacity × 24 bytes later, so a capacity of 10 puts end 240 bytes past first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool BuySegmentVector(NativeStd.SegmentVector* vector, uint _Capacity)
	{
		gdb.TrackLineSegment_t** first = (gdb.TrackLineSegment_t**)((byte*)vector + 12);
		gdb.TrackLineSegment_t** last = (gdb.TrackLineSegment_t**)((byte*)vector + 16);
		gdb.TrackLineSegment_t** end = (gdb.TrackLineSegment_t**)((byte*)vector + 20);
		*first = null;
		*last = null;
		*end = null;
		if (_Capacity == 0u)
		{
			return false;
		}
		// Requests above the max size go to ThrowLengthError and nothing is allocated. With 24-byte segments
		// the limit 178956970 is the largest uint divided by 24 (4294967295 / 24, rounded down).
		if (SegmentVectorMaxSize(vector) < _Capacity)
		{
			ThrowLengthError();
		}
		else
		{
			*first = AllocateSegments((NativeStd.SegmentAllocator*)((byte*)vector + 8), _Capacity);
			*last = *first;
			*end = (gdb.TrackLineSegment_t*)((byte*)*first + (int)_Capacity * 24);
		}
		return true;
	}

	/// <summary>
	/// Default-constructs the line's leading segment vector.
	/// </summary>
	internal static gdb.TrackLine_t* ConstructTrackLine(gdb.TrackLine_t* line)
	{
		ConstructTrackLineSegmentVector((NativeStd.SegmentVector*)line);
		return line;
	}

	internal static void InitializeDegreeFactor()
	{
		// pzd is derived from pzc, so pzc must hold its value before this runs. A zero pzc makes
		// the double division give infinity instead of throwing.
		pzd = 180d / pzc;
	}

	internal static void DestroyDuplicateTrack(bc.DuplicateTrack_t* exception)
	{
		// Hands the object to ThrowException as its base exception type.
		ThrowException((Globals.Exception_t*)exception);
	}

	internal static Globals.CoordinateSlot* GetTrackCoordinates(gdb.Track_t* track)
	{
		// Byte 173 acts as a computed flag. When it is zero, CalculateTrackDerivedFields fills the derived fields before
		// the coordinate slot at offset 88 is handed out, so callers never see stale values.
		if (*((byte*)track + 173) == 0)
		{
			CalculateTrackDerivedFields(track);
		}
		return (Globals.CoordinateSlot*)((byte*)track + 88);
	}

	internal static Globals.LayoverDuration* GetTrackDuration(gdb.Track_t* track)
	{
		// Same lazy check as GetTrackCoordinates. The duration at offset 128 is only valid once
		// CalculateTrackDerivedFields has run.
		if (*((byte*)track + 173) == 0)
		{
			CalculateTrackDerivedFields(track);
		}
		return (Globals.LayoverDuration*)((byte*)track + 128);
	}

	internal static NativeStd.NativeString* GetTrackNotes(gdb.Track_t* track)
	{
		// The notes field is stored inline 8 bytes into the track, and the returned pointer
		// aliases it.
		return (NativeStd.NativeString*)((byte*)track + 8);
	}

	internal static gdb.Color_t* GetTrackColor(gdb.Track_t* track)
	{
		// The color is a 4-byte value 4 bytes into the track.
		return (gdb.Color_t*)((byte*)track + 4);
	}

	internal static void SetTrackNotes(gdb.Track_t* track, NativeStd.NativeString* aNotes)
	{
		// Writes through CopyNativeStringValue into the notes field at offset 8.
		CopyNativeStringValue((NativeStd.NativeString*)((byte*)track + 8), aNotes);
	}

	internal static void SetTrackColor(gdb.Track_t* track, gdb.Color_t* aColor)
	{
		// Copies the color as a 4-byte int. A zero result is replaced by 9, so the stored color is
		// never zero after this call.
		int* color = (int*)((byte*)track + 4);
		*color = *(int*)aColor;
		if (*color == 0)
		{
			*color = 9;
		}
	}

	/// <summary>
	/// The pair holds two iterators 20 bytes apart, and each is reset from its source iterator in
	/// turn.
	/// </summary>
	internal static NativeStd.TrackIteratorPair* ConstructTrackIteratorPair(NativeStd.TrackIteratorPair* pair, gdb.Track_t.iterator* _Val1, gdb.Track_t.iterator* _Val2)
	{
		ResetTrackIterator((gdb.Track_t.iterator*)pair, _Val1);
		ResetTrackIterator((gdb.Track_t.iterator*)((byte*)pair + 20), _Val2);
		return pair;
	}

	internal static NativeStd.PolylineVectorIterator* GetVectorBegin(NativeStd.NativeMapObject* vector, NativeStd.PolylineVectorIterator* result)
	{
		// Begin is built from the first-element pointer at offset 12 of the vector.
		ConstructPolylineIterator(result, *(geo.Polyline_t**)((byte*)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static NativeStd.PolylineVectorIterator* GetVectorEnd(NativeStd.NativeMapObject* vector, NativeStd.PolylineVectorIterator* result)
	{
		// End uses the one-past-last pointer at offset 16, so it may be compared with but not
		// dereferenced.
		ConstructPolylineIterator(result, *(geo.Polyline_t**)((byte*)vector + 16), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	/// <summary>
	/// Returns the current polyline after checking that the iterator is attached and that its
	/// pointer lies before the container's last pointer at offset 16. Dereferencing the end
	/// position is reported.
	/// </summary>
	internal static geo.Polyline_t* DereferencePolylineIterator(NativeStd.IteratorBase* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		geo.Polyline_t* current = *(geo.Polyline_t**)((byte*)iterator + 4);
		if ((byte*)current >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
		{
			_invalid_parameter_noinfo();
		}
		return current;
	}

	/// <summary>
	/// Polylines are 28 bytes apart, so each step moves the pointer 28 bytes. The end check stops a
	/// move from the end position, and the same iterator is returned.
	/// </summary>
	internal static NativeStd.IteratorBase* IncrementPolylineIterator(NativeStd.IteratorBase* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		byte** current = (byte**)((byte*)iterator + 4);
		if (*current >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
		{
			_invalid_parameter_noinfo();
		}
		*current = *current + 28;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool PolylineIteratorsDiffer(NativeStd.IteratorBase* iterator, NativeStd.IteratorBase* _Right)
	{
		return !PolylineIteratorsEqual(iterator, _Right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool PolylineIteratorsEqual(NativeStd.IteratorBase* iterator, NativeStd.IteratorBase* _Right)
	{
		// Comparison is only valid for attached iterators of the same container, as
		// AreIteratorBasesEqual checks. Equality then means the same element pointer at offset 4.
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(void**)((byte*)iterator + 4) == *(void**)((byte*)_Right + 4);
	}

	internal static NativeStd.PolylineVectorIterator* ConstructPolylineIterator(NativeStd.PolylineVectorIterator* iterator, geo.Polyline_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		// SetIteratorPosition attaches the iterator to _Pvector and stores _Ptr as its position.
		SetIteratorPosition((NativeStd.IteratorBase*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal static map.TrailImageList_t* GetTrailImageList(map.ImageBroadcaster_t* broadcaster)
	{
		// The image list is embedded 52 bytes into the broadcaster rather than reached through a
		// pointer.
		return (map.TrailImageList_t*)((byte*)broadcaster + 52);
	}

	internal static uint GetTrailResultValue(fnd.TrailResult_t* result)
	{
		// Reads the 32-bit value stored at offset 320 of the result.
		return *(uint*)((byte*)result + 320);
	}

	/// <summary>
	/// Only the first 4 bytes are cleared; the rest of the object is left as it was.
	/// </summary>
	internal static Globals.kr* ConstructEmptyKr(Globals.kr* pointer)
	{
		*(int*)pointer = 0;
		return pointer;
	}

	internal static NativeStd.dus* GetBkfVectorBegin(NativeStd.dur* vector, NativeStd.dus* result)
	{
		// Same layout as the polyline vector: offset 12 for the first element and offset 16 for
		// one past the last.
		ConstructBkfIterator(result, *(NativeStd.bkf**)((byte*)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static NativeStd.dus* GetBkfVectorEnd(NativeStd.dur* vector, NativeStd.dus* result)
	{
		ConstructBkfIterator(result, *(NativeStd.bkf**)((byte*)vector + 16), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static NativeStd.bkf* DereferenceBkfIterator(NativeStd.dus* iterator)
	{
		return DereferenceBkfIteratorInner(iterator);
	}

	/// <summary>
	/// Goes through the const iterator's checked increment, which moves by one 72-byte element.
	/// </summary>
	internal static NativeStd.dus* IncrementBkfIterator(NativeStd.dus* iterator)
	{
		IncrementBkfConstIterator((NativeStd.dut*)iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool BkfIteratorsDiffer(NativeStd.dut* iterator, NativeStd.dut* _Right)
	{
		return !BkfIteratorsEqual(iterator, _Right);
	}

	internal static void DestroyDuu(NativeStd.duu* value)
	{
		athf((NativeStd.duv*)value);
	}

	/// <summary>
	/// Releases a bkf vector's storage and leaves it empty. When first is non-null, the live range
	/// [first, last) is destroyed element by element, then the whole block is freed. Capacity is
	/// (end − first) / 72, so 144 bytes of storage means 2 elements. All three pointers are cleared
	/// in every case, so a second call only clears them again.
	/// </summary>
	internal static void TidyBkfVector(NativeStd.dur* vector)
	{
		NativeStd.bkf** first = (NativeStd.bkf**)((byte*)vector + 12);
		NativeStd.bkf** last = (NativeStd.bkf**)((byte*)vector + 16);
		NativeStd.bkf** end = (NativeStd.bkf**)((byte*)vector + 20);
		if (*first != null)
		{
			DestroyBkfRange(vector, *first, *last);
			DeallocateBkf((NativeStd.duw*)((byte*)vector + 8), *first, (uint)(((byte*)*end - (byte*)*first) / 72));
		}
		*first = null;
		*last = null;
		*end = null;
	}

	internal static NativeStd.dus* ConstructBkfIterator(NativeStd.dus* iterator, NativeStd.bkf* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		ConstructBkfConstIterator((NativeStd.dut*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal static NativeStd.bkf* DereferenceBkfIteratorInner(NativeStd.dus* iterator)
	{
		return DereferenceBkfConstIterator((NativeStd.dut*)iterator);
	}

	/// <summary>
	/// The bkf stride is 72 bytes. The end check at container offset 16 prevents stepping from the
	/// last position.
	/// </summary>
	internal static NativeStd.dut* IncrementBkfConstIterator(NativeStd.dut* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		byte** current = (byte**)((byte*)iterator + 4);
		if (*current >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
		{
			_invalid_parameter_noinfo();
		}
		*current = *current + 72;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool BkfIteratorsEqual(NativeStd.dut* iterator, NativeStd.dut* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(void**)((byte*)iterator + 4) == *(void**)((byte*)_Right + 4);
	}

	internal static void DestroyBkfRange(NativeStd.dur* vector, NativeStd.bkf* _First, NativeStd.bkf* _Last)
	{
		DestroyBkfElements(_First, _Last, (NativeStd.duw*)((byte*)vector + 8), GetBkfPointerCategory(&_First, &_Last));
	}

	internal static void DeallocateBkf(NativeStd.duw* allocator, NativeStd.bkf* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Builds a checked iterator over a bkf vector. The container must be non-null, and _Ptr must
	/// lie within [first, last] read from container offsets 12 and 16. Last itself is accepted, so
	/// the end iterator can be built. A failure is reported; then the iterator is attached and its
	/// pointer set.
	/// </summary>
	internal static NativeStd.dut* ConstructBkfConstIterator(NativeStd.dut* iterator, NativeStd.bkf* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		ConstructDuz((NativeStd.duz*)iterator);
		if (_Pvector == null || *(byte**)((byte*)_Pvector + 12) > (byte*)_Ptr || (byte*)_Ptr > *(byte**)((byte*)_Pvector + 16))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
		*(NativeStd.bkf**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	internal static NativeStd.bkf* DereferenceBkfConstIterator(NativeStd.dut* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		NativeStd.bkf* current = *(NativeStd.bkf**)((byte*)iterator + 4);
		if ((byte*)current >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
		{
			_invalid_parameter_noinfo();
		}
		return current;
	}

	internal static NativeStd.duz* ConstructDuz(NativeStd.duz* iterator)
	{
		ConstructDva((NativeStd.dva*)iterator);
		return iterator;
	}

	internal static NativeStd.dva* ConstructDva(NativeStd.dva* iterator)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static NativeStd._Nonscalar_ptr_iterator_tag GetBkfPointerCategory(NativeStd.bkf** first, NativeStd.bkf** second)
	{
		return default(NativeStd._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Destroys each element from _First up to _Last, stepping 72 bytes at a time. The loop ends
	/// only when the pointer equals _Last exactly.
	/// </summary>
	internal static void DestroyBkfElements(NativeStd.bkf* _First, NativeStd.bkf* _Last, NativeStd.duw* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		for (; _First != _Last; _First = (NativeStd.bkf*)((byte*)_First + 72))
		{
			DestroyBkf(_Al, _First);
		}
	}

	internal static void DestroyBkf(NativeStd.duw* allocator, NativeStd.bkf* _Ptr)
	{
		DestroyBkfInPlace(_Ptr);
	}

	internal static void DestroyBkfInPlace(NativeStd.bkf* _Ptr)
	{
		DeleteBkf(_Ptr, 0u);
	}

	/// <summary>
	/// Runs adke on the value, then frees its memory only when bit 0 of flags is set.
	/// DestroyBkfInPlace passes 0, so elements destroyed inside a vector keep their memory, which
	/// TidyBkfVector frees as one block.
	/// </summary>
	internal static void* DeleteBkf(NativeStd.bkf* value, uint flags)
	{
		adke(value);
		if ((flags & 1u) != 0u)
		{
			delete((void*)value);
		}
		return (void*)value;
	}

	internal static void InitializeRadianFactor()
	{
		// Divides qad by 180, so qad must be set before this runs.
		qab = qad / 180d;
	}

	internal static bc.TransferManager_t GetTransferManager()
	{
		// Returns the shared TransferManager_t instance.
		return bc.TransferManager_t.Instance;
	}

	internal static gdb.TrackId_t* GetTrackIdFromIterator(NativeStd.TrackIdSortedSet.iterator* iterator)
	{
		// The mutable iterator is read through the const iterator's accessor, treating both
		// layouts as the same.
		return GetTrackIdFromConstIterator((NativeStd.TrackIdList.const_iterator*)iterator);
	}

	internal static NativeStd.TrackIdSortedSet.iterator* IncrementTrackIdIterator(NativeStd.TrackIdSortedSet.iterator* iterator)
	{
		IncrementTrackIdConstIterator((NativeStd.TrackIdSortedSet.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// The native database pointer is read from offset 220 of the gfi database.
	/// </summary>
	internal static gdb.Database_t* GetNativeDatabase(gfi.Database_t* database)
	{
		return *(gdb.Database_t**)((byte*)database + 220);
	}

	internal static void CheckBirdsEyeSupport(bc.DataDevice_t aDevice, gdb.Database_t* aDatabase)
	{
		// The warning and the RemoveJnxOverlaysFromDatabase call happen only when the device lacks support and the database
		// actually holds data, so an empty database triggers nothing.
		if (!aDevice.SupportsReceivingJnxOverlays && !IsDatabaseToEmpty(aDatabase))
		{
			MessageBox.Show((IWin32Window)GetApplication().MainWindowHandle, string.Format(GetResManager2().GetString("BirdsEye Imagery feature is not supported"), aDevice.DeviceName), GetResManager2().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			// MessageBox.Show is modal, so overlays are removed only after the user closes the
			// warning. The text is the localized resource string formatted with the device name.
			RemoveJnxOverlaysFromDatabase(aDatabase);
		}
	}

	internal static void CheckCustomMapSupport(bc.DataDevice_t aDevice, gdb.Database_t* aDatabase)
	{
		// Same rule as CheckBirdsEyeSupport, applied to custom map data with RemoveKmlOverlaysFromDatabase.
		if (!aDevice.SupportsReceivingKmlOverlays && !IsDatabaseTuEmpty(aDatabase))
		{
			MessageBox.Show((IWin32Window)GetApplication().MainWindowHandle, string.Format(GetResManager2().GetString("Custom Map feature is not supported"), aDevice.DeviceName), GetResManager2().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			RemoveKmlOverlaysFromDatabase(aDatabase);
		}
	}

	internal static uint* UninitializedFillUints(NativeStd.UintVector* vector, uint* _Ptr, uint _Count, uint* _Val)
	{
		// Fills _Count uints with *_Val through the adapter at offset 8 and returns the position
		// after the range. For example, 5 values advance the pointer by 20 bytes.
		UninitializedFillUintRange(_Ptr, _Count, _Val, (NativeStd.NativeMoveAdapter*)((byte*)vector + 8));
		return (uint*)((byte*)_Ptr + (int)(_Count * 4u));
	}

	/// <summary>
	/// Returns the distance in elements from _Right to this iterator. A byte difference of 12 gives
	/// 3, and a negative result means this iterator comes first. Both iterators must belong to the
	/// same container.
	/// </summary>
	internal static int UintIteratorDistance(NativeStd.UintIterator* iterator, NativeStd.UintIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return (int)((*(byte**)((byte*)iterator + 4) - *(byte**)((byte*)_Right + 4)) >> 2);
	}

	internal static NativeStd.UintVectorIterator* AdvanceUintVectorIterator(NativeStd.UintVectorIterator* iterator, int _Off)
	{
		AdvanceUintIterator((NativeStd.UintIterator*)iterator, _Off);
		return iterator;
	}

	/// <summary>
	/// Moves by _Off elements of 4 bytes. The target must stay within [first, last] at container
	/// offsets 12 and 16, so moving to the end position is allowed, but going beyond it or before
	/// the start is reported. With _Off = −2 the pointer moves back 8 bytes.
	/// </summary>
	internal static NativeStd.UintIterator* AdvanceUintIterator(NativeStd.UintIterator* iterator, int _Off)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		byte** current = (byte**)((byte*)iterator + 4);
		byte* target = *current + _Off * 4;
		if (target > *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16) || target < *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 12))
		{
			_invalid_parameter_noinfo();
		}
		*current = target;
		return iterator;
	}

	internal static Globals.DatabaseHandleWrapper.beg* ToDatabaseHandleRef(Globals.DatabaseHandleWrapper* wrapper, Globals.DatabaseHandleWrapper.beg* result)
	{
		// Wraps the pointer in a reference holder whose only field is that pointer.
		ConstructDatabaseHandleRef(result, wrapper);
		return result;
	}

	internal static uint* UninitializedCopyUints(NativeStd.UintVector* vector, uint* _First, uint* _Last, uint* _Ptr)
	{
		return UninitializedCopyUintRange(_First, _Last, _Ptr, (NativeStd.NativeMoveAdapter*)((byte*)vector + 8));
	}

	internal static Globals.DatabaseHandleWrapper.beg* ConstructDatabaseHandleRef(Globals.DatabaseHandleWrapper.beg* reference, Globals.DatabaseHandleWrapper* aAutoPtr)
	{
		*(Globals.DatabaseHandleWrapper**)reference = aAutoPtr;
		return reference;
	}

	internal static void UninitializedFillUintsN(uint* _First, uint _Count, uint* _Val, NativeStd.NativeMoveAdapter* __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		FillUintElements(_First, _Count, _Val);
	}

	/// <summary>
	/// Writes *_Val into each slot of [_First, _Last); an empty range writes nothing.
	/// </summary>
	internal static void FillUints(uint* _First, uint* _Last, uint* _Val)
	{
		for (; _First != _Last; _First++)
		{
			*_First = *_Val;
		}
	}

	internal static NativeStd._Undefined_move_tag GetUintMoveCategory(uint** iterator)
	{
		return default(NativeStd._Undefined_move_tag);
	}

	internal static uint* UninitializedMoveUints(uint* _First, uint* _Last, uint* _Dest, NativeStd.NativeMoveAdapter* _Al, NativeStd._Undefined_move_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		return UninitializedMoveUintRange(_First, _Last, _Dest, _Al);
	}

	internal static uint* CopyUintsBackward(uint* _First, uint* _Last, uint* _Dest, NativeStd.random_access_iterator_tag __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		// _Dest marks one past the end of the destination, so the copy lands in the count elements
		// just before it. For 3 elements the start is 12 bytes before _Dest, and that start is
		// returned.
		int count = (int)(((byte*)_Last - (byte*)_First) >> 2);
		uint* destination = (uint*)((byte*)_Dest - count * 4);
		if (count > 0)
		{
			// memmove_s permits overlapping ranges, which backward copies within one buffer need.
			memmove_s((void*)destination, (uint)(count * 4), (void*)_First, (uint)(count * 4));
		}
		return destination;
	}

	internal static NativeStd.random_access_iterator_tag* GetUintIteratorCategory(NativeStd.random_access_iterator_tag* category, uint** iterator)
	{
		return category;
	}

	/// <summary>
	/// Writes *_Val into _Count consecutive slots; a count of 0 writes nothing.
	/// </summary>
	internal static void FillUintsN(uint* _First, uint _Count, uint* _Val, NativeStd._Range_checked_iterator_tag __unnamed003)
	{
		for (; 0u < _Count; _Count--, _First++)
		{
			*_First = *_Val;
		}
	}

	internal static uint* CopyUints(uint* _First, uint* _Last, uint* _Dest, NativeStd.NativeMoveAdapter* __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004, NativeStd._Range_checked_iterator_tag __unnamed005)
	{
		// The element count comes from the byte distance. The returned pointer is _Dest plus that
		// many elements even when nothing is copied, so a zero count returns _Dest.
		uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
		uint* end = (uint*)((byte*)_Dest + (int)(count * 4u));
		if (count > 0u)
		{
			memmove_s((void*)_Dest, count * 4u, (void*)_First, count * 4u);
		}
		return end;
	}

	internal static NativeStd.random_access_iterator_tag* GetUintIteratorCategory(NativeStd.random_access_iterator_tag* category, uint** first, uint** second)
	{
		return category;
	}

	internal static uint* GetUintIteratorBase(uint** _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		// The iterator is a plain pointer here, so its base is the pointer itself.
		return *_It;
	}

	internal static uint* GetUintIteratorBase(uint** _It)
	{
		return GetUintIteratorBase(_It, default(NativeStd._Unchanged_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Capacity counts the 4-byte slots between first (offset 12) and end of storage (offset 20). A
	/// vector with no storage reports 0, and 40 bytes gives 10.
	/// </summary>
	internal static uint UintVectorCapacity(NativeStd.UintVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 12);
		if (first == null)
		{
			return 0u;
		}
		return (uint)(int)((*(byte**)((byte*)vector + 20) - first) >> 2);
	}

	internal static void InitializeDoubledProduct()
	{
		// InitializeRatio reads qan, so this must run first for the ratio to use the product.
		qan = 2d * qal * qam;
	}

	internal static void InitializeRatio()
	{
		// Division by qap is double arithmetic, so a zero qap yields infinity or NaN rather than
		// an exception.
		qaq = qan / qap;
	}

	/// <summary>
	/// Abort requests are ignored, and UnabortableIsAborted always returns false.
	/// </summary>
	internal static void UnabortableAbort(bc.Unabortable_t* unabortable)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool UnabortableIsAborted(bc.Unabortable_t* unabortable)
	{
		return false;
	}

	internal static void DestroyUnabortable(bc.Unabortable_t* unabortable)
	{
		// Teardown goes through the AbortIntf_t base.
		DestroyAbortIntfBase((Native.AbortIntf_t*)unabortable);
	}

	internal static void NotifyUnitsUpdated(bc.UnitsEventsObserver_t* observer)
	{
		// The observer keeps a GC handle 4 bytes in, and that handle's target receives
		// OnUnitsUpdated.
		GetUnitsEventsTarget((UnitsEventsGcRoot*)((byte*)observer + 4)).OnUnitsUpdated();
	}

	internal static bc.UnitsEvents_t GetUnitsEvents()
	{
		// Returns the singleton instance of UnitsEvents_t.
		return Native.Singleton_t<bc.UnitsEvents_t>.Instance;
	}

	/// <summary>
	/// Allocates a normal GCHandle, which keeps t reachable by the garbage collector, and stores
	/// the handle's IntPtr in the first pointer slot. Each handle made here must be released with
	/// DestroyUnitsEventsHandle, or t stays alive.
	/// </summary>
	internal static UnitsEventsGcRoot* ConstructUnitsEventsHandle(UnitsEventsGcRoot* handle, bc.UnitsEvents_t t)
	{
		IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*(void**)handle = pointer.ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal static void DestroyUnitsEventsHandle(UnitsEventsGcRoot* handle)
	{
		// Rebuilds the GCHandle from the stored pointer, frees it and nulls the slot, so the slot
		// no longer refers to a freed handle.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		gcHandle.Free();
		*(void**)handle = null;
	}

	internal static bc.UnitsEvents_t GetUnitsEventsTarget(UnitsEventsGcRoot* handle)
	{
		// Turns the stored pointer back into the handle and casts its target. This is valid only
		// between construct and destroy.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		return (bc.UnitsEvents_t)gcHandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCwuSet(Globals.cwu* pointer)
	{
		// A nonzero first 4-byte word counts as set.
		return *(int*)pointer != 0;
	}

	internal static win.AreaUnitsOptionPointee* DerefAreaUnitsOptionPtr(NativeStd.AreaUnitsOptionPtr* pointer)
	{
		// The first 4 bytes are read as an address, matching the 32-bit pointer layout used
		// throughout.
		return (win.AreaUnitsOptionPointee*)*(uint*)pointer;
	}

	internal static win.AreaUnitsOptionPointee* GetAreaUnitsOptionPointee(Globals.AreaUnitsOptionPtr* pointer)
	{
		return DerefAreaUnitsOptionPtr((NativeStd.AreaUnitsOptionPtr*)pointer);
	}

	internal static mat.AreaUnits_t GetAreaUnits(mat.Units_t* units)
	{
		// Area units come from the option pointer at offset 116 of the units block. The pointee's
		// option value is read as an int and cast to the enum.
		return (mat.AreaUnits_t)(*(int*)GetAreaUnitsOptionValue((win.AreaUnitsOption*)GetAreaUnitsOptionPointee((Globals.AreaUnitsOptionPtr*)((byte*)units + 116))));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCwvSet(Globals.cwv* pointer)
	{
		return *(int*)pointer != 0;
	}

	internal static win.ElevationUnitsOptionPointee* DerefElevationUnitsOptionPtr(NativeStd.ElevationUnitsOptionPtr* pointer)
	{
		return (win.ElevationUnitsOptionPointee*)*(uint*)pointer;
	}

	internal static win.ElevationUnitsOptionPointee* GetElevationUnitsOptionPointee(Globals.ElevationUnitsOptionPtr* pointer)
	{
		return DerefElevationUnitsOptionPtr((NativeStd.ElevationUnitsOptionPtr*)pointer);
	}

	internal static mat.ElevationUnits_t GetElevationUnits(mat.Units_t* units)
	{
		// Elevation follows the same path through the option pointer at offset 108.
		return (mat.ElevationUnits_t)(*(int*)GetElevationUnitsOptionValue((win.ElevationUnitsOption*)GetElevationUnitsOptionPointee((Globals.ElevationUnitsOptionPtr*)((byte*)units + 108))));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCwwSet(Globals.cww* pointer)
	{
		return *(int*)pointer != 0;
	}

	internal static win.LiquidVolumeUnitsOptionPointee* DerefLiquidVolumeUnitsOptionPtr(NativeStd.LiquidVolumeUnitsOptionPtr* pointer)
	{
		return (win.LiquidVolumeUnitsOptionPointee*)*(uint*)pointer;
	}

	internal static win.LiquidVolumeUnitsOptionPointee* GetLiquidVolumeUnitsOptionPointee(Globals.LiquidVolumeUnitsOptionPtr* pointer)
	{
		return DerefLiquidVolumeUnitsOptionPtr((NativeStd.LiquidVolumeUnitsOptionPtr*)pointer);
	}

	internal static mat.LiquidVolumeUnits_t GetLiquidVolumeUnits(mat.Units_t* units)
	{
		// Liquid volume follows the same path through offset 128.
		return (mat.LiquidVolumeUnits_t)(*(int*)GetLiquidVolumeUnitsOptionValue((win.LiquidVolumeUnitsOption*)GetLiquidVolumeUnitsOptionPointee((Globals.LiquidVolumeUnitsOptionPtr*)((byte*)units + 128))));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCwxSet(Globals.cwx* pointer)
	{
		return *(int*)pointer != 0;
	}

	internal static win.TemperatureUnitsOptionPointee* DerefTemperatureUnitsOptionPtr(NativeStd.TemperatureUnitsOptionPtr* pointer)
	{
		return (win.TemperatureUnitsOptionPointee*)*(uint*)pointer;
	}

	/// <summary>
	/// The settings object is read as a temperature option pointer, and its first 4 bytes are
	/// returned as the pointee address.
	/// </summary>
	internal static win.TemperatureUnitsOptionPointee* GetNativeSettingsPointer(Globals.NativeSettings* pointer)
	{
		return DerefTemperatureUnitsOptionPtr((NativeStd.TemperatureUnitsOptionPtr*)pointer);
	}
}
