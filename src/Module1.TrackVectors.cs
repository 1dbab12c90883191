using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using bc;
using gdb;
using Globals;
using NativeStd;
using boost.multi_index.detail;
using ch;
using Track_t = gdb.Track_t;

internal partial class Module1
{



   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   public static extern unsafe void UpdateTrackBuffer(Track_t* track);

/// <summary>
/// Checked dereference of a track-id iterator. The iterator keeps its container link in its base
/// and the element address as a 32-bit int at offset 4. The address must lie below the container's
/// word at offset 16. The stored address is returned, not a copy of the element.
/// </summary>
internal static unsafe TrackId_t* DereferenceTrackId(TrackIdVectorConstIterator* self)
{
   // An iterator that was never attached to a container is reported here, before its container can
   // be read.
   if(!IteratorHasContainer((_Iterator_base_aux*)self))
   {
   _invalid_parameter_noinfo();
   }

   // The unsigned compare also rejects an address equal to the word at offset 16, which is one
   // past the last used element, so an end iterator cannot be dereferenced.
   if((uint)(*(int*)((byte*)self + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)self) + 16)))
   {
   _invalid_parameter_noinfo();
   }

   TrackId_t* value = (TrackId_t*)*(int*)((byte*)self + 4);
   return value;
}

/// <summary>
/// Steps a track-id iterator forward by one 64-byte element. It first runs the same checks as
/// DereferenceTrackId, so incrementing an end iterator is reported. The iterator is changed in
/// place and returned for chaining.
/// </summary>
internal static unsafe TrackIdVectorConstIterator* IncrementTrackIterator(TrackIdVectorConstIterator* self)
{
   if(!IteratorHasContainer((_Iterator_base_aux*)self))
   {
   _invalid_parameter_noinfo();
   }

   if((uint)(*(int*)((byte*)self + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)self) + 16)))
   {
   _invalid_parameter_noinfo();
   }

   *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 64;

   return self;
}

/// <summary>
/// Negates IteratorsEqual, so it inherits that method's checks: both iterators must be attached to
/// the same container.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IteratorsNotEqual(
   TrackIdVectorConstIterator* self,
   TrackIdVectorConstIterator* right)
{
   int flag;
   if(!IteratorsEqual(self, right)) {
      flag = 1;
   } else {
      flag = 0;
   }
   bool result = flag != 0;
   return result;
}

internal static unsafe void ReleaseTrackVector(
   TrackVectorHolder* holder)
{
    ReleaseTrackVectorBase((TrackVectorBase*)holder);
}

/// <summary>
/// Always clears the contents. The memory is handed to delete only when bit 0 of flags is set. The
/// same pointer is returned either way.
/// </summary>
internal static unsafe void* DestroyEndPoints(
   EndPoints_t* endPoints,
   uint flags)
{
   ClearEndPoints(endPoints);
   if((flags & 1u) != 0u) {
      delete((void*)endPoints);
   }
   return (void*)endPoints;
}

/// <summary>
/// Same pattern as DestroyEndPoints: DestructTrack always runs, and the track's memory is freed
/// only when bit 0 of flags is set.
/// </summary>
internal static unsafe void* DestroyTrack(Track_t* track, uint flags)
{
   DestructTrack(track);
   if((flags & 1u) != 0u)
   {
      delete((void*)track);
   }

   return (void*)track;
}

internal static unsafe void DestroyEndPointList(EndPointList* list)
{
    DestroyListBase((ListBase*)list);
}

/// <summary>
/// The end-point set is cleared through a cast to TrackVector, so EndPoints_t must begin with the
/// track-vector layout used below.
/// </summary>
internal static unsafe void ClearEndPoints(EndPoints_t* endPoints)
{
   DestructTrackVector((TrackVector*)endPoints);
}

/// <summary>
/// Vector layout used throughout, as ReserveTracks sets it up: allocator at offset 8, first element
/// at 12, end of used elements at 16, end of storage at 20. Each is a 32-bit address stored as int,
/// so the layout assumes 4-byte pointers; track elements are 20 bytes. This count uses offsets 12
/// and 20, so it measures reserved storage, and a null start gives 0. Example: start 0x1000 and
/// storage end 0x1064 give 100 / 20 = 5.
/// </summary>
internal static unsafe uint GetTrackCount(TrackVector* tracks)
{
   int count;
   if(*(int*)((byte*)tracks + 12) == 0) {
      count = 0;
   } else {
      count = (*(int*)((byte*)tracks + 20) - *(int*)((byte*)tracks + 12)) / 20;
   }

   uint result = (uint)count;
   return result;
}

/// <summary>
/// Begin iterator: wraps the address at offset 12 with the vector itself as container, through the
/// checked InitTrackIterator.
/// </summary>
internal static unsafe TrackVectorIterator* GetTrackBegin(
        TrackVector* tracks,
        TrackVectorIterator* result)
{
    ConstructTrackIteratorAt(result,
            (Track_t.iterator*)*(int*)((byte*)tracks + 12),
            (_Container_base_aux*)tracks);
    return result;
}

/// <summary>
/// End iterator built from the address at offset 16. InitTrackIterator accepts this one-past-last
/// address because its upper bound is inclusive.
/// </summary>
internal static unsafe TrackVectorIterator* GetTrackEnd(
        TrackVector* tracks,
        TrackVectorIterator* result)
{
    ConstructTrackIteratorAt(result,
            (Track_t.iterator*)*(int*)((byte*)tracks + 16),
            (_Container_base_aux*)tracks);
    return result;
}

/// <summary>
/// Number of used elements, from offsets 12 and 16 in 20-byte steps. It has no null test, but a
/// vector whose words are all zero still yields 0 because both words are equal.
/// </summary>
internal static unsafe uint GetTrackSpan(
        TrackVector* tracks)
{
   uint span = (uint)((*(int*)((byte*)tracks + 16) - *(int*)((byte*)tracks + 12)) / 20);
    return span;
}

