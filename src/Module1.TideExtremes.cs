/*
 * Reads and writes native containers and records at fixed byte offsets, so these helpers work only
 * on memory with exactly this layout, where links and element pointers are 4 bytes wide. Each map
 * or set container keeps a sentinel head node pointer at offset 24 and an element count at offset
 * 28. The head's parent link holds the root and its side links hold the extreme nodes. The
 * Init*Head methods build the empty state and the Clear*Tree methods free every node and restore
 * it. Vector-style iterators keep a checked base followed by an element pointer at offset 4, and
 * their advance, dereference and compare helpers call _invalid_parameter_noinfo on detached or
 * out-of-range use. The remaining methods compute degree-per-radian constants, point distances,
 * day counts and typed views into tide and current statistics records.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the 32-bit count at byte offset 16 of the stats record, with no null or range check.
	/// </summary>
	internal static unsafe int ReadStatsCount(cel.TideCurrentStats_t* stats)
	{
		int count = *(int*)((nint)stats + 16);
		return count;
	}

	/// <summary>
	/// Passes the same address on as a map container; the wrappers below only change the pointer
	/// type, so every level refers to the same memory.
	/// </summary>
	internal static unsafe void ForwardEraseRoot(NativeStd.StatsCount* map)
	{
		DestroyMapContainer((NativeStd.MapContainer*)map);
	}

	/// <summary>
	/// Passes the same address on as a set container; only the pointer type changes.
	/// </summary>
	internal static unsafe void ForwardEraseRootAlt(NativeStd.TreeSlot* set)
	{
		DestroySetContainer((NativeStd.SetContainer2*)set);
	}

	/// <summary>
	/// Starts a chain of pure casts (head, destroy, clear, free) that ends in ReleaseNodeHandleG on
	/// the unchanged address.
	/// </summary>
	internal static unsafe void ForwardEraseHead(NativeStd.NodeHandleA* handle)
	{
		ForwardDestroyNode((NativeStd.NodeHandleC*)handle);
	}

	/// <summary>
	/// Mirrors ForwardEraseHead through the Alt chain, ending in ReleaseNodeHandleH on the same
	/// address.
	/// </summary>
	internal static unsafe void ForwardEraseTail(NativeStd.NodeHandleB* handle)
	{
		ForwardDestroyNodeAlt((NativeStd.NodeHandleD*)handle);
	}

	internal static unsafe void ForwardDestroyNode(NativeStd.NodeHandleC* handle)
	{
		ForwardClearTree((NativeStd.MapNode*)handle);
	}

	internal static unsafe void ForwardDestroyNodeAlt(NativeStd.NodeHandleD* handle)
	{
		ForwardClearTreeAlt((NativeStd.SetNode*)handle);
	}

	internal static unsafe void ForwardClearTree(NativeStd.MapNode* handle)
	{
		ForwardFreeTree((NativeStd.NodeHandleE*)handle);
	}

	internal static unsafe void ForwardClearTreeAlt(NativeStd.SetNode* handle)
	{
		ForwardFreeTreeAlt((NativeStd.NodeHandleF*)handle);
	}

	internal static unsafe void ForwardFreeTree(NativeStd.NodeHandleE* handle)
	{
		ReleaseNodeHandleG((NativeStd.NodeHandleG*)handle);
	}

	internal static unsafe void ForwardFreeTreeAlt(NativeStd.NodeHandleF* handle)
	{
		ReleaseNodeHandleH((NativeStd.NodeHandleH*)handle);
	}

	/// <summary>
	/// Returns its argument unchanged; the cast helpers of this kind have no runtime effect.
	/// </summary>
	internal static unsafe NativeStd.AllocatorRefA* CastCpyRef(NativeStd.AllocatorRefA* allocator)
	{
		return allocator;
	}

	internal static unsafe NativeStd.AllocatorRefB* CastCqaRef(NativeStd.AllocatorRefB* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Builds the begin iterator in the caller's storage from the node GetNodeHeadPointer yields,
	/// and returns that same storage.
	/// </summary>
	internal static unsafe NativeStd.MapContainer.iterator* MapBeginIterator(NativeStd.MapContainer* map, NativeStd.MapContainer.iterator* result)
	{
		MakeMapIterator(result, *GetNodeHeadPointer(map), map);
		return result;
	}

	/// <summary>
	/// The end position is the sentinel head node at offset 24 itself, so walking until an iterator
	/// equals this stops right after the last element.
	/// </summary>
	internal static unsafe NativeStd.MapContainer.iterator* MapEndIterator(NativeStd.MapContainer* map, NativeStd.MapContainer.iterator* result)
	{
		MakeMapIterator(result, *(NativeStd.MapNode._Node**)((nint)map + 24), map);
		return result;
	}

	/// <summary>
	/// The head pointer at offset 24 must be stored first, because MapRootLink and MapHeadLink
	/// dereference it. Afterwards the root and both extreme links point back at the nil head and
	/// the count is 0. Erase loops then stop at once on an empty map.
	/// </summary>
	internal static unsafe void InitMapHead(NativeStd.MapContainer* map)
	{
		var head = (NativeStd.MapNode._Node**)((nint)map + 24);
		*head = AllocateMapHeadNode(map);
		*MapNodeIsNil(*head) = 1;
		*MapRootLink(map) = *head;
		*GetNodeHeadPointer(map) = *head;
		*MapHeadLink(map) = *head;
		*(int*)((nint)map + 28) = 0;
	}

	/// <summary>
	/// Deletes the single node; the allocator and count arguments play no part, and callers here
	/// pass a count of 1.
	/// </summary>
	internal static unsafe void DeallocateMapNode(NativeStd.MapAllocator* allocator, NativeStd.MapNode._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Forwards to DisposeMapNodePtr, whose body is empty, so nothing happens here.
	/// </summary>
	internal static unsafe void DeallocateMapNodePtr(NativeStd.MapAllocatorRef* allocator, NativeStd.MapNode._Node** _Ptr)
	{
		DisposeMapNodePtr(_Ptr);
	}

	/// <summary>
	/// Set node layout: left link at offset 0, parent at 4, the other child at 8, the stored
	/// extreme from 16, a flag byte at 80 and the nil flag at 81.
	/// </summary>
	internal static unsafe NativeStd.SetNode._Node** SetNodeLeftLink(NativeStd.SetNode._Node* _Pnode)
	{
		return (NativeStd.SetNode._Node**)_Pnode;
	}

	internal static unsafe NativeStd.SetNode._Node** SetNodeParentLink(NativeStd.SetNode._Node* _Pnode)
	{
		return (NativeStd.SetNode._Node**)((nint)_Pnode + 4);
	}

	internal static unsafe NativeStd.SetNode._Node** SetNodeChildLink(NativeStd.SetNode._Node* _Pnode)
	{
		return (NativeStd.SetNode._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// The set's begin node is held in the head's left link.
	/// </summary>
	internal static unsafe NativeStd.SetContainer2.iterator* SetBeginIterator(NativeStd.SetContainer2* set, NativeStd.SetContainer2.iterator* result)
	{
		MakeSetIterator(result, *SetHeadLink(set), set);
		return result;
	}

	/// <summary>
	/// As with the map, the head sentinel serves as the end position.
	/// </summary>
	internal static unsafe NativeStd.SetContainer2.iterator* SetEndIterator(NativeStd.SetContainer2* set, NativeStd.SetContainer2.iterator* result)
	{
		MakeSetIterator(result, *(NativeStd.SetNode._Node**)((nint)set + 24), set);
		return result;
	}

	/// <summary>
	/// Same empty-state setup as InitMapHead, but the extreme links are the head's left and
	/// offset-8 links.
	/// </summary>
	internal static unsafe void InitSetHead(NativeStd.SetContainer2* set)
	{
		var head = (NativeStd.SetNode._Node**)((nint)set + 24);
		*head = AllocateSetHeadNode(set);
		*SetNodeIsNil(*head) = 1;
		*SetRootLink(set) = *head;
		*SetHeadLink(set) = *head;
		*SetTailLink(set) = *head;
		*(int*)((nint)set + 28) = 0;
	}

	/// <summary>
	/// Deletes one node; the allocator and count arguments do not affect the result.
	/// </summary>
	internal static unsafe void DeallocateSetNode(NativeStd.SetAllocator* allocator, NativeStd.SetNode._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DeallocateSetNodePtr(NativeStd.SetAllocatorRef* allocator, NativeStd.SetNode._Node** _Ptr)
	{
		DisposeSetNodePtr(_Ptr);
	}

	/// <summary>
	/// Frees every node below the root, then resets the root, count and extreme links to the head,
	/// which matches the state InitMapHead produces. The head node itself is kept.
	/// </summary>
	internal static unsafe void ClearMapTree(NativeStd.MapContainer* map)
	{
		var head = (NativeStd.MapNode._Node**)((nint)map + 24);
		// The old root is read before any reset, because after EraseMapSubtree it refers to freed
		// memory and must be overwritten with the head.
		EraseMapSubtree(map, *MapRootLink(map));
		*MapRootLink(map) = *head;
		*(int*)((nint)map + 28) = 0;
		*GetNodeHeadPointer(map) = *head;
		*MapHeadLink(map) = *head;
	}

	/// <summary>
	/// The head's right-link slot, used as one of the map's extreme links.
	/// </summary>
	internal static unsafe NativeStd.MapNode._Node** MapHeadLink(NativeStd.MapContainer* map)
	{
		return MapNodeRightLink(*(NativeStd.MapNode._Node**)((nint)map + 24));
	}

	/// <summary>
	/// The root is stored in the head node's parent slot, so replacing the root means writing here.
	/// </summary>
	internal static unsafe NativeStd.MapNode._Node** MapRootLink(NativeStd.MapContainer* map)
	{
		return MapNodeParentLink(*(NativeStd.MapNode._Node**)((nint)map + 24));
	}

	/// <summary>
	/// A nonzero byte at offset 81 marks the nil sentinel; every tree walk in this class stops on
	/// it.
	/// </summary>
	internal static unsafe sbyte* SetNodeIsNil(NativeStd.SetNode._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 81);
	}

	/// <summary>
	/// Set counterpart of ClearMapTree. The subtree is erased before the links are reset, because
	/// the erase starts from the current root.
	/// </summary>
	internal static unsafe void ClearSetTree(NativeStd.SetContainer2* set)
	{
		var head = (NativeStd.SetNode._Node**)((nint)set + 24);
		EraseSetSubtree(set, *SetRootLink(set));
		*SetRootLink(set) = *head;
		*(int*)((nint)set + 28) = 0;
		*SetHeadLink(set) = *head;
		*SetTailLink(set) = *head;
	}

	internal static unsafe NativeStd.SetNode._Node** SetHeadLink(NativeStd.SetContainer2* set)
	{
		return SetNodeLeftLink(*(NativeStd.SetNode._Node**)((nint)set + 24));
	}

	internal static unsafe NativeStd.SetNode._Node** SetTailLink(NativeStd.SetContainer2* set)
	{
		return SetNodeChildLink(*(NativeStd.SetNode._Node**)((nint)set + 24));
	}

	internal static unsafe NativeStd.SetNode._Node** SetRootLink(NativeStd.SetContainer2* set)
	{
		return SetNodeParentLink(*(NativeStd.SetNode._Node**)((nint)set + 24));
	}

	/// <summary>
	/// The mutable iterator shares the const iterator's layout, so it is initialised in place by
	/// InitMapConstIterator.
	/// </summary>
	internal static unsafe NativeStd.MapContainer.iterator* MakeMapIterator(NativeStd.MapContainer.iterator* iterator, NativeStd.MapNode._Node* _Pnode, NativeStd.MapContainer* _Plist)
	{
		InitMapConstIterator((NativeStd.MapContainer.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe NativeStd.SetContainer2.iterator* MakeSetIterator(NativeStd.SetContainer2.iterator* iterator, NativeStd.SetNode._Node* _Pnode, NativeStd.SetContainer2* _Plist)
	{
		InitSetConstIterator((NativeStd.SetContainer2.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	/// <summary>
	/// Fails through _invalid_parameter_noinfo when the left iterator has no container or
	/// AreIteratorBasesEqual rejects the pair. Then compares the node pointers at offset 4 as
	/// 32-bit integers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetConstIteratorEquals(NativeStd.SetContainer2.const_iterator* iterator, NativeStd.SetContainer2.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int value;
		if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		return value != 0;
	}

	/// <summary>
	/// The exact negation of SetConstIteratorEquals, including its checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetConstIteratorNotEquals(NativeStd.SetContainer2.const_iterator* iterator, NativeStd.SetContainer2.const_iterator* _Right)
	{
		int value;
		if (!SetConstIteratorEquals(iterator, _Right))
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		return value != 0;
	}

	/// <summary>
	/// A map node's stored value begins at byte offset 48.
	/// </summary>
	internal static unsafe sbyte* MapNodeValueAddress(NativeStd.MapNode._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 48);
	}

	/// <summary>
	/// Frees a subtree by recursing into each right child and looping down the left spine, so
	/// recursion depth follows right steps rather than total size. Example: for root 5 with left 3
	/// and right 8, the call recurses into 8, steps to 3, frees 5, then frees 3 on the next pass.
	/// </summary>
	internal static unsafe void EraseMapSubtree(NativeStd.MapContainer* map, NativeStd.MapNode._Node* _Rootnode)
	{
		for (NativeStd.MapNode._Node* node = _Rootnode; *MapNodeIsNil(node) == 0; _Rootnode = node)
		{
			EraseMapSubtree(map, *MapNodeRightLink(node));
			// At this point node and _Rootnode are the same, and the left link is read before the
			// node is freed, so the walk can continue.
			node = *MapNodeLeftLink(node);
			// The allocator lives at offset 12 of the container. ReleaseMapNodes reaches an empty
			// body, so delete on the next line is what frees the memory.
			ReleaseMapNodes((NativeStd.MapAllocator*)((nint)map + 12), _Rootnode);
			DeallocateMapNode((NativeStd.MapAllocator*)((nint)map + 12), _Rootnode, 1U);
		}
	}

	/// <summary>
	/// Rotates left around _Wherenode; its right child must be a real node. Example: W with right
	/// child P, where P's left child is B, becomes P with left child W, and B becomes W's right
	/// child.
	/// </summary>
	internal static unsafe void EraseMapNode(NativeStd.MapContainer* map, NativeStd.MapNode._Node* _Wherenode)
	{
		NativeStd.MapNode._Node* pivot = *MapNodeRightLink(_Wherenode);
		*MapNodeRightLink(_Wherenode) = *MapNodeLeftLink(pivot);
		// Only a real moved subtree gets a new parent; the nil sentinel's parent link is left as
		// is.
		if (*MapNodeIsNil(*MapNodeLeftLink(pivot)) == 0)
		{
			*MapNodeParentLink(*MapNodeLeftLink(pivot)) = _Wherenode;
		}
		*MapNodeParentLink(pivot) = *MapNodeParentLink(_Wherenode);
		// Redirects whichever link pointed at _Wherenode: the head's root slot, or the matching
		// child slot of its parent.
		if (_Wherenode == *MapRootLink(map))
		{
			*MapRootLink(map) = pivot;
		}
		else if (_Wherenode == *MapNodeLeftLink(*MapNodeParentLink(_Wherenode)))
		{
			*MapNodeLeftLink(*MapNodeParentLink(_Wherenode)) = pivot;
		}
		else
		{
			*MapNodeRightLink(*MapNodeParentLink(_Wherenode)) = pivot;
		}
		*MapNodeLeftLink(pivot) = _Wherenode;
		*MapNodeParentLink(_Wherenode) = pivot;
	}

	internal static unsafe NativeStd.MapNode._Node* RightmostMapNode(NativeStd.MapNode._Node* _Pnode)
	{
		// Follows the right links and returns the last non-nil node down that chain. The starting
		// node must not be nil.
		while (*MapNodeIsNil(*MapNodeRightLink(_Pnode)) == 0)
		{
			_Pnode = *MapNodeRightLink(_Pnode);
		}
		NativeStd.MapNode._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Mirror of EraseMapNode: rotates right, so the left child P of W takes W's place and P's
	/// right subtree becomes W's left subtree.
	/// </summary>
	internal static unsafe void EraseMapNodeAlt(NativeStd.MapContainer* map, NativeStd.MapNode._Node* _Wherenode)
	{
		NativeStd.MapNode._Node* pivot = *MapNodeLeftLink(_Wherenode);
		*MapNodeLeftLink(_Wherenode) = *MapNodeRightLink(pivot);
		if (*MapNodeIsNil(*MapNodeRightLink(pivot)) == 0)
		{
			*MapNodeParentLink(*MapNodeRightLink(pivot)) = _Wherenode;
		}
		*MapNodeParentLink(pivot) = *MapNodeParentLink(_Wherenode);
		if (_Wherenode == *MapRootLink(map))
		{
			*MapRootLink(map) = pivot;
		}
		else if (_Wherenode == *MapNodeRightLink(*MapNodeParentLink(_Wherenode)))
		{
			*MapNodeRightLink(*MapNodeParentLink(_Wherenode)) = pivot;
		}
		else
		{
			*MapNodeLeftLink(*MapNodeParentLink(_Wherenode)) = pivot;
		}
		*MapNodeRightLink(pivot) = _Wherenode;
		*MapNodeParentLink(_Wherenode) = pivot;
	}

	/// <summary>
	/// The typed null only selects the element type for AllocateArray; the allocator argument does
	/// not enter the call.
	/// </summary>
	internal static unsafe NativeStd.MapNode._Node* AllocateMapNodes(NativeStd.MapAllocator* allocator, uint _Count)
	{
		return AllocateArray(_Count, (NativeStd.MapNode._Node*)null);
	}

	/// <summary>
	/// Reaches ReleaseMapNode, whose body is empty, so a map node's value is not torn down here.
	/// </summary>
	internal static unsafe void ReleaseMapNodes(NativeStd.MapAllocator* allocator, NativeStd.MapNode._Node* _Ptr)
	{
		ReleaseMapNode(_Ptr);
	}

	/// <summary>
	/// Writes the pointer value held at _Val into the slot at _Ptr through AllocateCopyMapPointer.
	/// </summary>
	internal static unsafe void ConstructMapNodeFromValue(NativeStd.MapAllocatorRef* allocator, NativeStd.MapNode._Node** _Ptr, NativeStd.MapNode._Node** _Val)
	{
		AllocateCopyMapPointer(_Ptr, _Val);
	}

	/// <summary>
	/// The byte at offset 80, directly before the nil flag at offset 81.
	/// </summary>
	internal static unsafe sbyte* SetNodeIsNilAddress(NativeStd.SetNode._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 80);
	}

	/// <summary>
	/// Same traversal as EraseMapSubtree, using the offset-8 link as the right side. Freeing a set
	/// node first destroys its extreme (FreeSetNode, then DestroySetNode, then DestroyExtremeNode)
	/// and only then deletes the memory.
	/// </summary>
	internal static unsafe void EraseSetSubtree(NativeStd.SetContainer2* set, NativeStd.SetNode._Node* _Rootnode)
	{
		for (NativeStd.SetNode._Node* node = _Rootnode; *SetNodeIsNil(node) == 0; _Rootnode = node)
		{
			EraseSetSubtree(set, *SetNodeChildLink(node));
			node = *SetNodeLeftLink(node);
			ReleaseSetNodes((NativeStd.SetAllocator*)((nint)set + 12), _Rootnode);
			DeallocateSetNode((NativeStd.SetAllocator*)((nint)set + 12), _Rootnode, 1U);
		}
	}

	/// <summary>
	/// Left rotation for set nodes, with the offset-8 link as the right child; that child must not
	/// be nil.
	/// </summary>
	internal static unsafe void EraseSetNode(NativeStd.SetContainer2* set, NativeStd.SetNode._Node* _Wherenode)
	{
		NativeStd.SetNode._Node* pivot = *SetNodeChildLink(_Wherenode);
		*SetNodeChildLink(_Wherenode) = *SetNodeLeftLink(pivot);
		if (*SetNodeIsNil(*SetNodeLeftLink(pivot)) == 0)
		{
			*SetNodeParentLink(*SetNodeLeftLink(pivot)) = _Wherenode;
		}
		*SetNodeParentLink(pivot) = *SetNodeParentLink(_Wherenode);
		if (_Wherenode == *SetRootLink(set))
		{
			*SetRootLink(set) = pivot;
		}
		else if (_Wherenode == *SetNodeLeftLink(*SetNodeParentLink(_Wherenode)))
		{
			*SetNodeLeftLink(*SetNodeParentLink(_Wherenode)) = pivot;
		}
		else
		{
			*SetNodeChildLink(*SetNodeParentLink(_Wherenode)) = pivot;
		}
		*SetNodeLeftLink(pivot) = _Wherenode;
		*SetNodeParentLink(_Wherenode) = pivot;
	}

	/// <summary>
	/// Follows the offset-8 links down to the last non-nil node; the start node must itself be
	/// non-nil.
	/// </summary>
	internal static unsafe NativeStd.SetNode._Node* LeftmostSetNodeRight(NativeStd.SetNode._Node* _Pnode)
	{
		while (*SetNodeIsNil(*SetNodeChildLink(_Pnode)) == 0)
		{
			_Pnode = *SetNodeChildLink(_Pnode);
		}
		NativeStd.SetNode._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Follows left links to the smallest node of a subtree; AdvanceSetIteratorStep uses this to
	/// find the next element.
	/// </summary>
	internal static unsafe NativeStd.SetNode._Node* LeftmostSetNode(NativeStd.SetNode._Node* _Pnode)
	{
		while (*SetNodeIsNil(*SetNodeLeftLink(_Pnode)) == 0)
		{
			_Pnode = *SetNodeLeftLink(_Pnode);
		}
		NativeStd.SetNode._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Right rotation for set nodes: the left child takes _Wherenode's place and its offset-8
	/// subtree moves under _Wherenode.
	/// </summary>
	internal static unsafe void EraseSetNodeAlt(NativeStd.SetContainer2* set, NativeStd.SetNode._Node* _Wherenode)
	{
		NativeStd.SetNode._Node* pivot = *SetNodeLeftLink(_Wherenode);
		*SetNodeLeftLink(_Wherenode) = *SetNodeChildLink(pivot);
		if (*SetNodeIsNil(*SetNodeChildLink(pivot)) == 0)
		{
			*SetNodeParentLink(*SetNodeChildLink(pivot)) = _Wherenode;
		}
		*SetNodeParentLink(pivot) = *SetNodeParentLink(_Wherenode);
		if (_Wherenode == *SetRootLink(set))
		{
			*SetRootLink(set) = pivot;
		}
		else if (_Wherenode == *SetNodeChildLink(*SetNodeParentLink(_Wherenode)))
		{
			*SetNodeChildLink(*SetNodeParentLink(_Wherenode)) = pivot;
		}
		else
		{
			*SetNodeLeftLink(*SetNodeParentLink(_Wherenode)) = pivot;
		}
		*SetNodeChildLink(pivot) = _Wherenode;
		*SetNodeParentLink(_Wherenode) = pivot;
	}

	/// <summary>
	/// As with AllocateMapNodes, the typed null only picks the element type.
	/// </summary>
	internal static unsafe NativeStd.SetNode._Node* AllocateSetNodes(NativeStd.SetAllocator* allocator, uint _Count)
	{
		return AllocateArray(_Count, (NativeStd.SetNode._Node*)null);
	}

	/// <summary>
	/// Destroys the node's contents without freeing its memory; DeallocateSetNode frees it
	/// afterwards.
	/// </summary>
	internal static unsafe void ReleaseSetNodes(NativeStd.SetAllocator* allocator, NativeStd.SetNode._Node* _Ptr)
	{
		FreeSetNode(_Ptr);
	}

	internal static unsafe void ConstructSetNodeFromValue(NativeStd.SetAllocatorRef* allocator, NativeStd.SetNode._Node** _Ptr, NativeStd.SetNode._Node** _Val)
	{
		AllocateCopySetPointer(_Ptr, _Val);
	}

	/// <summary>
	/// Reads the node pointer stored at offset 4 of a map iterator.
	/// </summary>
	internal static unsafe NativeStd.MapNode._Node* MapIteratorNode(NativeStd.MapContainer.const_iterator* iterator)
	{
		return *(NativeStd.MapNode._Node**)((nint)iterator + 4);
	}

	/// <summary>
	/// Clears the base proxy and stores the node before the container is checked. A null container
	/// triggers _invalid_parameter_noinfo; otherwise the iterator is attached through
	/// AdoptContainer.
	/// </summary>
	internal static unsafe NativeStd.SetContainer2.const_iterator* InitSetConstIterator(NativeStd.SetContainer2.const_iterator* iterator, NativeStd.SetNode._Node* _Pnode, NativeStd.SetContainer2* _Plist)
	{
		InitIteratorBaseWrap((NativeStd.IteratorBaseWrap*)iterator);
		*(NativeStd.SetNode._Node**)((nint)iterator + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
		return iterator;
	}

	internal static unsafe NativeStd.SetContainer2.const_iterator* AdvanceSetConstIterator(NativeStd.SetContainer2.const_iterator* iterator)
	{
		AdvanceSetIteratorStep(iterator);
		return iterator;
	}

	internal static unsafe NativeStd.SetNode._Node* SetIteratorNode(NativeStd.SetContainer2.const_iterator* iterator)
	{
		return *(NativeStd.SetNode._Node**)((nint)iterator + 4);
	}

	/// <summary>
	/// Base initialisation comes down to ClearIteratorProxy on the same address.
	/// </summary>
	internal static unsafe NativeStd.IteratorBaseWrap* InitIteratorBaseWrap(NativeStd.IteratorBaseWrap* wrap)
	{
		InitIteratorBaseCore((NativeStd.IteratorBaseCore*)wrap);
		return wrap;
	}

	internal static unsafe NativeStd.IteratorBaseCore* InitIteratorBaseCore(NativeStd.IteratorBaseCore* core)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)core);
		return core;
	}

	/// <summary>
	/// Moves to the in-order successor. If the offset-8 subtree is non-empty, the successor is its
	/// leftmost node. Otherwise the walk climbs while the current node is its parent's offset-8
	/// child. Example: with 2 above 1 and 3, stepping from 1 gives 2, and stepping from 3 climbs
	/// past 2 to a nil parent.
	/// </summary>
	internal static unsafe void AdvanceSetIteratorStep(NativeStd.SetContainer2.const_iterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		var current = (NativeStd.SetNode._Node**)((nint)iterator + 4);
		// Advancing from a nil node, such as the end position, calls _invalid_parameter_noinfo and
		// leaves the iterator unchanged.
		if (*SetNodeIsNil(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*SetNodeIsNil(*SetNodeChildLink(*current)) == 0)
		{
			*current = LeftmostSetNode(*SetNodeChildLink(*current));
		}
		else
		{
			NativeStd.SetNode._Node* parent;
			while (true)
			{
				parent = *SetNodeParentLink(*current);
				// Stops at the first parent reached from a left side, or at a nil parent; the
				// iterator then moves to that parent.
				if (*SetNodeIsNil(parent) != 0 || *current != *SetNodeChildLink(parent))
				{
					break;
				}
				*current = parent;
			}
			*current = parent;
		}
	}

	/// <summary>
	/// Empty body: disposing a node pointer slot has no effect.
	/// </summary>
	internal static unsafe void DisposeMapNodePtr(NativeStd.MapNode._Node** _Ptr)
	{
	}

	internal static unsafe void DisposeSetNodePtr(NativeStd.SetNode._Node** _Ptr)
	{
	}

	internal static unsafe NativeStd.MapAllocatorRef* CastCqsRef(NativeStd.MapAllocatorRef* allocator, NativeStd.AllocatorRefA* other)
	{
		return allocator;
	}

	internal static unsafe NativeStd.SetAllocatorRef* CastCquRef(NativeStd.SetAllocatorRef* allocator, NativeStd.AllocatorRefB* other)
	{
		return allocator;
	}

	internal static unsafe NativeStd.MapAllocator* CastCqrRef(NativeStd.MapAllocator* allocator, NativeStd.AllocatorRefA* other)
	{
		return allocator;
	}

	/// <summary>
	/// Empty body, which is why ReleaseMapNodes does not destroy map node contents.
	/// </summary>
	internal static unsafe void ReleaseMapNode(NativeStd.MapNode._Node* _Ptr)
	{
	}

	/// <summary>
	/// Uses PlacementAllocate with a 4-byte size and _Ptr as the place. When the slot is non-null,
	/// copies the 32-bit pointer value from _Val into it.
	/// </summary>
	internal static unsafe void AllocateCopyMapPointer(NativeStd.MapNode._Node** _Ptr, NativeStd.MapNode._Node** _Val)
	{
		void* place = _Ptr;
		var slot = (NativeStd.MapNode._Node**)PlacementAllocate(4U, place);
		if (slot != null)
		{
			*(int*)slot = *(int*)_Val;
		}
	}

	internal static unsafe NativeStd.SetAllocator* CastCqtRef(NativeStd.SetAllocator* allocator, NativeStd.AllocatorRefB* other)
	{
		return allocator;
	}

	/// <summary>
	/// Flags of 0 keep bit 0 clear, so only the contents are destroyed and the memory stays
	/// allocated.
	/// </summary>
	internal static unsafe void FreeSetNode(NativeStd.SetNode._Node* _Ptr)
	{
		DestroySetNode(_Ptr, 0U);
	}

	internal static unsafe void AllocateCopySetPointer(NativeStd.SetNode._Node** _Ptr, NativeStd.SetNode._Node** _Val)
	{
		void* place = _Ptr;
		var slot = (NativeStd.SetNode._Node**)PlacementAllocate(4U, place);
		if (slot != null)
		{
			*(int*)slot = *(int*)_Val;
		}
	}

	internal static unsafe NativeStd.AllocatorHolder* CastHwRef(NativeStd.AllocatorHolder* holder, NativeStd.AllocatorRefA* other)
	{
		return holder;
	}

	internal static unsafe NativeStd.AllocatorHolder* CastHwRefAlt(NativeStd.AllocatorHolder* holder, NativeStd.AllocatorRefB* other)
	{
		return holder;
	}

	/// <summary>
	/// Always destroys the stored extreme. Bit 0 of flags additionally deletes the node. The node
	/// pointer is returned either way.
	/// </summary>
	internal static unsafe void* DestroySetNode(NativeStd.SetNode._Node* node, uint flags)
	{
		DestroyExtremeNode(node);
		if ((flags & 1U) != 0U)
		{
			delete(node);
		}
		return node;
	}

	/// <summary>
	/// The extreme stored in a set node starts at offset 16.
	/// </summary>
	internal static unsafe void DestroyExtremeNode(NativeStd.SetNode._Node* node)
	{
		DestroyExtremeBase((mpl.CurrentExtreme_t*)((nint)node + 16));
	}

	/// <summary>
	/// Tears down the string member at offset 32 of the extreme, which is the same member
	/// CurrentExtremeData exposes.
	/// </summary>
	internal static unsafe void DestroyExtremeBase(mpl.CurrentExtreme_t* extreme)
	{
		TidyNativeString((NativeStd.NativeString*)((nint)extreme + 32));
	}

	/// <summary>
	/// Converts a radian-to-degree factor from PiA; with PiA equal to 3.14159265358979 the result
	/// is about 57.29578.
	/// </summary>
	internal static void InitRadiansToDegrees()
	{
		DegreesPerRadianA = 180.0 / PiA;
	}

	/// <summary>
	/// Euclidean distance from the float x at offset 0 and y at offset 4. Each difference is
	/// narrowed to float before it is squared as |d|*|d|. Example: (0,0) and (3,4) give 9 + 16, and
	/// the square root is 5.
	/// </summary>
	internal static unsafe double PointDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
	{
		double dx = (double)Math.Abs((float)((double)*(float*)aPointA - (double)*(float*)aPointB)) * (double)Math.Abs((float)((double)*(float*)aPointA - (double)*(float*)aPointB));
		double dy = (double)Math.Abs((float)((double)*(float*)((nint)aPointA + 4) - (double)*(float*)((nint)aPointB + 4))) * (double)Math.Abs((float)((double)*(float*)((nint)aPointA + 4) - (double)*(float*)((nint)aPointB + 4)));
		return Math.Sqrt(dx + dy);
	}

	internal static unsafe NativeStd.NativeValueA* AssignDxaRef(NativeStd.NativeValueA* target, NativeStd.NativeValueA* source)
	{
		return target;
	}

	internal static unsafe NativeStd.NativeValueC* AssignDxcRef(NativeStd.NativeValueC* target, NativeStd.NativeValueC* source)
	{
		return target;
	}

	/// <summary>
	/// Divides the span's seconds by SecondsPerDay; with 86400 seconds per day, 43200 seconds gives
	/// 0.5.
	/// </summary>
	internal static unsafe double TimeSpanToDays(Globals.TimeSpan_t* span)
	{
		return GetTimeSpanSeconds(span) / SecondsPerDay;
	}

	/// <summary>
	/// Same pattern as InitRadiansToDegrees, applied to PiC.
	/// </summary>
	internal static void InitDegreesPerRadianC()
	{
		DegreesPerRadianC = 180.0 / PiC;
	}

	internal static void InitDegreesPerRadianD()
	{
		DegreesPerRadianD = 180.0 / PiD;
	}

	/// <summary>
	/// Returns the viewer type's Singleton_t Instance.
	/// </summary>
	internal static bc.TideCurrentViewer_t GetTideViewerInstance()
	{
		return Native.Singleton_t<bc.TideCurrentViewer_t>.Instance;
	}

	internal static void InitDegreesPerRadianE()
	{
		DegreesPerRadianE = 180.0 / PiE;
	}

	internal static void InitDegreesPerRadianF()
	{
		DegreesPerRadianF = 180.0 / PiF;
	}

	/// <summary>
	/// Any nonzero byte at offset 8 counts as set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUserUtcOffsetSet(cel.TideUserUtcOffset_t* offset)
	{
		return *(byte*)((nint)offset + 8) != 0;
	}

	/// <summary>
	/// The current point sits at offset 0 of the extreme, so the address is reused unchanged.
	/// </summary>
	internal static unsafe mpl.CurrentPoint_t* CastCurrentExtremeToPoint(mpl.CurrentExtreme_t* extreme)
	{
		return (mpl.CurrentPoint_t*)extreme;
	}

	/// <summary>
	/// Same string member that DestroyExtremeBase tidies.
	/// </summary>
	internal static unsafe NativeStd.NativeString* CurrentExtremeData(mpl.CurrentExtreme_t* extreme)
	{
		return (NativeStd.NativeString*)((nint)extreme + 32);
	}

	/// <summary>
	/// The set container embedded in the current stats record starts at offset 52;
	/// ForwardEraseRootAlt treats this slot as a set container.
	/// </summary>
	internal static unsafe NativeStd.TreeSlot* CurrentStatsSubobject(cel.CurrentStats_t* stats)
	{
		return (NativeStd.TreeSlot*)((nint)stats + 52);
	}

	internal static unsafe mpl.TideStationTime_t* CastTidePointToStationTime(mpl.TidePoint_t* point)
	{
		return (mpl.TideStationTime_t*)point;
	}

	/// <summary>
	/// The tide point's double value is read at offset 16.
	/// </summary>
	internal static unsafe double TidePointValue(mpl.TidePoint_t* point)
	{
		return *(double*)((nint)point + 16);
	}

	internal static unsafe mpl.TidePoint_t* CastTideExtremeToPoint(mpl.TideExtreme_t* extreme)
	{
		return (mpl.TidePoint_t*)extreme;
	}

	/// <summary>
	/// Reads the flag byte at offset 24 of a 32-byte tide extreme; any nonzero value is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TideExtremeFlag(mpl.TideExtreme_t* extreme)
	{
		return *(byte*)((nint)extreme + 24) != 0;
	}

	/// <summary>
	/// The tide extreme vector sits at offset 20, and its first and end element pointers are at
	/// offsets 12 and 16.
	/// </summary>
	internal static unsafe NativeStd.ExtremeVector* TideStatsSubobject(cel.TideStats_t* stats)
	{
		return (NativeStd.ExtremeVector*)((nint)stats + 20);
	}

	internal static unsafe NativeStd.SetContainer2.const_iterator* BeginConstIterator(NativeStd.SetContainer2* set, NativeStd.SetContainer2.const_iterator* result)
	{
		InitSetConstIterator(result, *SetHeadLink(set), set);
		return result;
	}

	/// <summary>
	/// The end const iterator points at the head sentinel, the position ConstIteratorExtreme
	/// refuses to dereference.
	/// </summary>
	internal static unsafe NativeStd.SetContainer2.const_iterator* EndConstIterator(NativeStd.SetContainer2* set, NativeStd.SetContainer2.const_iterator* result)
	{
		InitSetConstIterator(result, *(NativeStd.SetNode._Node**)((nint)set + 24), set);
		return result;
	}

	/// <summary>
	/// Begin uses the vector's first-element pointer at offset 12, and end uses offset 16. Both are
	/// range-checked by InitTideExtremeIterator.
	/// </summary>
	internal static unsafe NativeStd.TideExtremeIterator* MakeTideVectorBegin(NativeStd.ExtremeVector* vector, NativeStd.TideExtremeIterator* result)
	{
		InitTideExtremeIterator(result, *(mpl.TideExtreme_t**)((nint)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static unsafe NativeStd.TideExtremeIterator* MakeTideVectorEnd(NativeStd.ExtremeVector* vector, NativeStd.TideExtremeIterator* result)
	{
		InitTideExtremeIterator(result, *(mpl.TideExtreme_t**)((nint)vector + 16), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static unsafe mpl.TideExtreme_t* DerefTideExtreme(NativeStd.TideExtremeIterator* iterator)
	{
		return DerefTideExtremeIterator(iterator);
	}

	/// <summary>
	/// Fails if the iterator is detached or already at or past the end pointer, with both compared
	/// as unsigned values. Otherwise it steps one 32-byte element. Example: three extremes span 96
	/// bytes, so three advances from begin reach end and a fourth fails.
	/// </summary>
	internal static unsafe NativeStd.TideExtremeIterator* AdvanceTideExtremeIterator(NativeStd.TideExtremeIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 32;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TideExtremeIteratorNotEquals(NativeStd.TideExtremeIterator* iterator, NativeStd.TideExtremeIterator* _Right)
	{
		int value;
		if (!TideExtremeIteratorEquals(iterator, _Right))
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		return value != 0;
	}

	internal static unsafe mpl.CurrentExtreme_t* ExtremeOfConstIterator(NativeStd.SetContainer2.const_iterator* iterator)
	{
		return ConstIteratorExtreme(iterator);
	}

	/// <summary>
	/// Requires a non-null vector and first &lt;= _Ptr &lt;= end, compared as unsigned values, so
	/// the end pointer itself is accepted. The proxy is cleared before the check, and the container
	/// and pointer are stored only after it.
	/// </summary>
	internal static unsafe NativeStd.TideExtremeIterator* InitTideExtremeIterator(NativeStd.TideExtremeIterator* iterator, mpl.TideExtreme_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		CastTideStatsBase((NativeStd.TideStatsBase*)iterator);
		if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
		*(mpl.TideExtreme_t**)((nint)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Same attachment and bounds checks as the advance, so the end position cannot be
	/// dereferenced.
	/// </summary>
	internal static unsafe mpl.TideExtreme_t* DerefTideExtremeIterator(NativeStd.TideExtremeIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		return *(mpl.TideExtreme_t**)((nint)iterator + 4);
	}

	/// <summary>
	/// Validates both iterators like SetConstIteratorEquals, then compares their element pointers
	/// at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TideExtremeIteratorEquals(NativeStd.TideExtremeIterator* iterator, NativeStd.TideExtremeIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int value;
		if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		return value != 0;
	}

	/// <summary>
	/// Rejects a detached iterator and one sitting on the container's head at offset 24, then
	/// returns the extreme embedded at node offset 16.
	/// </summary>
	internal static unsafe mpl.CurrentExtreme_t* ConstIteratorExtreme(NativeStd.SetContainer2.const_iterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return ExtremeAtNode(*(NativeStd.SetNode._Node**)((nint)iterator + 4));
	}

	internal static unsafe NativeStd.TideStatsBase* CastTideStatsBase(NativeStd.TideStatsBase* iterator)
	{
		CastIteratorBase2((NativeStd.IteratorBase22*)iterator);
		return iterator;
	}

	/// <summary>
	/// Like InitIteratorBaseCore, this reduces to ClearIteratorProxy.
	/// </summary>
	internal static unsafe NativeStd.IteratorBase22* CastIteratorBase2(NativeStd.IteratorBase22* iterator)
	{
		ClearIteratorProxy((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe mpl.CurrentExtreme_t* ExtremeAtNode(NativeStd.SetNode._Node* _Pnode)
	{
		return (mpl.CurrentExtreme_t*)((nint)_Pnode + 16);
	}

	/// <summary>
	/// Divides HalfRatioNumerator by a full turn; with a numerator of 1 and PiG equal to
	/// 3.14159265, the result is about 0.159.
	/// </summary>
	internal static void ComputeHalfRatio()
	{
		HalfRatio = HalfRatioNumerator / (2.0 * PiG);
	}

	internal static void InitDegreesPerRadianG()
	{
		DegreesPerRadianG = 180.0 / PiG;
	}

	internal static void InitDegreesPerRadianH()
	{
		DegreesPerRadianH = 180.0 / PiH;
	}

	/// <summary>
	/// The tide point vector starts at offset 44, with elements 24 bytes apart, as
	/// TideVectorCount24 assumes.
	/// </summary>
	internal static unsafe NativeStd.TidePointVector* TideStatsSubsection(cel.TideStats_t* stats)
	{
		return (NativeStd.TidePointVector*)((nint)stats + 44);
	}

	/// <summary>
	/// Same computation as PointDistance.
	/// </summary>
	internal static unsafe double PointDistanceAlt(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
	{
		double dx = (double)Math.Abs((float)((double)*(float*)aPointA - (double)*(float*)aPointB)) * (double)Math.Abs((float)((double)*(float*)aPointA - (double)*(float*)aPointB));
		double dy = (double)Math.Abs((float)((double)*(float*)((nint)aPointA + 4) - (double)*(float*)((nint)aPointB + 4))) * (double)Math.Abs((float)((double)*(float*)((nint)aPointA + 4) - (double)*(float*)((nint)aPointB + 4)));
		return Math.Sqrt(dx + dy);
	}

	/// <summary>
	/// Stores the value at offset 0 and the flag at offset 8, then returns the same point.
	/// </summary>
	internal static unsafe bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* InitDepthPoint(bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t* point, double* aValue, [MarshalAs(UnmanagedType.U1)] bool aUnknown)
	{
		var destination = (double*)point;
		*destination = *aValue;
		var unknown = (bool*)((nint)point + 8);
		*unknown = aUnknown;
		return point;
	}

	/// <summary>
	/// A profile series record is 352 bytes. It holds its time at offset 0, a double value at 24, a
	/// plot buffer at 80 and a converter at 232.
	/// </summary>
	internal static unsafe double* ProfileValuePointer(bc.TidePredictionPlot_t.TideProfileSeries_t* series)
	{
		return (double*)((nint)series + 24);
	}

	internal static unsafe Globals.Time_t* CastProfileToTime(bc.TidePredictionPlot_t.TideProfileSeries_t* series)
	{
		return (Globals.Time_t*)series;
	}

	internal static unsafe Plotting.PlotBuffer* ProfileSeriesData(bc.TidePredictionPlot_t.TideProfileSeries_t* series)
	{
		return (Plotting.PlotBuffer*)((nint)series + 80);
	}

	internal static unsafe Plotting.ConverterA* ProfileSeriesExtra(bc.TidePredictionPlot_t.TideProfileSeries_t* series)
	{
		return (Plotting.ConverterA*)((nint)series + 232);
	}

	internal static unsafe NativeStd.DxmVector* MakeDxmBegin(NativeStd.TidePointVector* vector, NativeStd.DxmVector* result)
	{
		InitDxmIterator(result, *(mpl.TidePoint_t**)((nint)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static unsafe NativeStd.DxmVector* MakeDxmEnd(NativeStd.TidePointVector* vector, NativeStd.DxmVector* result)
	{
		InitDxmIterator(result, *(mpl.TidePoint_t**)((nint)vector + 16), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	/// <summary>
	/// Byte span divided by the 24-byte element size; 72 bytes gives 3, and equal first and end
	/// pointers give 0.
	/// </summary>
	internal static unsafe uint TideVectorCount24(NativeStd.TidePointVector* vector)
	{
		return (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 24);
	}

	internal static unsafe NativeStd.DepthPointConstIterator* MakeDxkBegin(NativeStd.DepthPointVector2* vector, NativeStd.DepthPointConstIterator* result)
	{
		InitDepthPointConstIterator(result, *(bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t**)((nint)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	/// <summary>
	/// Begin and end for profile series take the pointers at offsets 12 and 16 of the holder.
	/// </summary>
	internal static unsafe NativeStd.ProfileVectorIterator* MakeProfileVectorBegin(NativeStd.ProfileVectorHolder* vector, NativeStd.ProfileVectorIterator* result)
	{
		InitProfileVectorIterator(result, *(bc.TidePredictionPlot_t.TideProfileSeries_t**)((nint)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static unsafe NativeStd.ProfileIterator* MakeProfileIteratorBegin(NativeStd.ProfileVectorHolder* vector, NativeStd.ProfileIterator* result)
	{
		InitProfileIterator(result, *(bc.TidePredictionPlot_t.TideProfileSeries_t**)((nint)vector + 12), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static unsafe NativeStd.ProfileVectorIterator* MakeProfileVectorEnd(NativeStd.ProfileVectorHolder* vector, NativeStd.ProfileVectorIterator* result)
	{
		InitProfileVectorIterator(result, *(bc.TidePredictionPlot_t.TideProfileSeries_t**)((nint)vector + 16), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	internal static unsafe NativeStd.ProfileIterator* MakeProfileIteratorEnd(NativeStd.ProfileVectorHolder* vector, NativeStd.ProfileIterator* result)
	{
		InitProfileIterator(result, *(bc.TidePredictionPlot_t.TideProfileSeries_t**)((nint)vector + 16), (NativeStd._Container_base_aux*)vector);
		return result;
	}

	/// <summary>
	/// Element count from the byte span at a 352-byte stride; 704 bytes gives 2.
	/// </summary>
	internal static unsafe uint CountProfileEntries352(NativeStd.ProfileVectorHolder* vector)
	{
		return (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 352);
	}

	internal static unsafe bc.TidePredictionPlot_t.TideProfileSeries_t* ProfileSeriesOfVector(NativeStd.ProfileVectorIterator* iterator)
	{
		return DerefProfileVectorIterator(iterator);
	}

	/// <summary>
	/// Reuses the ProfileIterator advance on the same memory, since both iterator kinds share this
	/// layout.
	/// </summary>
	internal static unsafe NativeStd.ProfileVectorIterator* AdvanceProfileVectorIterator(NativeStd.ProfileVectorIterator* iterator)
	{
		AdvanceProfileIterator((NativeStd.ProfileIterator*)iterator);
		return iterator;
	}

	internal static unsafe bc.TidePredictionPlot_t.TideProfileSeries_t* ProfileSeriesOfIterator(NativeStd.ProfileIterator* iterator)
	{
		return DerefProfileIterator(iterator);
	}

	/// <summary>
	/// Same checks as the tide extreme advance, but each step moves one 352-byte profile series
	/// record.
	/// </summary>
	internal static unsafe NativeStd.ProfileIterator* AdvanceProfileIterator(NativeStd.ProfileIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 352;
		return iterator;
	}
}
