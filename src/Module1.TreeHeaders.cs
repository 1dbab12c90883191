/*
 * Gives raw-pointer access to native ordered trees that use a sentinel head node: a map whose node
 * values begin with a NativeString key, and an int set. It also covers their checked iterators, a
 * wide-char buffer, GCHandle slots holding ProgressControl_t objects, and a few fixed-offset
 * fields of native records. Each tree keeps its head node pointer at offset 24 and its element
 * count at offset 28, and the head's three links give the first element, the root and the last
 * element. Walks stop at any node whose nil byte is set, which includes the head. Iterators are
 * bound to a container by the Init methods, moved in key order by the increment and decrement
 * methods, and checked against the head before dereferencing. The clear methods free every node
 * recursively and then point the head's links back at the head itself.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Negation of IteratorsEqual, so it makes the same container checks before the node pointers
	/// are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsDiffer(NativeStd.TreeMap.const_iterator* ptr, NativeStd.TreeMap.const_iterator* _Right)
	{
		int result;
		if (!Module1.IteratorsEqual(ptr, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Returns the address of the head node's offset-0 link. BeginMapIterator starts from this
	/// link, so it holds the first element in key order, or the head itself in an empty map.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node** GetHeadLink(NativeStd.TreeMap* ptr)
	{
		// The head node pointer lives at offset 24 of the map, and NodeAsLink reinterprets that
		// node's first word as a link slot.
		NativeStd.ContactSnapshotTreeNodes._Node** _Ptr = Module1.NodeAsLink(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24));
		return _Ptr;
	}

	/// <summary>
	/// Binds an iterator to a node and its owning map. The base is reset first so that stale
	/// container state is not carried over, then the node pointer is stored at offset 4.
	/// </summary>
	internal static unsafe NativeStd.TreeMap.const_iterator* InitIterator(NativeStd.TreeMap.const_iterator* ptr, NativeStd.ContactSnapshotTreeNodes._Node* _Pnode, NativeStd.TreeMap* _Plist)
	{
		Module1.ResetIterator((NativeStd.TreeIteratorBase*)ptr);
		*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = _Pnode;
		if (_Plist == null)
		{
			// A null container is reported through _invalid_parameter_noinfo before AdoptContainer
			// is reached.
			Module1._invalid_parameter_noinfo();
		}
		Module1.AdoptContainer((NativeStd._Iterator_base_aux*)ptr, (NativeStd._Container_base_aux*)_Plist);
		return ptr;
	}

	/// <summary>
	/// Used by every map dereference path, with two checks first: the iterator must be bound to a
	/// container, and it must not sit on the head node, which is the end position.
	/// </summary>
	internal static unsafe NativeStd.NodeValue* DereferenceIterator2(NativeStd.TreeMap.const_iterator* ptr)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		// Compares the iterator's node word with the container's head word at offset 24. They are
		// equal only for an end iterator, such as one made by EndMapIterator.
		if (*(int*)((nint)ptr + 4) == *(int*)((nint)Module1.GetIteratorContainer((NativeStd._Iterator_base_aux*)ptr) + 24))
		{
			Module1._invalid_parameter_noinfo();
		}
		// The node's value, and the NativeString key at its start, begins 16 bytes into the node.
		NativeStd.NodeValue* result = Module1.NodeValueAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4));
		return result;
	}

	internal static unsafe NativeStd.TreeMap.const_iterator* IncrementIterator4(NativeStd.TreeMap.const_iterator* ptr)
	{
		Module1.AdvanceIterator3(ptr);
		return ptr;
	}

	/// <summary>
	/// Reports through _invalid_parameter_noinfo when the left iterator has no container or
	/// AreIteratorBasesEqual rejects the pair. Only then are the two node words at offset 4
	/// compared for identity, not for key equality.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(NativeStd.TreeMap.const_iterator* ptr, NativeStd.TreeMap.const_iterator* _Right)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)ptr, (NativeStd._Iterator_base_aux*)_Right))
		{
			Module1._invalid_parameter_noinfo();
		}
		int result;
		// Two end iterators of the same map compare equal because both hold that map's head node.
		if (*(int*)((nint)ptr + 4) == *(int*)((nint)_Right + 4))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// ResetIterator and ResetIteratorBase only pass the same address down the chain of base
	/// layouts to InitIteratorBaseAux, and each returns its input for chaining.
	/// </summary>
	internal static unsafe NativeStd.TreeIteratorBase* ResetIterator(NativeStd.TreeIteratorBase* ptr)
	{
		Module1.ResetIteratorBase((NativeStd.TreeIteratorCore*)ptr);
		return ptr;
	}

	internal static unsafe NativeStd.TreeIteratorCore* ResetIteratorBase(NativeStd.TreeIteratorCore* ptr)
	{
		Module1.InitIteratorBaseAux((NativeStd._Iterator_base_aux*)ptr);
		return ptr;
	}

	/// <summary>
	/// A node's first word is its left-child link. FindLeftmost2 and EraseSubtree descend through
	/// it, and on the head node it is the first-element link.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node** NodeAsLink(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		NativeStd.ContactSnapshotTreeNodes._Node** _Ptr = (NativeStd.ContactSnapshotTreeNodes._Node**)_Pnode;
		return _Ptr;
	}

	/// <summary>
	/// The value area starts at offset 16, after three link words and whatever follows them. The
	/// address is computed without reading the node.
	/// </summary>
	internal static unsafe NativeStd.NodeValue* NodeValueAddress(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		return (NativeStd.NodeValue*)((nint)_Pnode + 16);
	}

	/// <summary>
	/// Moves a map iterator to the next node in key order. From a node with a right subtree it goes
	/// to that subtree's leftmost node; otherwise it climbs until it arrives from a left child.
	/// </summary>
	internal static unsafe void AdvanceIterator3(NativeStd.TreeMap.const_iterator* ptr)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		// An iterator already at the head, which is the end position, cannot advance, so this case
		// is reported as an invalid parameter.
		if (*Module1.NodeIsNilAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4)) != 0)
		{
			Module1._invalid_parameter_noinfo();
		}
		else if (*Module1.NodeIsNilAddress(*Module1.RightLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4))) == 0)
		{
			*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = Module1.FindLeftmost2(*Module1.RightLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4)));
		}
		else
		{
			// Climbing phase. The offset-4 link returned by LeftLinkAddress is followed as the
			// parent link here.
			NativeStd.ContactSnapshotTreeNodes._Node* _Ptr;
			while (true)
			{
				// Example: in the tree b ← d → f, advancing from b reaches d at once because b is
				// d's left child. Advancing from f climbs to d, then to the head, which is the
				// root's parent and gives end.
				_Ptr = *Module1.LeftLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4));
				// The loop stops at the first ancestor reached from its left side, or at the head,
				// whose nil byte is set.
				if (*Module1.NodeIsNilAddress(_Ptr) != 0 || *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) != *Module1.RightLinkAddress(_Ptr)) break;
				*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = _Ptr;
			}
			*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = _Ptr;
		}
	}

	/// <summary>
	/// The byte at offset 345 marks head and nil nodes. Every walk in this file stops when it reads
	/// a nonzero value here.
	/// </summary>
	internal static unsafe sbyte* NodeIsNilAddress(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		sbyte* ptr = (sbyte*)((nint)_Pnode + 345);
		return ptr;
	}

	/// <summary>
	/// Despite the name, the offset-4 slot is the parent link. The successor and predecessor
	/// climbs, the rotations and the root lookup through the head all use it that way.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node** LeftLinkAddress(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		NativeStd.ContactSnapshotTreeNodes._Node** _Ptr = (NativeStd.ContactSnapshotTreeNodes._Node**)((nint)_Pnode + 4);
		return _Ptr;
	}

	/// <summary>
	/// Offset 8 is the right-child link, and on the head node it holds the last element, as
	/// DecrementMapConstIterator relies on.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node** RightLinkAddress(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		NativeStd.ContactSnapshotTreeNodes._Node** _Ptr = (NativeStd.ContactSnapshotTreeNodes._Node**)((nint)_Pnode + 8);
		return _Ptr;
	}

	/// <summary>
	/// Follows offset-0 links down to the smallest node of the subtree. The caller must pass a
	/// non-nil node, because only the child is tested before each step.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node* FindLeftmost2(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		while (*Module1.NodeIsNilAddress(*Module1.NodeAsLink(_Pnode)) == 0)
		{
			_Pnode = *Module1.NodeAsLink(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Fixed-offset accessors for native records. Client active flag at byte 109, track id at 112,
	/// event key at 68, snapshot valid flag at 288, and registry entries at 104 after a header at
	/// the start.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsClientActive(bsm.BaseStationClient_t* _bsmRef)
	{
		bool result = *(byte*)((nint)_bsmRef + 109) != 0;
		return result;
	}

	internal static unsafe void ClearClientActive(bsm.BaseStationClient_t* _bsmRef)
	{
		*(sbyte*)((nint)_bsmRef + 109) = 0;
	}

	internal static unsafe gdb.TrackId_t* GetClientTrackId(bsm.BaseStationClient_t* _bsmRef)
	{
		gdb.TrackId_t* _Seq = (gdb.TrackId_t*)((nint)_bsmRef + 112);
		return _Seq;
	}

	internal static unsafe void NotifyOwnerIntf(bsm.BaseStationOwnerIntf_t* _bsmRef)
	{
	}

	internal static unsafe void NotifyOwnerPosition(bsm.BaseStationOwnerIntf_t* _bsmRef, geo.Position_t* _pntNewPos)
	{
	}

	internal static unsafe NativeStd.NativeString* GetEventKeyValue(ioa.BaseStationEvent_t* _beEvent)
	{
		NativeStd.NativeString* ptr = (NativeStd.NativeString*)((nint)_beEvent + 68);
		return ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSnapshotValid(bsm.ContactSnapshot_t* _csSnapshot)
	{
		bool result = *(byte*)((nint)_csSnapshot + 288) != 0;
		return result;
	}

	internal static unsafe win.RegistryHeader* GetRegistryHeader(win.Registry_t* _prtReg)
	{
		win.RegistryHeader* ptr = (win.RegistryHeader*)_prtReg;
		return ptr;
	}

	internal static unsafe win.RegistryEntries* GetRegistryEntries(win.Registry_t* _prtReg)
	{
		win.RegistryEntries* ptr = (win.RegistryEntries*)((nint)_prtReg + 104);
		return ptr;
	}

	internal static unsafe void FlushDatabaseStore(bc.DatabaseDataStore_t* _ddsCopy)
	{
		Module1.FlushDataStoreChanges((bc.DataStore_t*)_ddsCopy);
	}

	/// <summary>
	/// The owner keeps a ProgressHandle slot at offset 4. ReadProgressControl resolves it to the
	/// managed ProgressControl_t, whose Finish flag is then set.
	/// </summary>
	internal static unsafe void MarkOwnerFinished(cg.BaseStationOwner_t* bsmRef)
	{
		Module1.ReadProgressControl((ProgressHandle*)((nint)bsmRef + 4)).Finish = true;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the memory is freed after the contents are destroyed. flags 1
	/// destroys the tree and deletes the block, while flags 0 only destroys the tree. The same
	/// address is returned in both cases.
	/// </summary>
	internal static unsafe void* ReleaseWithFlags(NativeStd.ContactSnapshotList* _Myptr, uint flags)
	{
		Module1.DestroyZrBase(_Myptr);
		if ((flags & 1u) != 0u)
		{
			Module1.delete((void*)_Myptr);
		}
		return (void*)_Myptr;
	}

	/// <summary>
	/// The list is handled as a TreeMap here, so destroying it tears down the map tree.
	/// </summary>
	internal static unsafe void DestroyZrBase(NativeStd.ContactSnapshotList* _Myptr)
	{
		Module1.DestroyWideStringMapTree((NativeStd.TreeMap*)_Myptr);
	}

	internal static unsafe void DestroyAwyBase(NativeStd.awy* _Ptr)
	{
		Module1.ReleaseUintSetContainerBase((NativeStd.TreeHeader*)_Ptr);
	}

	internal static unsafe void DestroyAwzBase(win.awz* _Ptr)
	{
		Module1.DestroyPointerHolder((NativeStd.PointerHolder*)_Ptr);
	}

	internal static bc.BaseStationGps_t GetSelectedGps()
	{
		bc.DisplayGroup_t bsmRef = null;
		// The selected group counts only if it descends from the group returned by GetDeviceManager();
		// otherwise the result is null. The cast also gives null when the group is not a
		// BaseStationGps_t.
		bsmRef = Module1.GetSelection().SelectedDisplayGroup();
		bc.BaseStationGps_t result;
		if (!bsmRef.DescendsFrom(Module1.GetDeviceManager().Group))
		{
			result = null;
		}
		else
		{
			result = (object)bsmRef as bc.BaseStationGps_t;
		}
		return result;
	}

	/// <summary>
	/// Builds a begin iterator for the int set from the head's offset-0 link, so an empty set gives
	/// the head, and begin equals end.
	/// </summary>
	internal static unsafe NativeStd.TreeHeader.iterator* BeginSetIterator(NativeStd.TreeHeader* ptr, NativeStd.TreeHeader.iterator* result)
	{
		Module1.InitSetIterator(result, *Module1.GetSetHeadLink(ptr), ptr);
		return result;
	}

	/// <summary>
	/// Emptiness is decided only by the count word at offset 28 that GetSetSize reads, not by
	/// inspecting links.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSetEmpty(NativeStd.TreeHeader* ptr)
	{
		int result;
		if (Module1.GetSetSize(ptr) == 0u)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe NativeStd.TreeMap.iterator* BeginMapIterator(NativeStd.TreeMap* ptr, NativeStd.TreeMap.iterator* result)
	{
		Module1.InitMapIterator(result, *Module1.GetHeadLink(ptr), ptr);
		return result;
	}

	/// <summary>
	/// The end iterator holds the head node itself. DereferenceIterator2 refuses this position, and
	/// DecrementMapConstIterator turns it into the last element.
	/// </summary>
	internal static unsafe NativeStd.TreeMap.iterator* EndMapIterator(NativeStd.TreeMap* ptr, NativeStd.TreeMap.iterator* result)
	{
		Module1.InitMapIterator(result, *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24), ptr);
		return result;
	}

	/// <summary>
	/// Frees every node starting from the root, then points root, first and last back at the head
	/// and zeroes the count. The erase must come first, because resetting the root link would lose
	/// the tree.
	/// </summary>
	internal static unsafe void ClearMap(NativeStd.TreeMap* ptr)
	{
		Module1.EraseSubtree(ptr, *Module1.GetHeaderLeftLink(ptr));
		*Module1.GetHeaderLeftLink(ptr) = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
		*(int*)((nint)ptr + 28) = 0;
		*Module1.GetHeadLink(ptr) = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
		*Module1.GetHeaderRightLink(ptr) = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
	}

	/// <summary>
	/// Allocates a normal GCHandle so that t stays reachable while native memory holds only an
	/// integer, and stores the handle's value as 32 bits at the start of the slot.
	/// </summary>
	internal static unsafe ProgressHandle* SetGcHandle(ProgressHandle* ptr, Native.ProgressControl_t t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)t);
		*(int*)ptr = handle.ToInt32();
		return ptr;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(ProgressHandle* ptr)
	{
		// Rebuilds the GCHandle from the stored word and frees it. The slot is then zeroed so it
		// no longer holds the freed handle value.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)ptr);
		handle.Free();
		*(int*)ptr = 0;
	}

	[DebuggerStepThrough]
	internal static unsafe ProgressHandle* SetGcTarget(ProgressHandle* ptr, Native.ProgressControl_t t)
	{
		// Retargets the existing handle instead of allocating a new one. SetGcHandle must have
		// filled the slot first.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)ptr);
		handle.Target = (object)t;
		return ptr;
	}

	internal static unsafe Native.ProgressControl_t GetProgressControl(ProgressHandle* ptr)
	{
		// GetProgressControl and ReadProgressControl are identical: both rebuild the handle from
		// the stored word and cast its Target back to ProgressControl_t.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)ptr);
		Native.ProgressControl_t result = (Native.ProgressControl_t)handle.Target;
		return result;
	}

	internal static unsafe Native.ProgressControl_t ReadProgressControl(ProgressHandle* ptr)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)ptr);
		Native.ProgressControl_t result = (Native.ProgressControl_t)handle.Target;
		return result;
	}

	/// <summary>
	/// The map, alert and set dereference wrappers reinterpret a mutable iterator as its const form
	/// and reuse the checked const dereference.
	/// </summary>
	internal static unsafe NativeStd.NodeValue* DereferenceMapIterator(NativeStd.TreeMap.iterator* ptr)
	{
		NativeStd.NodeValue* result = Module1.DereferenceIteratorNode(ptr);
		return result;
	}

	internal static unsafe ioa.BaseStationEvent_t.UserAlert_t* DereferenceAlertIterator(NativeStd.UserAlertTree.iterator* ptr)
	{
		ioa.BaseStationEvent_t.UserAlert_t* result = Module1.GetAlertFromIterator((NativeStd.UserAlertTree.const_iterator*)ptr);
		return result;
	}

	internal static unsafe int* DereferenceSetIterator(NativeStd.TreeHeader.iterator* ptr)
	{
		int* result = Module1.GetSetValueRef((NativeStd.TreeHeader.const_iterator*)ptr);
		return result;
	}

	/// <summary>
	/// Deletes the object whose address is stored in the holder's first word. The holder's own slot
	/// is left unchanged.
	/// </summary>
	internal static unsafe void DestroyPointerHolder(NativeStd.PointerHolder* ptr)
	{
		Module1.delete(*(void**)ptr);
	}

	/// <summary>
	/// Teardown chains forward the same address through successive base layouts. The int-set chain
	/// ends in ykl and the snapshot-tree chain ends in ygb.
	/// </summary>
	internal static unsafe void DestroyIntSetTreeValBase(NativeStd.IntSetTreeVal* _Ptr)
	{
		Module1.DestroyIntSetTreePtrBase((NativeStd.IntSetTreePtr*)_Ptr);
	}

	internal static unsafe void DestroyContactSnapshotTreeValBase(NativeStd.ContactSnapshotTreeVal* _Ptr)
	{
		Module1.DestroyContactSnapshotTreePtrBase((NativeStd.ContactSnapshotTreePtr*)_Ptr);
	}

	internal static unsafe void DestroyIntSetTreePtrBase(NativeStd.IntSetTreePtr* ptr)
	{
		Module1.DestroyIntSetTreeNodesBase((NativeStd.IntSetTreeNodes*)ptr);
	}

	internal static unsafe void DestroyContactSnapshotTreePtrBase(NativeStd.ContactSnapshotTreePtr* ptr)
	{
		Module1.DestroyContactSnapshotTreeNodesBase((NativeStd.ContactSnapshotTreeNodes*)ptr);
	}

	internal static unsafe void DestroyIntSetTreeNodesBase(NativeStd.IntSetTreeNodes* ptr)
	{
		Module1.DestroyIntSetTreeTraitsBase((NativeStd.IntSetTreeTraits*)ptr);
	}

	internal static unsafe void DestroyContactSnapshotTreeNodesBase(NativeStd.ContactSnapshotTreeNodes* ptr)
	{
		Module1.DestroyTreeMapBase4((NativeStd.TreeMapBase4*)ptr);
	}

	internal static unsafe void DestroyIntSetTreeTraitsBase(NativeStd.IntSetTreeTraits* _Ptr)
	{
		Module1.ykl((NativeStd.TreeHeaderBase5*)_Ptr);
	}

	internal static unsafe void DestroyTreeMapBase4(NativeStd.TreeMapBase4* _Ptr)
	{
		Module1.ygb((NativeStd.TreeMapBase5*)_Ptr);
	}

	/// <summary>
	/// Reads the count word at offset 28. ClearMap, InitMapHeader and InitSetHeader reset the same
	/// word to zero.
	/// </summary>
	internal static unsafe uint GetSetSize(NativeStd.TreeHeader* ptr)
	{
		uint result = (uint)(*(int*)((nint)ptr + 28));
		return result;
	}

	/// <summary>
	/// Set counterpart of GetHeadLink. It is the head's offset-0 link, which holds the first
	/// element.
	/// </summary>
	internal static unsafe NativeStd.IntSetTreeNodes._Node** GetSetHeadLink(NativeStd.TreeHeader* ptr)
	{
		NativeStd.IntSetTreeNodes._Node** _Ptr = Module1.NodeAsSetLink(*(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24));
		return _Ptr;
	}

	/// <summary>
	/// The key is read from the start of the node's value area, so it sits at node offset 16.
	/// </summary>
	internal static unsafe NativeStd.NativeString* GetNodeKeyValue(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		NativeStd.NativeString* result = Module1.CastToKeyValue(Module1.NodeValueAddress(_Pnode));
		return result;
	}

	/// <summary>
	/// Both locate methods return the lower bound, not an exact match. Callers comparing against
	/// end must still check the key, because for keys b, d and f a search for c yields the node d.
	/// </summary>
	internal static unsafe NativeStd.TreeMap.iterator* LocateMapEntry(NativeStd.TreeMap* ptr, NativeStd.TreeMap.iterator* result, NativeStd.NativeString* _Keyval)
	{
		Module1.InitMapIterator(result, Module1.FindLowerBound(ptr, _Keyval), ptr);
		return result;
	}

	internal static unsafe NativeStd.TreeMap.const_iterator* LocateMapEntryConst(NativeStd.TreeMap* ptr, NativeStd.TreeMap.const_iterator* result, NativeStd.NativeString* _Keyval)
	{
		Module1.InitIterator(result, Module1.FindLowerBound(ptr, _Keyval), ptr);
		return result;
	}

	/// <summary>
	/// Frees a subtree without using a stack for the left spine. It recurses into each right child,
	/// then moves down the left link. Recursion depth follows the chain of right links rather than
	/// the node count.
	/// </summary>
	internal static unsafe void EraseSubtree(NativeStd.TreeMap* ptr, NativeStd.ContactSnapshotTreeNodes._Node* _Rootnode)
	{
		NativeStd.ContactSnapshotTreeNodes._Node* _Ptr;
		while (*Module1.NodeIsNilAddress(_Rootnode) == 0)
		{
			Module1.EraseSubtree(ptr, *Module1.RightLinkAddress(_Rootnode));
			// The left child is saved before the node is destroyed and deallocated, since it
			// cannot be read afterwards.
			_Ptr = *Module1.NodeAsLink(_Rootnode);
			// The allocator passed is the field at offset 12 of the map; DestroyMapNode and
			// DeallocateMapNode forward the node without reading it.
			Module1.DestroyMapNode((NativeStd.TreeMapNodeAllocator*)((nint)ptr + 12), _Rootnode);
			Module1.DeallocateMapNode((NativeStd.TreeMapNodeAllocator*)((nint)ptr + 12), _Rootnode, 1u);
			_Rootnode = _Ptr;
		}
	}

	/// <summary>
	/// On the head node the right link holds the last element and the offset-4 link, read by
	/// GetHeaderLeftLink, holds the root. FindLowerBound and EraseSubtree both start from that root
	/// link.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node** GetHeaderRightLink(NativeStd.TreeMap* ptr)
	{
		NativeStd.ContactSnapshotTreeNodes._Node** _Ptr = Module1.RightLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24));
		return _Ptr;
	}

	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node** GetHeaderLeftLink(NativeStd.TreeMap* ptr)
	{
		NativeStd.ContactSnapshotTreeNodes._Node** _Ptr = Module1.LeftLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24));
		return _Ptr;
	}

	internal static unsafe NativeStd.NativeString* CastToKeyValue(NativeStd.NodeValue* _Val)
	{
		return (NativeStd.NativeString*)_Val;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal static unsafe NativeStd.ReassignOperator* IdentityAxo(NativeStd.ReassignOperator* _Left)
	{
		return _Left;
	}

	internal static unsafe NativeStd.TreeMap.iterator* InitMapIterator(NativeStd.TreeMap.iterator* ptr, NativeStd.ContactSnapshotTreeNodes._Node* _Pnode, NativeStd.TreeMap* _Plist)
	{
		Module1.InitIterator((NativeStd.TreeMap.const_iterator*)ptr, _Pnode, _Plist);
		return ptr;
	}

	/// <summary>
	/// The map iterator increment, decrement and dereference wrappers cast to the const iterator
	/// and delegate, returning the same iterator for chaining.
	/// </summary>
	internal static unsafe NativeStd.NodeValue* DereferenceIteratorNode(NativeStd.TreeMap.iterator* ptr)
	{
		NativeStd.NodeValue* result = Module1.DereferenceIterator2((NativeStd.TreeMap.const_iterator*)ptr);
		return result;
	}

	internal static unsafe NativeStd.TreeMap.iterator* IncrementMapIterator(NativeStd.TreeMap.iterator* ptr)
	{
		Module1.IncrementIterator4((NativeStd.TreeMap.const_iterator*)ptr);
		return ptr;
	}

	internal static unsafe NativeStd.TreeMap.iterator* DecrementMapIterator(NativeStd.TreeMap.iterator* ptr)
	{
		Module1.DecrementConstIterator2((NativeStd.TreeMap.const_iterator*)ptr);
		return ptr;
	}

	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node* GetIteratorNode11(NativeStd.TreeMap.const_iterator* ptr)
	{
		NativeStd.ContactSnapshotTreeNodes._Node* _Ptr = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4);
		return _Ptr;
	}

	internal static unsafe NativeStd.UserAlertTree.iterator* IncrementAlertIterator(NativeStd.UserAlertTree.iterator* ptr)
	{
		Module1.IncrementAlertTreeIterator((NativeStd.UserAlertTree.const_iterator*)ptr);
		return ptr;
	}

	/// <summary>
	/// Alert tree dereference with the same checks as the map: a bound container and a node word
	/// that differs from the head at container offset 24.
	/// </summary>
	internal static unsafe ioa.BaseStationEvent_t.UserAlert_t* GetAlertFromIterator(NativeStd.UserAlertTree.const_iterator* ptr)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		if (*(int*)((nint)ptr + 4) == *(int*)((nint)Module1.GetIteratorContainer((NativeStd._Iterator_base_aux*)ptr) + 24))
		{
			Module1._invalid_parameter_noinfo();
		}
		ioa.BaseStationEvent_t.UserAlert_t* result = Module1.GetAlertNodeValue(*(NativeStd.UserAlertTree._Node**)((nint)ptr + 4));
		return result;
	}

	internal static unsafe NativeStd.TreeHeader.iterator* InitSetIterator(NativeStd.TreeHeader.iterator* ptr, NativeStd.IntSetTreeNodes._Node* _Pnode, NativeStd.TreeHeader* _Plist)
	{
		Module1.InitSetConstIterator((NativeStd.TreeHeader.const_iterator*)ptr, _Pnode, _Plist);
		return ptr;
	}

	/// <summary>
	/// Int set dereference. The element is an int stored at node offset 12, after the three link
	/// words.
	/// </summary>
	internal static unsafe int* GetSetValueRef(NativeStd.TreeHeader.const_iterator* ptr)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		if (*(int*)((nint)ptr + 4) == *(int*)((nint)Module1.GetIteratorContainer((NativeStd._Iterator_base_aux*)ptr) + 24))
		{
			Module1._invalid_parameter_noinfo();
		}
		int* result = Module1.GetSetNodeValue(*(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 4));
		return result;
	}

	internal static unsafe NativeStd.PointerHolder* SetPointerValue(NativeStd.PointerHolder* ptr, win.axr* _Ptr)
	{
		*(win.axr**)ptr = _Ptr;
		return ptr;
	}

	internal static unsafe win.axr* GetPointerValue(NativeStd.PointerHolder* ptr)
	{
		win.axr* result = Module1.ReadPointerValue(ptr);
		return result;
	}

	/// <summary>
	/// The old object is deleted only when it differs from the new one, so passing the stored
	/// pointer again keeps it alive. The new pointer is stored in both cases.
	/// </summary>
	internal static unsafe void ReplacePointer(NativeStd.PointerHolder* ptr, win.axr* _Ptr)
	{
		if (_Ptr != *(win.axr**)ptr)
		{
			Module1.delete(*(void**)ptr);
		}
		*(win.axr**)ptr = _Ptr;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node** NodeAsSetLink(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		NativeStd.IntSetTreeNodes._Node** _Ptr = (NativeStd.IntSetTreeNodes._Node**)_Pnode;
		return _Ptr;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node** GetSetLeftLink2(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		NativeStd.IntSetTreeNodes._Node** _Ptr = (NativeStd.IntSetTreeNodes._Node**)((nint)_Pnode + 4);
		return _Ptr;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node** GetSetRightLink2(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		NativeStd.IntSetTreeNodes._Node** _Ptr = (NativeStd.IntSetTreeNodes._Node**)((nint)_Pnode + 8);
		return _Ptr;
	}

	internal static unsafe int* GetSetNodeValue(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		return (int*)((nint)_Pnode + 12);
	}

	internal static unsafe NativeStd.TreeHeader.iterator* EndSetIterator(NativeStd.TreeHeader* ptr, NativeStd.TreeHeader.iterator* result)
	{
		Module1.InitSetIterator(result, *(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24), ptr);
		return result;
	}

	internal static unsafe void DeallocateSetNode(NativeStd.NodeAllocator3* allocator, NativeStd.IntSetTreeNodes._Node* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal static unsafe void DestroyNodeLink(NativeStd.NodePointerAllocator* allocator, NativeStd.IntSetTreeNodes._Node** _Ptr)
	{
		Module1.DestroyUintSetNodeLink(_Ptr);
	}

	/// <summary>
	/// Length in wide chars is the byte distance between the end pointer at offset 16 and the start
	/// at offset 12, halved. For a start of 1000 and an end of 1010 the result is 5.
	/// </summary>
	internal static unsafe uint GetStringLength(NativeStd.WideCharVector* ptr)
	{
		uint result = (uint)(*(int*)((nint)ptr + 16) - *(int*)((nint)ptr + 12) >> 1);
		return result;
	}

	/// <summary>
	/// Position checks go through GetStringLength, so any _Pos from the length upward is reported.
	/// The address is start + _Pos * 2; for example, position 3 gives start + 6.
	/// </summary>
	internal static unsafe char* GetCharAt(NativeStd.WideCharVector* ptr, uint _Pos)
	{
		if (_Pos >= Module1.GetStringLength(ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		char* result = (char*)(*(int*)((nint)ptr + 12) + (int)(_Pos * 2u));
		return result;
	}

	/// <summary>
	/// The byte just before the nil flag, at offset 344, is the node balance byte.
	/// </summary>
	internal static unsafe sbyte* GetNodeBalanceAddress(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		sbyte* ptr = (sbyte*)((nint)_Pnode + 344);
		return ptr;
	}

	/// <summary>
	/// The answer comes from the ReassignOperator field at offset 20, and GetMaximumSize returns
	/// the same fixed constant whatever the map holds.
	/// </summary>
	internal static unsafe uint GetMaximumMapSize(NativeStd.TreeMap* ptr)
	{
		uint result = Module1.GetMaximumSize((NativeStd.ReassignOperator*)((nint)ptr + 20));
		return result;
	}

	/// <summary>
	/// Prepares an empty map. A new head node is marked nil so walks stop on it, root, first and
	/// last all point back at the head, and the count is zero, so begin equals end.
	/// </summary>
	internal static unsafe void InitMapHeader(NativeStd.TreeMap* ptr)
	{
		*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24) = Module1.BuyWideStringMapHeadNode(ptr);
		*Module1.NodeIsNilAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24)) = 1;
		*Module1.GetHeaderLeftLink(ptr) = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
		*Module1.GetHeadLink(ptr) = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
		*Module1.GetHeaderRightLink(ptr) = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
		*(int*)((nint)ptr + 28) = 0;
	}

	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node* FindLowerBound(NativeStd.TreeMap* ptr, NativeStd.NativeString* _Keyval)
	{
		// Descends from the root. Nodes whose key IsWideStringMapKeyLess orders before the search key send the walk
		// right; otherwise the node is remembered and the walk goes left. The result is the first
		// node not ordered before the key, or the head when every key is.
		NativeStd.ContactSnapshotTreeNodes._Node* _Node = *Module1.GetHeaderLeftLink(ptr);
		NativeStd.ContactSnapshotTreeNodes._Node* _Ptr = *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 24);
		// Worked case for root d with children b and f, searching for e: d is not ordered before
		// e, so d is remembered and the walk goes left. The nil left child of d ends the loop, and
		// the result is d.
		while (*Module1.NodeIsNilAddress(_Node) == 0)
		{
			if (Module1.IsWideStringMapKeyLess((NativeStd.ValueHolder*)((nint)ptr + 8), Module1.GetNodeKeyValue(_Node), _Keyval))
			{
				_Node = *Module1.RightLinkAddress(_Node);
				continue;
			}
			_Ptr = _Node;
			_Node = *Module1.NodeAsLink(_Node);
		}
		return _Ptr;
	}

	/// <summary>
	/// Rotation around _Wherenode that lifts its right child into its place and makes _Wherenode
	/// that child's left child. The in-order sequence of keys stays the same.
	/// </summary>
	internal static unsafe void RemoveNodeRight(NativeStd.TreeMap* ptr, NativeStd.ContactSnapshotTreeNodes._Node* _Wherenode)
	{
		NativeStd.ContactSnapshotTreeNodes._Node* _Pnode = *Module1.RightLinkAddress(_Wherenode);
		*Module1.RightLinkAddress(_Wherenode) = *Module1.NodeAsLink(_Pnode);
		// The moved subtree's parent link is updated only when the subtree is real, so nil nodes
		// are never written through.
		if (*Module1.NodeIsNilAddress(*Module1.NodeAsLink(_Pnode)) == 0)
		{
			*Module1.LeftLinkAddress(*Module1.NodeAsLink(_Pnode)) = _Wherenode;
		}
		*Module1.LeftLinkAddress(_Pnode) = *Module1.LeftLinkAddress(_Wherenode);
		// When _Wherenode is the root, the head's root link moves to the lifted node. Otherwise
		// the parent's left or right slot that pointed at _Wherenode is redirected.
		if (_Wherenode == *Module1.GetHeaderLeftLink(ptr))
		{
			*Module1.GetHeaderLeftLink(ptr) = _Pnode;
		}
		else if (_Wherenode == *Module1.NodeAsLink(*Module1.LeftLinkAddress(_Wherenode)))
		{
			*Module1.NodeAsLink(*Module1.LeftLinkAddress(_Wherenode)) = _Pnode;
		}
		else
		{
			*Module1.RightLinkAddress(*Module1.LeftLinkAddress(_Wherenode)) = _Pnode;
		}
		*Module1.NodeAsLink(_Pnode) = _Wherenode;
		*Module1.LeftLinkAddress(_Wherenode) = _Pnode;
	}

	/// <summary>
	/// Mirror rotation that lifts the left child into _Wherenode's place and makes _Wherenode its
	/// right child.
	/// </summary>
	internal static unsafe void RemoveNodeLeft(NativeStd.TreeMap* ptr, NativeStd.ContactSnapshotTreeNodes._Node* _Wherenode)
	{
		NativeStd.ContactSnapshotTreeNodes._Node* _Pnode = *Module1.NodeAsLink(_Wherenode);
		*Module1.NodeAsLink(_Wherenode) = *Module1.RightLinkAddress(_Pnode);
		if (*Module1.NodeIsNilAddress(*Module1.RightLinkAddress(_Pnode)) == 0)
		{
			*Module1.LeftLinkAddress(*Module1.RightLinkAddress(_Pnode)) = _Wherenode;
		}
		*Module1.LeftLinkAddress(_Pnode) = *Module1.LeftLinkAddress(_Wherenode);
		if (_Wherenode == *Module1.GetHeaderLeftLink(ptr))
		{
			*Module1.GetHeaderLeftLink(ptr) = _Pnode;
		}
		else if (_Wherenode == *Module1.RightLinkAddress(*Module1.LeftLinkAddress(_Wherenode)))
		{
			*Module1.RightLinkAddress(*Module1.LeftLinkAddress(_Wherenode)) = _Pnode;
		}
		else
		{
			*Module1.NodeAsLink(*Module1.LeftLinkAddress(_Wherenode)) = _Pnode;
		}
		*Module1.RightLinkAddress(_Pnode) = _Wherenode;
		*Module1.LeftLinkAddress(_Wherenode) = _Pnode;
	}

	[SpecialName]
	internal static unsafe NativeStd.ReassignOperator* AssignReassignOperator(NativeStd.ReassignOperator* ptr, NativeStd.ReassignOperator* _Right)
	{
		return ptr;
	}

	/// <summary>
	/// The allocator and count are not used; the node is released with delete, and the set version
	/// at DeallocateSetNode does the same.
	/// </summary>
	internal static unsafe void DeallocateMapNode(NativeStd.TreeMapNodeAllocator* allocator, NativeStd.ContactSnapshotTreeNodes._Node* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal static unsafe void DestroyMapNode(NativeStd.TreeMapNodeAllocator* allocator, NativeStd.ContactSnapshotTreeNodes._Node* _Ptr)
	{
		Module1.DestroyWideStringMapNodeValue(_Ptr);
	}

	internal static unsafe void DestroyMapNodeLink(NativeStd.TreeMapNodePointerAllocator* allocator, NativeStd.ContactSnapshotTreeNodes._Node** _Ptr)
	{
		Module1.DestroyWideStringMapNodeLink(_Ptr);
	}

	/// <summary>
	/// Forwards to DecrementMapConstIterator and returns the same iterator for chaining.
	/// </summary>
	internal static unsafe NativeStd.TreeMap.const_iterator* DecrementConstIterator2(NativeStd.TreeMap.const_iterator* ptr)
	{
		Module1.DecrementMapConstIterator(ptr);
		return ptr;
	}

	internal static unsafe NativeStd.TreeHeader.const_iterator* InitSetConstIterator(NativeStd.TreeHeader.const_iterator* ptr, NativeStd.IntSetTreeNodes._Node* _Pnode, NativeStd.TreeHeader* _Plist)
	{
		Module1.ResetTreeHeaderIteratorAux((NativeStd.TreeHeaderIteratorAux*)ptr);
		*(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 4) = _Pnode;
		if (_Plist == null)
		{
			Module1._invalid_parameter_noinfo();
		}
		Module1.AdoptContainer((NativeStd._Iterator_base_aux*)ptr, (NativeStd._Container_base_aux*)_Plist);
		return ptr;
	}

	internal static unsafe win.axr* ReadPointerValue(NativeStd.PointerHolder* ptr)
	{
		win.axr* result = *(win.axr**)ptr;
		return result;
	}

	internal static unsafe void DestroyAxzBase(NativeStd.axz* ptr)
	{
		Module1.yic((NativeStd.ayc*)ptr);
	}

	internal static unsafe NativeStd.TreeHeaderIteratorAux* ResetTreeHeaderIteratorAux(NativeStd.TreeHeaderIteratorAux* ptr)
	{
		Module1.ResetTreeHeaderIteratorAuxBase((NativeStd.TreeHeaderIteratorAuxBase*)ptr);
		return ptr;
	}

	internal static unsafe NativeStd.TreeHeaderIteratorAuxBase* ResetTreeHeaderIteratorAuxBase(NativeStd.TreeHeaderIteratorAuxBase* ptr)
	{
		Module1.InitIteratorBaseAux((NativeStd._Iterator_base_aux*)ptr);
		return ptr;
	}

	/// <summary>
	/// Despite the name, this frees every node of the set before resetting the head links and
	/// count. Calling it on a freshly built header with live nodes releases those nodes.
	/// </summary>
	internal static unsafe void InitSetHeader(NativeStd.TreeHeader* ptr)
	{
		Module1.EraseSetSubtree(ptr, *Module1.GetSetHeaderLeftLink(ptr));
		*Module1.GetSetHeaderLeftLink(ptr) = *(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24);
		*(int*)((nint)ptr + 28) = 0;
		*Module1.GetSetHeadLink(ptr) = *(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24);
		*Module1.GetSetHeaderRightLink(ptr) = *(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24);
	}

	/// <summary>
	/// The three words at offsets 12, 16 and 20 are the start, the end of the used range and the
	/// end of capacity. Capacity in chars, (capacity end - start) &gt;&gt; 1, is what the
	/// deallocation receives.
	/// </summary>
	internal static unsafe void ClearStringBuffer(NativeStd.WideCharVector* ptr)
	{
		if (*(int*)((nint)ptr + 12) != 0)
		{
			Module1.FreeStringBuffer(ptr, *(char**)((nint)ptr + 12), *(char**)((nint)ptr + 16));
			Module1.DeallocateWideCharArray((NativeStd.jh*)((nint)ptr + 8), *(char**)((nint)ptr + 12), (uint)(*(int*)((nint)ptr + 20) - *(int*)((nint)ptr + 12) >> 1));
		}
		*(int*)((nint)ptr + 12) = 0;
		*(int*)((nint)ptr + 16) = 0;
		*(int*)((nint)ptr + 20) = 0;
	}

	internal static unsafe uint GetMaximumSize(NativeStd.ReassignOperator* ptr)
	{
		return 13094412u;
	}

	/// <summary>
	/// Allocates raw storage for _Count nodes through AllocateArray; no node value is constructed
	/// here.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node* AllocateHeadNode(NativeStd.TreeMapNodeAllocator* ptr, uint _Count)
	{
		NativeStd.ContactSnapshotTreeNodes._Node* result = AllocateArray<NativeStd.ContactSnapshotTreeNodes._Node>(_Count, null);
		return result;
	}

	/// <summary>
	/// Moves a map iterator to the previous node in key order. From the head it goes to the head's
	/// right link, which is the last element; from a node with a left subtree it goes to that
	/// subtree's rightmost node.
	/// </summary>
	internal static unsafe void DecrementMapConstIterator(NativeStd.TreeMap.const_iterator* ptr)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		if (*Module1.NodeIsNilAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4)) != 0)
		{
			*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = *Module1.RightLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4));
			// If the head's right link is itself nil the map is empty, and stepping back from end
			// is reported as an invalid parameter.
			if (*Module1.NodeIsNilAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4)) != 0)
			{
				Module1._invalid_parameter_noinfo();
			}
			return;
		}
		if (*Module1.NodeIsNilAddress(*Module1.NodeAsLink(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4))) == 0)
		{
			*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = Module1.FindMapRightmost(*Module1.NodeAsLink(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4)));
			return;
		}
		NativeStd.ContactSnapshotTreeNodes._Node* _Ptr;
		// Climbs through the offset-4 parent link while the current node is its parent's left
		// child. The first parent reached from the right side is the predecessor.
		while (true)
		{
			_Ptr = *Module1.LeftLinkAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4));
			if (*Module1.NodeIsNilAddress(_Ptr) != 0 || *(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) != *Module1.NodeAsLink(_Ptr)) break;
			*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = _Ptr;
		}
		if (*Module1.NodeIsNilAddress(*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4)) != 0)
		{
			Module1._invalid_parameter_noinfo();
			return;
		}
		*(NativeStd.ContactSnapshotTreeNodes._Node**)((nint)ptr + 4) = _Ptr;
	}

	/// <summary>
	/// Int set equality with the same container checks as IteratorsEqual, then identity of the node
	/// words at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetIteratorsEqual(NativeStd.TreeHeader.const_iterator* ptr, NativeStd.TreeHeader.const_iterator* _Right)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)ptr) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)ptr, (NativeStd._Iterator_base_aux*)_Right))
		{
			Module1._invalid_parameter_noinfo();
		}
		int result;
		if (*(int*)((nint)ptr + 4) == *(int*)((nint)_Right + 4))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetIteratorsDiffer(NativeStd.TreeHeader.const_iterator* ptr, NativeStd.TreeHeader.const_iterator* _Right)
	{
		int result;
		if (!Module1.SetIteratorsEqual(ptr, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// The byte at offset 17 is the nil flag that every set walk here tests. The byte at offset 16
	/// sits just before it.
	/// </summary>
	internal static unsafe sbyte* GetSetNodeNilAt16(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		sbyte* ptr = (sbyte*)((nint)_Pnode + 16);
		return ptr;
	}

	internal static unsafe sbyte* GetSetNodeNilAt17(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		sbyte* ptr = (sbyte*)((nint)_Pnode + 17);
		return ptr;
	}

	/// <summary>
	/// Frees a set subtree with the same scheme as EraseSubtree: recursion on the right, a loop
	/// down the left, and the left child saved before the node is freed.
	/// </summary>
	internal static unsafe void EraseSetSubtree(NativeStd.TreeHeader* ptr, NativeStd.IntSetTreeNodes._Node* _Rootnode)
	{
		NativeStd.IntSetTreeNodes._Node* _Ptr;
		while (*Module1.GetSetNodeNilAt17(_Rootnode) == 0)
		{
			Module1.EraseSetSubtree(ptr, *Module1.GetSetRightLink2(_Rootnode));
			_Ptr = *Module1.NodeAsSetLink(_Rootnode);
			Module1.DestroySetNodeValue((NativeStd.NodeAllocator3*)((nint)ptr + 12), _Rootnode);
			Module1.DeallocateSetNode((NativeStd.NodeAllocator3*)((nint)ptr + 12), _Rootnode, 1u);
			_Rootnode = _Ptr;
		}
	}

	/// <summary>
	/// Set version of RemoveNodeRight. The right child is rotated up and _Wherenode becomes its
	/// left child, with the head's root link updated when _Wherenode was the root.
	/// </summary>
	internal static unsafe void RemoveSetNodeRight(NativeStd.TreeHeader* ptr, NativeStd.IntSetTreeNodes._Node* _Wherenode)
	{
		NativeStd.IntSetTreeNodes._Node* _Pnode = *Module1.GetSetRightLink2(_Wherenode);
		*Module1.GetSetRightLink2(_Wherenode) = *Module1.NodeAsSetLink(_Pnode);
		if (*Module1.GetSetNodeNilAt17(*Module1.NodeAsSetLink(_Pnode)) == 0)
		{
			*Module1.GetSetLeftLink2(*Module1.NodeAsSetLink(_Pnode)) = _Wherenode;
		}
		*Module1.GetSetLeftLink2(_Pnode) = *Module1.GetSetLeftLink2(_Wherenode);
		if (_Wherenode == *Module1.GetSetHeaderLeftLink(ptr))
		{
			*Module1.GetSetHeaderLeftLink(ptr) = _Pnode;
		}
		else if (_Wherenode == *Module1.NodeAsSetLink(*Module1.GetSetLeftLink2(_Wherenode)))
		{
			*Module1.NodeAsSetLink(*Module1.GetSetLeftLink2(_Wherenode)) = _Pnode;
		}
		else
		{
			*Module1.GetSetRightLink2(*Module1.GetSetLeftLink2(_Wherenode)) = _Pnode;
		}
		*Module1.NodeAsSetLink(_Pnode) = _Wherenode;
		*Module1.GetSetLeftLink2(_Wherenode) = _Pnode;
	}

	/// <summary>
	/// FindSetRightmost and FindSetLeftmost follow the right or left links until the next child
	/// carries the offset-17 nil flag. The starting node must be non-nil.
	/// </summary>
	internal static unsafe NativeStd.IntSetTreeNodes._Node* FindSetRightmost(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		while (*Module1.GetSetNodeNilAt17(*Module1.GetSetRightLink2(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetSetRightLink2(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node* FindSetLeftmost(NativeStd.IntSetTreeNodes._Node* _Pnode)
	{
		while (*Module1.GetSetNodeNilAt17(*Module1.NodeAsSetLink(_Pnode)) == 0)
		{
			_Pnode = *Module1.NodeAsSetLink(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node** GetSetHeaderRightLink(NativeStd.TreeHeader* ptr)
	{
		NativeStd.IntSetTreeNodes._Node** _Ptr = Module1.GetSetRightLink2(*(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24));
		return _Ptr;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node** GetSetHeaderLeftLink(NativeStd.TreeHeader* ptr)
	{
		NativeStd.IntSetTreeNodes._Node** _Ptr = Module1.GetSetLeftLink2(*(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 24));
		return _Ptr;
	}

	/// <summary>
	/// Set version of RemoveNodeLeft. The left child is rotated up and _Wherenode becomes its right
	/// child.
	/// </summary>
	internal static unsafe void RemoveSetNodeLeft(NativeStd.TreeHeader* ptr, NativeStd.IntSetTreeNodes._Node* _Wherenode)
	{
		NativeStd.IntSetTreeNodes._Node* _Pnode = *Module1.NodeAsSetLink(_Wherenode);
		*Module1.NodeAsSetLink(_Wherenode) = *Module1.GetSetRightLink2(_Pnode);
		if (*Module1.GetSetNodeNilAt17(*Module1.GetSetRightLink2(_Pnode)) == 0)
		{
			*Module1.GetSetLeftLink2(*Module1.GetSetRightLink2(_Pnode)) = _Wherenode;
		}
		*Module1.GetSetLeftLink2(_Pnode) = *Module1.GetSetLeftLink2(_Wherenode);
		if (_Wherenode == *Module1.GetSetHeaderLeftLink(ptr))
		{
			*Module1.GetSetHeaderLeftLink(ptr) = _Pnode;
		}
		else if (_Wherenode == *Module1.GetSetRightLink2(*Module1.GetSetLeftLink2(_Wherenode)))
		{
			*Module1.GetSetRightLink2(*Module1.GetSetLeftLink2(_Wherenode)) = _Pnode;
		}
		else
		{
			*Module1.NodeAsSetLink(*Module1.GetSetLeftLink2(_Wherenode)) = _Pnode;
		}
		*Module1.GetSetRightLink2(_Pnode) = _Wherenode;
		*Module1.GetSetLeftLink2(_Wherenode) = _Pnode;
	}

	internal static unsafe void DestroySetNodeValue(NativeStd.NodeAllocator3* allocator, NativeStd.IntSetTreeNodes._Node* _Ptr)
	{
		Module1.DestroyUintSetNodeValue(_Ptr);
	}

	/// <summary>
	/// All three pointers are zeroed first, so a request for zero capacity returns false and leaves
	/// an empty buffer with no allocation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveStringCapacity(NativeStd.WideCharVector* ptr, uint _Capacity)
	{
		*(int*)((nint)ptr + 12) = 0;
		*(int*)((nint)ptr + 16) = 0;
		*(int*)((nint)ptr + 20) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// Requests above GetStringCapacity go to ThrowLengthError instead of allocating.
			if (Module1.GetStringCapacity(ptr) < _Capacity)
			{
				Module1.ThrowLengthError();
			}
			else
			{
				*(char**)((nint)ptr + 12) = Module1.AllocateWideCharArray((NativeStd.jh*)((nint)ptr + 8), _Capacity);
				*(int*)((nint)ptr + 16) = *(int*)((nint)ptr + 12);
				*(int*)((nint)ptr + 20) = *(int*)((nint)ptr + 12) + (int)_Capacity * 2;
			}
			result = true;
		}
		return result;
	}

	internal static unsafe void FreeStringBuffer(NativeStd.WideCharVector* ptr, char* _First, char* _Last)
	{
		Module1.DestroyWideCharRange(_First, _Last, (NativeStd.jh*)((nint)ptr + 8));
	}

	/// <summary>
	/// Fills _Count chars at _Ptr with *_Val and returns the address just past them. For 4 chars
	/// that is _Ptr + 8 bytes.
	/// </summary>
	internal static unsafe char* AssignStringChars(NativeStd.WideCharVector* ptr, char* _Ptr, uint _Count, char* _Val)
	{
		Module1.UninitializedFillWideChars(_Ptr, _Count, _Val, (NativeStd.jh*)((nint)ptr + 8));
		char* end = (char*)((nint)_Ptr + (int)(_Count * 2u));
		return end;
	}

	/// <summary>
	/// Follows right links and returns the largest node of the subtree, which is what the
	/// predecessor step needs.
	/// </summary>
	internal static unsafe NativeStd.ContactSnapshotTreeNodes._Node* FindMapRightmost(NativeStd.ContactSnapshotTreeNodes._Node* _Pnode)
	{
		while (*Module1.NodeIsNilAddress(*Module1.RightLinkAddress(_Pnode)) == 0)
		{
			_Pnode = *Module1.RightLinkAddress(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Copies the link value at _Val into the slot _Ptr through CopyConstructWideStringMapNodeLink;
	/// the allocator is not used.
	/// </summary>
	internal static unsafe void AssignNodePointers(NativeStd.TreeMapNodePointerAllocator* allocator, NativeStd.ContactSnapshotTreeNodes._Node** _Ptr, NativeStd.ContactSnapshotTreeNodes._Node** _Val)
	{
		Module1.CopyConstructWideStringMapNodeLink(_Ptr, _Val);
	}

	internal static unsafe NativeStd.TreeHeader.const_iterator* IncrementSetConstIterator2(NativeStd.TreeHeader.const_iterator* ptr)
	{
		Module1.IncrementUintSetIterator(ptr);
		return ptr;
	}

	internal static unsafe NativeStd.IntSetTreeNodes._Node* GetSetConstIteratorNode(NativeStd.TreeHeader.const_iterator* ptr)
	{
		NativeStd.IntSetTreeNodes._Node* _Ptr = *(NativeStd.IntSetTreeNodes._Node**)((nint)ptr + 4);
		return _Ptr;
	}

	/// <summary>
	/// The capacity limit used by ReserveStringCapacity is whatever the wide-char allocator at
	/// offset 8 reports.
	/// </summary>
	internal static unsafe uint GetStringCapacity(NativeStd.WideCharVector* ptr)
	{
		return Module1.GetWideCharAllocatorMaxSize((NativeStd.jh*)((nint)ptr + 8));
	}
}