/// <summary>
/// Destroys the used elements and frees the whole block, using the storage size as the count. It
/// then zeroes all three words, so the vector reads as empty and a second call does nothing.
/// </summary>
internal static unsafe void ClearTracks(TrackVector* tracks)
{
    // A null start means no block is held, so the erase and free are skipped.
    if(*(int*)((byte*)tracks + 12) != 0) {
        EraseTrackRange(tracks,
                (Track_t.iterator*)*(int*)((byte*)tracks + 12),
                (Track_t.iterator*)*(int*)((byte*)tracks + 16));
        FreeTrackBlock((NativeBlockA*)((byte*)tracks + 8),
                (Track_t.iterator*)*(int*)((byte*)tracks + 12),
                (uint)((*(int*)((byte*)tracks + 20) - *(int*)((byte*)tracks + 12)) / 20));
    }

    *(int*)((byte*)tracks + 12) = 0;
    *(int*)((byte*)tracks + 16) = 0;
    *(int*)((byte*)tracks + 20) = 0;
}

/// <summary>
/// Fills _Count copies of *_Val into raw storage at _Ptr, using the allocator at offset 8, and
/// returns the address after the last copy. Example: _Count 3 from 0x2000 returns 0x203C, since 3 ×
/// 20 = 60 bytes.
/// </summary>
internal static unsafe Track_t.iterator* InsertTrackRange(
   TrackVector* tracks,
   Track_t.iterator* _Ptr,
   uint _Count,
   Track_t.iterator* _Val)
{
   UninitializedFillTracks(_Ptr,
   _Count,
   _Val,
   (NativeBlockA*)((byte*)tracks + 8));
   var end = (Track_t.iterator*)((byte*)_Ptr + (int)(_Count * 20u));
   return end;
}

internal static unsafe NativeBlockA* GetAllocator(NativeBlockA* allocator)
{
   return allocator;
}

/// <summary>
/// Other is not read; the target allocator is returned unchanged.
/// </summary>
internal static unsafe NativeBlockA* AssignAllocator(NativeBlockA* allocator, NativeBlockA* other)
{
   return allocator;
}

/// <summary>
/// Sets up an empty track-id vector with room for _Capacity ids of 64 bytes each. All three words
/// are zeroed first, so a zero request leaves a valid empty vector and returns false. A request
/// above GetTrackIdCapacity goes to ThrowLengthError. Otherwise the first and used-end words point
/// at the new block, and the storage end lies _Capacity × 64 bytes further on. Example: 3 ids at
/// 0x1000 put the storage end at 0x10C0.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool ReserveTrackIds(
   TrackIdVector* ids,
   uint _Capacity)
{
    *(int*)((byte*)ids + 12) = 0;
    *(int*)((byte*)ids + 16) = 0;
    *(int*)((byte*)ids + 20) = 0;

    bool reserved;

    if(_Capacity == 0u) {
        reserved = false;
    } else {
        if(GetTrackIdCapacity(ids) < _Capacity) {
            ThrowLengthError();
        } else {
            *(int*)((byte*)ids + 12) = (int)AllocateTrackIds((SwapOperator*)((byte*)ids + 8),
                    _Capacity);
            *(int*)((byte*)ids + 16) = *(int*)((byte*)ids + 12);
            *(int*)((byte*)ids + 20) = *(int*)((byte*)ids + 12) + (int)_Capacity * 64;
        }
        reserved = true;
    }

    return reserved;
}

/// <summary>
/// Destroys each used id and then frees the block, passing the storage size ((storage end − start)
/// &gt;&gt; 6) as the count. Finally it zeroes the three words, as ClearTracks does.
/// </summary>
internal static unsafe void ClearTrackIds(
   TrackIdVector* ids)
{
    if(*(int*)((byte*)ids + 12) != 0) {
        ReleaseTrackIdRange(ids,
                (TrackId_t*)*(int*)((byte*)ids + 12),
                (TrackId_t*)*(int*)((byte*)ids + 16));
        FreeTrackIds((SwapOperator*)((byte*)ids + 8),
                (TrackId_t*)*(int*)((byte*)ids + 12),
                (uint)(*(int*)((byte*)ids + 20) - *(int*)((byte*)ids + 12) >> 6));
    }

    *(int*)((byte*)ids + 12) = 0;
    *(int*)((byte*)ids + 16) = 0;
    *(int*)((byte*)ids + 20) = 0;
}

/// <summary>
/// Goes through the checked ConstructTrackIterator. The cast relies on the mutable iterator having
/// the same layout as the const one.
/// </summary>
internal static unsafe TrackIdVectorIterator* ConstructTrackIdIterator(
   TrackIdVectorIterator* iterator,
   TrackId_t* _Ptr,
   _Container_base_aux* _Pvector)
{
   ConstructTrackIterator((TrackIdVectorConstIterator*)iterator, _Ptr, _Pvector);
   return iterator;
}

/// <summary>
/// Both iterators must be attached to the same container; only then are their addresses at offset 4
/// compared. Iterators from different vectors are reported rather than compared.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IteratorsEqual(
   TrackIdVectorConstIterator* self,
   TrackIdVectorConstIterator* right)
{
   if(!IteratorHasContainer((_Iterator_base_aux*)self) || !AreIteratorBasesEqual((_Iterator_base_aux*)self, (_Iterator_base_aux*)right)){
      _invalid_parameter_noinfo();
   }

   int flag;
   if(*(int*)((byte*)self + 4) == *(int*)((byte*)right + 4)) {
      flag = 1;
   } else {
      flag = 0;
   }

   bool result = flag != 0;
   return result;
}

internal static unsafe Track_t.iterator* GetTrackIterator(TrackVectorIterator* iterator)
{
   Track_t.iterator* value = DereferenceTrackIterator((TrackVectorConstIterator*)iterator);
   return value;
}

/// <summary>
/// Releases, by passing its start address to delete, the block that AllocateTrackIds obtained from
/// AllocateArray.
/// </summary>
internal static unsafe void FreeTrackIds(SwapOperator* allocator, TrackId_t* _Ptr, uint count)
{
    delete((void*)_Ptr);
}

/// <summary>
/// AllocateArray takes the element type from the typed null second argument and returns raw,
/// unconstructed storage for _Count ids.
/// </summary>
internal static unsafe TrackId_t* AllocateTrackIds(SwapOperator* allocator, uint _Count)
{
    TrackId_t* block = AllocateArray(_Count, (TrackId_t*)null);
   return block;
}

