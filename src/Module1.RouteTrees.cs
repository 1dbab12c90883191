/*
 * Walks, compares and tears down native containers laid out in raw memory: ordered node trees
 * keyed by route id, route-tree nodes, a tree reached through NodeLeft/NodeRight/NodeParent, and
 * three-pointer vectors of track-line blocks, segments, name strings and positions. Iterators are
 * built in three steps: reset the base, store a node pointer four bytes in, then adopt the owning
 * container. Their comparisons and increments report misuse through _invalid_parameter_noinfo.
 * Route ordering comes from IsRouteLessThan, which compares the name string inside each route id,
 * and equality is derived from two less-than calls. Teardown is layered: each element's members
 * are released with the delete flag clear, then the vector's storage is freed once and its three
 * pointers zeroed.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Two track ids count as equal when neither orders before the other under TrackIdLessThan.
	/// Equality therefore follows that ordering and takes two comparisons.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreTrackIdsEqual(Database.TrackId_t* lhs, Database.TrackId_t* rhs)
	{
		int state;
		if (!TrackIdLessThan(lhs, rhs) && !TrackIdLessThan(rhs, lhs))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	/// <summary>
	/// Plain negation of AreTrackIdsEqual, so it shares that ordering-based idea of equality.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreTrackIdsNotEqual(Database.TrackId_t* lhs, Database.TrackId_t* rhs)
	{
		int state;
		if (!Module1.AreTrackIdsEqual(lhs, rhs))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	/// <summary>
	/// Gives the iterator a fresh base through InitIteratorBaseAux and returns the same pointer so
	/// the reset chain below can be nested.
	/// </summary>
	internal unsafe static NativeStd.IteratorBaseA* ResetIteratorBaseA(NativeStd.IteratorBaseA* iterator)
	{
		Module1.InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal unsafe static NativeStd.IteratorBaseB* ResetIteratorBaseB(NativeStd.IteratorBaseB* iterator)
	{
		Module1.ResetIteratorBaseA((NativeStd.IteratorBaseA*)iterator);
		return iterator;
	}

	/// <summary>
	/// After the shared base reset, clears the int at offset 4, the slot that the other iterators
	/// here use for their node pointer.
	/// </summary>
	internal unsafe static NativeStd.ItemContainer.ItemIteratorBase* ResetItemIteratorBase(NativeStd.ItemContainer.ItemIteratorBase* iterator)
	{
		Module1.ResetIteratorBaseB((NativeStd.IteratorBaseB*)iterator);
		*(int*)((ulong)iterator + 4UL) = 0;
		return iterator;
	}

	internal unsafe static NativeStd.ItemContainer.ItemIterator* ResetItemIterator(NativeStd.ItemContainer.ItemIterator* iterator)
	{
		Module1.ResetItemIteratorBase((NativeStd.ItemContainer.ItemIteratorBase*)iterator);
		return iterator;
	}

	internal unsafe static NativeStd.IteratorBaseC* ResetIteratorBaseC(NativeStd.IteratorBaseC* iterator)
	{
		Module1.InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal unsafe static NativeStd.IteratorBaseD* ResetIteratorBaseD(NativeStd.IteratorBaseD* iterator)
	{
		Module1.ResetIteratorBaseC((NativeStd.IteratorBaseC*)iterator);
		return iterator;
	}

	/// <summary>
	/// Builds a track-map iterator in place: base reset, node pointer stored at offset 4, container
	/// adopted. The node is written before the null check. A null container only triggers
	/// _invalid_parameter_noinfo, and AdoptContainer is still reached if that handler returns.
	/// </summary>
	internal unsafe static NativeStd.KeyContainer.IteratorBase* InitTrackMapIteratorBase(NativeStd.KeyContainer.IteratorBase* iterator, NativeStd.KeyContainerNodes._Node* _Pnode, NativeStd.KeyContainer* _Plist)
	{
		Module1.ResetIteratorBaseD((NativeStd.IteratorBaseD*)iterator);
		*(NativeStd.KeyContainerNodes._Node**)((ulong)iterator + 4UL) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		Module1.AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
		return iterator;
	}

	internal unsafe static NativeStd.KeyContainer.RouteIteratorHandle* InitTrackMapIterator(NativeStd.KeyContainer.RouteIteratorHandle* iterator, NativeStd.KeyContainerNodes._Node* _Pnode, NativeStd.KeyContainer* _Plist)
	{
		Module1.InitTrackMapIteratorBase((NativeStd.KeyContainer.IteratorBase*)iterator, _Pnode, _Plist);
		return iterator;
	}

	/// <summary>
	/// The starting node for the track map is the pointer kept 20 bytes into the container.
	/// </summary>
	internal unsafe static NativeStd.KeyContainer.RouteIteratorHandle* GetTrackMapBegin(NativeStd.KeyContainer* container, NativeStd.KeyContainer.RouteIteratorHandle* iterator)
	{
		Module1.InitTrackMapIterator(iterator, *(NativeStd.KeyContainerNodes._Node**)((ulong)container + 20UL), container);
		NativeStd.KeyContainer.RouteIteratorHandle* result = iterator;
		return result;
	}

	/// <summary>
	/// Treats the matrix pointer as the route list itself and returns that list's begin iterator.
	/// </summary>
	internal unsafe static NativeStd.RouteList.const_iterator* GetRouteListBeginFromMatrix(Materials.MatrixBase2* matrix, NativeStd.RouteList.const_iterator* iterator)
	{
		Module1.GetRouteListBegin((NativeStd.RouteList*)matrix, iterator);
		NativeStd.RouteList.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// The route list lives 152 bytes into the database record. EraseRouteFromDatabase uses the
	/// same offset, so the two must change together.
	/// </summary>
	internal unsafe static NativeStd.RouteList.const_iterator* GetRouteListBeginFromDatabase(Database.Database_t* database, NativeStd.RouteList.const_iterator* iterator)
	{
		Module1.GetRouteListBeginFromMatrix((Materials.MatrixBase2*)((ulong)database + 152UL), iterator);
		NativeStd.RouteList.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Negation of AreRouteIteratorsEqual, including its container checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreRouteIteratorsNotEqual(NativeStd.RouteList.const_iterator* iterator, NativeStd.RouteList.const_iterator* _Right)
	{
		int state;
		if (!Module1.AreRouteIteratorsEqual(iterator, _Right))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	/// <summary>
	/// Returns the address of the link stored 4 bytes into a route-list node. For the head node
	/// this is where FindLowerBoundNode starts its descent.
	/// </summary>
	internal unsafe static NativeStd.RouteListNodes._Node** GetNodeForwardLink(NativeStd.RouteListNodes._Node* _Pnode)
	{
		NativeStd.RouteListNodes._Node** result = (NativeStd.RouteListNodes._Node**)((ulong)_Pnode + 4UL);
		return result;
	}

	/// <summary>
	/// The head node pointer sits 24 bytes into the list; this reads it and returns the address of
	/// its offset-4 link.
	/// </summary>
	internal unsafe static NativeStd.RouteListNodes._Node** GetRouteListHeadLink(NativeStd.RouteList* list)
	{
		NativeStd.RouteListNodes._Node** result = Module1.GetNodeForwardLink(*(NativeStd.RouteListNodes._Node**)((ulong)list + 24UL));
		return result;
	}

	/// <summary>
	/// Byte 249 of a route-list node is the nil marker; a nonzero value stops every descent in
	/// FindLowerBoundNode.
	/// </summary>
	internal unsafe static sbyte* GetNodeIsNil(NativeStd.RouteListNodes._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((ulong)_Pnode + 249UL);
		return result;
	}

	/// <summary>
	/// The link 8 bytes in; FindLowerBoundNode follows it when the node's key is smaller than the
	/// target.
	/// </summary>
	internal unsafe static NativeStd.RouteListNodes._Node** GetNodeRightLink8(NativeStd.RouteListNodes._Node* _Pnode)
	{
		NativeStd.RouteListNodes._Node** result = (NativeStd.RouteListNodes._Node**)((ulong)_Pnode + 8UL);
		return result;
	}

	/// <summary>
	/// The link at offset 0; FindLowerBoundNode follows it after recording a candidate bound.
	/// </summary>
	internal unsafe static NativeStd.RouteListNodes._Node** GetNodeLeftLink8(NativeStd.RouteListNodes._Node* _Pnode)
	{
		NativeStd.RouteListNodes._Node** result = (NativeStd.RouteListNodes._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// Returns the first node whose key is not less than _Keyval, or the head node from offset 24
	/// when every key is smaller. A smaller key sends the walk through the offset-8 link. Otherwise
	/// the node becomes the best bound so far and the walk takes the offset-0 link. Example with
	/// keys 3, 5 and 8: a target of 5 ends with bound 5, a target of 4 also gives 5, and a target
	/// of 9 leaves the head.
	/// </summary>
	internal unsafe static NativeStd.RouteListNodes._Node* FindLowerBoundNode(NativeStd.RouteList* list, Database.RouteId_t* _Keyval)
	{
		NativeStd.RouteListNodes._Node* node = *Module1.GetRouteListHeadLink(list);
		NativeStd.RouteListNodes._Node* bound = *(NativeStd.RouteListNodes._Node**)((ulong)list + 24UL);
		// If the first node reached is already nil, the loop never runs and the head is returned
		// unchanged.
		while (*Module1.GetNodeIsNil(node) == 0)
		{
			if (Module1.IsRouteIdLess((NativeStd.RouteComparer*)((ulong)list + 8UL), Module1.GetNodeRouteKey(node), _Keyval))
			{
				node = *Module1.GetNodeRightLink8(node);
			}
			else
			{
				bound = node;
				node = *Module1.GetNodeLeftLink8(node);
			}
		}
		NativeStd.RouteListNodes._Node* result = bound;
		return result;
	}

	/// <summary>
	/// Wraps the lower-bound node in a const iterator tied to this list through InitRouteIterator.
	/// </summary>
	internal unsafe static NativeStd.RouteList.const_iterator* FindLowerBoundIterator(NativeStd.RouteList* list, NativeStd.RouteList.const_iterator* iterator, Database.RouteId_t* _Keyval)
	{
		Module1.InitRouteIterator(iterator, Module1.FindLowerBoundNode(list, _Keyval), list);
		NativeStd.RouteList.const_iterator* result = iterator;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreRouteIteratorsEqual(NativeStd.RouteList.const_iterator* iterator, NativeStd.RouteList.const_iterator* _Right)
	{
		// The first iterator must be attached to a container, and both must share their first
		// field as checked by AreIteratorBasesEqual. Otherwise _invalid_parameter_noinfo is
		// raised, and the comparison still runs if that handler returns.
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int state;
		// Equality is then decided only by the int at offset 4, where InitRouteIterator stores the
		// node pointer.
		if (*(int*)((ulong)iterator + 4UL) == *(int*)((ulong)_Right + 4UL))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRouteIdLess(NativeStd.RouteComparer* comparer, Database.RouteId_t* _Left, Database.RouteId_t* _Right)
	{
		// The comparer argument is never read; the ordering comes entirely from IsRouteLessThan.
		bool result = Module1.IsRouteLessThan(_Left, _Right);
		return result;
	}

	internal unsafe static Database.RouteId_t* GetRouteKeyFromValue(NativeStd.RouteValue* _Val)
	{
		// The key sits at the very start of the stored value, so the cast is the whole lookup.
		Database.RouteId_t* result = (Database.RouteId_t*)_Val;
		return result;
	}

	internal unsafe static NativeStd.RouteValue* GetNodeValuePointer2(NativeStd.RouteListNodes._Node* _Pnode)
	{
		// A route-list node keeps its value 16 bytes in, after its link fields.
		NativeStd.RouteValue* result = (NativeStd.RouteValue*)((ulong)_Pnode + 16UL);
		return result;
	}

	internal unsafe static Database.RouteId_t* GetNodeRouteKey(NativeStd.RouteListNodes._Node* _Pnode)
	{
		// Combining the two helpers, a node's key is found at node + 16.
		Database.RouteId_t* result = Module1.GetRouteKeyFromValue(Module1.GetNodeValuePointer2(_Pnode));
		return result;
	}

	internal unsafe static NativeStd.RouteListNodes._Node* GetIteratorNode10(NativeStd.RouteList.const_iterator* iterator)
	{
		// Reads the node pointer that InitRouteIterator stored at offset 4.
		NativeStd.RouteListNodes._Node* result = *(NativeStd.RouteListNodes._Node**)((ulong)iterator + 4UL);
		return result;
	}

	/// <summary>
	/// Same base reset as the other iterator kinds, used as the first step of InitRouteIterator.
	/// </summary>
	internal unsafe static NativeStd.IteratorBaseE* ResetRouteIteratorBase(NativeStd.IteratorBaseE* iterator)
	{
		Module1.InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal unsafe static NativeStd.IteratorBaseF* ResetRouteIteratorDerived(NativeStd.IteratorBaseF* iterator)
	{
		Module1.ResetRouteIteratorBase((NativeStd.IteratorBaseE*)iterator);
		return iterator;
	}

	/// <summary>
	/// Same construction pattern as the track-map iterator: reset, node stored at offset 4, null
	/// list reported, then container adopted.
	/// </summary>
	internal unsafe static NativeStd.RouteList.const_iterator* InitRouteIterator(NativeStd.RouteList.const_iterator* iterator, NativeStd.RouteListNodes._Node* _Pnode, NativeStd.RouteList* _Plist)
	{
		Module1.ResetRouteIteratorDerived((NativeStd.IteratorBaseF*)iterator);
		*(NativeStd.RouteListNodes._Node**)((ulong)iterator + 4UL) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		Module1.AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
		return iterator;
	}

	internal unsafe static NativeStd.RouteList.const_iterator* GetRouteListBegin(NativeStd.RouteList* list, NativeStd.RouteList.const_iterator* iterator)
	{
		// Begin is built from the head node pointer at offset 24 itself. That is the same node
		// FindLowerBoundNode returns when no key qualifies.
		Module1.InitRouteIterator(iterator, *(NativeStd.RouteListNodes._Node**)((ulong)list + 24UL), list);
		NativeStd.RouteList.const_iterator* result = iterator;
		return result;
	}

	internal unsafe static NativeStd.RouteList.const_iterator* EraseRouteFromMatrix(Materials.MatrixBase2* matrix, NativeStd.RouteList.const_iterator* iterator, Database.RouteId_t* aKey)
	{
		// Treats the matrix as the route list, forwards the key and iterator buffer to
		// EraseRouteFromList, and returns that buffer.
		Module1.EraseRouteFromList((NativeStd.RouteList*)matrix, iterator, aKey);
		NativeStd.RouteList.const_iterator* result = iterator;
		return result;
	}

	internal unsafe static NativeStd.RouteList.const_iterator* EraseRouteFromDatabase(Database.Database_t* database, NativeStd.RouteList.const_iterator* iterator, Database.RouteId_t* key)
	{
		// Uses the same 152-byte database offset as GetRouteListBeginFromDatabase.
		Module1.EraseRouteFromMatrix((Materials.MatrixBase2*)((ulong)database + 152UL), iterator, key);
		NativeStd.RouteList.const_iterator* result = iterator;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareNameStrings(Database.Name_t* name, Database.Name_t* rhs)
	{
		// Orders two names by the native strings 28 bytes into each, through IsFqLess.
		bool result = Module1.IsFqLess((NativeStd.NativeString*)((ulong)name + 28UL), (NativeStd.NativeString*)((ulong)rhs + 28UL));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNameLessThan(Database.Name_t* lhs, Database.Name_t* rhs)
	{
		bool result = Module1.CompareNameStrings(lhs, rhs);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRouteLessThan(Database.RouteId_t* route, Database.RouteId_t* rhs)
	{
		// A route id is ordered only by the name embedded 4 bytes in. Two ids with equal names
		// therefore compare equivalent whatever else they hold.
		bool result = Module1.IsNameLessThan((Database.Name_t*)((ulong)route + 4UL), (Database.Name_t*)((ulong)rhs + 4UL));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreRoutesEquivalent(Database.RouteId_t* route, Database.RouteId_t* rhs)
	{
		int state;
		// Equivalent means neither route orders before the other. That takes two IsRouteLessThan
		// calls, each comparing strings.
		if (!Module1.IsRouteLessThan(route, rhs) && !Module1.IsRouteLessThan(rhs, route))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreRoutesNotEqual(Database.RouteId_t* route, Database.RouteId_t* rhs)
	{
		int state;
		// Negation of AreRoutesEquivalent.
		if (!Module1.AreRoutesEquivalent(route, rhs))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	internal unsafe static Database.Name_t* GetWaypointName(Database.WaypointId_t* waypoint)
	{
		// A waypoint's name starts 4 bytes in, the same offset at which a route id keeps its name.
		Database.Name_t* result = (Database.Name_t*)((ulong)waypoint + 4UL);
		return result;
	}

	internal unsafe static NativeStd.NativeString* GetNameString(Database.Name_t* name)
	{
		// Reinterprets the name pointer itself as a native string, with no offset added.
		NativeStd.NativeString* result = (NativeStd.NativeString*)name;
		return result;
	}

	internal unsafe static void ReleaseBlockAllocatorBase(NativeStd.BlockAllocatorBase* allocator)
	{
		// Releases only the container bookkeeping, through ReleaseContainerBase.
		Module1.ReleaseContainerBase((NativeStd._Container_base_aux*)allocator);
	}

	internal unsafe static void ReleaseBlockAllocatorDerived(NativeStd.BlockAllocatorDerived* allocator)
	{
		Module1.ReleaseContainerBase((NativeStd._Container_base_aux*)allocator);
	}

	internal unsafe static void ReleaseTrackLinePointBlock(Database.TrackLinePointBlock_t* block)
	{
		// Releasing a point block destroys only the polyline 20 bytes into it; the block's own
		// memory is left untouched.
		Module1.DestroyPolyline((geo.Polyline_t*)((ulong)block + 20UL));
	}

	/// <summary>
	/// Members are always released. The block memory is freed only when bit 0 of flags is set:
	/// flags 1 frees it, while flags 0 leaves it for the vector to free in one piece. The same
	/// pointer is returned either way.
	/// </summary>
	internal unsafe static void* DeleteTrackLinePointBlock(Database.TrackLinePointBlock_t* block, uint flags)
	{
		Module1.ReleaseTrackLinePointBlock(block);
		if ((flags & 1U) != 0U)
		{
			delete((void*)block);
		}
		void* result = (void*)block;
		return result;
	}

	internal unsafe static void FreeTrackLinePointBlock(Database.TrackLinePointBlock_t* _Ptr)
	{
		// Passes flags 0, so vector elements are destroyed without freeing each one separately.
		Module1.DeleteTrackLinePointBlock(_Ptr, 0U);
	}

	internal unsafe static void DestroyTrackLinePointBlock(NativeStd.BlockAllocator3* allocator, Database.TrackLinePointBlock_t* _Ptr)
	{
		// The allocator argument is not used.
		Module1.FreeTrackLinePointBlock(_Ptr);
	}

	/// <summary>
	/// Destroys each block in [_First, _Last), stepping 48 bytes at a time; equal pointers do
	/// nothing. The loop tests only for inequality, so _Last must lie a whole number of 48-byte
	/// steps from _First.
	/// </summary>
	internal unsafe static void DestroyTrackLinePointRange(Database.TrackLinePointBlock_t* _First, Database.TrackLinePointBlock_t* _Last, NativeStd.BlockAllocator3* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while ((ulong)_First != (ulong)_Last)
		{
			Module1.DestroyTrackLinePointBlock(_Al, _First);
			_First = (Database.TrackLinePointBlock_t*)((ulong)_First + 48UL);
		}
	}

	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag SelectNonscalarTagForPoints(Database.TrackLinePointBlock_t** first, Database.TrackLinePointBlock_t** last)
	{
		// Returns a default tag; both arguments are ignored.
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static void DestroyTrackLinePointBlocks(NativeStd.BlockVector* vector, Database.TrackLinePointBlock_t* _First, Database.TrackLinePointBlock_t* _Last)
	{
		// Hands over the allocator slot 8 bytes into the vector; the tag is a default value that
		// the range loop ignores.
		Module1.DestroyTrackLinePointRange(_First, _Last, (NativeStd.BlockAllocator3*)((ulong)vector + 8UL), default(NativeStd._Nonscalar_ptr_iterator_tag));
	}

	internal unsafe static void DeallocateTrackLinePointBlocks(NativeStd.BlockAllocator3* allocator, Database.TrackLinePointBlock_t* _Ptr, uint __unnamed001)
	{
		// Frees the whole array with one delete; the element count argument is ignored.
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Layout used here: first element at offset 12, end of used elements at 16, end of storage at
	/// 20. When first is nonzero, the used blocks are destroyed and the storage freed, with the
	/// count being the capacity: first 1000 and storage end 1144 give (1144 - 1000) / 48 = 3. All
	/// three fields are zeroed afterward, so a second clear skips the destroy step.
	/// </summary>
	internal unsafe static void ClearTrackLinePointBlocks(NativeStd.BlockVector* vector)
	{
		if (*(int*)((ulong)vector + 12UL) != 0)
		{
			Module1.DestroyTrackLinePointBlocks(vector, *(Database.TrackLinePointBlock_t**)((ulong)vector + 12UL), *(Database.TrackLinePointBlock_t**)((ulong)vector + 16UL));
			// Destroying has to come first because it reads the blocks that this delete releases.
			Module1.DeallocateTrackLinePointBlocks((NativeStd.BlockAllocator3*)((ulong)vector + 8UL), *(Database.TrackLinePointBlock_t**)((ulong)vector + 12UL), (uint)((*(int*)((ulong)vector + 20UL) - *(int*)((ulong)vector + 12UL)) / 48L));
		}
		*(int*)((ulong)vector + 12UL) = 0;
		*(int*)((ulong)vector + 16UL) = 0;
		*(int*)((ulong)vector + 20UL) = 0;
	}

	internal unsafe static void ReleaseTrackLineSegment(Database.TrackLineSegment_t* segment)
	{
		// A segment begins with its own block vector, so releasing a segment clears its point
		// blocks, and each of those destroys its polyline.
		Module1.ClearTrackLinePointBlocks((NativeStd.BlockVector*)segment);
	}

	/// <summary>
	/// Same flag convention as DeleteTrackLinePointBlock: members always released, memory freed
	/// only when bit 0 is set.
	/// </summary>
	internal unsafe static void* DeleteTrackLineSegment(Database.TrackLineSegment_t* segment, uint flags)
	{
		Module1.ReleaseTrackLineSegment(segment);
		if ((flags & 1U) != 0U)
		{
			delete((void*)segment);
		}
		void* result = (void*)segment;
		return result;
	}

	internal unsafe static void FreeTrackLineSegment(Database.TrackLineSegment_t* _Ptr)
	{
		// Flags 0 keeps the segment's memory for the single array delete in
		// ClearTrackLineSegments.
		Module1.DeleteTrackLineSegment(_Ptr, 0U);
	}

	internal unsafe static void DestroyTrackLineSegment(NativeStd.SegmentAllocator* allocator, Database.TrackLineSegment_t* _Ptr)
	{
		Module1.FreeTrackLineSegment(_Ptr);
	}

	/// <summary>
	/// Walks [_First, _Last) in 24-byte steps, so each segment's inner block vector is cleared in
	/// turn.
	/// </summary>
	internal unsafe static void DestroyTrackLineSegmentRange(Database.TrackLineSegment_t* _First, Database.TrackLineSegment_t* _Last, NativeStd.SegmentAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while ((ulong)_First != (ulong)_Last)
		{
			Module1.DestroyTrackLineSegment(_Al, _First);
			_First = (Database.TrackLineSegment_t*)((ulong)_First + 24UL);
		}
	}

	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag SelectNonscalarTagForSegments(Database.TrackLineSegment_t** first, Database.TrackLineSegment_t** last)
	{
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static void DestroyTrackLineSegments(NativeStd.SegmentVector* vector, Database.TrackLineSegment_t* _First, Database.TrackLineSegment_t* _Last)
	{
		Module1.DestroyTrackLineSegmentRange(_First, _Last, (NativeStd.SegmentAllocator*)((ulong)vector + 8UL), default(NativeStd._Nonscalar_ptr_iterator_tag));
	}

	internal unsafe static void DeallocateTrackLineSegments(NativeStd.SegmentAllocator* allocator, Database.TrackLineSegment_t* _Ptr, uint __unnamed001)
	{
		// One delete for the whole segment array; the count is ignored.
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same three-field layout as the block vector, with 24-byte elements. A storage span of 240
	/// bytes yields a count of 10.
	/// </summary>
	internal unsafe static void ClearTrackLineSegments(NativeStd.SegmentVector* vector)
	{
		if (*(int*)((ulong)vector + 12UL) != 0)
		{
			// Every segment's inner ClearTrackLinePointBlocks runs here, before the segment array
			// itself is freed on the next line.
			Module1.DestroyTrackLineSegments(vector, *(Database.TrackLineSegment_t**)((ulong)vector + 12UL), *(Database.TrackLineSegment_t**)((ulong)vector + 16UL));
			Module1.DeallocateTrackLineSegments((NativeStd.SegmentAllocator*)((ulong)vector + 8UL), *(Database.TrackLineSegment_t**)((ulong)vector + 12UL), (uint)((*(int*)((ulong)vector + 20UL) - *(int*)((ulong)vector + 12UL)) / 24L));
		}
		*(int*)((ulong)vector + 12UL) = 0;
		*(int*)((ulong)vector + 16UL) = 0;
		*(int*)((ulong)vector + 20UL) = 0;
	}

	internal unsafe static void ReleaseNameVectorBase(NativeStd.NameVectorCore* vector)
	{
		// Drops only container bookkeeping through ReleaseContainerBase.
		Module1.ReleaseContainerBase((NativeStd._Container_base_aux*)vector);
	}

	internal unsafe static void ReleaseNameString(NativeStd.NativeString* _Ptr)
	{
		// Calls DestroyStringBuffer with 0 as its second argument, just as the other element
		// destroyers here pass flags 0.
		Module1.DestroyStringBuffer(_Ptr, 0U);
	}

	internal unsafe static void DestroyNameString(NativeStd.NameAllocator* allocator, NativeStd.NativeString* _Ptr)
	{
		Module1.ReleaseNameString(_Ptr);
	}

	/// <summary>
	/// Walks the strings in 28-byte steps; equal pointers destroy nothing.
	/// </summary>
	internal unsafe static void DestroyNameStringRange(NativeStd.NativeString* _First, NativeStd.NativeString* _Last, NativeStd.NameAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while ((ulong)_First != (ulong)_Last)
		{
			Module1.DestroyNameString(_Al, _First);
			_First = (NativeStd.NativeString*)((ulong)_First + 28UL);
		}
	}

	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag SelectNonscalarTagForNames(NativeStd.NativeString** first, NativeStd.NativeString** last)
	{
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static void DestroyNameStrings(NativeStd.EntryVector* vector, NativeStd.NativeString* _First, NativeStd.NativeString* _Last)
	{
		Module1.DestroyNameStringRange(_First, _Last, (NativeStd.NameAllocator*)((ulong)vector + 8UL), default(NativeStd._Nonscalar_ptr_iterator_tag));
	}

	internal unsafe static void DeallocateNameStrings(NativeStd.NameAllocator* allocator, NativeStd.NativeString* _Ptr, uint __unnamed001)
	{
		// One delete for the string array; the count is ignored.
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same layout again, with 28-byte elements. A storage span of 84 bytes gives a count of 3.
	/// </summary>
	internal unsafe static void ClearNameStrings(NativeStd.EntryVector* vector)
	{
		if (*(int*)((ulong)vector + 12UL) != 0)
		{
			Module1.DestroyNameStrings(vector, *(NativeStd.NativeString**)((ulong)vector + 12UL), *(NativeStd.NativeString**)((ulong)vector + 16UL));
			Module1.DeallocateNameStrings((NativeStd.NameAllocator*)((ulong)vector + 8UL), *(NativeStd.NativeString**)((ulong)vector + 12UL), (uint)((*(int*)((ulong)vector + 20UL) - *(int*)((ulong)vector + 12UL)) / 28L));
		}
		*(int*)((ulong)vector + 12UL) = 0;
		*(int*)((ulong)vector + 16UL) = 0;
		*(int*)((ulong)vector + 20UL) = 0;
	}

	/// <summary>
	/// Each release in this chain casts down one level and ends in ReleaseContainerBase.
	/// </summary>
	internal unsafe static void ReleaseRouteTreeBase(NativeStd.RouteTreeBase* tree)
	{
		Module1.ReleaseContainerBase((NativeStd._Container_base_aux*)tree);
	}

	internal unsafe static void ReleaseRouteTreeDerived(NativeStd.RouteTreeNodeBase* tree)
	{
		Module1.ReleaseRouteTreeBase((NativeStd.RouteTreeBase*)tree);
	}

	internal unsafe static void ReleaseRouteTreeNode(NativeStd.RouteTreeNodeDerived* tree)
	{
		Module1.ReleaseRouteTreeDerived((NativeStd.RouteTreeNodeBase*)tree);
	}

	internal unsafe static void ReleaseRouteTreeRoot(NativeStd.RouteTreeRoot* tree)
	{
		Module1.ReleaseRouteTreeNode((NativeStd.RouteTreeNodeDerived*)tree);
	}

	/// <summary>
	/// Frees every node reachable from _Rootnode. The subtree under each node's offset-8 link is
	/// handled by recursion, while the offset-0 side is handled by this loop, so recursion depth
	/// grows only along offset-8 links.
	/// </summary>
	internal unsafe static void EraseRouteTreeSubtree(NativeStd.RouteTree* tree, NativeStd.RouteTreeNodeBase._Node* _Rootnode)
	{
		NativeStd.RouteTreeNodeBase._Node* node = _Rootnode;
		// Byte 41 of a tree node is the nil marker, and the walk stops there.
		while (*Module1.GetNodeIsNilFlag6(node) == 0)
		{
			Module1.EraseRouteTreeSubtree(tree, *Module1.GetNodeParentLink5(node));
			// The next node is read before _Rootnode is freed, because that link lives inside the
			// memory about to be released.
			node = *Module1.GetNodeLeftTreeLink(node);
			// The payload is released first (DestroyTreeNode, flag 0), then DeallocateTreeNode
			// frees the memory; reversing the order would read freed memory.
			Module1.DestroyTreeNode((NativeStd.TreeNodeAllocator3*)((ulong)tree + 12UL), _Rootnode);
			Module1.DeallocateTreeNode((NativeStd.TreeNodeAllocator3*)((ulong)tree + 12UL), _Rootnode, 1U);
			_Rootnode = node;
		}
	}

	/// <summary>
	/// Erases everything under the root link, then restores the empty shape. The head node from
	/// offset 24 becomes the root and both other head links, and the int at offset 28 is reset to
	/// zero.
	/// </summary>
	internal unsafe static void ClearRouteTree(NativeStd.RouteTree* tree)
	{
		Module1.EraseRouteTreeSubtree(tree, *Module1.GetTreeRootLink(tree));
		*Module1.GetTreeRootLink(tree) = *(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL);
		*(int*)((ulong)tree + 28UL) = 0;
		*Module1.GetTreeRightLink(tree) = *(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL);
		*Module1.GetTreeHeadLink(tree) = *(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreTreeIteratorsEqual(NativeStd.RouteTree.const_iterator* iterator, NativeStd.RouteTree.const_iterator* _Right)
	{
		// The same container checks as AreRouteIteratorsEqual, reported through
		// _invalid_parameter_noinfo.
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int state;
		// Only the node pointer at offset 4 decides equality.
		if (*(int*)((ulong)iterator + 4UL) == *(int*)((ulong)_Right + 4UL))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreTreeIteratorsNotEqual(NativeStd.RouteTree.const_iterator* iterator, NativeStd.RouteTree.const_iterator* _Right)
	{
		int state;
		// Negation of AreTreeIteratorsEqual.
		if (!Module1.AreTreeIteratorsEqual(iterator, _Right))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	internal unsafe static NativeStd.RouteTreeNodeBase._Node* GetTreeIteratorNode2(NativeStd.RouteTree.const_iterator* iterator)
	{
		// Reads the node pointer stored at offset 4 by InitTreeConstIterator.
		NativeStd.RouteTreeNodeBase._Node* result = *(NativeStd.RouteTreeNodeBase._Node**)((ulong)iterator + 4UL);
		return result;
	}

	internal unsafe static NativeStd.RouteTreeNodeBase._Node** GetTreeHeadLink(NativeStd.RouteTree* tree)
	{
		// Returns the address of the head node's offset-8 link, reached through
		// GetNodeParentLink5.
		NativeStd.RouteTreeNodeBase._Node** result = Module1.GetNodeParentLink5(*(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL));
		return result;
	}

	/// <summary>
	/// Follows the offset-8 link (GetNodeParentLink5) until the next node is nil and returns the
	/// last non-nil node reached.
	/// </summary>
	internal unsafe static NativeStd.RouteTreeNodeBase._Node* FindTreeMinimumNode(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		while (*Module1.GetNodeIsNilFlag6(*Module1.GetNodeParentLink5(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetNodeParentLink5(_Pnode);
		}
		NativeStd.RouteTreeNodeBase._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Only relinks nodes and frees nothing. The child under _Wherenode's offset-8 link (rhs) takes
	/// _Wherenode's place. rhs's offset-0 subtree moves to _Wherenode's offset-8 link, and
	/// _Wherenode becomes rhs's offset-0 child. Parent pointers sit at offset 4
	/// (GetNodeRightTreeLink) and are patched for every moved node.
	/// </summary>
	internal unsafe static void EraseTreeNode(NativeStd.RouteTree* tree, NativeStd.RouteTreeNodeBase._Node* _Wherenode)
	{
		NativeStd.RouteTreeNodeBase._Node* rhs = *Module1.GetNodeParentLink5(_Wherenode);
		*Module1.GetNodeParentLink5(_Wherenode) = *Module1.GetNodeLeftTreeLink(rhs);
		// The moved subtree gets a new parent pointer only when it is a real node, so nil nodes
		// are never written to.
		if (*Module1.GetNodeIsNilFlag6(*Module1.GetNodeLeftTreeLink(rhs)) == 0)
		{
			*Module1.GetNodeRightTreeLink(*Module1.GetNodeLeftTreeLink(rhs)) = _Wherenode;
		}
		*Module1.GetNodeRightTreeLink(rhs) = *Module1.GetNodeRightTreeLink(_Wherenode);
		// If _Wherenode was the root, the tree's root link now points at rhs. Otherwise whichever
		// child link of the parent held _Wherenode is redirected to rhs.
		if ((ulong)_Wherenode != (ulong)(*Module1.GetTreeRootLink(tree)))
		{
			if ((ulong)_Wherenode != (ulong)(*Module1.GetNodeLeftTreeLink(*Module1.GetNodeRightTreeLink(_Wherenode))))
			{
				*Module1.GetNodeParentLink5(*Module1.GetNodeRightTreeLink(_Wherenode)) = rhs;
			}
			else
			{
				*Module1.GetNodeLeftTreeLink(*Module1.GetNodeRightTreeLink(_Wherenode)) = rhs;
			}
		}
		else
		{
			*Module1.GetTreeRootLink(tree) = rhs;
		}
		*Module1.GetNodeLeftTreeLink(rhs) = _Wherenode;
		*Module1.GetNodeRightTreeLink(_Wherenode) = rhs;
	}

	internal unsafe static NativeStd.RouteTreeNodeBase._Node** GetTreeRootLink(NativeStd.RouteTree* tree)
	{
		// The root is kept in the head node's offset-4 link.
		NativeStd.RouteTreeNodeBase._Node** result = Module1.GetNodeRightTreeLink(*(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL));
		return result;
	}

	/// <summary>
	/// Mirror of EraseTreeNode: the offset-0 child (rhs) is lifted into _Wherenode's place, and
	/// rhs's offset-8 subtree moves to _Wherenode's offset-0 link. _Wherenode becomes rhs's
	/// offset-8 child, and offset-4 parent links are patched to match.
	/// </summary>
	internal unsafe static void RotateTreeNodeRight(NativeStd.RouteTree* tree, NativeStd.RouteTreeNodeBase._Node* _Wherenode)
	{
		NativeStd.RouteTreeNodeBase._Node* rhs = *Module1.GetNodeLeftTreeLink(_Wherenode);
		*Module1.GetNodeLeftTreeLink(_Wherenode) = *Module1.GetNodeParentLink5(rhs);
		if (*Module1.GetNodeIsNilFlag6(*Module1.GetNodeParentLink5(rhs)) == 0)
		{
			*Module1.GetNodeRightTreeLink(*Module1.GetNodeParentLink5(rhs)) = _Wherenode;
		}
		*Module1.GetNodeRightTreeLink(rhs) = *Module1.GetNodeRightTreeLink(_Wherenode);
		// The root case updates the tree's root link; otherwise the parent's child link that held
		// _Wherenode is pointed at rhs.
		if ((ulong)_Wherenode != (ulong)(*Module1.GetTreeRootLink(tree)))
		{
			if ((ulong)_Wherenode != (ulong)(*Module1.GetNodeParentLink5(*Module1.GetNodeRightTreeLink(_Wherenode))))
			{
				*Module1.GetNodeLeftTreeLink(*Module1.GetNodeRightTreeLink(_Wherenode)) = rhs;
			}
			else
			{
				*Module1.GetNodeParentLink5(*Module1.GetNodeRightTreeLink(_Wherenode)) = rhs;
			}
		}
		else
		{
			*Module1.GetTreeRootLink(tree) = rhs;
		}
		*Module1.GetNodeParentLink5(rhs) = _Wherenode;
		*Module1.GetNodeRightTreeLink(_Wherenode) = rhs;
	}

	internal unsafe static sbyte* GetNodeColorFlag6(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		// Byte 40 of a tree node, one byte before the nil marker at 41.
		sbyte* result = (sbyte*)((ulong)_Pnode + 40UL);
		return result;
	}

	internal unsafe static void ReleaseKmlGroundOverlayId(Database.KmlGroundOverlayId_t* id)
	{
		// The overlay id is handed to ReleaseIlBuffer as an IL buffer.
		Module1.ReleaseIlBuffer((NativeStd.IlBuffer*)id);
	}

	internal unsafe static void ReleaseTreeNodeKmlId(NativeStd.RouteTreeNodeBase._Node* node)
	{
		// Tree nodes keep an overlay id 12 bytes in; it is the only member released before the
		// node is freed.
		Module1.ReleaseKmlGroundOverlayId((Database.KmlGroundOverlayId_t*)((ulong)node + 12UL));
	}

	/// <summary>
	/// Same flag convention as the other Delete helpers: payload always released, node memory freed
	/// only when bit 0 is set.
	/// </summary>
	internal unsafe static void* DeleteTreeNode(NativeStd.RouteTreeNodeBase._Node* node, uint flags)
	{
		Module1.ReleaseTreeNodeKmlId(node);
		if ((flags & 1U) != 0U)
		{
			delete((void*)node);
		}
		void* result = (void*)node;
		return result;
	}

	internal unsafe static void FreeTreeNode(NativeStd.RouteTreeNodeBase._Node* _Ptr)
	{
		// Flags 0 leaves the memory for DeallocateTreeNode, which EraseRouteTreeSubtree calls
		// right after.
		Module1.DeleteTreeNode(_Ptr, 0U);
	}

	internal unsafe static void DestroyTreeNode(NativeStd.TreeNodeAllocator3* allocator, NativeStd.RouteTreeNodeBase._Node* _Ptr)
	{
		Module1.FreeTreeNode(_Ptr);
	}

	/// <summary>
	/// Follows the offset-0 link until the next node is nil and returns the last real node.
	/// IncrementTreeIterator4 uses it to descend after stepping once through the offset-8 link.
	/// </summary>
	internal unsafe static NativeStd.RouteTreeNodeBase._Node* FindTreeMaximumNode(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		while (*Module1.GetNodeIsNilFlag6(*Module1.GetNodeLeftTreeLink(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetNodeLeftTreeLink(_Pnode);
		}
		NativeStd.RouteTreeNodeBase._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Every loop over these tree nodes stops when this byte is nonzero.
	/// </summary>
	internal unsafe static sbyte* GetNodeIsNilFlag6(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((ulong)_Pnode + 41UL);
		return result;
	}

	/// <summary>
	/// Moves to the next node in order. If the current node's offset-8 link is real, the successor
	/// is the deepest offset-0 descendant of that child, found with FindTreeMaximumNode. Otherwise
	/// the iterator climbs through the parent links.
	/// </summary>
	internal unsafe static void IncrementTreeIterator4(NativeStd.RouteTree.const_iterator* iterator)
	{
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		NativeStd.RouteTreeNodeBase._Node** current = (NativeStd.RouteTreeNodeBase._Node**)((ulong)iterator + 4UL);
		// Advancing from a nil node such as the head is reported through _invalid_parameter_noinfo
		// and leaves the iterator unchanged.
		if (*Module1.GetNodeIsNilFlag6(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*Module1.GetNodeIsNilFlag6(*Module1.GetNodeParentLink5(*current)) == 0)
		{
			*current = Module1.FindTreeMaximumNode(*Module1.GetNodeParentLink5(*current));
		}
		else
		{
			NativeStd.RouteTreeNodeBase._Node* parent;
			// Climb through the offset-4 parent links while the current node is its parent's
			// offset-8 child. The first parent reached from an offset-0 side, or a nil parent, is
			// the result. Example: a root R with only an offset-0 child A. From A the walk stops
			// at R straight away; from R the parent link leads to the nil head, so the iterator
			// ends on the head.
			while (true)
			{
				parent = *Module1.GetNodeRightTreeLink(*current);
				if (*Module1.GetNodeIsNilFlag6(parent) != 0 || *current != *Module1.GetNodeParentLink5(parent))
				{
					break;
				}
				*current = parent;
			}
			*current = parent;
		}
	}

	internal unsafe static NativeStd.RouteTree.const_iterator* AdvanceTreeIterator(NativeStd.RouteTree.const_iterator* iterator)
	{
		// Advances in place and returns the same iterator so the call can be chained.
		Module1.IncrementTreeIterator4(iterator);
		NativeStd.RouteTree.const_iterator* result = iterator;
		return result;
	}

	internal unsafe static NativeStd.RouteTree.iterator* GetTreeBeginIterator(NativeStd.RouteTree* tree, NativeStd.RouteTree.iterator* iterator)
	{
		// Begin is built from the head node pointer at offset 24 itself, not from one of its
		// links.
		Module1.InitTreeIterator(iterator, *(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL), tree);
		NativeStd.RouteTree.iterator* result = iterator;
		return result;
	}

	internal unsafe static NativeStd.IteratorBaseG* ResetTreeIteratorBase(NativeStd.IteratorBaseG* iterator)
	{
		Module1.InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal unsafe static NativeStd.IteratorBaseH* ResetTreeIteratorDerived(NativeStd.IteratorBaseH* iterator)
	{
		Module1.ResetTreeIteratorBase((NativeStd.IteratorBaseG*)iterator);
		return iterator;
	}

	/// <summary>
	/// Same construction pattern as the other iterators: the node is stored before the null check,
	/// and the container is then adopted.
	/// </summary>
	internal unsafe static NativeStd.RouteTree.const_iterator* InitTreeConstIterator(NativeStd.RouteTree.const_iterator* iterator, NativeStd.RouteTreeNodeBase._Node* _Pnode, NativeStd.RouteTree* _Plist)
	{
		Module1.ResetTreeIteratorDerived((NativeStd.IteratorBaseH*)iterator);
		*(NativeStd.RouteTreeNodeBase._Node**)((ulong)iterator + 4UL) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		Module1.AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
		return iterator;
	}

	internal unsafe static NativeStd.RouteTree.iterator* InitTreeIterator(NativeStd.RouteTree.iterator* iterator, NativeStd.RouteTreeNodeBase._Node* _Pnode, NativeStd.RouteTree* _Plist)
	{
		Module1.InitTreeConstIterator((NativeStd.RouteTree.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal unsafe static NativeStd.RouteTreeNodeBase._Node** GetTreeRightLink(NativeStd.RouteTree* tree)
	{
		// Returns the address of the head node's offset-0 link.
		NativeStd.RouteTreeNodeBase._Node** result = Module1.GetNodeLeftTreeLink(*(NativeStd.RouteTreeNodeBase._Node**)((ulong)tree + 24UL));
		return result;
	}

	internal unsafe static NativeStd.RouteTree.iterator* GetTreeEndIterator(NativeStd.RouteTree* tree, NativeStd.RouteTree.iterator* iterator)
	{
		// The end iterator takes the node in the head's offset-0 link.
		Module1.InitTreeIterator(iterator, *Module1.GetTreeRightLink(tree), tree);
		NativeStd.RouteTree.iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// The link at offset 0, followed by FindTreeMaximumNode.
	/// </summary>
	internal unsafe static NativeStd.RouteTreeNodeBase._Node** GetNodeLeftTreeLink(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		NativeStd.RouteTreeNodeBase._Node** result = (NativeStd.RouteTreeNodeBase._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// The link at offset 4, which the rotations and the increment use as the parent pointer.
	/// </summary>
	internal unsafe static NativeStd.RouteTreeNodeBase._Node** GetNodeRightTreeLink(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		NativeStd.RouteTreeNodeBase._Node** result = (NativeStd.RouteTreeNodeBase._Node**)((ulong)_Pnode + 4UL);
		return result;
	}

	/// <summary>
	/// Empty body: a link slot owns nothing, so there is nothing to release.
	/// </summary>
	internal unsafe static void NoOpReleaseLink(NativeStd.RouteTreeNodeBase._Node** _Ptr)
	{
	}

	internal unsafe static void NoOpReleaseLinkAllocator(NativeStd.TreeLinkAllocator* allocator, NativeStd.RouteTreeNodeBase._Node** _Ptr)
	{
		Module1.NoOpReleaseLink(_Ptr);
	}

	/// <summary>
	/// The link at offset 8, the first step of IncrementTreeIterator4 when it is not nil.
	/// </summary>
	internal unsafe static NativeStd.RouteTreeNodeBase._Node** GetNodeParentLink5(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		NativeStd.RouteTreeNodeBase._Node** result = (NativeStd.RouteTreeNodeBase._Node**)((ulong)_Pnode + 8UL);
		return result;
	}

	internal unsafe static void DeallocateTreeNode(NativeStd.TreeNodeAllocator3* allocator, NativeStd.RouteTreeNodeBase._Node* _Ptr, uint __unnamed001)
	{
		// One delete per node; the count argument is ignored.
		delete((void*)_Ptr);
	}

	internal unsafe static void ClearTreeBase(NativeStd.GovlList* list)
	{
		// Reinterprets the list as a route tree and hands it to DestroyRouteTree.
		Module1.DestroyRouteTree((NativeStd.RouteTree*)list);
	}

	internal unsafe static void ReleaseTrackpointHolder(Globals.GlobalEntry* entry)
	{
		// The global entry pointer is used directly as a trackpoint.
		Module1.ReleaseTrackpoint((Database.Trackpoint_t*)entry);
	}

	internal unsafe static void ClearTreeDerived(NativeStd.TreeDerived* tree)
	{
		Module1.ReleaseContainerBase((NativeStd._Container_base_aux*)tree);
	}

	/// <summary>
	/// Empty body, so the position range loop only walks memory without touching it.
	/// </summary>
	internal unsafe static void NoOpReleasePosition(geo.Position_t* _Ptr)
	{
	}

	internal unsafe static void ReleasePosition(NativeStd.PositionAllocator* allocator, geo.Position_t* _Ptr)
	{
		Module1.NoOpReleasePosition(_Ptr);
	}

	/// <summary>
	/// Steps through positions 8 bytes at a time, calling the no-op release for each.
	/// </summary>
	internal unsafe static void DestroyPositionRange(geo.Position_t* _First, geo.Position_t* _Last, NativeStd.PositionAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while ((ulong)_First != (ulong)_Last)
		{
			Module1.ReleasePosition(_Al, _First);
			_First = (geo.Position_t*)((ulong)_First + 8UL);
		}
	}

	internal unsafe static NativeStd._Nonscalar_ptr_iterator_tag SelectNonscalarTagForPositions(geo.Position_t** first, geo.Position_t** last)
	{
		NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static void DestroyPositions(NativeStd.PositionVector* vector, geo.Position_t* _First, geo.Position_t* _Last)
	{
		Module1.DestroyPositionRange(_First, _Last, (NativeStd.PositionAllocator*)((ulong)vector + 8UL), default(NativeStd._Nonscalar_ptr_iterator_tag));
	}

	internal unsafe static void DeallocatePositions(NativeStd.PositionAllocator* allocator, geo.Position_t* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same three-field layout as the other vectors. Here the capacity is the byte span shifted
	/// right by 3, so 64 bytes gives 8 positions.
	/// </summary>
	internal unsafe static void ClearPositions(NativeStd.PositionVector* vector)
	{
		if (*(int*)((ulong)vector + 12UL) != 0)
		{
			Module1.DestroyPositions(vector, *(geo.Position_t**)((ulong)vector + 12UL), *(geo.Position_t**)((ulong)vector + 16UL));
			Module1.DeallocatePositions((NativeStd.PositionAllocator*)((ulong)vector + 8UL), *(geo.Position_t**)((ulong)vector + 12UL), (uint)(*(int*)((ulong)vector + 20UL) - *(int*)((ulong)vector + 12UL) >> 3));
		}
		*(int*)((ulong)vector + 12UL) = 0;
		*(int*)((ulong)vector + 16UL) = 0;
		*(int*)((ulong)vector + 20UL) = 0;
	}

	internal unsafe static void ReleasePolylineBase(NativeStd.PolylineAllocatorBase* polyline)
	{
		// Each release in this chain casts down one level and ends in ReleaseContainerBase.
		Module1.ReleaseContainerBase((NativeStd._Container_base_aux*)polyline);
	}

	internal unsafe static void ReleasePolylineDerived(NativeStd.EnNodeBase* polyline)
	{
		Module1.ReleasePolylineBase((NativeStd.PolylineAllocatorBase*)polyline);
	}

	internal unsafe static void ReleasePolylineNode(NativeStd.PolylineNodeBase* polyline)
	{
		Module1.ReleasePolylineDerived((NativeStd.EnNodeBase*)polyline);
	}

	internal unsafe static void ReleasePolyline(NativeStd.PolylineRoot* polyline)
	{
		Module1.ReleasePolylineNode((NativeStd.PolylineNodeBase*)polyline);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreIteratorBasesEqual(NativeStd._Iterator_base_aux* iterator, NativeStd._Iterator_base_aux* _Other)
	{
		int state;
		// Compares only the first int of each iterator. Every *IteratorsEqual helper uses this
		// check before it compares node pointers.
		if (*(int*)iterator == *(int*)_Other)
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEnIteratorsEqual(NativeStd.EnTree.const_iterator* iterator, NativeStd.EnTree.const_iterator* _Right)
	{
		// The same container checks as the route and tree iterators before the node pointers are
		// compared.
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int state;
		if (*(int*)((ulong)iterator + 4UL) == *(int*)((ulong)_Right + 4UL))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEnIteratorsNotEqual(NativeStd.EnTree.const_iterator* iterator, NativeStd.EnTree.const_iterator* _Right)
	{
		int state;
		// Negation of AreEnIteratorsEqual.
		if (!Module1.AreEnIteratorsEqual(iterator, _Right))
		{
			state = 1;
		}
		else
		{
			state = 0;
		}
		bool result = state != 0;
		return result;
	}

	internal unsafe static NativeStd.EnNodeBase._Node* GetEnIteratorNode(NativeStd.EnTree.const_iterator* iterator)
	{
		// Reads the node pointer at offset 4, the same slot the other iterators use.
		NativeStd.EnNodeBase._Node* result = *(NativeStd.EnNodeBase._Node**)((ulong)iterator + 4UL);
		return result;
	}

	/// <summary>
	/// Follows NodeRight links until the next node is nil and returns the last real node reached.
	/// </summary>
	internal unsafe static NativeStd.EnNodeBase._Node* FindEnMinimumNode(NativeStd.EnNodeBase._Node* _Pnode)
	{
		while (*Module1.NodeIsNil(*Module1.NodeRight(_Pnode)) == 0)
		{
			_Pnode = *Module1.NodeRight(_Pnode);
		}
		NativeStd.EnNodeBase._Node* result = _Pnode;
		return result;
	}

	internal unsafe static void SwapColorFlags(sbyte* _Left, sbyte* _Right)
	{
		// Skips the exchange when both pointers name the same byte.
		if ((ulong)_Left != (ulong)_Right)
		{
			sbyte swap = *_Left;
			*_Left = *_Right;
			*_Right = swap;
		}
	}

	/// <summary>
	/// Left rotation through the NodeLeft/NodeRight/NodeParent accessors. The NodeRight child (rhs)
	/// takes _Wherenode's place, rhs's NodeLeft subtree becomes _Wherenode's NodeRight, and
	/// _Wherenode becomes rhs's NodeLeft child.
	/// </summary>
	internal unsafe static void RotateEnNodeLeft(NativeStd.EnTree* tree, NativeStd.EnNodeBase._Node* _Wherenode)
	{
		NativeStd.EnNodeBase._Node* rhs = *Module1.NodeRight(_Wherenode);
		*Module1.NodeRight(_Wherenode) = *Module1.NodeLeft(rhs);
		// The moved subtree's parent is updated only when it is a real node.
		if (*Module1.NodeIsNil(*Module1.NodeLeft(rhs)) == 0)
		{
			*Module1.NodeParent(*Module1.NodeLeft(rhs)) = _Wherenode;
		}
		*Module1.NodeParent(rhs) = *Module1.NodeParent(_Wherenode);
		// If _Wherenode is the root, TreeRoot is redirected to rhs. Otherwise the parent's
		// NodeLeft or NodeRight slot that held _Wherenode is redirected.
		if ((ulong)_Wherenode != (ulong)(*Module1.TreeRoot(tree)))
		{
			if ((ulong)_Wherenode != (ulong)(*Module1.NodeLeft(*Module1.NodeParent(_Wherenode))))
			{
				*Module1.NodeRight(*Module1.NodeParent(_Wherenode)) = rhs;
			}
			else
			{
				*Module1.NodeLeft(*Module1.NodeParent(_Wherenode)) = rhs;
			}
		}
		else
		{
			*Module1.TreeRoot(tree) = rhs;
		}
		*Module1.NodeLeft(rhs) = _Wherenode;
		*Module1.NodeParent(_Wherenode) = rhs;
	}
}
