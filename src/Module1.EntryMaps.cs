/*
 * Gives typed access to raw native memory through fixed byte offsets. The memory holds
 * red-black-tree maps keyed by int, contiguous vectors of areas and labels, checked iterators,
 * font descriptions and small value structs. Every pointer stored in these layouts is read and
 * written as a 32-bit int, so each helper assumes that layout. The map helpers share one pattern:
 * a map's head node sits at offset 24 and its element count at offset 28, and iterators keep their
 * container link in a base part and their current position at offset 4. Vector helpers keep first,
 * last and end-of-storage pointers at offsets 12, 16 and 20, with an allocator at offset 8.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// Ignores the tag argument and returns the raw search pointer held at offset 4 of the iterator,
  /// with no container check.
  /// </summary>
  internal static unsafe gcs.DateSearch_t* UnwrapDateIterator(NativeStd.DateIterator* iterator, NativeStd._Different_checked_iterator_base_type_tag tag)
  {
    return GetDateIteratorPointer(iterator);
  }

  /// <summary>
  /// Same unwrapping as for date iterators: the tag only picks the overload, and the result is the
  /// pointer at offset 4.
  /// </summary>
  internal static unsafe gcs.DifficultySearch_t* UnwrapDifficultyIterator(NativeStd.DifficultyIterator* iterator, NativeStd._Different_checked_iterator_base_type_tag tag)
  {
    return GetDifficultyIteratorPointer(iterator);
  }

  /// <summary>
  /// Reads the 32-bit value at offset 4 of the iterator and reinterprets it as the element pointer.
  /// The iterator's container link is neither read nor checked.
  /// </summary>
  internal static unsafe gcs.LengthSearch_t* GetLengthIteratorPointer(NativeStd.LengthIterator* iterator)
  {
    return (gcs.LengthSearch_t*)*(int*)((nint)iterator + 4);
  }

  internal static unsafe gcs.DurationSearch_t* GetDurationIteratorPointer(NativeStd.DurationIterator* iterator)
  {
    return (gcs.DurationSearch_t*)*(int*)((nint)iterator + 4);
  }

  internal static unsafe gcs.DateSearch_t* GetDateIteratorPointer(NativeStd.DateIterator* iterator)
  {
    return (gcs.DateSearch_t*)*(int*)((nint)iterator + 4);
  }

  internal static unsafe gcs.DifficultySearch_t* GetDifficultyIteratorPointer(NativeStd.DifficultyIterator* iterator)
  {
    return (gcs.DifficultySearch_t*)*(int*)((nint)iterator + 4);
  }

  /// <summary>
  /// Forwards to TimeSpanLess, so ordering follows that helper and not the tolerance used by
  /// AreTimeSpansEqual below.
  /// </summary>
  internal static unsafe bool IsTimeSpanLess(Globals.TimeSpan_t* lhs, Globals.TimeSpan_t* rhs)
  {
    return TimeSpanLess(lhs, rhs);
  }

  /// <summary>
  /// The time value is the first 4 bytes of the struct, read as an int.
  /// </summary>
  internal static unsafe int GetTimeValue(Globals.Time_t* time)
  {
    return *(int*)time;
  }

  /// <summary>
  /// The span is stored as a double at offset 0, the same field that the equality helpers compare.
  /// </summary>
  internal static unsafe double GetTimeSpanValue(Globals.TimeSpan_t* span)
  {
    return *(double*)span;
  }

  internal static unsafe bool AreTimeSpansEqual(Globals.TimeSpan_t* lhs, Globals.TimeSpan_t* rhs)
  {
    // Uses an absolute tolerance of 0.0001 and not exact equality. For example, 1.00005 against
    // 1.0 differs by 0.00005 and counts as equal, while 1.0002 against 1.0 differs by 0.0002 and
    // does not.
    return System.Math.Abs(*(double*)lhs - *(double*)rhs) < 0.0001;
  }

  internal static unsafe bool AreTimeSpansDifferent(Globals.TimeSpan_t* lhs, Globals.TimeSpan_t* rhs)
  {
    // Exact negation of AreTimeSpansEqual, so it inherits the same 0.0001 tolerance.
    return !AreTimeSpansEqual(lhs, rhs);
  }

  internal static unsafe void OnActivitySummary(bc.FindManagerListener_t* listener, gca.ActivitySummary_t* summary)
  {
  }

  /// <summary>
  /// The first 4 bytes at root hold a GCHandle's IntPtr. Converting a zero IntPtr to GCHandle
  /// throws InvalidOperationException. The final cast throws InvalidCastException if the handle's
  /// target is some other type.
  /// </summary>
  internal static unsafe bc.FinderClientIntf_t GetFinderClient(FinderClientRoot* root)
  {
    IntPtr handlePointer = new IntPtr(*(int*)root);
    GCHandle handle = (GCHandle)handlePointer;
    return (bc.FinderClientIntf_t)handle.Target;
  }

  internal static unsafe adv.AdventureSummary_t* GetAdventureSummary(fnd.AdventureResult_t* result)
  {
    // The summary is reached through a pointer holder embedded at offset 8 of the result, which
    // GetAdventureSummaryPointer then dereferences.
    return GetAdventureSummaryPointer((Globals.AdventureSummaryPtr*)((nint)result + 8));
  }

  internal static unsafe NativeStd.NativeMapObject* GetTrailMapObject(fnd.TrailResult_t* result)
  {
    // Returns the address of an object embedded at offset 324 and not a value read from there, so
    // the result lives only as long as the result struct.
    return (NativeStd.NativeMapObject*)((nint)result + 324);
  }

  internal static unsafe NativeStd.NativeString* GetFontFaceName(gdi.FontDescription_t* font)
  {
    // The face name string sits at offset 0, so the struct pointer is reused directly as the
    // string pointer.
    return (NativeStd.NativeString*)font;
  }

  internal static unsafe float GetPointSize(gdi.FontDescription_t* font)
  {
    // The point size is a float at offset 28. SetPointSize writes the same field.
    return *(float*)((nint)font + 28);
  }

  internal static unsafe void SetPointSize(gdi.FontDescription_t* font, float aPointSize)
  {
    *(float*)((nint)font + 28) = aPointSize;
  }

  internal static unsafe void DestroyFontDescription(gdi.FontDescription_t* font)
  {
    // Only the name string at offset 0 is tidied; the float at offset 28 needs no cleanup.
    TidyNativeString((NativeStd.NativeString*)font);
  }

  internal static unsafe NativeStd.ReverseIteratorBase* AdvanceReverseIterator(NativeStd.ReverseIteratorBase* iterator)
  {
    // Stops with the runtime's invalid-parameter handler if the iterator is not attached to a
    // container.
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    // Compares unsigned the current position at offset 4 with the container's value at offset 16.
    // A position already at or past that bound cannot advance.
    if ((uint)*(int*)((nint)iterator + 4) >= (uint)*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
      _invalid_parameter_noinfo();
    *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 8;
    // The position moves by 8 bytes, one element. The check runs before the step, so stepping onto
    // the bound is allowed but stepping past it is not.
    return iterator;
  }

  internal static unsafe uint GetAreaCount(NativeStd.AreaVector* areas)
  {
    // The count is the byte distance between the last pointer at offset 16 and the first pointer
    // at offset 12, divided by the 164-byte element stride. For example, a distance of 492 gives 3
    // areas. An empty vector with both pointers zero gives 0.
    return (uint)((*(int*)((nint)areas + 16) - *(int*)((nint)areas + 12)) / 164);
  }

  internal static unsafe mpl.Area_t* GetAreaAt(NativeStd.AreaVector* areas, uint _Pos)
  {
    // Only positions below the current count are accepted; any larger index goes to the
    // invalid-parameter handler before the address is formed.
    if (_Pos >= GetAreaCount(areas))
      _invalid_parameter_noinfo();
    // The address is first + _Pos * 164, so index 2 lands 328 bytes past the first element.
    return (mpl.Area_t*)(*(int*)((nint)areas + 12) + (int)(_Pos * 164u));
  }

  internal static unsafe NativeStd.PairValue* DereferenceNodeMapIterator(NativeStd.NodeMap.iterator* iterator)
  {
    return GetNodeMapIteratorValue(iterator);
  }

  internal static unsafe NativeStd.NodeMap.iterator* IncrementNodeMapIterator(NativeStd.NodeMap.iterator* iterator)
  {
    // Casts the mutable iterator to its const form and advances it in place through
    // AdvanceConstIteratorB. The same object is returned so calls can be chained.
    AdvanceConstIteratorB((NativeStd.NodeMap.const_iterator*)iterator);
    return iterator;
  }

  internal static unsafe NativeStd.EntryValue* DereferenceEntryMapIterator(NativeStd.EntryMap.iterator* iterator)
  {
    return GetEntryMapIteratorValue(iterator);
  }

  internal static unsafe NativeStd.EntryMap.iterator* IncrementEntryMapIterator(NativeStd.EntryMap.iterator* iterator)
  {
    // Advances in place through the const-iterator path and returns the same iterator.
    AdvanceConstIterator4((NativeStd.EntryMap.const_iterator*)iterator);
    return iterator;
  }

  internal static unsafe NativeStd.EntryValue* DereferenceEntryMapConstIterator(NativeStd.EntryMap.const_iterator* iterator)
  {
    return GetEntryMapConstIteratorValue(iterator);
  }

  /// <summary>
  /// A pair value is laid out as an int key at offset 0 followed by an inner entry map at offset 4.
  /// The map part is filled by assignment through CopyInnerEntryMap.
  /// </summary>
  internal static unsafe NativeStd.PairValue* ConstructPairValue(NativeStd.PairValue* pair, int* _Val1, NativeStd.InnerEntryMap* _Val2)
  {
    *(int*)pair = *_Val1;
    CopyInnerEntryMap((NativeStd.InnerEntryMap*)((nint)pair + 4), _Val2);
    return pair;
  }

  /// <summary>
  /// An entry value is an int key at offset 0 and a DIB section pointer at offset 4. The pointer is
  /// copied as a 32-bit value, and the bitmap it points to is not copied.
  /// </summary>
  internal static unsafe NativeStd.EntryValue* ConstructEntryValue(NativeStd.EntryValue* entry, int* _Val1, gdi.DibSection_t** _Val2)
  {
    *(int*)entry = *_Val1;
    *(int*)((nint)entry + 4) = *(int*)_Val2;
    return entry;
  }

  internal static unsafe void DestroyMapHolder(NativeStd.MapHolder* holder)
  {
    DestroyMapHolderBase((NativeStd.MapHolderBase*)holder);
  }

  /// <summary>
  /// Copying is a map assignment through AssignEntryMap, so the target must already be a
  /// constructed map.
  /// </summary>
  internal static unsafe NativeStd.InnerEntryMap* CopyInnerEntryMap(NativeStd.InnerEntryMap* target, NativeStd.InnerEntryMap* source)
  {
    AssignEntryMap((NativeStd.EntryMap*)target, (NativeStd.EntryMap*)source);
    return target;
  }

  /// <summary>
  /// Plain int less-than. The comparer object carries no state and is not read.
  /// </summary>
  internal static unsafe bool IsIntLess(NativeStd.IntLess* comparer, int* _Left, int* _Right)
  {
    return *_Left < *_Right;
  }

  internal static unsafe void ClearAreaVector(NativeStd.AreaVector* areas)
  {
    // A null first pointer means no storage was ever allocated. In that case destruction and
    // freeing are skipped and only the reset below runs.
    if (*(int*)((nint)areas + 12) != 0)
    {
      // Elements in [first, last) are destroyed before the block is freed. The freed block's
      // element capacity is (end - first) / 164, taken from the end-of-storage pointer at offset
      // 20.
      DestroyAreas(areas, (mpl.Area_t*)*(int*)((nint)areas + 12), (mpl.Area_t*)*(int*)((nint)areas + 16));
      DeallocateAreas((NativeStd.AreaAllocator*)((nint)areas + 8), (mpl.Area_t*)*(int*)((nint)areas + 12), (uint)((*(int*)((nint)areas + 20) - *(int*)((nint)areas + 12)) / 164));
    }
    *(int*)((nint)areas + 12) = 0;
    *(int*)((nint)areas + 16) = 0;
    *(int*)((nint)areas + 20) = 0;
  }

  internal static unsafe int* GetNodeKey(NativeStd.NodeTree._Node* _Pnode)
  {
    // A node's key is the first int of the pair value stored 12 bytes into the node.
    return GetPairKey(GetNodeValue(_Pnode));
  }

  internal static unsafe NativeStd.NodeMap.iterator* LowerBoundB(NativeStd.NodeMap* map, NativeStd.NodeMap.iterator* result, int* _Keyval)
  {
    // Wraps the node found by LowerBoundNodeB in an iterator bound to this map. When no key
    // qualifies, that node is the head, so the result equals the map's end position.
    InitIteratorB((NativeStd.TreeMapB.iterator*)result, (NativeStd.TreeTraitsB._Node*)(LowerBoundNodeB(map, _Keyval)), (NativeStd.TreeMapB*)map);
    return result;
  }

  internal static unsafe int* GetPairKey(NativeStd.PairValue* _Val)
  {
    // The key is the first field of the pair, so the pair pointer doubles as the key pointer.
    return (int*)_Val;
  }

  internal static unsafe NativeStd.NodeAllocator* InitNodeAllocator(NativeStd.NodeAllocator* allocator)
  {
    return allocator;
  }

  internal static unsafe NativeStd.PairValue* GetNodeMapIteratorValue(NativeStd.NodeMap.iterator* iterator)
  {
    // Delegates to the checked const path, so the same container and end-position checks apply to
    // mutable iterators.
    return GetNodeMapConstIteratorValue((NativeStd.NodeMap.const_iterator*)iterator);
  }

  internal static unsafe NativeStd.NodeMap.iterator* NextNodeMapIterator(NativeStd.NodeMap.iterator* iterator)
  {
    // Steps the iterator in place through StepNodeMapConstIterator and returns it.
    IncrementNodeMapConstIterator((NativeStd.NodeMap.const_iterator*)iterator);
    return iterator;
  }

  internal static unsafe int* GetEntryNodeKey(NativeStd.EntryTree._Node* _Pnode)
  {
    // Reads the int key at the start of the entry value, which sits 12 bytes into the node.
    return GetEntryKey(GetEntryNodeValue(_Pnode));
  }

  internal static unsafe NativeStd.EntryMap.iterator* LowerBound(NativeStd.EntryMap* map, NativeStd.EntryMap.iterator* result, int* _Keyval)
  {
    // The lower-bound node becomes an iterator tied to this map. It is the head when every key is
    // below _Keyval.
    InitIterator((NativeStd.TreeMap2.const_iterator*)result, (NativeStd.ListenerTreeNodes._Node*)(LowerBoundNode(map, _Keyval)), (NativeStd.TreeMap2*)map);
    return result;
  }

  internal static unsafe int* GetEntryKey(NativeStd.EntryValue* _Val)
  {
    // As with pair values, the key is the leading int of the entry.
    return (int*)_Val;
  }

  internal static unsafe NativeStd.EntryAllocator* InitEntryAllocator(NativeStd.EntryAllocator* allocator)
  {
    return allocator;
  }

  internal static unsafe NativeStd.EntryValue* GetEntryMapIteratorValue(NativeStd.EntryMap.iterator* iterator)
  {
    // Goes through the checked const accessor, so dereferencing the end position is rejected here
    // as well.
    return GetEntryMapConstIteratorValue((NativeStd.EntryMap.const_iterator*)iterator);
  }

  internal static unsafe NativeStd.EntryMap.iterator* NextEntryMapIterator(NativeStd.EntryMap.iterator* iterator)
  {
    // Advances in place with StepEntryMapConstIterator and returns the same iterator for chaining.
    IncrementEntryMapConstIterator((NativeStd.EntryMap.const_iterator*)iterator);
    return iterator;
  }

  internal static unsafe NativeStd.EntryValue* GetEntryMapConstIteratorValue(NativeStd.EntryMap.const_iterator* iterator)
  {
    // An iterator with no container cannot be dereferenced.
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    // The container's head pointer is at offset 24. An iterator resting on the head is the end
    // position and has no value.
    if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24))
      _invalid_parameter_noinfo();
    // The value lives 12 bytes into the node.
    return GetEntryNodeValue((NativeStd.EntryTree._Node*)*(int*)((nint)iterator + 4));
  }

  internal static unsafe void DestroyAreas(NativeStd.AreaVector* areas, mpl.Area_t* _First, mpl.Area_t* _Last)
  {
    // The allocator embedded at offset 8 of the vector is passed on, and the default tag selects
    // the per-element destruction loop.
    DestroyAreaRange(_First, _Last, (NativeStd.AreaAllocator*)((nint)areas + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
  }

  internal static unsafe void DeallocateAreas(NativeStd.AreaAllocator* allocator, mpl.Area_t* _Ptr, uint count)
  {
    // Releases the whole block with delete, so _Ptr must be the start of the allocation and not an
    // element inside it.
    delete((void*)_Ptr);
  }

  internal static unsafe NativeStd.PairValue* GetNodeValue(NativeStd.NodeTree._Node* _Pnode)
  {
    // Node payload starts 12 bytes into the node, the same offset used for entry-tree nodes.
    return (NativeStd.PairValue*)((nint)_Pnode + 12);
  }

  internal static unsafe uint GetNodeMapMaxSize(NativeStd.NodeMap* map)
  {
    // The size limit comes from the allocator at offset 20 of the map.
    return GetNodeAllocatorMaxSize((NativeStd.NodeAllocator*)((nint)map + 20));
  }

  /// <summary>
  /// Sets up an empty map. A fresh head node is marked nil, its left, right and head-right links
  /// all point back to the head, and the count at offset 28 is zeroed. A self-linked head is what
  /// the lower-bound and step helpers treat as empty.
  /// </summary>
  internal static unsafe void InitNodeMapHead(NativeStd.NodeMap* map)
  {
    *(int*)((nint)map + 24) = (int)CreateNodeMapHead(map);
    *GetNilFlagB((NativeStd.MapTreeCore._Node*)((NativeStd.NodeTree._Node*)*(int*)((nint)map + 24))) = 1;
    *(int*)GetLeftSlotB(map) = *(int*)((nint)map + 24);
    *(int*)GetHeadRightSlotB(map) = *(int*)((nint)map + 24);
    *(int*)GetRightSlotB(map) = *(int*)((nint)map + 24);
    *(int*)((nint)map + 28) = 0;
  }

  /// <summary>
  /// Standard lower-bound descent that starts at the root, read through GetLeftSlotB. The result is
  /// the first node whose key is not less than _Keyval, or the head if none is. For example, with
  /// keys 3, 5 and 8 under root 5, a search for 5 records 5, moves left to 3, goes right into nil
  /// and returns 5. A search for 9 never records a node and returns the head.
  /// </summary>
  internal static unsafe NativeStd.NodeTree._Node* LowerBoundNodeB(NativeStd.NodeMap* map, int* _Keyval)
  {
    NativeStd.NodeTree._Node* node = (NativeStd.NodeTree._Node*)*(int*)GetLeftSlotB(map);
    NativeStd.NodeTree._Node* bound = (NativeStd.NodeTree._Node*)*(int*)((nint)map + 24);
    while (*GetNilFlagB((NativeStd.MapTreeCore._Node*)node) == 0)
    {
      // When the node's key is below the search key, every key in its left subtree is smaller
      // still, so only the right side can hold the bound.
      if (IsIntLess((NativeStd.IntLess*)((nint)map + 8), GetNodeKey(node), _Keyval))
      {
        node = (NativeStd.NodeTree._Node*)*(int*)GetRightOf((NativeStd.MapTreeCore._Node*)node);
      }
      else
      {
        // This node qualifies. It is kept as the best candidate so far, and the search continues
        // left to look for a smaller key that still qualifies.
        bound = node;
        node = (NativeStd.NodeTree._Node*)*(int*)GetLeftOf((NativeStd.MapTreeCore._Node*)node);
      }
    }
    return bound;
  }

  internal static unsafe NativeStd.NodeAllocator* InitNodeAllocator(NativeStd.NodeAllocator* allocator, NativeStd.NodeAllocator* other)
  {
    return allocator;
  }

  internal static unsafe NativeStd.PairValue* GetNodeMapConstIteratorValue(NativeStd.NodeMap.const_iterator* iterator)
  {
    // Same checks as for entry maps: the iterator must be attached and must not rest on the head
    // at container offset 24.
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24))
      _invalid_parameter_noinfo();
    return GetNodeValue((NativeStd.NodeTree._Node*)*(int*)((nint)iterator + 4));
  }

  internal static unsafe NativeStd.NodeMap.const_iterator* IncrementNodeMapConstIterator(NativeStd.NodeMap.const_iterator* iterator)
  {
    // Does the actual pointer walk in StepNodeMapConstIterator and then returns the iterator.
    StepNodeMapConstIterator(iterator);
    return iterator;
  }

  internal static unsafe NativeStd.EntryValue* GetEntryNodeValue(NativeStd.EntryTree._Node* _Pnode)
  {
    // Entry node payload also starts at offset 12.
    return (NativeStd.EntryValue*)((nint)_Pnode + 12);
  }

  internal static unsafe uint GetEntryMapMaxSize(NativeStd.EntryMap* map)
  {
    // The size limit comes from the entry allocator at offset 20 of the map.
    return GetEntryAllocatorMaxSize((NativeStd.EntryAllocator*)((nint)map + 20));
  }

  internal static unsafe NativeStd.EntryAllocator* GetEntryMapAllocator(NativeStd.EntryMap* map, NativeStd.EntryAllocator* result)
  {
    // Copies the map's allocator at offset 20 into result through the two-argument overload, which
    // returns its first argument without reading the source.
    InitEntryAllocator(result, (NativeStd.EntryAllocator*)((nint)map + 20));
    return result;
  }

  internal static unsafe NativeStd.IntLess* GetEntryMapComparer(NativeStd.EntryMap* map, NativeStd.IntLess* result)
  {
    return result;
  }

  /// <summary>
  /// Clones _Right's tree starting at its root link, attaching the copies under this map's head at
  /// offset 24, and copies the element count. The extreme links are then rebuilt for the new root.
  /// If the copy is empty, those links point back to the head, which restores the self-linked empty
  /// state.
  /// </summary>
  internal static unsafe void CopyEntryMap(NativeStd.EntryMap* map, NativeStd.EntryMap* _Right)
  {
    *(int*)HeaderLeftLink(map) = (int)CopyEntryMapNodes(map, (NativeStd.EntryTree._Node*)*(int*)HeaderLeftLink(_Right), (NativeStd.EntryTree._Node*)*(int*)((nint)map + 24));
    *(int*)((nint)map + 28) = (int)GetEntryMapSize(_Right);
    if (*NilFieldOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*(int*)HeaderLeftLink(map))) == 0)
    {
      *(int*)RootLinkOf(map) = (int)FindMaximumNode((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*(int*)HeaderLeftLink(map)));
      *(int*)HeaderRightLink(map) = (int)FindMinimumNode((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*(int*)HeaderLeftLink(map)));
    }
    else
    {
      *(int*)RootLinkOf(map) = *(int*)((nint)map + 24);
      *(int*)HeaderRightLink(map) = *(int*)((nint)map + 24);
    }
  }

  /// <summary>
  /// Same empty-map setup as InitNodeMapHead for entry maps. A new nil-flagged head is linked to
  /// itself through all three links and the count is zeroed.
  /// </summary>
  internal static unsafe void InitEntryMapHead(NativeStd.EntryMap* map)
  {
    *(int*)((nint)map + 24) = (int)CreateEntryMapHead(map);
    *NilFieldOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*(int*)((nint)map + 24))) = 1;
    *(int*)HeaderLeftLink(map) = *(int*)((nint)map + 24);
    *(int*)RootLinkOf(map) = *(int*)((nint)map + 24);
    *(int*)HeaderRightLink(map) = *(int*)((nint)map + 24);
    *(int*)((nint)map + 28) = 0;
  }

  /// <summary>
  /// Lower-bound descent from the root held in HeaderLeftLink. It keeps the last node whose key is
  /// not below _Keyval. On an empty map the root is the nil head, so the loop does not run and the
  /// head, which is the end position, is returned.
  /// </summary>
  internal static unsafe NativeStd.EntryTree._Node* LowerBoundNode(NativeStd.EntryMap* map, int* _Keyval)
  {
    NativeStd.EntryTree._Node* node = (NativeStd.EntryTree._Node*)*(int*)HeaderLeftLink(map);
    NativeStd.EntryTree._Node* bound = (NativeStd.EntryTree._Node*)*(int*)((nint)map + 24);
    while (*NilFieldOf((NativeStd.TreeBase._Node*)node) == 0)
    {
      if (IsIntLess((NativeStd.IntLess*)((nint)map + 8), GetEntryNodeKey(node), _Keyval))
      {
        node = (NativeStd.EntryTree._Node*)*(int*)RightLinkOf((NativeStd.TreeBase._Node*)node);
      }
      else
      {
        bound = node;
        node = (NativeStd.EntryTree._Node*)*(int*)LeftLinkOf((NativeStd.TreeBase._Node*)node);
      }
    }
    return bound;
  }

  internal static unsafe NativeStd.EntryAllocator* InitEntryAllocator(NativeStd.EntryAllocator* allocator, NativeStd.EntryAllocator* other)
  {
    return allocator;
  }

  internal static unsafe NativeStd.EntryMap.const_iterator* IncrementEntryMapConstIterator(NativeStd.EntryMap.const_iterator* iterator)
  {
    // Delegates the walk to StepEntryMapConstIterator and returns the same iterator.
    StepEntryMapConstIterator(iterator);
    return iterator;
  }

  internal static unsafe uint GetNodeAllocatorMaxSize(NativeStd.NodeAllocator* allocator)
  {
    // The limit is this fixed count. Because it is nonzero, the fallback of 1 below is never
    // chosen.
    uint maxCount = 119304647u;
    return 0u < maxCount ? maxCount : 1u;
  }

  internal static unsafe NativeStd.NodeTree._Node* AllocateTreeNodes(NativeStd.TreeNodeAllocator* allocator, uint _Count)
  {
    // Passes a null hint, so the count alone sets the allocation size.
    return AllocateTreeNodeArray(_Count, null);
  }

  /// <summary>
  /// Moves the node pointer held at offset 4 one step through the tree. Several tree states stop at
  /// the invalid-parameter handler.
  /// </summary>
  internal static unsafe void StepNodeMapConstIterator(NativeStd.NodeMap.const_iterator* iterator)
  {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    int* nodeSlot = (int*)((nint)iterator + 4);
    // On the nil head, the step moves to the head's right link. If that is also nil, the tree is
    // empty and there is nowhere to go.
    if (*GetNilFlagB((NativeStd.MapTreeCore._Node*)((NativeStd.NodeTree._Node*)*nodeSlot)) != 0)
    {
      *nodeSlot = *(int*)GetRightOf((NativeStd.MapTreeCore._Node*)((NativeStd.NodeTree._Node*)*nodeSlot));
      if (*GetNilFlagB((NativeStd.MapTreeCore._Node*)((NativeStd.NodeTree._Node*)*nodeSlot)) != 0)
        _invalid_parameter_noinfo();
    }
    else if (*GetNilFlagB((NativeStd.MapTreeCore._Node*)*(int*)GetLeftOf((NativeStd.MapTreeCore._Node*)*nodeSlot)) == 0)
    {
      *nodeSlot = (int)FindLeftmostB((NativeStd.MapTreeCore._Node*)*(int*)GetLeftOf((NativeStd.MapTreeCore._Node*)*nodeSlot));
    }
    else
    {
      // With no left child, the walk climbs the tree. It stops when the parent is nil or when the
      // current node is not its parent's left child.
      NativeStd.NodeTree._Node* parent;
      while (true)
      {
        parent = (NativeStd.NodeTree._Node*)*(int*)GetParentOf((NativeStd.MapTreeCore._Node*)((NativeStd.NodeTree._Node*)*nodeSlot));
        if (*GetNilFlagB((NativeStd.MapTreeCore._Node*)parent) != 0 || *nodeSlot != *(int*)GetLeftOf((NativeStd.MapTreeCore._Node*)parent))
          break;
        *nodeSlot = (int)parent;
      }
      // Ending the climb on a nil node is an invalid step. Otherwise the iterator moves to the
      // parent where the climb stopped.
      if (*GetNilFlagB((NativeStd.MapTreeCore._Node*)((NativeStd.NodeTree._Node*)*nodeSlot)) != 0)
        _invalid_parameter_noinfo();
      else
        *nodeSlot = (int)parent;
    }
  }

  internal static unsafe uint GetEntryMapSize(NativeStd.EntryMap* map)
  {
    // The element count is kept as an int at offset 28, next to the head pointer at offset 24.
    return (uint)*(int*)((nint)map + 28);
  }

  internal static unsafe uint GetEntryAllocatorMaxSize(NativeStd.EntryAllocator* allocator)
  {
    // Fixed limit for entry nodes. It is nonzero, so this value is always what is returned.
    uint maxCount = 536870911u;
    return 0u < maxCount ? maxCount : 1u;
  }

  internal static unsafe NativeStd.EntryTree._Node* AllocateEntryNodes(NativeStd.EntryNodeAllocator* allocator, uint _Count)
  {
    return AllocateEntryNodeArray(_Count, null);
  }

  /// <summary>
  /// Entry-tree twin of StepNodeMapConstIterator, using the TreeBase link accessors. A nil current
  /// node moves to the head's right link, a real left subtree is descended with FindMinimumNode,
  /// and otherwise the walk climbs to the parent.
  /// </summary>
  internal static unsafe void StepEntryMapConstIterator(NativeStd.EntryMap.const_iterator* iterator)
  {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    int* nodeSlot = (int*)((nint)iterator + 4);
    if (*NilFieldOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*nodeSlot)) != 0)
    {
      *nodeSlot = *(int*)RightLinkOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*nodeSlot));
      // An empty tree's head links to itself, so a nil node after the move means there is no
      // element to step to.
      if (*NilFieldOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*nodeSlot)) != 0)
        _invalid_parameter_noinfo();
    }
    else if (*NilFieldOf((NativeStd.TreeBase._Node*)*(int*)LeftLinkOf((NativeStd.TreeBase._Node*)*nodeSlot)) == 0)
    {
      *nodeSlot = (int)FindMinimumNode((NativeStd.TreeBase._Node*)*(int*)LeftLinkOf((NativeStd.TreeBase._Node*)*nodeSlot));
    }
    else
    {
      NativeStd.EntryTree._Node* parent;
      while (true)
      {
        // Climbs while the current node is its parent's left child. The loop ends at the nil head
        // or at the first parent reached from its right side.
        parent = (NativeStd.EntryTree._Node*)*(int*)ParentLinkOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*nodeSlot));
        if (*NilFieldOf((NativeStd.TreeBase._Node*)parent) != 0 || *nodeSlot != *(int*)LeftLinkOf((NativeStd.TreeBase._Node*)parent))
          break;
        *nodeSlot = (int)parent;
      }
      // Finishing on a nil node signals an invalid step. Otherwise the parent found by the climb
      // becomes the new position.
      if (*NilFieldOf((NativeStd.TreeBase._Node*)((NativeStd.EntryTree._Node*)*nodeSlot)) != 0)
        _invalid_parameter_noinfo();
      else
        *nodeSlot = (int)parent;
    }
  }

  /// <summary>
  /// Copies the int key at offset 0 and then assigns the inner map at offset 4, so the target's
  /// inner map must already be constructed.
  /// </summary>
  internal static unsafe NativeStd.PairValue* CopyPairValue(NativeStd.PairValue* target, NativeStd.PairValue* source)
  {
    *(int*)target = *(int*)source;
    CopyInnerEntryMap((NativeStd.InnerEntryMap*)((nint)target + 4), (NativeStd.InnerEntryMap*)((nint)source + 4));
    return target;
  }

  internal static unsafe void ConstructTreeNodePtr(NativeStd.TreeNodePtrAllocator* allocator, NativeStd.NodeTree._Node** _Ptr, NativeStd.NodeTree._Node** _Val)
  {
    // The allocator argument is not used; placement construction does all the work.
    PlacementConstructTreeNodePtr(_Ptr, _Val);
  }

  internal static unsafe void ConstructEntryNodePtr(NativeStd.EntryNodePtrAllocator* allocator, NativeStd.EntryTree._Node** _Ptr, NativeStd.EntryTree._Node** _Val)
  {
    PlacementConstructEntryNodePtr(_Ptr, _Val);
  }

  internal static unsafe NativeStd.TreeNodePtrAllocator* InitTreeNodePtrAllocator(NativeStd.TreeNodePtrAllocator* allocator, NativeStd.NodeAllocator* other)
  {
    return allocator;
  }

  internal static unsafe NativeStd.EntryNodePtrAllocator* InitEntryNodePtrAllocator(NativeStd.EntryNodePtrAllocator* allocator, NativeStd.EntryAllocator* other)
  {
    return allocator;
  }

  internal static unsafe NativeStd.TreeNodeAllocator* InitTreeNodeAllocator(NativeStd.TreeNodeAllocator* allocator, NativeStd.NodeAllocator* other)
  {
    return allocator;
  }

  internal static unsafe void PlacementConstructTreeNodePtr(NativeStd.NodeTree._Node** _Ptr, NativeStd.NodeTree._Node** _Val)
  {
    // PlacementAllocate is asked for 4 bytes at _Ptr, the size of one 32-bit node pointer. The
    // write happens only if a non-null slot comes back.
    NativeStd.NodeTree._Node** target = (NativeStd.NodeTree._Node**)PlacementAllocate(4u, (void*)_Ptr);
    if (target != null)
      *(int*)target = *(int*)_Val;
  }

  internal static unsafe NativeStd.EntryNodeAllocator* InitEntryNodeAllocator(NativeStd.EntryNodeAllocator* allocator, NativeStd.EntryAllocator* other)
  {
    return allocator;
  }

  internal static unsafe void PlacementConstructEntryNodePtr(NativeStd.EntryTree._Node** _Ptr, NativeStd.EntryTree._Node** _Val)
  {
    // Same 4-byte placement as for tree node pointers. A null result leaves the slot untouched.
    NativeStd.EntryTree._Node** target = (NativeStd.EntryTree._Node**)PlacementAllocate(4u, (void*)_Ptr);
    if (target != null)
      *(int*)target = *(int*)_Val;
  }

  internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolderFromNodes(NativeStd.AllocatorHolder* holder, NativeStd.NodeAllocator* other)
  {
    return holder;
  }

  internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolderFromEntries(NativeStd.AllocatorHolder* holder, NativeStd.EntryAllocator* other)
  {
    return holder;
  }

  internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetAreaIteratorCategory(mpl.Area_t** first, mpl.Area_t** last)
  {
    // Returns the default tag so callers pick the per-element destroy loop. The two pointers are
    // not read.
    return default(NativeStd._Nonscalar_ptr_iterator_tag);
  }

  internal static unsafe void DestroyAreaRange(mpl.Area_t* _First, mpl.Area_t* _Last, NativeStd.AreaAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
  {
    // Walks in 164-byte steps and stops only on exact equality with _Last. _Last must therefore be
    // _First plus a whole multiple of 164.
    for (; (nint)_First != (nint)_Last; _First = (mpl.Area_t*)((nint)_First + 164))
      DestroyArea(_Al, _First);
  }

  internal static unsafe void DestroyArea(NativeStd.AreaAllocator* allocator, mpl.Area_t* _Ptr)
  {
    DestroyAreaObject(_Ptr);
  }

  internal static unsafe void DestroyAreaObject(mpl.Area_t* _Ptr)
  {
    // Passes 0 as the flag argument to DestroyAreaInstance.
    DestroyAreaInstance(_Ptr, 0u);
  }

  internal static unsafe void ReleaseHandle(Globals.ReleasableHandle* handle)
  {
    // A zero value at offset 4 means nothing is held, so ReleaseObject is called only for a
    // nonzero value.
    if (*(int*)((nint)handle + 4) != 0)
      ReleaseObject(*(int*)((nint)handle + 4));
  }

  internal static unsafe uint GetDibSectionWidth(gdi.DibSection_t* dib)
  {
    return DibSectionWidth(dib);
  }

  internal static unsafe uint GetDibSectionHeight(gdi.DibSection_t* dib)
  {
    return DibSectionHeight(dib);
  }

  internal static unsafe gdi.Color_t* SetColorRgb(gdi.Color_t* color, byte red, byte green, byte blue)
  {
    // Alpha is fixed at 255, fully opaque in GDI+ colour terms, so callers set only red, green and
    // blue.
    InitGdiplusColor((Gdiplus.Color*)color, (byte)255, red, green, blue);
    return color;
  }

  internal static unsafe scposn_type* DereferenceReverseIterator(NativeStd.ReverseIteratorBase* iterator)
  {
    // Same guard as AdvanceReverseIterator: the iterator must be attached, and its position must
    // be below the container's bound at offset 16.
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    if ((uint)*(int*)((nint)iterator + 4) >= (uint)*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
      _invalid_parameter_noinfo();
    // The position at offset 4 is itself the element address.
    return (scposn_type*)*(int*)((nint)iterator + 4);
  }

  internal static unsafe bool AreReverseIteratorsEqual(NativeStd.ReverseIteratorBase* iterator, NativeStd.ReverseIteratorBase* _Right)
  {
    // Both iterators must belong to the same container. Otherwise the invalid-parameter handler
    // runs before positions are compared.
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
      _invalid_parameter_noinfo();
    return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
  }

  internal static unsafe bool AreReverseIteratorsDifferent(NativeStd.ReverseIteratorBase* iterator, NativeStd.ReverseIteratorBase* _Right)
  {
    return !AreReverseIteratorsEqual(iterator, _Right);
  }

  internal static unsafe geo.Position_t* MovePositions(geo.Position_t* _First, geo.Position_t* _Last, geo.Position_t* _Dest, NativeStd.PositionAllocator* _Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag rangeTag)
  {
    // Both tags are ignored and the move is done as a copy through CopyPositions with the given
    // allocator.
    return CopyPositions(_First, _Last, _Dest, _Al);
  }

  internal static unsafe NativeStd._Undefined_move_tag GetPositionMoveCategory(geo.Position_t** position)
  {
    return default(NativeStd._Undefined_move_tag);
  }

  internal static unsafe geo.Position_t* GetPositionIteratorPointer(NativeStd.PositionIterator* iterator)
  {
    // The element pointer is the 32-bit value at offset 4 of the iterator.
    return (geo.Position_t*)*(int*)((nint)iterator + 4);
  }

  internal static unsafe geo.Position_t* UnwrapPositionIterator(NativeStd.PositionIterator* _It, NativeStd._Different_checked_iterator_base_type_tag tag)
  {
    return GetPositionIteratorPointer(_It);
  }

  internal static unsafe geo.Position_t* UnwrapPositionIterator(NativeStd.PositionIterator* _It)
  {
    // Supplies the default tag so the two-argument overload can be chosen.
    return UnwrapPositionIterator(_It, default(NativeStd._Different_checked_iterator_base_type_tag));
  }

  internal static unsafe geo.Position_t* CopyPositionRange(NativeStd.PositionVector* positions, NativeStd.PositionIterator _First, NativeStd.PositionIterator _Last, geo.Position_t* _Ptr)
  {
    // Copy-constructs [_First, _Last) into raw memory at _Ptr using the vector's allocator at
    // offset 8. It returns what UninitializedCopyPositions returns.
    return UninitializedCopyPositions(_First, _Last, _Ptr, (NativeStd.PositionAllocator*)((nint)positions + 8));
  }

  internal static unsafe void ReservePolylinePoints(geo.Polyline_t* polyline, uint n)
  {
    // The polyline's point vector is embedded at offset 4, so reserving grows that vector
    // directly.
    ReservePositions((NativeStd.PositionVector*)((nint)polyline + 4), n);
  }

  internal static unsafe Globals.RegionData* ClearRegionData(Globals.RegionData* data)
  {
    // Zeroes exactly 12 bytes; any fields past that are left as they were.
    FillMemory((void*)data, 0, 12u);
    return data;
  }

  internal static unsafe Materials.RegionBase_t* InitRegionBase(Materials.RegionBase_t* region)
  {
    // Treats the region as starting with the 12-byte region data, so only that prefix is cleared.
    ClearRegionData((Globals.RegionData*)region);
    return region;
  }

  internal static unsafe NativeStd.NativeString* GetLabelText(mpl.ItemLabel_t* label)
  {
    // The label's text string is embedded at offset 4, right after the item value.
    return (NativeStd.NativeString*)((nint)label + 4);
  }

  internal static unsafe mpl.Items_t GetLabelItem(mpl.ItemLabel_t* label)
  {
    // The item kind is the leading int of the label, cast to the enum.
    return (mpl.Items_t)(*(int*)label);
  }

  internal static unsafe bool IsNearestItemSupported(o.NearestFilterFunctor_t* functor, mpl.Items_t* aItem)
  {
    // The functor itself is not read. Support is decided by the find controller instance for the
    // item's int value.
    return GetFindControllerInstance().TypeIsSupported((mpl.Items_t)(*(int*)aItem));
  }

  internal static unsafe void DestroyNearestFilterFunctor(o.NearestFilterFunctor_t* functor)
  {
    // Cleanup goes through the generic item-filter functor destructor, since this functor is
    // viewed as one.
    DestroyItemFilterFunctor((mpl.ItemFilterFunctorIntf_t*)functor);
  }

  internal static unsafe NativeStd.LabelIterator* GetLabelsBegin(NativeStd.LabelVector* labels, NativeStd.LabelIterator* result)
  {
    // The begin iterator wraps the first pointer at offset 12 and is bound to this vector for
    // later checks.
    InitLabelIterator(result, (mpl.ItemLabel_t*)*(int*)((nint)labels + 12), (NativeStd._Container_base_aux*)labels);
    return result;
  }

  internal static unsafe NativeStd.LabelIterator* GetLabelsEnd(NativeStd.LabelVector* labels, NativeStd.LabelIterator* result)
  {
    // The end iterator wraps the last pointer at offset 16. InitLabelIterator2 accepts this
    // one-past-the-end address.
    InitLabelIterator(result, (mpl.ItemLabel_t*)*(int*)((nint)labels + 16), (NativeStd._Container_base_aux*)labels);
    return result;
  }

  internal static unsafe bool AreLabelsEmpty(NativeStd.LabelVector* labels)
  {
    // Emptiness follows from a zero element count and not from a null first pointer.
    return GetLabelCount(labels) == 0u;
  }

  internal static unsafe mpl.ItemLabel_t* DereferenceLabelIterator(NativeStd.LabelIterator2* iterator)
  {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    // An unsigned compare against the container's last pointer at offset 16 rejects the end
    // position and anything beyond it.
    if ((uint)*(int*)((nint)iterator + 4) >= (uint)*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
      _invalid_parameter_noinfo();
    return (mpl.ItemLabel_t*)*(int*)((nint)iterator + 4);
  }

  internal static unsafe mpl.ItemLabel_t* GetLabelIteratorTarget(NativeStd.LabelIterator2* iterator)
  {
    return DereferenceLabelIterator(iterator);
  }

  internal static unsafe NativeStd.LabelIterator2* AdvanceLabelIterator(NativeStd.LabelIterator2* iterator)
  {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
      _invalid_parameter_noinfo();
    // Same bounds check as dereferencing, so an iterator already at the end cannot move further.
    if ((uint)*(int*)((nint)iterator + 4) >= (uint)*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16))
      _invalid_parameter_noinfo();
    *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 36;
    // The position has just moved forward 36 bytes, one label.
    return iterator;
  }

  internal static unsafe bool AreLabelIteratorsDifferent(NativeStd.LabelIterator2* iterator, NativeStd.LabelIterator2* _Right)
  {
    return !AreLabelIteratorsEqual(iterator, _Right);
  }

  internal static unsafe void DestroyLabelVectorHolder(NativeStd.LabelVectorHolder* holder)
  {
    DestroyLabelVectorHolderBase((NativeStd.LabelVectorHolderBase*)holder);
  }

  internal static unsafe uint GetLabelCount(NativeStd.LabelVector* labels)
  {
    // Label count is the byte distance from first to last divided by the 36-byte label stride. For
    // example, 108 bytes gives 3 labels.
    return (uint)((*(int*)((nint)labels + 16) - *(int*)((nint)labels + 12)) / 36);
  }

  /// <summary>
  /// Resets all three pointers before anything else, so a zero capacity returns false and leaves an
  /// empty vector with no storage.
  /// </summary>
  internal static unsafe bool AllocateLabels(NativeStd.LabelVector* labels, uint _Capacity)
  {
    *(int*)((nint)labels + 12) = 0;
    *(int*)((nint)labels + 16) = 0;
    *(int*)((nint)labels + 20) = 0;
    if (_Capacity == 0u)
      return false;
    // A capacity above the allocator limit goes to ThrowLengthError instead of allocating.
    if (GetLabelVectorMaxSize(labels) < _Capacity)
    {
      ThrowLengthError();
    }
    else
    {
      *(int*)((nint)labels + 12) = (int)AllocateLabelStorage((NativeStd.LabelAllocator*)((nint)labels + 8), _Capacity);
      *(int*)((nint)labels + 16) = *(int*)((nint)labels + 12);
      *(int*)((nint)labels + 20) = *(int*)((nint)labels + 12) + (int)_Capacity * 36;
    }
    return true;
  }

  internal static unsafe void ClearLabels(NativeStd.LabelVector* labels)
  {
    // Skips destruction and freeing when no storage exists. The pointers are still zeroed
    // afterwards, so repeat calls do nothing.
    if (*(int*)((nint)labels + 12) != 0)
    {
      DestroyLabels(labels, (mpl.ItemLabel_t*)*(int*)((nint)labels + 12), (mpl.ItemLabel_t*)*(int*)((nint)labels + 16));
      // The freed block's element capacity comes from end-of-storage at offset 20. Only [first,
      // last) is destroyed first.
      DeallocateLabels((NativeStd.LabelAllocator*)((nint)labels + 8), (mpl.ItemLabel_t*)*(int*)((nint)labels + 12), (uint)((*(int*)((nint)labels + 20) - *(int*)((nint)labels + 12)) / 36));
    }
    *(int*)((nint)labels + 12) = 0;
    *(int*)((nint)labels + 16) = 0;
    *(int*)((nint)labels + 20) = 0;
  }

  internal static unsafe NativeStd.LabelAllocator* InitLabelAllocator(NativeStd.LabelAllocator* allocator)
  {
    return allocator;
  }

  internal static unsafe NativeStd.LabelAllocator* InitLabelAllocator(NativeStd.LabelAllocator* allocator, NativeStd.LabelAllocator* other)
  {
    return allocator;
  }

  internal static unsafe NativeStd.LabelIterator* InitLabelIterator(NativeStd.LabelIterator* iterator, mpl.ItemLabel_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
  {
    InitLabelIterator2((NativeStd.LabelIterator2*)iterator, _Ptr, _Pvector);
    return iterator;
  }

  internal static unsafe bool AreLabelIteratorsEqual(NativeStd.LabelIterator2* iterator, NativeStd.LabelIterator2* _Right)
  {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
      _invalid_parameter_noinfo();
    return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
  }

  internal static unsafe uint GetLabelVectorMaxSize(NativeStd.LabelVector* labels)
  {
    return GetLabelAllocatorMaxSize((NativeStd.LabelAllocator*)((nint)labels + 8));
  }

  internal static unsafe void DestroyLabels(NativeStd.LabelVector* labels, mpl.ItemLabel_t* _First, mpl.ItemLabel_t* _Last)
  {
    DestroyLabelRange(_First, _Last, (NativeStd.LabelAllocator*)((nint)labels + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
  }

  internal static unsafe void DeallocateLabels(NativeStd.LabelAllocator* allocator, mpl.ItemLabel_t* _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  internal static unsafe mpl.ItemLabel_t* AllocateLabelStorage(NativeStd.LabelAllocator* allocator, uint _Count)
  {
    return AllocateLabelArray(_Count, null);
  }

  internal static unsafe NativeStd.LabelIterator2* InitLabelIterator2(NativeStd.LabelIterator2* iterator, mpl.ItemLabel_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
  {
    InitLabelIteratorBase((NativeStd.LabelIteratorBase*)iterator);
    // Requires a container, and requires _Ptr to fall within [first, last] of that container. The
    // check includes last, so the end position can be built but nothing beyond it.
    if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 12) > (nuint)_Ptr || !((nuint)_Ptr <= (uint)*(int*)((nint)_Pvector + 16)))
      _invalid_parameter_noinfo();
    // The container link is attached first and the element pointer is stored at offset 4
    // afterwards.
    AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
    *(int*)((nint)iterator + 4) = (int)_Ptr;
    return iterator;
  }

  internal static unsafe NativeStd.LabelIteratorBase* InitLabelIteratorBase(NativeStd.LabelIteratorBase* iterator)
  {
    InitLabelIteratorCore((NativeStd.LabelIteratorCore*)iterator);
    return iterator;
  }

  internal static unsafe NativeStd.LabelIteratorCore* InitLabelIteratorCore(NativeStd.LabelIteratorCore* iterator)
  {
    InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
    return iterator;
  }

  internal static unsafe uint GetLabelAllocatorMaxSize(NativeStd.LabelAllocator* allocator)
  {
    // Same fixed limit as the node allocator. It is nonzero, so the fallback is never taken.
    uint maxCount = 119304647u;
    return 0u < maxCount ? maxCount : 1u;
  }

  internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolderFromLabels(NativeStd.AllocatorHolder* holder, NativeStd.LabelAllocator* other)
  {
    return holder;
  }

  internal static unsafe int LabelIteratorDistance(NativeStd.LabelIterator* iterator, NativeStd.LabelIterator2* _Right)
  {
    // Casts the first iterator to the LabelIterator2 layout and returns what IteratorDistance
    // reports for the pair.
    return IteratorDistance((NativeStd.LabelIterator2*)iterator, _Right);
  }
}