/// <summary>
/// Same reserve pattern as ReserveTrackIds, but for 20-byte tracks and limited by GetTrackMaxSize.
/// Example: 5 tracks at 0x1000 put the storage end at 0x1064.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool ReserveTracks(TrackVector* tracks, uint _Capacity)
{
    *(int*)((byte*)tracks + 12) = 0;
    *(int*)((byte*)tracks + 16) = 0;
    *(int*)((byte*)tracks + 20) = 0;

    bool reserved;
    if(_Capacity == 0u) {
        reserved = false;
    } else {

        if(GetTrackMaxSize(tracks) < _Capacity) {
            ThrowLengthError();
        } else {

            *(int*)((byte*)tracks + 12) = (int)AllocateTrackBlock((NativeBlockA*)((byte*)tracks + 8),
                    _Capacity);
            *(int*)((byte*)tracks + 16) = *(int*)((byte*)tracks + 12);
            *(int*)((byte*)tracks + 20) = *(int*)((byte*)tracks + 12) + (int)_Capacity * 20;
        }
        reserved = true;
    }

    return reserved;
}

/// <summary>
/// Destroys the tracks in [_First, _Last) in place with the allocator at offset 8. No memory is
/// freed here.
/// </summary>
internal static unsafe void EraseTrackRange(
   TrackVector* tracks,
   Track_t.iterator* _First,
   Track_t.iterator* _Last)
{
   DestroyTrackRange(_First,
        _Last,
        (NativeBlockA*)((byte*)tracks + 8),
        new _Nonscalar_ptr_iterator_tag());
}

/// <summary>
/// Releases the track block by passing its start address to delete.
/// </summary>
internal static unsafe void FreeTrackBlock(
   NativeBlockA* allocator,
   Track_t.iterator* _Ptr,
   uint count)
{
    delete((void*)_Ptr);
}

/// <summary>
/// The limit is the allocator's maximum element count, not the current storage. ReserveTrackIds
/// compares each request against it.
/// </summary>
internal static unsafe uint GetTrackIdCapacity(
        TrackIdVector* ids)
{
   uint capacity = GetMaxElementCount((SwapOperator*)((byte*)ids + 8));
    return capacity;
}

internal static unsafe void ReleaseTrackIdRange(
        TrackIdVector* ids,
        TrackId_t* _First,
        TrackId_t* _Last)
{
    DestroyTrackIdRange(_First,
            _Last,
            (SwapOperator*)((byte*)ids + 8),
            new _Nonscalar_ptr_iterator_tag());
}

/// <summary>
/// Builds a checked track-id iterator. The base is reset first, so no earlier container link
/// survives. _Ptr must then lie in the container's [first, used end] range, with used end allowed
/// so that end iterators can be formed. Last, the container is attached and the address is stored
/// at offset 4.
/// </summary>
internal static unsafe TrackIdVectorConstIterator* ConstructTrackIterator(
    TrackIdVectorConstIterator* iterator,
    TrackId_t* _Ptr,
    _Container_base_aux* _Pvector
)
{
    ResetIterator((TrackIdIteratorBase*)iterator);

    // A null container fails before any of its fields are read, because || short-circuits.
    // Addresses are compared as unsigned 32-bit values.
    if(_Pvector == null ||
            (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr ||
            !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 16)))) {
        _invalid_parameter_noinfo();
    }

    AdoptContainer((_Iterator_base_aux*)iterator,
            _Pvector);
    *(int*)((byte*)iterator + 4) = (int)_Ptr;
    return iterator;
}

internal static unsafe TrackVectorIterator* ConstructTrackIteratorAt(
    TrackVectorIterator* iterator,
    Track_t.iterator* _Ptr,
    _Container_base_aux* _Pvector)
{
    InitTrackIterator((TrackVectorConstIterator*)iterator,
            _Ptr,
            _Pvector);
    return iterator;
}

/// <summary>
/// Moves a track iterator by _Off elements through the bounds-checked OffsetTrackIterator and
/// returns the same iterator.
/// </summary>
internal static unsafe TrackVectorIterator* AdvanceTrackIteratorDue(TrackVectorIterator* iterator, int _Off)
{
    OffsetTrackIterator((TrackVectorConstIterator*)iterator,
          _Off);
    TrackVectorIterator* result = iterator;
    return result;
}

/// <summary>
/// Checked dereference with the same rules as DereferenceTrackId, applied to track iterators.
/// </summary>
internal static unsafe Track_t.iterator* DereferenceTrackIterator(TrackVectorConstIterator* iterator)
{
    if(!IteratorHasContainer((_Iterator_base_aux*)iterator)) {
      _invalid_parameter_noinfo();
    }

    if((uint)(*(int*)((byte*)iterator + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 16))) {
      _invalid_parameter_noinfo();
    }

    Track_t.iterator* value = (Track_t.iterator*)*(int*)((byte*)iterator + 4);
    return value;
}

/// <summary>
/// Element distance self − right in 20-byte units, computed after checking that both share a
/// container. Example: addresses 0x1064 and 0x1000 give 5; swapped, they give −5.
/// </summary>
internal static unsafe int TrackIteratorDistance(
    TrackVectorConstIterator* self,
    TrackVectorConstIterator* right)
{
    if(!IteratorHasContainer((_Iterator_base_aux*)self) || !AreIteratorBasesEqual((_Iterator_base_aux*)self, (_Iterator_base_aux*)right)) {
        _invalid_parameter_noinfo();
    }

    int distance = (*(int*)((byte*)self + 4) - *(int*)((byte*)right + 4)) / 20;
    return distance;
}

/// <summary>
/// Negation of TrackIteratorsEqual, so it carries the same same-container check.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool TrackIteratorNotEqual(
    TrackVectorConstIterator* self,
    TrackVectorConstIterator* right)
{
   int flag;
   if(!TrackIteratorsEqual(self, right)) {
      flag = 1;
   } else {
      flag = 0;
   }
   bool result = flag != 0;
   return result;
}

