/*
 * Low-level helpers that work on native container layouts through raw pointers, reading and
 * writing each link, count and pointer as a 32-bit int at a fixed byte offset. They cover a doubly
 * linked list of tile ids, a second linked chain of trackpoints, a binary search tree with a head
 * sentinel and rotations, a growable byte buffer, R-tree partition state, and a few geometry and
 * arithmetic utilities. Checked iterators keep their container binding in their base and their
 * node or element pointer at offset 4. Invalid iterator use is routed to
 * _invalid_parameter_noinfo. Clearing routines first relink the head to itself and zero the count,
 * then free the detached nodes one by one.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ListNode = NativeStd.su._Node;
using MapNode = NativeStd.mj._Node;
using TreeNode = NativeStd.MapNodeBase._Node;

internal partial class Module1
{
	/// <summary>
	/// Returns the element stored 8 bytes into the list node at the iterator's offset 4. The
	/// iterator must be bound to a list, and its node must not be the list's head (the pointer at
	/// the list's offset 20), because the head holds no element. Each failed check calls
	/// _invalid_parameter_noinfo, and execution continues only if that call returns.
	/// </summary>
	internal unsafe static gdb.JnxTileId_t* ValueAt(NativeStd.rc.rd* aThis)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aThis))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)aThis + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aThis) + 20))
		{
			_invalid_parameter_noinfo();
		}
		gdb.JnxTileId_t* result = NodeValue((ListNode*)(*(int*)((byte*)aThis + 4)));
		return result;
	}

	/// <summary>
	/// Advances in place by following the node's offset-0 link (GetNodeLink), the same link
	/// GetBeginIterator reads from the head to find the first element. An iterator already at the
	/// head is rejected before the move.
	/// </summary>
	internal unsafe static NativeStd.rc.rd* MoveNext(NativeStd.rc.rd* aThis)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aThis))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)aThis + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aThis) + 20))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)aThis + 4) = *(int*)GetNodeLink((ListNode*)(*(int*)((byte*)aThis + 4)));
		return aThis;
	}

	/// <summary>
	/// Unlike MoveNext, this follows the offset-4 link (NextLinkOf) and checks after the move, so
	/// landing on the head is rejected with the position already changed. ClearList points both
	/// head links at the head, so on an empty list this step lands on the head and is rejected.
	/// </summary>
	internal unsafe static NativeStd.rc.rd* StepForwardUnchecked(NativeStd.rc.rd* aThis)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aThis))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)aThis + 4) = *(int*)NextLinkOf((ListNode*)(*(int*)((byte*)aThis + 4)));
		if (*(int*)((byte*)aThis + 4) == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aThis) + 20))
		{
			_invalid_parameter_noinfo();
		}
		return aThis;
	}

	/// <summary>
	/// Negation of Equal, so it carries Equal's container checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(NativeStd.rc.rd* _Left, NativeStd.rc.rd* _Right)
	{
		int num;
		if (!Equal(_Left, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// The element begins after the two 4-byte links at offsets 0 and 4. ValueAt and
	/// DestroyNodeValue4 use the same offset 8.
	/// </summary>
	internal unsafe static gdb.JnxTileId_t* NodeValue(ListNode* _Pnode)
	{
		gdb.JnxTileId_t* result = (gdb.JnxTileId_t*)((byte*)_Pnode + 8);
		return result;
	}

	/// <summary>
	/// The left iterator must be bound, and both must pass AreIteratorBasesEqual. Only then are the
	/// node pointers at offset 4 compared, so two iterators on the same node are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(NativeStd.rc.rd* _Left, NativeStd.rc.rd* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_Left) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)_Left, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int num;
		if (*(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Reads the node pointer at offset 4 with none of the container checks.
	/// </summary>
	internal unsafe static ListNode* GetNode(NativeStd.rc.rd* aBasePtr)
	{
		ListNode* result = (ListNode*)(*(int*)((byte*)aBasePtr + 4));
		return result;
	}

	/// <summary>
	/// Delegates to the allocator object embedded 16 bytes into the list.
	/// </summary>
	internal unsafe static uint MaxSize(NativeStd.rc* aThis)
	{
		uint result = MaxAllocationCount((NativeStd.sv*)((byte*)aThis + 16));
		return result;
	}

	/// <summary>
	/// The allocator is not read; the tile id is copy-constructed in place at _Ptr.
	/// </summary>
	internal unsafe static void ConstructElement(NativeStd.sv* aThis, gdb.JnxTileId_t* _Ptr, gdb.JnxTileId_t* _Val)
	{
		CopyConstructJnxTileId(_Ptr, _Val);
	}

	/// <summary>
	/// Returns raw storage for _Count nodes from AllocateArray, with no placement hint. No node is
	/// constructed here.
	/// </summary>
	internal unsafe static ListNode* AllocateNodes(NativeStd.sw* aThis, uint _Count)
	{
		ListNode* result = AllocateArray<ListNode>(_Count, null);
		return result;
	}

	/// <summary>
	/// Forwards to ConstructPointer; the allocator argument is not read.
	/// </summary>
	internal unsafe static void ConstructNodePointer(NativeStd.sz* aThis, ListNode** _Ptr, ListNode** _Val)
	{
		ConstructPointer(_Ptr, _Val);
	}

	/// <summary>
	/// Forwards to DestroyPointer, which does nothing for a plain pointer slot.
	/// </summary>
	internal unsafe static void DestroyNodePointer(NativeStd.sz* aThis, ListNode** _Ptr)
	{
		DestroyPointer(_Ptr);
	}

	/// <summary>
	/// Returns a fixed limit. The comparison would raise a zero limit to 1; the constant is
	/// positive, so it is returned unchanged.
	/// </summary>
	internal unsafe static uint MaxAllocationCount(NativeStd.sv* aThis)
	{
		uint a = 153391689u;
		uint num;
		if (0u < a)
		{
			num = a;
		}
		else
		{
			num = 1u;
		}
		return num;
	}

	/// <summary>
	/// PlacementAllocate returns the slot address unchanged, so this writes the 4-byte pointer from
	/// _Val into _Ptr. The null test skips the write only when _Ptr itself is null.
	/// </summary>
	internal unsafe static void ConstructPointer(ListNode** _Ptr, ListNode** _Val)
	{
		void* where = (void*)_Ptr;
		ListNode** slot = (ListNode**)PlacementAllocate(4u, where);
		if (slot != null)
		{
			*(int*)slot = *(int*)_Val;
		}
	}

	/// <summary>
	/// A pointer slot has no destructor, so nothing is done.
	/// </summary>
	internal unsafe static void DestroyPointer(ListNode** _Ptr)
	{
	}

	/// <summary>
	/// Copies the tile id through its IlBuffer view and returns the target for chaining.
	/// </summary>
	[SpecialName]
	internal unsafe static gdb.JnxTileId_t* AssignTileId(gdb.JnxTileId_t* aThis, gdb.JnxTileId_t* _Right)
	{
		CopyIlBufferValue((NativeStd.IlBuffer*)aThis, (NativeStd.IlBuffer*)_Right);
		return aThis;
	}

	/// <summary>
	/// Resets the id's contents through its ArrayBuffer view.
	/// </summary>
	internal unsafe static void DestroyExtFeatureId(gdb.ExtFeatureId_t* aThis)
	{
		ResetScalarRange((NativeStd.ArrayBuffer*)aThis);
	}

	/// <summary>
	/// Builds the re iterator by treating it as an rd iterator and constructing that at the same
	/// address.
	/// </summary>
	internal unsafe static NativeStd.rc.re* ConstructIterator(NativeStd.rc.re* _Ptr, ListNode* _Pnode, NativeStd.rc* _Plist)
	{
		ConstructIteratorAt((NativeStd.rc.rd*)_Ptr, _Pnode, _Plist);
		return _Ptr;
	}

	/// <summary>
	/// The first element is the node named by the head's offset-0 link. On an empty list that link
	/// points back to the head, so the iterator lands on the head.
	/// </summary>
	internal unsafe static NativeStd.rc.re* GetBeginIterator(NativeStd.rc* aThis, NativeStd.rc.re* aIterator)
	{
		ConstructIterator(aIterator, (ListNode*)(*(int*)GetNodeLink((ListNode*)(*(int*)((byte*)aThis + 20)))), aThis);
		return aIterator;
	}

	/// <summary>
	/// Offset-4 link, the partner of GetNodeLink's offset-0 link. ClearList resets both on the
	/// head.
	/// </summary>
	internal unsafe static ListNode** NextLinkOf(ListNode* _Pnode)
	{
		ListNode** result = (ListNode**)((byte*)_Pnode + 4);
		return result;
	}

	/// <summary>
	/// Releases the tile id's IlBuffer contents; the memory holding the id is not freed.
	/// </summary>
	internal unsafe static void DestroyTileId(gdb.JnxTileId_t* aThis)
	{
		ReleaseIlBuffer((NativeStd.IlBuffer*)aThis);
	}

	/// <summary>
	/// Destroys only the element at offset 8. The links and the node's storage are left alone.
	/// </summary>
	internal unsafe static void DestroyNodeValue4(ListNode* _Pnode)
	{
		DestroyTileId((gdb.JnxTileId_t*)((byte*)_Pnode + 8));
	}

	/// <summary>
	/// Follows the deleting-destructor convention: the value is always destroyed, and bit 0 of
	/// aDeletingCode also frees the node. A code of 0 only destroys; a code of 1 destroys and
	/// deletes.
	/// </summary>
	internal unsafe static void* DeallocateNode3(ListNode* aThis, uint aDeletingCode)
	{
		DestroyNodeValue4(aThis);
		if ((aDeletingCode & 1u) != 0u)
		{
			delete((void*)aThis);
		}
		return (void*)aThis;
	}

	/// <summary>
	/// Passes 0, so the node's memory survives. The caller must free it separately with
	/// DeallocateNodeStorage, as ClearList does.
	/// </summary>
	internal unsafe static void FreeNode2(ListNode* _Ptr)
	{
		DeallocateNode3(_Ptr, 0u);
	}

	/// <summary>
	/// The allocator argument is not read; the node's element is destroyed but its storage kept.
	/// </summary>
	internal unsafe static void ReleaseNode(NativeStd.sw* aThis, ListNode* _Ptr)
	{
		FreeNode2(_Ptr);
	}

	/// <summary>
	/// Frees the node block; the count is not read. The element must already be destroyed.
	/// </summary>
	internal unsafe static void DeallocateNodeStorage(NativeStd.sw* aThis, ListNode* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Empties the list in place. The head node at offset 20 survives, and the size at offset 24
	/// ends at 0.
	/// </summary>
	internal unsafe static void ClearList(NativeStd.rc* aThis)
	{
		// The chain is detached first: remember the first node, point both head links back at the
		// head, and zero the count. The loop then walks the old chain until it returns to the
		// head. On an empty list the first node is the head, so the loop never runs.
		ListNode* head = (ListNode*)(*(int*)((byte*)aThis + 20));
		ListNode* node = (ListNode*)(*(int*)GetNodeLink(head));
		*(int*)GetNodeLink(head) = (int)head;
		*(int*)NextLinkOf(head) = (int)head;
		*(int*)((byte*)aThis + 24) = 0;
		while (node != (ListNode*)(*(int*)((byte*)aThis + 20)))
		{
			// The next link must be read before this node is destroyed and freed.
			ListNode* next = (ListNode*)(*(int*)GetNodeLink(node));
			ReleaseNode((NativeStd.sw*)((byte*)aThis + 8), node);
			DeallocateNodeStorage((NativeStd.sw*)((byte*)aThis + 8), node, 1u);
			node = next;
		}
	}

	/// <summary>
	/// Offset-4 link of an ma node.
	/// </summary>
	internal unsafe static NativeStd.ma._Node** NextLinkOfMa(NativeStd.ma._Node* _Pnode)
	{
		NativeStd.ma._Node** result = (NativeStd.ma._Node**)((byte*)_Pnode + 4);
		return result;
	}

	/// <summary>
	/// Offset-0 link of an ma node, at the node's own address.
	/// </summary>
	internal unsafe static NativeStd.ma._Node** PrevLinkOfMa(NativeStd.ma._Node* _Pnode)
	{
		NativeStd.ma._Node** result = (NativeStd.ma._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// Releases the container-base bookkeeping. DestroyMapRoot and DestroyMapTree reach this only
	/// through pointer casts and destroy nothing of their own.
	/// </summary>
	internal unsafe static void DestroyMapBase(NativeStd.mj* aThis)
	{
		ReleaseContainerBase((NativeStd._Container_base_aux*)aThis);
	}

	internal unsafe static void DestroyMapTree(NativeStd.mk* aThis)
	{
		DestroyMapBase((NativeStd.mj*)aThis);
	}

	internal unsafe static void DestroyMapRoot(NativeStd.ml* aThis)
	{
		DestroyMapTree((NativeStd.mk*)aThis);
	}

	/// <summary>
	/// The node's trackpoint value starts 8 bytes in.
	/// </summary>
	internal unsafe static void DestroyMapValue(MapNode* aThis)
	{
		ReleaseTrackpoint((gdb.Trackpoint_t*)((byte*)aThis + 8));
	}

	/// <summary>
	/// Same convention as DeallocateNode3: the value is always destroyed, and bit 0 also deletes
	/// the node.
	/// </summary>
	internal unsafe static void* DeallocateMapNode(MapNode* _Pnode, uint aDeletingCode)
	{
		DestroyMapValue(_Pnode);
		if ((aDeletingCode & 1u) != 0u)
		{
			delete((void*)_Pnode);
		}
		return (void*)_Pnode;
	}

	/// <summary>
	/// Passes 0, so only the trackpoint is destroyed and the storage stays for
	/// DeallocateMapStorage.
	/// </summary>
	internal unsafe static void FreeMapNode(MapNode* aThis)
	{
		DeallocateMapNode(aThis, 0u);
	}

	/// <summary>
	/// The allocator argument is not read.
	/// </summary>
	internal unsafe static void ReleaseMapNode(NativeStd.mm* aThis, MapNode* _Ptr)
	{
		FreeMapNode(_Ptr);
	}

	/// <summary>
	/// Same detach-then-free sequence as ClearList, for mj nodes. The head is at offset 20, the
	/// count at 24 and the node allocator at 8, and nodes are walked through their offset-0 links
	/// until the walk returns to the head.
	/// </summary>
	internal unsafe static void ClearMapTree(NativeStd.SequenceNode* aThis)
	{
		MapNode* head = (MapNode*)(*(int*)((byte*)aThis + 20));
		MapNode* node = (MapNode*)(*(int*)HeadLinkOf(head));
		*(int*)HeadLinkOf(head) = (int)head;
		*(int*)RightLinkOf2(head) = (int)head;
		*(int*)((byte*)aThis + 24) = 0;
		while (node != (MapNode*)(*(int*)((byte*)aThis + 20)))
		{
			MapNode* next = (MapNode*)(*(int*)HeadLinkOf(node));
			ReleaseMapNode((NativeStd.mm*)((byte*)aThis + 8), node);
			DeallocateMapStorage((NativeStd.mm*)((byte*)aThis + 8), node, 1u);
			node = next;
		}
	}

	/// <summary>
	/// Offset-0 link of an mj node; ClearMapTree follows it from node to node.
	/// </summary>
	internal unsafe static MapNode** HeadLinkOf(MapNode* _Pnode)
	{
		MapNode** result = (MapNode**)_Pnode;
		return result;
	}

	/// <summary>
	/// Pointer slots need no destruction.
	/// </summary>
	internal unsafe static void DestroyLinkPointer(MapNode** _Ptr)
	{
	}

	/// <summary>
	/// The allocator argument is not read; this is a no-op.
	/// </summary>
	internal unsafe static void ReleaseLinkPointer(NativeStd.mn* aThis, MapNode** _Ptr)
	{
		DestroyLinkPointer(_Ptr);
	}

	/// <summary>
	/// Offset-4 link of an mj node; ClearMapTree points it back at the head.
	/// </summary>
	internal unsafe static MapNode** RightLinkOf2(MapNode* _Pnode)
	{
		MapNode** result = (MapNode**)((byte*)_Pnode + 4);
		return result;
	}

	/// <summary>
	/// Frees the block; the count is not read.
	/// </summary>
	internal unsafe static void DeallocateMapStorage(NativeStd.mm* aThis, MapNode* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Clears every node, releases the head's two link slots through the allocator at offset 12
	/// (both no-ops), frees the head, then stores 0 as the head pointer. Neither ClearMapTree nor
	/// ResetMap may run again on this object until a new head is installed, since both read through
	/// that pointer.
	/// </summary>
	internal unsafe static void ResetMap(NativeStd.SequenceNode* aThis)
	{
		ClearMapTree(aThis);
		ReleaseLinkPointer((NativeStd.mn*)((byte*)aThis + 12), HeadLinkOf((MapNode*)(*(int*)((byte*)aThis + 20))));
		ReleaseLinkPointer((NativeStd.mn*)((byte*)aThis + 12), RightLinkOf2((MapNode*)(*(int*)((byte*)aThis + 20))));
		DeallocateMapStorage((NativeStd.mm*)((byte*)aThis + 8), (MapNode*)(*(int*)((byte*)aThis + 20)), 1u);
		*(int*)((byte*)aThis + 20) = 0;
	}

	/// <summary>
	/// Raw storage for _Count nodes, not constructed.
	/// </summary>
	internal unsafe static NativeStd.RouteTreeNodeBase._Node* AllocateNhNodes(NativeStd.TreeNodeAllocator3* aThis, uint _Count)
	{
		NativeStd.RouteTreeNodeBase._Node* result = AllocateArray<NativeStd.RouteTreeNodeBase._Node>(_Count, null);
		return result;
	}

	/// <summary>
	/// Raw storage for _Count nodes, not constructed.
	/// </summary>
	internal unsafe static NativeStd.EnNodeBase._Node* AllocateNxNodes(NativeStd.oj* aThis, uint _Count)
	{
		NativeStd.EnNodeBase._Node* result = AllocateArray<NativeStd.EnNodeBase._Node>(_Count, null);
		return result;
	}

	/// <summary>
	/// The overlay id sits 12 bytes into the node.
	/// </summary>
	internal unsafe static gdb.KmlGroundOverlayId_t* GetKmlGroundOverlayId(NativeStd.RouteTreeNodeBase._Node* _Pnode)
	{
		gdb.KmlGroundOverlayId_t* result = (gdb.KmlGroundOverlayId_t*)((byte*)_Pnode + 12);
		return result;
	}

	/// <summary>
	/// A key at offset 0 followed by a Name_t at offset 4, copied in that order.
	/// </summary>
	internal unsafe static gdb.JnxOverlayDataId_t* AssignJnxOverlayDataId(gdb.JnxOverlayDataId_t* aThis, gdb.JnxOverlayDataId_t* _Right)
	{
		AssignKey((gdb.Key_t*)aThis, (gdb.Key_t*)_Right);
		AssignName((gdb.Name_t*)((byte*)aThis + 4), (gdb.Name_t*)((byte*)_Right + 4));
		return aThis;
	}

	/// <summary>
	/// Same key-then-name layout and copy order as the Jnx overlay id.
	/// </summary>
	internal unsafe static gdb.KmlOverlayDataId_t* AssignKmlOverlayDataId(gdb.KmlOverlayDataId_t* aThis, gdb.KmlOverlayDataId_t* _Right)
	{
		AssignKey((gdb.Key_t*)aThis, (gdb.Key_t*)_Right);
		AssignName((gdb.Name_t*)((byte*)aThis + 4), (gdb.Name_t*)((byte*)_Right + 4));
		return aThis;
	}

	/// <summary>
	/// Returns the target and copies no bytes from _Right, so in the id assignments only the name
	/// and later fields change.
	/// </summary>
	internal unsafe static gdb.Key_t* AssignKey(gdb.Key_t* aThis, gdb.Key_t* _Right)
	{
		gdb.Key_t* result = aThis;
		return result;
	}

	/// <summary>
	/// A Name_t holds two native strings, at offsets 0 and 28, and each is copied.
	/// </summary>
	internal unsafe static gdb.Name_t* AssignName(gdb.Name_t* aThis, gdb.Name_t* _Right)
	{
		CopyNativeStringValue((NativeStd.NativeString*)aThis, (NativeStd.NativeString*)_Right);
		CopyNativeStringValue((NativeStd.NativeString*)((byte*)aThis + 28), (NativeStd.NativeString*)((byte*)_Right + 28));
		return aThis;
	}

	/// <summary>
	/// Same key and name copy as the overlay ids, plus the single byte at offset 60.
	/// </summary>
	internal unsafe static gdb.RouteId_t* AssignRouteId(gdb.RouteId_t* aThis, gdb.RouteId_t* _Right)
	{
		AssignKey((gdb.Key_t*)aThis, (gdb.Key_t*)_Right);
		AssignName((gdb.Name_t*)((byte*)aThis + 4), (gdb.Name_t*)((byte*)_Right + 4));
		*((byte*)aThis + 60) = *((byte*)_Right + 60);
		return aThis;
	}

	/// <summary>
	/// Offset-4 link of an lg node.
	/// </summary>
	internal unsafe static NativeStd.lg._Node** LgNextLink(NativeStd.lg._Node* _Pnode)
	{
		NativeStd.lg._Node** result = (NativeStd.lg._Node**)((byte*)_Pnode + 4);
		return result;
	}

	/// <summary>
	/// Offset-0 link of an lg node.
	/// </summary>
	internal unsafe static NativeStd.lg._Node** LgHeadLink(NativeStd.lg._Node* _Pnode)
	{
		NativeStd.lg._Node** result = (NativeStd.lg._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// Offset-4 link of an lf node.
	/// </summary>
	internal unsafe static NativeStd.lf._Node** LfNextLink(NativeStd.lf._Node* _Pnode)
	{
		NativeStd.lf._Node** result = (NativeStd.lf._Node**)((byte*)_Pnode + 4);
		return result;
	}

	/// <summary>
	/// Offset-0 link of an lf node.
	/// </summary>
	internal unsafe static NativeStd.lf._Node** LfHeadLink(NativeStd.lf._Node* _Pnode)
	{
		NativeStd.lf._Node** result = (NativeStd.lf._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// The element count is the int at offset 28, reinterpreted as unsigned. GetEnSize reads the
	/// same offset, and ClearTreeMap zeroes it on its container.
	/// </summary>
	internal unsafe static uint GetElementCount(NativeStd.RouteTree* aThis)
	{
		uint result = (uint)(*(int*)((byte*)aThis + 28));
		return result;
	}

	/// <summary>
	/// A Semidiff is read as one 32-bit unsigned value.
	/// </summary>
	internal unsafe static uint* AsUintPointer(geo.Semidiff_t* aThis)
	{
		uint* result = (uint*)aThis;
		return result;
	}

	/// <summary>
	/// Copies the raw 4 bytes and returns the target.
	/// </summary>
	internal unsafe static geo.Semidiff_t* AssignSemidiff(geo.Semidiff_t* aThis, uint* aValue)
	{
		*(int*)aThis = *(int*)aValue;
		return aThis;
	}

	/// <summary>
	/// A line's first position is at offset 0; GetLinePosition returns the one at offset 8.
	/// </summary>
	internal unsafe static geo.Position_t* AsPosition(geo.Line_t* aThis)
	{
		geo.Position_t* result = (geo.Position_t*)aThis;
		return result;
	}

	/// <summary>
	/// Maps an angle into [0, 360) without changing the caller's value. C# % keeps the dividend's
	/// sign, so -30 stays -30 and then becomes 330. 725 gives 5, and 720 gives 0.
	/// </summary>
	internal unsafe static double NormalizeAngle(double* aAngle)
	{
		double num = *aAngle % 360.0;
		// Values very near 0 or 360 snap to 0: -0.00005 and 359.99995 both return 0. The window
		// below 0 (-0.0001) is wider than the one above (0.00001), so 0.00002 is returned
		// unchanged.
		if (-0.0001 < num && num < 1E-05)
		{
			num = 0.0;
		}
		else if (359.9999 < num && num < 360.00001)
		{
			num = 0.0;
		}
		else if (num < 0.0)
		{
			num += 360.0;
		}
		return num;
	}

	/// <summary>
	/// Fixed offset 80 inside the waypoint.
	/// </summary>
	internal unsafe static Globals.CoordinateSlot* GetWaypointDi(gdb.Waypoint_t* aThis)
	{
		Globals.CoordinateSlot* result = (Globals.CoordinateSlot*)((byte*)aThis + 80);
		return result;
	}

	/// <summary>
	/// Second position of a line, after the 8-byte first one.
	/// </summary>
	internal unsafe static geo.Position_t* GetLinePosition(geo.Line_t* aThis)
	{
		geo.Position_t* result = (geo.Position_t*)((byte*)aThis + 8);
		return result;
	}

	/// <summary>
	/// Fixed offset 44 inside the waypoint.
	/// </summary>
	internal unsafe static geo.Position_t* GetWaypointPosition2(gdb.Waypoint_t* aThis)
	{
		geo.Position_t* result = (geo.Position_t*)((byte*)aThis + 44);
		return result;
	}

	/// <summary>
	/// The iterator's value holds the waypoint 64 bytes in. The indirector is reinterpreted as the
	/// proximity functor, which fills aBoundingBox; the box is returned for chaining.
	/// </summary>
	internal unsafe static MDB_bbox_type* GetWaypointBoundingBox(mat.WaypointMapHolder.FunctorIndirector_t* aThis, MDB_bbox_type* aBoundingBox, NativeStd.EnTree.const_iterator* aIter)
	{
		GetWaypointProximityBox((gdb.WaypointProximityBoundingBoxFunctor_t*)aThis, aBoundingBox, (gdb.Waypoint_t*)((byte*)GetWaypointValue(aIter) + 64));
		return aBoundingBox;
	}

	/// <summary>
	/// A rect is two dimensions of ints, with minimums at offsets 0 and 4 and maximums at 8 and 12.
	/// Zeroing all four gives a degenerate rect at the origin, whose ComputeRectCost is 0.
	/// </summary>
	internal unsafe static void ResetRectBounds(NativeStd.WaypointRTree* aThis, od.Rect* a_rect)
	{
		int num = 0;
		while (num < 2)
		{
			*(int*)((byte*)a_rect + num * 4) = 0;
			*(int*)((byte*)a_rect + 8 + num * 4) = 0;
			num++;
		}
	}

	/// <summary>
	/// Zeroes the two counters at 80 and 84 and the doubles at 120 and 128, then stores a_maxRects
	/// at 36 and a_minFill at 40. For each entry i below a_maxRects it clears the int at 44+4i and
	/// sets the partition slot at 4i to -1. AssignBranchesToNodes sends a -1 entry to neither node.
	/// a_maxRects must fit the slot arrays of the block.
	/// </summary>
	internal unsafe static void InitPartitionVars(NativeStd.WaypointRTree* aThis, od.PartitionVars* a_parVars, int a_maxRects, int a_minFill)
	{
		*(int*)((byte*)a_parVars + 84) = 0;
		*(int*)((byte*)a_parVars + 80) = 0;
		*(double*)((byte*)a_parVars + 128) = 0.0;
		*(double*)((byte*)a_parVars + 120) = 0.0;
		*(int*)((byte*)a_parVars + 36) = a_maxRects;
		*(int*)((byte*)a_parVars + 40) = a_minFill;
		int num = 0;
		while (num < a_maxRects)
		{
			*(int*)((byte*)a_parVars + 44 + num * 4) = 0;
			*(int*)((byte*)a_parVars + num * 4) = -1;
			num++;
		}
	}

	/// <summary>
	/// Returns the pointer to the smaller value, or _Left on a tie.
	/// </summary>
	internal unsafe static int* MinPointer(int* _Left, int* _Right)
	{
		int* result;
		if (*_Right < *_Left)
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
	/// Returns the pointer to the larger value, or _Left on a tie.
	/// </summary>
	internal unsafe static int* MaxPointer2(int* _Left, int* _Right)
	{
		int* result;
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
	/// Square-and-multiply on the exponent's magnitude, taking the reciprocal for a negative
	/// exponent. For 3^5 (binary 101): bit set, r=3, x=9; bit clear, x=81; bit set, r=243, and the
	/// exponent is exhausted, so 243 is returned. For 2^-3 the result is 1/8 = 0.125. For _Y = 0
	/// the first pass shifts to 0 and returns 1.0.
	/// </summary>
	internal static double PowInt(double _X, int _Y)
	{
		uint num;
		if (_Y >= 0)
		{
			num = (uint)_Y;
		}
		else
		{
			// In an unchecked context, negating int.MinValue yields the same bits, and the uint
			// cast then gives 2147483648, the right magnitude.
			num = (uint)(-_Y);
		}
		double num2 = 1.0;
		while (true)
		{
			if ((num & 1u) != 0u)
			{
				num2 *= _X;
			}
			num >>= 1;
			if (num == 0u)
			{
				double result;
				if (_Y < 0)
				{
					result = 1.0 / num2;
				}
				else
				{
					result = num2;
				}
				return result;
			}
			// Squaring comes after the exit test, so the final, unneeded squaring is skipped.
			_X *= _X;
		}
	}

	/// <summary>
	/// Thin wrapper over PowInt.
	/// </summary>
	internal static double Power(double _X, int _Y)
	{
		double num = PowInt(_X, _Y);
		return num;
	}

	/// <summary>
	/// Sums the squared extent (max minus min) of each dimension and multiplies by 0.25, giving the
	/// sum of squared half-extents. The result is then scaled by the double at aThis+16. For min
	/// (0,0) and max (4,2): 16+4 = 20, times 0.25 is 5, then times that factor.
	/// </summary>
	internal unsafe static double ComputeRectCost(NativeStd.WaypointRTree* aThis, od.Rect* a_rect)
	{
		double num = 0.0;
		int num2 = 0;
		while (num2 < 2)
		{
			int num3 = *(int*)((byte*)a_rect + 8 + num2 * 4);
			int num4 = *(int*)((byte*)a_rect + num2 * 4);
			double num5 = (double)num3 - (double)num4;
			num += num5 * num5;
			num2++;
		}
		num *= 0.25;
		double result = num * *(double*)((byte*)aThis + 16);
		return result;
	}

	/// <summary>
	/// Thin wrapper over ComputeRectCost.
	/// </summary>
	internal unsafe static double GetRectCost(NativeStd.WaypointRTree* aThis, od.Rect* a_rect)
	{
		double num = ComputeRectCost(aThis, a_rect);
		return num;
	}

	/// <summary>
	/// Iterates over the entry count stored at offset 36. Partition slot 0 sends branch i, the
	/// 28-byte record at 136+28i, to node A, and slot 1 sends it to node B. Any other value, such
	/// as the -1 set by InitPartitionVars, adds it to neither node.
	/// </summary>
	internal unsafe static void AssignBranchesToNodes(NativeStd.WaypointRTree* aThis, od.Node* a_nodeA, od.Node* a_nodeB, od.PartitionVars* a_parVars)
	{
		int num = 0;
		while (num < *(int*)((byte*)a_parVars + 36))
		{
			if (*(int*)((byte*)a_parVars + num * 4) == 0)
			{
				AddWaypointRTreeBranch(aThis, (od.Branch*)((byte*)a_parVars + 136 + num * 28), a_nodeA, null);
			}
			else if (*(int*)((byte*)a_parVars + num * 4) == 1)
			{
				AddWaypointRTreeBranch(aThis, (od.Branch*)((byte*)a_parVars + 136 + num * 28), a_nodeB, null);
			}
			num++;
		}
	}

	/// <summary>
	/// Zeroes the first word and stores the address of a_data, not a copy of it. The iterator must
	/// therefore stay alive and unmoved while the branch data is used.
	/// </summary>
	internal unsafe static od.BranchData* InitBranchData(od.BranchData* a_branch, NativeStd.EnTree.const_iterator* a_data)
	{
		*(int*)a_branch = 0;
		*(int*)((byte*)a_branch + 4) = (int)a_data;
		return a_branch;
	}

	/// <summary>
	/// Frees the pointee, then zeroes the slot so it no longer holds the freed address.
	/// </summary>
	internal unsafe static void DeleteKqPointer(Globals.kq* _Ptr)
	{
		delete((void*)(*(int*)_Ptr));
		*(int*)_Ptr = 0;
	}

	/// <summary>
	/// Offset-0 link, used as the forward link by MoveNext, GetBeginIterator and ClearList.
	/// </summary>
	internal unsafe static ListNode** GetNodeLink(ListNode* _Pnode)
	{
		ListNode** result = (ListNode**)_Pnode;
		return result;
	}

	/// <summary>
	/// Same as GetBeginIterator, for the rd form: starts at the head's offset-0 link.
	/// </summary>
	internal unsafe static NativeStd.rc.rd* GetBeginIteratorRd(NativeStd.rc* aThis, NativeStd.rc.rd* aIterator)
	{
		ConstructIteratorAt(aIterator, (ListNode*)(*(int*)GetNodeLink((ListNode*)(*(int*)((byte*)aThis + 20)))), aThis);
		return aIterator;
	}

	/// <summary>
	/// Resets the shared iterator base through InitIteratorBaseAux.
	/// </summary>
	internal unsafe static NativeStd.tc* ResetIteratorBase(NativeStd.tc* _Right)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)_Right);
		return _Right;
	}

	/// <summary>
	/// Reaches the same base reset through the tc view.
	/// </summary>
	internal unsafe static NativeStd.td* ResetIteratorDerived(NativeStd.td* _Myiter)
	{
		ResetIteratorBase((NativeStd.tc*)_Myiter);
		return _Myiter;
	}

	/// <summary>
	/// Resets the base, stores the node at offset 4, then binds the iterator to the list. The node
	/// is written before the null test, so it is already set when _Plist is null, and
	/// AdoptContainer still runs if _invalid_parameter_noinfo returns.
	/// </summary>
	internal unsafe static NativeStd.rc.rd* ConstructIteratorAt(NativeStd.rc.rd* _Ptr, ListNode* _Pnode, NativeStd.rc* _Plist)
	{
		ResetIteratorDerived((NativeStd.td*)_Ptr);
		*(int*)((byte*)_Ptr + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)_Ptr, (NativeStd._Container_base_aux*)_Plist);
		return _Ptr;
	}

	/// <summary>
	/// Positions on the head node itself (offset 20), the position ValueAt and MoveNext reject.
	/// GetBeginIteratorRd starts one link further.
	/// </summary>
	internal unsafe static NativeStd.rc.rd* CreateBeginIterator(NativeStd.rc* aThis, NativeStd.rc.rd* aIterator)
	{
		ConstructIteratorAt(aIterator, (ListNode*)(*(int*)((byte*)aThis + 20)), aThis);
		return aIterator;
	}

	/// <summary>
	/// Same offset-28 count as GetElementCount.
	/// </summary>
	internal unsafe static uint GetEnSize(NativeStd.EnTree* aThis)
	{
		uint result = (uint)(*(int*)((byte*)aThis + 28));
		return result;
	}

	/// <summary>
	/// The holder is read directly as an EnTree, so its count is the int at offset 28.
	/// </summary>
	internal unsafe static uint GetOkSize(mat.WaypointMapHolder* aThis)
	{
		uint result = GetEnSize((NativeStd.EnTree*)aThis);
		return result;
	}

	/// <summary>
	/// Initializes the iterator as an empty const iterator, then returns the same address as the
	/// mutable form.
	/// </summary>
	internal unsafe static NativeStd.EnTree.iterator* PrepareIterator(NativeStd.EnTree.iterator* aIterator)
	{
		InitEmptyWaypointTreeIterator((NativeStd.EnTree.const_iterator*)aIterator);
		NativeStd.EnTree.iterator* result = aIterator;
		return result;
	}

	/// <summary>
	/// Self-assignment does nothing. If rhs holds a pointer, its string is passed to
	/// AccessPointerSlotString for the target. Otherwise the target's slot is freed, so an empty
	/// rhs leaves an empty target.
	/// </summary>
	internal unsafe static void AssignIe(Globals.PointerSlot* aThis, Globals.PointerSlot* rhs)
	{
		if (aThis != rhs)
		{
			if (HasPointerSlot(rhs))
			{
				AccessPointerSlotString(aThis, (NativeStd.NativeString*)(*(int*)rhs));
			}
			else
			{
				FreePointerSlot(aThis);
			}
		}
	}

	/// <summary>
	/// Returns the target for chaining.
	/// </summary>
	internal unsafe static Globals.PointerSlot* AssignIeReturn(Globals.PointerSlot* aThis, Globals.PointerSlot* rhs)
	{
		AssignIe(aThis, rhs);
		return aThis;
	}

	/// <summary>
	/// The slot holds a value when its offset-0 pointer is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasValue(Globals.SecondaryBlock* aThis)
	{
		int num;
		if (*(int*)aThis != 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Destroys the owned buffer with code 1 when one is present, then stores 0. A second call
	/// finds 0 and only stores 0 again.
	/// </summary>
	internal unsafe static void ResetTe(Globals.SecondaryBlock* aThis)
	{
		NativeStd.IlBuffer* buffer = (NativeStd.IlBuffer*)(*(int*)aThis);
		if (buffer != null)
		{
			DestroyIlBuffer(buffer, 1u);
		}
		*(int*)aThis = 0;
	}

	/// <summary>
	/// Same pattern as AssignIe: skip self-assignment, copy a present value, or reset the target
	/// when rhs is empty.
	/// </summary>
	internal unsafe static void AssignTe(Globals.SecondaryBlock* aThis, Globals.SecondaryBlock* rhs)
	{
		if (aThis != rhs)
		{
			if (HasValue(rhs))
			{
				AssignOptionalIlBuffer(aThis, (NativeStd.IlBuffer*)(*(int*)rhs));
			}
			else
			{
				ResetTe(aThis);
			}
		}
	}

	/// <summary>
	/// Returns the target for chaining.
	/// </summary>
	internal unsafe static Globals.SecondaryBlock* AssignTeReturn(Globals.SecondaryBlock* aThis, Globals.SecondaryBlock* rhs)
	{
		AssignTe(aThis, rhs);
		return aThis;
	}

	/// <summary>
	/// Erases every node below the root, then points the root, leftmost and rightmost links at the
	/// head stored at offset 24 and zeroes the count at 28. In that empty form,
	/// GetBeginTreeIterator and GetEndTreeIterator both land on the head.
	/// </summary>
	internal unsafe static void ClearTreeMap(NativeStd.MapContainer2* aThis)
	{
		EraseSubtree(aThis, (TreeNode*)(*(int*)GetMapRootLink(aThis)));
		*(int*)GetMapRootLink(aThis) = *(int*)((byte*)aThis + 24);
		*(int*)((byte*)aThis + 28) = 0;
		*(int*)GetMapLeftmostLink(aThis) = *(int*)((byte*)aThis + 24);
		*(int*)GetMapRightmostLink(aThis) = *(int*)((byte*)aThis + 24);
	}

	/// <summary>
	/// Same checks and comparison as Equal, for tree iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals2(NativeStd.MapContainer2.const_iterator* _Left, NativeStd.MapContainer2.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)_Left) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)_Left, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		int num;
		if (*(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Negation of IteratorEquals2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEquals2(NativeStd.MapContainer2.const_iterator* _Left, NativeStd.MapContainer2.const_iterator* _Right)
	{
		int num;
		if (!IteratorEquals2(_Left, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Reads the node at offset 4 with no checks.
	/// </summary>
	internal unsafe static TreeNode* GetIteratorNode8(NativeStd.MapContainer2.const_iterator* aBasePtr)
	{
		TreeNode* result = (TreeNode*)(*(int*)((byte*)aBasePtr + 4));
		return result;
	}

	/// <summary>
	/// Rotates the tree left around _Wherenode: its right child takes its place. The child's left
	/// subtree becomes _Wherenode's right subtree, and the parent's link, or the root if _Wherenode
	/// was the root, is redirected. The head node's flag (GetMapNodeNil) is not 0, so a nonzero flag marks
	/// the head, and no parent is set on it.
	/// </summary>
	internal unsafe static void EraseTreeNodeForward(NativeStd.MapContainer2* aThis, TreeNode* _Wherenode)
	{
		TreeNode* node = (TreeNode*)(*(int*)GetRightLink(_Wherenode));
		*(int*)GetRightLink(_Wherenode) = *(int*)GetLeftLink(node);
		if (*GetMapNodeNil((TreeNode*)(*(int*)GetLeftLink(node))) == 0)
		{
			*(int*)GetParentLink((TreeNode*)(*(int*)GetLeftLink(node))) = (int)_Wherenode;
		}
		*(int*)GetParentLink(node) = *(int*)GetParentLink(_Wherenode);
		if (_Wherenode == (TreeNode*)(*(int*)GetMapRootLink(aThis)))
		{
			*(int*)GetMapRootLink(aThis) = (int)node;
		}
		else if (_Wherenode == (TreeNode*)(*(int*)GetLeftLink((TreeNode*)(*(int*)GetParentLink(_Wherenode)))))
		{
			*(int*)GetLeftLink((TreeNode*)(*(int*)GetParentLink(_Wherenode))) = (int)node;
		}
		else
		{
			*(int*)GetRightLink((TreeNode*)(*(int*)GetParentLink(_Wherenode))) = (int)node;
		}
		*(int*)GetLeftLink(node) = (int)_Wherenode;
		*(int*)GetParentLink(_Wherenode) = (int)node;
	}

	/// <summary>
	/// Mirror rotation to the right: the left child takes _Wherenode's place, and that child's
	/// right subtree becomes _Wherenode's left subtree. The moved subtree's parent is updated only
	/// when it is not the head, and the parent or root link is then redirected to the child.
	/// </summary>
	internal unsafe static void EraseTreeNodeBackward(NativeStd.MapContainer2* aThis, TreeNode* _Wherenode)
	{
		TreeNode* node = (TreeNode*)(*(int*)GetLeftLink(_Wherenode));
		*(int*)GetLeftLink(_Wherenode) = *(int*)GetRightLink(node);
		if (*GetMapNodeNil((TreeNode*)(*(int*)GetRightLink(node))) == 0)
		{
			*(int*)GetParentLink((TreeNode*)(*(int*)GetRightLink(node))) = (int)_Wherenode;
		}
		*(int*)GetParentLink(node) = *(int*)GetParentLink(_Wherenode);
		if (_Wherenode == (TreeNode*)(*(int*)GetMapRootLink(aThis)))
		{
			*(int*)GetMapRootLink(aThis) = (int)node;
		}
		else if (_Wherenode == (TreeNode*)(*(int*)GetRightLink((TreeNode*)(*(int*)GetParentLink(_Wherenode)))))
		{
			*(int*)GetRightLink((TreeNode*)(*(int*)GetParentLink(_Wherenode))) = (int)node;
		}
		else
		{
			*(int*)GetLeftLink((TreeNode*)(*(int*)GetParentLink(_Wherenode))) = (int)node;
		}
		*(int*)GetRightLink(node) = (int)_Wherenode;
		*(int*)GetParentLink(_Wherenode) = (int)node;
	}

	/// <summary>
	/// Moves to the in-order successor; a node with a nonzero flag (the head) cannot be advanced.
	/// With a real right child, the next node is the leftmost node of the right subtree.
	/// </summary>
	internal unsafe static void IncrementTreeIterator3(NativeStd.MapContainer2.const_iterator* aThis)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aThis))
		{
			_invalid_parameter_noinfo();
		}
		TreeNode* current = (TreeNode*)(*(int*)((byte*)aThis + 4));
		if (*GetMapNodeNil(current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetMapNodeNil((TreeNode*)(*(int*)GetRightLink(current))) == 0)
		{
			*(int*)((byte*)aThis + 4) = (int)FindLeftmost((TreeNode*)(*(int*)GetRightLink(current)));
		}
		else
		{
			TreeNode* ptr;
			while (true)
			{
				// Otherwise climb while the current node is its parent's right child, stopping at
				// a flagged node or when it is a left child; the stop node is the result. With 3
				// as left child of 5, from 3 the result is 5. From the greatest node, the climb
				// ends on a flagged node, the end position.
				ptr = (TreeNode*)(*(int*)GetParentLink((TreeNode*)(*(int*)((byte*)aThis + 4))));
				if (*GetMapNodeNil(ptr) != 0 || *(int*)((byte*)aThis + 4) != *(int*)GetRightLink(ptr))
				{
					break;
				}
				*(int*)((byte*)aThis + 4) = (int)ptr;
			}
			*(int*)((byte*)aThis + 4) = (int)ptr;
		}
	}

	/// <summary>
	/// Returns the advanced iterator for chaining.
	/// </summary>
	internal unsafe static NativeStd.MapContainer2.const_iterator* IncrementTreeIteratorReturn(NativeStd.MapContainer2.const_iterator* aIterator)
	{
		IncrementTreeIterator3(aIterator);
		return aIterator;
	}

	/// <summary>
	/// Positions on the node stored at offset 24, the node ClearTreeMap writes into the root,
	/// leftmost and rightmost links.
	/// </summary>
	internal unsafe static NativeStd.MapContainer2.iterator* GetBeginTreeIterator(NativeStd.MapContainer2* aThis, NativeStd.MapContainer2.iterator* aIterator)
	{
		ConstructMutableTreeIterator(aIterator, (TreeNode*)(*(int*)((byte*)aThis + 24)), aThis);
		return aIterator;
	}

	/// <summary>
	/// Resets the shared iterator base through InitIteratorBaseAux.
	/// </summary>
	internal unsafe static NativeStd.tg* ResetTgBase(NativeStd.tg* aThis)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aThis);
		return aThis;
	}

	/// <summary>
	/// Reaches the same base reset through the tg view.
	/// </summary>
	internal unsafe static NativeStd.MapIteratorBase* ResetThBase(NativeStd.MapIteratorBase* aThis)
	{
		ResetTgBase((NativeStd.tg*)aThis);
		return aThis;
	}

	/// <summary>
	/// Same order as ConstructIteratorAt: the base is reset, the node is stored at offset 4, the
	/// list is null-checked, then the iterator is bound.
	/// </summary>
	internal unsafe static NativeStd.MapContainer2.const_iterator* ConstructTreeIterator(NativeStd.MapContainer2.const_iterator* _Ptr, TreeNode* _Pnode, NativeStd.MapContainer2* _Plist)
	{
		ResetThBase((NativeStd.MapIteratorBase*)_Ptr);
		*(int*)((byte*)_Ptr + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)_Ptr, (NativeStd._Container_base_aux*)_Plist);
		return _Ptr;
	}

	/// <summary>
	/// The mutable iterator is built through its const form at the same address.
	/// </summary>
	internal unsafe static NativeStd.MapContainer2.iterator* ConstructMutableTreeIterator(NativeStd.MapContainer2.iterator* _Ptr, TreeNode* _Pnode, NativeStd.MapContainer2* _Plist)
	{
		ConstructTreeIterator((NativeStd.MapContainer2.const_iterator*)_Ptr, _Pnode, _Plist);
		return _Ptr;
	}

	/// <summary>
	/// Positions on the node read through GetMapLeftmostLink; after ClearTreeMap that link holds
	/// the head.
	/// </summary>
	internal unsafe static NativeStd.MapContainer2.iterator* GetEndTreeIterator(NativeStd.MapContainer2* aThis, NativeStd.MapContainer2.iterator* aIterator)
	{
		ConstructMutableTreeIterator(aIterator, (TreeNode*)(*(int*)GetMapLeftmostLink(aThis)), aThis);
		return aIterator;
	}

	/// <summary>
	/// Raw storage for _Count tree nodes, not constructed.
	/// </summary>
	internal unsafe static TreeNode* AllocateTreeNodes(NativeStd.MapNodeAllocator* aThis, uint _Count)
	{
		TreeNode* result = AllocateArray<TreeNode>(_Count, null);
		return result;
	}

	/// <summary>
	/// Identity conversion.
	/// </summary>
	internal unsafe static NativeStd._Container_base_aux* AsContainerBase(NativeStd._Container_base_aux* _X)
	{
		return _X;
	}

	/// <summary>
	/// Returns _Left; _Right is not read.
	/// </summary>
	internal unsafe static NativeStd.AllocatorHolder* ReturnSameAllocator(NativeStd.AllocatorHolder* _Left, NativeStd.BufferAllocator3* _Right)
	{
		return _Left;
	}

	/// <summary>
	/// Placement form: returns _Where untouched and ignores size. It pairs with the empty placement
	/// delete below.
	/// </summary>
	internal unsafe static void* PlacementAllocate(uint size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Raw storage for _Count auxiliary records.
	/// </summary>
	internal unsafe static NativeStd._Aux_cont* AllocateAuxCont(NativeStd.AllocatorHolder* aThis, uint _Count)
	{
		NativeStd._Aux_cont* result = AllocateArray<NativeStd._Aux_cont>(_Count, null);
		return result;
	}

	/// <summary>
	/// Placement delete frees nothing.
	/// </summary>
	internal unsafe static void delete(void* _Ptr, void* _Where)
	{
	}

	/// <summary>
	/// Stores the container address in the record's first word.
	/// </summary>
	internal unsafe static NativeStd._Aux_cont* SetAuxContainer(NativeStd._Aux_cont* aThis, NativeStd._Container_base_aux* _Pcont)
	{
		*(int*)aThis = (int)_Pcont;
		return aThis;
	}

	/// <summary>
	/// Copies nothing and returns the target.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeStd.BufferAllocator3* AssignAllocator(NativeStd.BufferAllocator3* aThis, NativeStd.BufferAllocator3* _Right)
	{
		return aThis;
	}

	/// <summary>
	/// The limit is uint.MaxValue, which the guard never changes.
	/// </summary>
	internal unsafe static uint GetMaxAllocationCount(NativeStd.BufferAllocator3* aThis)
	{
		uint a = uint.MaxValue;
		uint num;
		if (0u < a)
		{
			num = a;
		}
		else
		{
			num = 1u;
		}
		return num;
	}

	/// <summary>
	/// The buffer's allocator is embedded at offset 8, the same one ReserveBytes and
	/// CopyRangeToBuffer use.
	/// </summary>
	internal unsafe static uint GetMaxSize(NativeStd.ArrayBuffer* aThis)
	{
		uint result = GetMaxAllocationCount((NativeStd.BufferAllocator3*)((byte*)aThis + 8));
		return result;
	}

	/// <summary>
	/// Raw storage for _Count bytes.
	/// </summary>
	internal unsafe static byte* AllocateBytes(NativeStd.BufferAllocator3* aThis, uint _Count)
	{
		byte* result = AllocateArray<byte>(_Count, null);
		return result;
	}

	/// <summary>
	/// Always resets the begin, end and capacity pointers at offsets 12, 16 and 20 first, so the
	/// buffer is empty even when nothing is allocated. Returns false only for a zero capacity. A
	/// request above the maximum goes to ThrowLengthError and still returns true if that call returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReserveBytes(NativeStd.ArrayBuffer* aThis, uint _Capacity)
	{
		*(int*)((byte*)aThis + 12) = 0;
		*(int*)((byte*)aThis + 16) = 0;
		*(int*)((byte*)aThis + 20) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			if (GetMaxSize(aThis) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((byte*)aThis + 12) = (int)AllocateBytes((NativeStd.BufferAllocator3*)((byte*)aThis + 8), _Capacity);
				*(int*)((byte*)aThis + 16) = *(int*)((byte*)aThis + 12);
				*(int*)((byte*)aThis + 20) = *(int*)((byte*)aThis + 12) + (int)_Capacity;
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// End pointer at offset 16 minus begin at 12. The result is 0 right after ReserveBytes, which
	/// sets end equal to begin.
	/// </summary>
	internal unsafe static uint GetSizeBytes(NativeStd.ArrayBuffer* aThis)
	{
		uint result = (uint)(*(int*)((byte*)aThis + 16) - *(int*)((byte*)aThis + 12));
		return result;
	}

	/// <summary>
	/// The count comes from the pointer difference, and Dest+count is returned even for an empty
	/// range. Copying 10 bytes returns Dest+10, while a zero count skips memmove_s. memmove_s
	/// tolerates overlapping ranges, and its destination size is given as exactly count.
	/// </summary>
	internal unsafe static byte* CopyBytes(byte* _First, byte* _Last, byte* _Dest, NativeStd.BufferAllocator3* allocator, NativeStd._Scalar_ptr_iterator_tag iteratorCategory, NativeStd._Range_checked_iterator_tag rangeChecking)
	{
		uint count = (uint)(int)(_Last - _First);
		byte* result = _Dest + (int)count;
		if (count > 0u)
		{
			memmove_s((void*)_Dest, count, (void*)_First, count);
		}
		return result;
	}

	/// <summary>
	/// Returns a default tag; neither argument is read.
	/// </summary>
	internal unsafe static NativeStd._Scalar_ptr_iterator_tag GetCheckedIteratorTag(NativeStd.IteratorPointer* aThis, byte** _Array)
	{
		NativeStd._Scalar_ptr_iterator_tag result = default(NativeStd._Scalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// The raw byte pointer sits at the checked iterator's offset 4.
	/// </summary>
	internal unsafe static byte* GetIteratorPointer(NativeStd.IteratorPointer* _Checked)
	{
		byte* result = (byte*)(*(int*)((byte*)_Checked + 4));
		return result;
	}

	/// <summary>
	/// Forwards to GetIteratorPointer; the tag is not read.
	/// </summary>
	internal unsafe static byte* GetUncheckedPointer(NativeStd.IteratorPointer* _It, NativeStd._Different_checked_iterator_base_type_tag tag)
	{
		byte* result = GetIteratorPointer(_It);
		return result;
	}

	/// <summary>
	/// Supplies the default tag and returns the raw pointer.
	/// </summary>
	internal unsafe static byte* UncheckedPointerOf(NativeStd.IteratorPointer* _It)
	{
		byte* result = GetUncheckedPointer(_It, default(NativeStd._Different_checked_iterator_base_type_tag));
		return result;
	}

	/// <summary>
	/// Copies the checked range into raw storage at _Ptr using the buffer's allocator at offset 8,
	/// and returns UninitializedCopyCheckedBytes's result.
	/// </summary>
	internal unsafe static byte* CopyRangeToBuffer(NativeStd.ArrayBuffer* aThis, NativeStd.IteratorPointer _First, NativeStd.IteratorPointer _Last, byte* _Ptr)
	{
		byte* result = UninitializedCopyCheckedBytes(_First, _Last, _Ptr, (NativeStd.BufferAllocator3*)((byte*)aThis + 8));
		return result;
	}

	/// <summary>
	/// Builds the iterator on the pointer at offset 16, which GetSizeBytes treats as the end of the
	/// used bytes, and binds it to this buffer.
	/// </summary>
	internal unsafe static NativeStd.IteratorPointer* CreateBeginByteIterator(NativeStd.ArrayBuffer* aThis, NativeStd.IteratorPointer* aIterator)
	{
		InitCheckedByteIterator(aIterator, (byte*)(*(int*)((byte*)aThis + 16)), (NativeStd._Container_base_aux*)aThis);
		return aIterator;
	}

	/// <summary>
	/// Resets the shared iterator base through InitIteratorBaseAux.
	/// </summary>
	internal unsafe static NativeStd.tj* ResetTjBase(NativeStd.tj* aThis)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aThis);
		return aThis;
	}

	/// <summary>
	/// Reaches the same base reset through the tj view.
	/// </summary>
	internal unsafe static NativeStd.IteratorCore3* ResetTkBase(NativeStd.IteratorCore3* aThis)
	{
		ResetTjBase((NativeStd.tj*)aThis);
		return aThis;
	}
}