internal static unsafe TrackIdIteratorBase* ResetIterator(TrackIdIteratorBase* iterator)
{
    ResetIteratorBase((TrackIdIteratorBaseAux*)iterator);
    return iterator;
}

/// <summary>
/// ClearIteratorProxy drops any container link. Both iterator constructors reach this through their
/// reset step before the bounds check.
/// </summary>
internal static unsafe TrackIdIteratorBaseAux* ResetIteratorBase(TrackIdIteratorBaseAux* iterator)
{
    ClearIteratorProxy((_Iterator_base_aux*)iterator);

    return iterator;
}

/// <summary>
/// Delegates to GetTrackMaxAlloc on the allocator at offset 8. ReserveTracks raises a length error
/// for any request above this limit.
/// </summary>
internal static unsafe uint GetTrackMaxSize(TrackVector* tracks)
{
   uint maxSize = GetTrackMaxAlloc((NativeBlockA*)((byte*)tracks + 8));
    return maxSize;
}

/// <summary>
/// Raw, unconstructed storage for _Count tracks. The typed null argument selects the element type
/// in AllocateArray.
/// </summary>
internal static unsafe Track_t.iterator* AllocateTrackBlock(
    NativeBlockA* allocator,
    uint _Count)
{
    Track_t.iterator* block = AllocateArray(_Count, (Track_t.iterator*)null);
    return block;
}

/// <summary>
/// Track version of ConstructTrackIterator, with the same reset, the inclusive bound on used end,
/// and the order of attach then store.
/// </summary>
internal static unsafe TrackVectorConstIterator* InitTrackIterator(TrackVectorConstIterator* iterator, Track_t.iterator* _Ptr, _Container_base_aux* _Pvector)
{
   ResetTrackIteratorBase((TrackIteratorBase*)iterator);

   if(_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr
         || !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 16))))
   {
      _invalid_parameter_noinfo();
   }
   AdoptContainer((_Iterator_base_aux*)iterator, _Pvector);
   *(int*)((byte*)iterator + 4) = (int)_Ptr;

   return iterator;
}

/// <summary>
/// Moves the iterator by _Off tracks of 20 bytes each. The new address must stay within [first,
/// used end] of the container, so stepping onto end is allowed but going past it or before first is
/// reported. Example: from first+40, _Off −2 reaches first, while −3 falls below it and fails.
/// </summary>
internal static unsafe TrackVectorConstIterator* OffsetTrackIterator(TrackVectorConstIterator* iterator, int _Off)
{
   if(!IteratorHasContainer((_Iterator_base_aux*)iterator)) {
      _invalid_parameter_noinfo();
   }

   // Both bounds are read from the container on each test. The new address is summed in int and
   // then compared as unsigned.
   if((uint)(*(int*)((byte*)iterator + 4) + _Off * 20) > (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 16))
         || (uint)(*(int*)((byte*)iterator + 4) + _Off * 20) < (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 12))){

      _invalid_parameter_noinfo();
   }

   *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off * 20;

   return iterator;
}

/// <summary>
/// Same check and address comparison as IteratorsEqual, but for track iterators.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool TrackIteratorsEqual(TrackVectorConstIterator* self, TrackVectorConstIterator* right)
{
   if(!IteratorHasContainer((_Iterator_base_aux*)self) || !AreIteratorBasesEqual((_Iterator_base_aux*)self, (_Iterator_base_aux*)right)) {
      _invalid_parameter_noinfo();
   }
   int flag;
   if(*(int*)((byte*)self + 4) == *(int*)((byte*)right + 4)) {
      flag = 1;
   } else {
      flag = 0;
   }
   bool result = flag != 0;
   return result;
}

internal static unsafe TrackIteratorBase* ResetTrackIteratorBase(TrackIteratorBase* iterator)
{
   ResetBaseIterator((TrackIteratorBaseAux*)iterator);
   return iterator;
}

internal static unsafe TrackIteratorBaseAux* ResetBaseIterator(TrackIteratorBaseAux* iterator)
{
   ClearIteratorProxy((_Iterator_base_aux*)iterator);

   return iterator;
}

/// <summary>
/// Maximum track count used by GetTrackMaxSize. The limit is a fixed nonzero constant, so the first
/// branch is the one taken.
/// </summary>
internal static unsafe uint GetTrackMaxAlloc(NativeBlockA* allocator)
{
   uint limit = 214748364u;
   uint maxCount;
   if(0u < limit) {
   maxCount = limit;
   } else {
   maxCount = 1u;
   }
   uint result = maxCount;
   return result;
}

/// <summary>
/// Points a track-id inserter at its vector. AssignTrackIdValue later reads this address back and
/// appends each assigned id with PushTrackId.
/// </summary>
internal static unsafe TrackIdInserter* InitTrackIdAllocator(TrackIdInserter* inserter, TrackIdVector* _Cont)
{
   SetTrackIdContainer(inserter,
   _Cont);
   return inserter;
}

/// <summary>
/// Same as InitTrackIdAllocator, but for a links container; AssignLinkValue appends through
/// PushLink.
/// </summary>
internal static unsafe LinkInserter* InitLinksAllocator(LinkInserter* inserter, Links_t* _Cont)
{
   SetLinksContainer(inserter,
   _Cont);
   return inserter;
}

/// <summary>
/// Moves [_First, _Last) into raw storage at _Ptr with the vector's allocator and returns the
/// address after the last moved element.
/// </summary>
internal static unsafe Track_t.iterator* RelocateTracks(TrackVector* tracks, Track_t.iterator* _First, Track_t.iterator* _Last, Track_t.iterator* _Ptr)
{
   Track_t.iterator* end = UninitializedMoveTracks(_First,
         _Last,
         _Ptr,
         (NativeBlockA*)((byte*)tracks + 8));
   return end;
}

internal static unsafe AllocatorHolder* TrackAllocatorConstruct(AllocatorHolder* holder,
    NativeBlockA* allocator)
{
 return holder;
}

/// <summary>
/// The inserter holds nothing but the container address, kept in its first 32-bit word.
/// </summary>
internal static unsafe TrackIdInserter* SetTrackIdContainer(TrackIdInserter* inserter, TrackIdVector* _Cont)
{
   *(int*)inserter = (int)_Cont;
   return inserter;
}

/// <summary>
/// Returns the signed distance in ids from TrackIdIteratorDistance, including its same-container
/// check.
/// </summary>
internal static unsafe int CompareTrackIterators(TrackIdVectorIterator* iterator, TrackIdVectorConstIterator* right)
{
   int distance = TrackIdIteratorDistance((TrackIdVectorConstIterator*)iterator, right);
     return distance;
}

internal static unsafe LinkInserter* SetLinksContainer(LinkInserter* inserter, Links_t* _Cont)
{
   *(int*)inserter = (int)_Cont;
   return inserter;
}

/// <summary>
/// Distance in 64-byte ids. The subtraction binds tighter than &gt;&gt; 6, so 0x10C0 − 0x1000 = 192
/// gives 3, and −192 gives −3.
/// </summary>
internal static unsafe int TrackIdIteratorDistance(TrackIdVectorConstIterator* _Left, TrackIdVectorConstIterator* _Right)
{
   if(!IteratorHasContainer((_Iterator_base_aux*)_Left) || !AreIteratorBasesEqual((_Iterator_base_aux*)_Left, (_Iterator_base_aux*)_Right)) {
      _invalid_parameter_noinfo();
   }

   int distance = *(int*)((byte*)_Left + 4) - *(int*)((byte*)_Right + 4) >> 6;
   return distance;
}

/// <summary>
/// Forwards to the tagged overload. The empty tag value only selects that overload.
/// </summary>
internal static unsafe MultiIndexNodeRm* CopyUncheckedIterator(MultiIndexNodeRm* result, MultiIndexNodeRm* _It)
{
 CopyUncheckedIterator(result, _It, new _Unchanged_checked_iterator_base_type_tag());
 return result;
}

/// <summary>
/// The tag-selection helpers that follow return either the passed tag or a fresh empty tag struct.
/// They carry no data and only steer overload choice.
/// </summary>
internal static unsafe forward_iterator_tag* SelectForwardTagRm(
    forward_iterator_tag* tag,
    MultiIndexNodeRm* first,
    TrackIdInserter* destination
)
{
 forward_iterator_tag* result = tag; return result; }

internal static unsafe _Nonscalar_ptr_iterator_tag SelectNonscalarTagRm(
    MultiIndexNodeRm* first,
    TrackIdInserter* destination
)
{
 return new _Nonscalar_ptr_iterator_tag();
}

/// <summary>
/// Unchecked read of the iterator's address, reached through GetTrackIdFromIteratorTag.
/// </summary>
internal static unsafe TrackId_t* GetTrackIdIteratorBase(TrackIdVectorIterator* _It)
{
   TrackId_t* value = GetTrackIdFromIteratorTag(_It,
   new _Different_checked_iterator_base_type_tag());
   return value;
}

internal static unsafe forward_iterator_tag* SelectForwardTagDt(forward_iterator_tag* tag, DateBase* first, LinkInserter* destination)
{
   forward_iterator_tag* result = tag; return result; }

internal static unsafe _Nonscalar_ptr_iterator_tag SelectNonscalarTagDt(DateBase* first, LinkInserter* destination)
{
    return new _Nonscalar_ptr_iterator_tag();
}

/// <summary>
/// Returns the address held at *_It through the unchecked overload.
/// </summary>
internal static unsafe Track_t.iterator* GetTrackIteratorValue(Track_t.iterator** _It)
{
   Track_t.iterator* value = GetTrackIteratorValueChecked(_It,
      new _Unchanged_checked_iterator_base_type_tag());
    return value;
}

internal static unsafe random_access_iterator_tag* SelectRandomAccessTag(random_access_iterator_tag* tag, Track_t.iterator** first, Track_t.iterator** last)
{
   random_access_iterator_tag* result = tag; return result; }

internal static unsafe _Nonscalar_ptr_iterator_tag SelectNonscalarTagIter(Track_t.iterator** first, Track_t.iterator** last)
{
    return new _Nonscalar_ptr_iterator_tag();
}

/// <summary>
/// Walks the range in 20-byte steps. _Last must be reachable from _First in whole elements, or the
/// != test never ends.
/// </summary>
internal static unsafe void DestroyTrackRange(Track_t.iterator* _First, Track_t.iterator* _Last, NativeBlockA* _Al, _Nonscalar_ptr_iterator_tag tag)
{
    while(_First != _Last) {

        // DestroyTrackPointer has an empty body, so no change is made to each track here.
        DestroyTrackAt(_Al, _First);

        _First = (Track_t.iterator*)((byte*)_First + 20);
    }
}

internal static unsafe _Undefined_move_tag SelectUndefinedMoveTag(Track_t.iterator** iterator)
{
   return new _Undefined_move_tag();
}

internal static unsafe _Nonscalar_ptr_iterator_tag SelectNonscalarTagIds(TrackId_t** first, TrackId_t** last)
{
    return new _Nonscalar_ptr_iterator_tag();
}

/// <summary>
/// Walks the range in 64-byte steps and runs DestroyTrackIdValue on each id. The same reachability
/// rule as DestroyTrackRange applies.
/// </summary>
internal static unsafe void DestroyTrackIdRange(TrackId_t* _First, TrackId_t* _Last, SwapOperator* _Al, _Nonscalar_ptr_iterator_tag tag)
{
    while(_First != _Last) {

        FreeTrackId(_Al, _First);

        _First = (TrackId_t*)((byte*)_First + 64);
    }
}

internal static unsafe void FreeTrackId(SwapOperator* allocator, TrackId_t* _Ptr)
{
    DestroyTrackIdValue(_Ptr);
}

/// <summary>
/// Copy-constructs *_Val into the storage at _Ptr through ConstructTrack.
/// </summary>
internal static unsafe void AssignTrackValue(NativeBlockA* allocator, Track_t.iterator* _Ptr, Track_t.iterator* _Val)
{
    ConstructTrack(_Ptr, _Val);
}

internal static unsafe void DestroyTrackAt(NativeBlockA* allocator, Track_t.iterator* _Ptr)
{
    DestroyTrackPointer(_Ptr);
}

/// <summary>
/// Appends *_Val to the vector whose address SetTrackIdContainer stored, then returns the inserter
/// so assignments can chain.
/// </summary>
internal static unsafe TrackIdInserter* AssignTrackIdValue(TrackIdInserter* inserter, TrackId_t* _Val)
{
   PushTrackId((TrackIdVector*)*(int*)inserter, _Val);

   return inserter;
}

/// <summary>
/// Returns the same inserter, so dereferencing or stepping it leaves it in place and each
/// assignment appends again.
/// </summary>
internal static unsafe TrackIdInserter* GetTrackIdSelf(TrackIdInserter* inserter)
{
   TrackIdInserter* result = inserter;
    return result;
}

internal static unsafe TrackIdInserter* GetTrackIdSelfCopy(TrackIdInserter* inserter)
{
   TrackIdInserter* result = inserter;
    return result;
}

/// <summary>
/// Appends the string to the links container stored by SetLinksContainer.
/// </summary>
internal static unsafe LinkInserter* AssignLinkValue(LinkInserter* inserter, NativeString* _Val)
{
   PushLink((Links_t*)*(int*)inserter, _Val);
   return inserter;
}

internal static unsafe LinkInserter* GetLinksSelf(LinkInserter* inserter)
{
   LinkInserter* result = inserter;
    return result;
}

internal static unsafe LinkInserter* GetLinksSelfCopy(LinkInserter* inserter)
{
   LinkInserter* result = inserter;
    return result;
}

/// <summary>
/// Works like GetTrackCount but for ids: uses offsets 12 and 20 in 64-byte ids, and gives 0 when
/// the start is null.
/// </summary>
internal static unsafe uint GetTrackIdCount(TrackIdVector* ids)
{
   int count;
   if(*(int*)((byte*)ids + 12) == 0) {
      count = 0;
   } else {
   count = *(int*)((byte*)ids + 20) - *(int*)((byte*)ids + 12) >> 6;
   }
   uint result = (uint)count;
   return result;
}

/// <summary>
/// Used-id count from offsets 12 and 16. Example: a 128-byte difference gives 2.
/// </summary>
internal static unsafe uint GetTrackIdSpan(TrackIdVector* ids)
{
   uint span = (uint)(*(int*)((byte*)ids + 16) - *(int*)((byte*)ids + 12) >> 6);
    return span;
}

/// <summary>
/// Fills _Count copies of *_Val at _Ptr and returns _Ptr + _Count × 64. The byte offset is computed
/// in uint and then cast to int.
/// </summary>
internal static unsafe TrackId_t* FillTrackIds(
   TrackIdVector* ids,
   TrackId_t* _Ptr,
   uint _Count,
   TrackId_t* _Val)
{
   UninitializedFillTrackIds(_Ptr,
   _Count,
   _Val,
   (SwapOperator*)((byte*)ids + 8));
   var end = (TrackId_t*)((byte*)_Ptr + (int)(_Count * 64u));
   return end;
}

/// <summary>
/// Forwards to the checked AdvanceTrackIdIteratorBase and returns the same iterator.
/// </summary>
internal static unsafe TrackIdVectorIterator* AdvanceTrackIdIterator(TrackIdVectorIterator* iterator, int _Off)
{
    AdvanceTrackIdIteratorBase((TrackIdVectorConstIterator*)iterator, _Off);
    return iterator;
}

/// <summary>
/// Same bounds rule as OffsetTrackIterator, with 64-byte steps.
/// </summary>
internal static unsafe TrackIdVectorConstIterator* AdvanceTrackIdIteratorBase(TrackIdVectorConstIterator* iterator, int _Off)
{
   if(!IteratorHasContainer((_Iterator_base_aux*)iterator)) {
      _invalid_parameter_noinfo();
   }

   if((uint)(*(int*)((byte*)iterator + 4) + _Off * 64) > (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 16))
         || (uint)(*(int*)((byte*)iterator + 4) + _Off * 64) < (uint)(*(int*)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 12))){

      _invalid_parameter_noinfo();
   }

   *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off * 64;
   return iterator;
}

internal static unsafe TrackId_t* GetTrackIdFromIteratorTag(
   TrackIdVectorIterator* _It,
   _Different_checked_iterator_base_type_tag tag)
{
   TrackId_t* value = GetTrackIdFromIterator(_It);
   return value;
}

/// <summary>
/// The fourth argument is always null, because GetNullTrackId ignores its input.
/// </summary>
internal static unsafe void SortTrackIds(TrackId_t* _First, TrackId_t* _Last, CompareTrackTimes_t _Pred)
{
    SortTrackIdsCore(_First, _Last, _Pred, GetNullTrackId(_First));
}

/// <summary>
/// Reads the address stored at *_It without any container check.
/// </summary>
internal static unsafe Track_t.iterator* GetTrackIteratorValueChecked(Track_t.iterator** _It, _Unchanged_checked_iterator_base_type_tag tag)
{
   Track_t.iterator* value = (Track_t.iterator*)*(int*)_It;
   return value;
}

/// <summary>
/// The tags only select this overload. The actual work is a copy into raw storage by
/// UninitializedCopyTracks, which returns the end of the destination.
/// </summary>
internal static unsafe Track_t.iterator* MoveTracksDispatch(
   Track_t.iterator* _First,
   Track_t.iterator* _Last,
   Track_t.iterator* _Dest,
   NativeBlockA* _Al,
   _Undefined_move_tag moveTag,
   _Range_checked_iterator_tag rangeTag)
{
   Track_t.iterator* end = UninitializedCopyTracks(_First,
         _Last,
         _Dest,
         _Al);
   return end;
}

internal static unsafe void DestroyTrackPointer(Track_t.iterator* _Ptr)
{
}

/// <summary>
/// Moves ids into raw storage at _Ptr with the allocator at offset 8 and returns the destination
/// end.
/// </summary>
internal static unsafe TrackId_t* MoveTrackIds(
   TrackIdVector* ids,
   TrackId_t* _First,
   TrackId_t* _Last,
   TrackId_t* _Ptr)
{
   TrackId_t* end = UninitializedMoveTrackIds(_First,
         _Last,
         _Ptr,
         (SwapOperator*)((byte*)ids + 8));
   return end;
}

/// <summary>
/// Unchecked read of offset 4, unlike DereferenceTrackId.
/// </summary>
internal static unsafe TrackId_t* GetTrackIdFromIterator(
TrackIdVectorIterator* iterator)
{
   TrackId_t* value = (TrackId_t*)*(int*)((byte*)iterator + 4);
   return value;
}

/// <summary>
/// Copies the two addresses into the pair's first and second 32-bit words.
/// </summary>
internal static unsafe TrackIdPair* SetTrackIdPair(
    TrackIdPair* pair,
    TrackId_t** _Val1,
    TrackId_t** _Val2)
{
   *(int*)pair = *(int*)_Val1;
   *(int*)((byte*)pair + 4) = *(int*)_Val2;
   return pair;
}

/// <summary>
/// Orders sample ids with MedianOfThreeTrackIds. Above 40 ids it orders three spread triples and
/// then their middles; otherwise it orders just one triple. Example: 80 ids give _Step = 81 / 8 =
/// 10, so the triples are First, +10, +20; Mid −10, Mid, +10; Last −20, −10, Last; and finally
/// First+10, Mid, Last−10.
/// </summary>
internal static unsafe void SortTrackIdMedian(TrackId_t* _First, TrackId_t* _Mid, TrackId_t* _Last, CompareTrackTimes_t _Pred)
{
    if(40 < (((byte*)_Last - (byte*)_First) >> 6)) {

        uint _Step = (uint)(int)(((((byte*)_Last - (byte*)_First) >> 6) + 1) / 8);
        MedianOfThreeTrackIds(_First,
            (TrackId_t*)((byte*)_First + (int)(_Step * 64u)),
            (TrackId_t*)((byte*)_First + (int)(_Step * 2u * 64u)),
            _Pred);
        MedianOfThreeTrackIds((TrackId_t*)((byte*)_Mid - (int)(_Step * 64u)),
            _Mid,
            (TrackId_t*)((byte*)_Mid + (int)(_Step * 64u)),
            _Pred);
        MedianOfThreeTrackIds((TrackId_t*)((byte*)_Last - (int)(_Step * 2u * 64u)),
            (TrackId_t*)((byte*)_Last - (int)(_Step * 64u)),
            _Last,
            _Pred);
        MedianOfThreeTrackIds((TrackId_t*)((byte*)_First + (int)(_Step * 64u)),
            _Mid,
            (TrackId_t*)((byte*)_Last - (int)(_Step * 64u)),
            _Pred);
    } else {

        MedianOfThreeTrackIds(_First, _Mid, _Last, _Pred);
    }
}

/// <summary>
/// Exchanges the two ids' contents through SwapTrackIdValues.
/// </summary>
internal static unsafe void SwapTrackIds(TrackId_t* _Left, TrackId_t* _Right)
{
    SwapTrackIdValues(_Left, _Right);
}

internal static unsafe TrackId_t* GetTrackIdIteratorValue(TrackId_t** _It)
{
    TrackId_t* value = GetTrackIdIteratorValueChecked(_It, new _Unchanged_checked_iterator_base_type_tag());
    return value;
}

internal static unsafe int* GetNullTrackIdInt(TrackId_t* id)
{
 int* result = null; return result; }

internal static unsafe TrackId_t* GetNullTrackId(TrackId_t* id)
{
 TrackId_t* result = null;  return result; }

/// <summary>
/// Calls PopHeapTrackIds on the range and shrinks _Last by one id per pass, until fewer than two
/// ids remain. Example: with 4 ids it runs three times, over 4, 3 and then 2 ids.
/// </summary>
internal static unsafe void InsertionSortTrackIds(TrackId_t* _First, TrackId_t* _Last, CompareTrackTimes_t _Pred)
{
    while(1 < (((byte*)_Last - (byte*)_First) >> 6)) {

        PopHeapTrackIds(_First, _Last, _Pred);

        _Last = (TrackId_t*)((byte*)_Last - 64);
    }
}

/// <summary>
/// Assigns *_Val to every id in [_First, _Last) through AssignTrackId.
/// </summary>
internal static unsafe void CopyTrackIds(
   TrackId_t* _First,
   TrackId_t* _Last,
   TrackId_t* _Val)
{
    for(; _First != _Last; _First = (TrackId_t*)((byte*)_First + 64)) {

        AssignTrackId(_First, _Val);
    }
}

internal static unsafe random_access_iterator_tag* SelectRandomAccessTagIds(
    random_access_iterator_tag* tag,
    TrackId_t** first,
    TrackId_t** last
    )
{
   random_access_iterator_tag* result = tag; return result; }

internal static unsafe _Undefined_move_tag SelectUndefinedMoveTagIds(TrackId_t** iterator)
{
   return new _Undefined_move_tag();
}

internal static unsafe void ConstructTrackIdAt(SwapOperator* allocator, TrackId_t* _Ptr, TrackId_t* _Val)
{
    ConstructTrackId(_Ptr, _Val);
}

internal static unsafe TrackId_t* GetTrackIdIteratorValueChecked(
        TrackId_t** _It,
        _Unchanged_checked_iterator_base_type_tag tag)
{
   TrackId_t* value = (TrackId_t*)*(int*)_It;
   return value;
}

internal static unsafe TrackId_t* MoveTrackIdRange(
        TrackId_t* _First,
        TrackId_t* _Last,
        TrackId_t* _Dest,
        SwapOperator* _Al,
        _Undefined_move_tag moveTag,
        _Range_checked_iterator_tag rangeTag)
{
   TrackId_t* end = UninitializedCopyTrackIds(_First,
            _Last,
            _Dest,
            _Al);
    return end;
}

/// <summary>
/// Copies backward: both pointers step down one id before each assignment, so _Dest marks one past
/// the destination's end. This lets overlapping ranges where the destination lies after the source
/// copy correctly. It returns the new destination start. Example: three ids with _Dest 0x3000
/// return 0x2F40.
/// </summary>
internal static unsafe TrackId_t* MoveTrackIdsBackward(
        TrackId_t* _First,
        TrackId_t* _Last,
        TrackId_t* _Dest,
        forward_iterator_tag iteratorTag,
        _Nonscalar_ptr_iterator_tag pointerTag,
        _Range_checked_iterator_tag rangeTag)
{

    while(_First != _Last) {
        _Last = (TrackId_t*)((byte*)_Last - 64);
        _Dest = (TrackId_t*)((byte*)_Dest - 64);

        AssignTrackId(_Dest, _Last);
    }
    TrackId_t* result = _Dest;
    return result;
}

/// <summary>
/// Returns the address of the buffer inside the track, not a copy.
/// </summary>
internal static unsafe Vector2* GetTrackBuffer(Track_t* track)
{
   if(*((byte*)track + 173) == 0) {
      UpdateTrackBuffer(track);
   }
   Vector2* buffer = (Vector2*)((byte*)track + 156);
   return buffer;
}

/// <summary>
/// When the flag at offset 96 is set, returns its byte value as decimal text; an unset flag gives
/// an empty string. This keeps a stored 0 apart from an unset flag.
/// </summary>
internal static unsafe string GetTrackPointValueA(Trackpoint_t* aPoint)
{
    string text;
   if(IsFlagSet((Flag*)GetTrackPointBytesA(aPoint))) {
      byte value = *GetFlagValue((Flag*)GetTrackPointBytesA(aPoint));
      text = value.ToString();
   } else {
      text = string.Empty;
   }
   return text;
}

/// <summary>
/// Same as GetTrackPointValueA, but for the flag at offset 98.
/// </summary>
internal static unsafe string GetTrackPointValueB(Trackpoint_t* aPoint)
{
    string text;
   if(IsFlagSet((Flag*)GetTrackPointBytesB(aPoint))) {
      byte value = *GetFlagValue((Flag*)GetTrackPointBytesB(aPoint));
      text = value.ToString();
   } else {
      text = string.Empty;
   }
   return text;
}

/// <summary>
/// Returns an address inside the point rather than a copy. The address stays valid only while the
/// point lives, and writes through it change the point.
/// </summary>
internal static unsafe CoordinateSlot* GetTrackPointFieldA(Trackpoint_t* point)
{
   CoordinateSlot* field = (CoordinateSlot*)((byte*)point + 120);
   return field;
}

internal static unsafe CoordinateSlot* GetTrackPointFieldB(Trackpoint_t* point)
{
   CoordinateSlot* field = (CoordinateSlot*)((byte*)point + 104);
   return field;
}

internal static unsafe FlagPairWrapper* GetTrackPointBytesB(Trackpoint_t* point)
{
   FlagPairWrapper* field = (FlagPairWrapper*)((byte*)point + 98);
   return field;
}

internal static unsafe FlagPairWrapper* GetTrackPointBytesA(Trackpoint_t* point)
{
   FlagPairWrapper* field = (FlagPairWrapper*)((byte*)point + 96);
   return field;
}

internal static unsafe CoordinateSlot* GetTrackPointFieldC(Trackpoint_t* point)
{
   CoordinateSlot* field = (CoordinateSlot*)((byte*)point + 8);
   return field;
}

/// <summary>
/// Reads CircleLength and PiValue, so both must be set before this call. Example: CircleLength 10
/// with PiValue 3.14159 gives about 1.5915.
/// </summary>
internal static void ComputeHalfCircleRatio()
{
   CircleRadius = CircleLength / (2d * PiValue);
}

/// <summary>
/// With PiValue 3.14159265 this gives about 57.2958.
/// </summary>
internal static void ComputeDegreeFactor()
{
   DegreesPerRadian = 180d / PiValue;
}

internal static unsafe CoordinateSlot* GetTrackPointFieldD(Trackpoint_t* point)
{
   CoordinateSlot* field = (CoordinateSlot*)((byte*)point + 48);
   return field;
}

/// <summary>
/// Zeroes the counter's first 32-bit word and returns the counter.
/// </summary>
internal static unsafe CounterA* ClearKnCounter(CounterA* counter)
{
   *(int*)counter = 0;
    return counter;
}

internal static unsafe CounterB* ClearKqCounter(CounterB* counter)
{
   *(int*)counter = 0;
   return counter;
}

internal static unsafe NativeBlockB* GetDulSelf(NativeBlockB* block)
{
    return block;
}

internal static unsafe NativeBlockB* AssignDul(NativeBlockB* block,
        NativeBlockB* other)
{
    return block;
}

internal static unsafe LineAllocator* GetLtSelf(LineAllocator* allocator)
{
   return allocator;
}

internal static unsafe LineAllocator* AssignLt(LineAllocator* allocator, LineAllocator* other)
{
    return allocator;
}

/// <summary>
/// Raw storage for _Count list nodes; the typed null argument selects the element type in
/// AllocateArray.
/// </summary>
internal static unsafe NodeList._Node* AllocateListNode(NodeAllocator* allocator, uint _Count)
{
   NodeList._Node* node = AllocateArray(_Count, (NodeList._Node*)null);
   return node;
}

internal static unsafe void ConstructNodePtrRange(NodePtrAllocator* allocator, NodeList._Node** _Ptr, NodeList._Node** _Val)
{
   ConstructNodePtr(_Ptr,
   _Val);
}

/// <summary>
/// Same reserve pattern as ReserveTracks, but for 24-byte lines and limited by GetLineMaxSize.
/// Example: 4 lines at 0x1000 put the storage end at 0x1060.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool ReserveKo(TrackLineContainer* lines, uint _Capacity)
{
    *(int*)((byte*)lines + 12) = 0;
    *(int*)((byte*)lines + 16) = 0;
    *(int*)((byte*)lines + 20) = 0;

    bool reserved;

    if(_Capacity == 0u) {
        reserved = false;
    } else {
        if(GetLineMaxSize(lines) < _Capacity) {
            ThrowLengthError();
        } else {

            *(int*)((byte*)lines + 12) = (int)AllocateArray(_Capacity, (gdb.TrackLine_t*)null);
            *(int*)((byte*)lines + 16) = *(int*)((byte*)lines + 12);
            *(int*)((byte*)lines + 20) = *(int*)((byte*)lines + 12) + (int)_Capacity * 24;
        }
        reserved = true;
    }

    return reserved;
}
}
