/*
 * Low-level pointer helpers for node-based indexed containers, plus a few geographic and tree-map
 * accessors. Each tree node keeps its link block at a fixed byte offset: 64 for most node kinds
 * and 60 for the LinkNode and NodeE kinds. Link and parent fields are 4-byte slots that hold
 * addresses as int. Container helpers assume the header sits 9 bytes into its container, and every
 * Unlink*Entry releases the node's value before handing the node to its matching ExtractEntry
 * call. The geo helpers read boxes as a flag byte followed by two corner positions at offsets 4
 * and 12.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Reads the header node's left link slot, treats the stored int as a link address, and steps
    /// back 64 bytes to reach the owning node. If that slot holds 0, the result is null.
    /// </summary>
    internal static unsafe global::boost.multi_index.detail.NodeC* FindNodeOfLink(global::boost.multi_index.detail.IndexHeadA* a)
	{
		global::boost.multi_index.detail.NodeC* b = NodeFromLinkSlot((global::boost.multi_index.detail.LinkA*)(*(int*)LeftLinkOfNode(FindHeaderOfNode(a))));
		return b;
	}
	
	/// <summary>
	/// Inserts x into a circular doubly linked list just before header, i.e. at the end of the
	/// sequence. Offset 0 of a node is the backward link and NextLinkOf gives the forward link. The
	/// order matters: x copies header's old backward link first, then points forward to header.
	/// Only after that do the two neighbours get repointed at x, so no old link is lost.
	/// </summary>
	internal static unsafe void RelinkHeader(global::boost.multi_index.detail.SequencedNode* x, global::boost.multi_index.detail.SequencedNode* header)
	{
		*(int*)LinkFromNode(x) = *(int*)LinkFromNode(header);
		*(int*)NextLinkOf(x) = (int)header;
		*(int*)LinkFromNode((global::boost.multi_index.detail.SequencedNode*)(*(int*)NextLinkOf(x))) = (int)x;
		*(int*)NextLinkOf((global::boost.multi_index.detail.SequencedNode*)(*(int*)LinkFromNode(x))) = (int)x;
	}
	
	/// <summary>
	/// Stores the address of the link block into the proxy's first 4 bytes, so the parent_ref
	/// refers to offset 0 of that block rather than holding a value. The link block is passed in
	/// typed as uint*.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* WriteParentValue(global::boost.multi_index.detail.LinkB.parent_ref* a, uint* r_)
	{
		*(int*)a = (int)r_;
		return a;
	}
	
	/// <summary>
	/// Clears the first 4 bytes of the link_info, leaving it holding a null address, and returns
	/// the same pointer.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.IndexHeadA.link_info* ResetLinkInfo(global::boost.multi_index.detail.IndexHeadA.link_info* a)
	{
		*(int*)a = 0;
		return a;
	}
	
	/// <summary>
	/// Same pattern as WriteParentValue: the color_ref proxy records the link block's address in
	/// its first 4 bytes.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* WriteColorValue(global::boost.multi_index.detail.LinkB.color_ref* a, uint* r_)
	{
		*(int*)a = (int)r_;
		return a;
	}
	
	/// <summary>
	/// Identity key extraction: the stored value is its own key, so x comes back unchanged. The
	/// third argument is ignored.
	/// </summary>
	internal static unsafe global::gdb.WaypointId_t* ExtractKey(global::boost.multi_index.detail.IdentityKey* a, global::gdb.WaypointId_t* x, int unused)
	{
		global::gdb.WaypointId_t* b = x;
		return b;
	}
	
	/// <summary>
	/// Overload without the extra argument; it also returns x as-is.
	/// </summary>
	internal static unsafe global::gdb.WaypointId_t* ExtractKey(global::boost.multi_index.detail.IdentityKey* a, global::gdb.WaypointId_t* x)
	{
		global::gdb.WaypointId_t* b = x;
		return b;
	}
	
	/// <summary>
	/// Fills a 5-byte result record: the node address goes into bytes 0–3 and the success flag into
	/// byte 4. The bool is copied as its raw byte.
	/// </summary>
	internal static unsafe global::NativeStd.InsertResult* MakePair(global::NativeStd.InsertResult* a, global::boost.multi_index.detail.NodeValueA** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*(byte*)((nint)a + 4) = *(byte*)_Val2;
		return a;
	}
	
	/// <summary>
	/// Appends x's sequenced link to the end of the index's circular list by placing it just before
	/// the header node's sequenced link.
	/// </summary>
	internal static unsafe void ReplaceHeaderLinks(global::boost.multi_index.detail.IndexA* a, global::boost.multi_index.detail.NodeValueA* x)
	{
		RelinkHeader(SequencedLinkOf(x), SequencedLinkOf(GetHeaderNode(a)));
	}
	
	/// <summary>
	/// Tries to place x in the ordered index under key v. LinkIntoIndex returns x when the
	/// insertion took place, or some other node when that one blocks it. Only in the first case is
	/// x also appended to the sequenced list, so a rejected node is never reachable from either
	/// structure. The caller gets whichever node LinkIntoIndex returned.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeValueA* InsertEntry(global::boost.multi_index.detail.IndexA* a, global::gdb.WaypointId_t* v, global::boost.multi_index.detail.NodeValueA* x)
	{
		global::boost.multi_index.detail.NodeValueA* b = (global::boost.multi_index.detail.NodeValueA*)LinkIntoIndex((global::boost.multi_index.detail.IndexHeadA*)a, v, (global::boost.multi_index.detail.NodeC*)x);
		if ((nint)b == (nint)x)
		{
			ReplaceHeaderLinks(a, x);
		}
		global::boost.multi_index.detail.NodeValueA* c = b;
		return c;
	}
	
	/// <summary>
	/// The header lives 9 bytes into the container. The node's value storage is released through
	/// that header before ExtractEntryA runs on the same node pointer.
	/// </summary>
	internal static unsafe void UnlinkEntry(global::boost.multi_index.ContainerA* a, global::boost.multi_index.detail.NodeValueA* x)
	{
		ReleaseNodeSlot((global::boost.multi_index.detail.HeaderA*)((nint)a + 9), (global::boost.multi_index.detail.NodeHandlerA*)x);
		ExtractEntryA(a, x);
	}
	
	/// <summary>
	/// Builds the waypoint value in place inside node x from v, then returns x itself so the caller
	/// can go on to link it.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeHandlerA* SetNodeValue(global::boost.multi_index.detail.HeaderA* a, global::gdb.WaypointId_t* v, global::boost.multi_index.detail.NodeHandlerA* x)
	{
		ConstructWaypointNode((global::boost.multi_index.detail.IndexC*)((void*)ToWaypointId(x)), v);
		global::boost.multi_index.detail.NodeHandlerA* b = x;
		return b;
	}
	
	/// <summary>
	/// Frees the value storage that ToWaypointId locates inside node x. The node's links are not
	/// touched here.
	/// </summary>
	internal static unsafe void ReleaseNodeSlot(global::boost.multi_index.detail.HeaderA* a, global::boost.multi_index.detail.NodeHandlerA* x)
	{
		FreeNodeMemory(ToWaypointId(x));
	}
	
	/// <summary>
	/// Returns the allocator pointer unchanged.
	/// </summary>
	internal static unsafe global::NativeStd.PositionAllocator* ReturnSameStd(global::NativeStd.PositionAllocator* a)
	{
		return a;
	}
	
	/// <summary>
	/// Converts a link address back to its node by subtracting the 64-byte link offset. For
	/// example, a link at 0x1040 yields the node at 0x1000. Null maps to null instead of a wild
	/// address 64 bytes below zero.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeC* NodeFromLinkSlot(global::boost.multi_index.detail.LinkA* x)
	{
		nint b;
		if (x != null)
		{
			b = (nint)x - 64;
		}
		else
		{
			b = 0;
		}
		global::boost.multi_index.detail.NodeC* a = (global::boost.multi_index.detail.NodeC*)b;
		return a;
	}
	
	/// <summary>
	/// Fetches the header node from the index via GetHeaderValueA and retypes it as a tree node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeC* FindHeaderOfNode(global::boost.multi_index.detail.IndexHeadA* a)
	{
		global::boost.multi_index.detail.NodeC* b = (global::boost.multi_index.detail.NodeC*)GetHeaderValueA((global::boost.multi_index.detail.HeaderA*)a);
		return b;
	}
	
	/// <summary>
	/// Points the caller's color_ref b at the link block 64 bytes into node a, then returns b.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* ColorRefOfNode(global::boost.multi_index.detail.NodeC* a, global::boost.multi_index.detail.LinkB.color_ref* b)
	{
		SetColorRef((global::boost.multi_index.detail.LinkB*)((nint)a + 64), b);
		global::boost.multi_index.detail.LinkB.color_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Records the link block's address in the color proxy b and returns b, so calls can be
	/// chained.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* SetColorRef(global::boost.multi_index.detail.LinkB* a, global::boost.multi_index.detail.LinkB.color_ref* b)
	{
		WriteColorValue(b, (uint*)a);
		global::boost.multi_index.detail.LinkB.color_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Parent counterpart of SetColorRef: b ends up holding the address of link block a.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* SetParentRef(global::boost.multi_index.detail.LinkB* a, global::boost.multi_index.detail.LinkB.parent_ref* b)
	{
		WriteParentValue(b, (uint*)a);
		global::boost.multi_index.detail.LinkB.parent_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Within a link block, offset 0 is the parent/color word that the proxies refer to, and the
	/// left child link is stored at offset 4.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** LeftLinkSlot(global::boost.multi_index.detail.LinkB* a)
	{
		global::boost.multi_index.detail.LinkA** b = (global::boost.multi_index.detail.LinkA**)((nint)a + 4);
		return b;
	}
	
	/// <summary>
	/// The right child link is stored at offset 8, after the parent/color word and the left link.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** RightLinkSlot(global::boost.multi_index.detail.LinkB* a)
	{
		global::boost.multi_index.detail.LinkA** b = (global::boost.multi_index.detail.LinkA**)((nint)a + 8);
		return b;
	}
	
	/// <summary>
	/// Binds the parent proxy b to node a's link block, which sits 64 bytes into the node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* ParentRefOfNode(global::boost.multi_index.detail.NodeC* a, global::boost.multi_index.detail.LinkB.parent_ref* b)
	{
		SetParentRef((global::boost.multi_index.detail.LinkB*)((nint)a + 64), b);
		global::boost.multi_index.detail.LinkB.parent_ref* c = b;
		return c;
	}
	
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* ParentRefOf(global::boost.multi_index.detail.LinkB.parent_ref* a, global::boost.multi_index.detail.LinkB.parent_ref* x)
	{
		global::boost.multi_index.detail.LinkB.parent_ref* b = ParentRefOf(a, ParentNodeValue(x));
		return b;
	}
	
	/// <summary>
	/// Delegates to ParentNodeValue to turn the proxy back into the parent link pointer.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA* ParentNodeOf(global::boost.multi_index.detail.LinkB.parent_ref* a)
	{
		global::boost.multi_index.detail.LinkA* b = ParentNodeValue(a);
		return b;
	}
	
	/// <summary>
	/// Destroys the route value that CastToRouteId locates inside node x.
	/// </summary>
	internal static unsafe void ReleaseSecondarySlot(global::boost.multi_index.detail.HeaderB* a, global::boost.multi_index.detail.NodeHandlerB* x)
	{
		DestroyRouteNode(CastToRouteId(x));
	}
	
	/// <summary>
	/// Same release-then-extract order as UnlinkEntry, using the route node types and
	/// ExtractEntryB. The header is again taken 9 bytes into the container.
	/// </summary>
	internal static unsafe void UnlinkSecondaryEntry(global::boost.multi_index.ContainerB* a, global::boost.multi_index.detail.NodeValueB* x)
	{
		ReleaseSecondarySlot((global::boost.multi_index.detail.HeaderB*)((nint)a + 9), (global::boost.multi_index.detail.NodeHandlerB*)x);
		ExtractEntryB(a, x);
	}
	
	/// <summary>
	/// Retypes the header value from GetHeaderValueB as a NodeA tree node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeA* FindSecondaryHeader(global::boost.multi_index.detail.IndexHeadB* a)
	{
		global::boost.multi_index.detail.NodeA* b = (global::boost.multi_index.detail.NodeA*)GetHeaderValueB((global::boost.multi_index.detail.HeaderB*)a);
		return b;
	}
	
	/// <summary>
	/// Inverse of the +9 header placement: steps back 9 bytes from the header to reach its
	/// container. Null stays null.
	/// </summary>
	internal static unsafe global::boost.multi_index.ContainerB* SecondaryContainerOf(global::boost.multi_index.detail.HeaderB* a)
	{
		nint c;
		if (a != null)
		{
			c = (nint)a - 9;
		}
		else
		{
			c = 0;
		}
		global::boost.multi_index.ContainerB* b = (global::boost.multi_index.ContainerB*)c;
		return b;
	}
	
	/// <summary>
	/// NodeA nodes also keep their link block at +64, so this mirrors ColorRefOfNode.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* SecondaryColorRef(global::boost.multi_index.detail.NodeA* a, global::boost.multi_index.detail.LinkB.color_ref* b)
	{
		SetColorRef((global::boost.multi_index.detail.LinkB*)((nint)a + 64), b);
		global::boost.multi_index.detail.LinkB.color_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Binds the parent proxy to the link block at +64 of a NodeA node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* SecondaryParentRef(global::boost.multi_index.detail.NodeA* a, global::boost.multi_index.detail.LinkB.parent_ref* b)
	{
		SetParentRef((global::boost.multi_index.detail.LinkB*)((nint)a + 64), b);
		global::boost.multi_index.detail.LinkB.parent_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Left child slot of a NodeA node: 64 bytes to its link block, then 4 more, i.e. node address
	/// + 68.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** SecondaryLeftLink(global::boost.multi_index.detail.NodeA* a)
	{
		global::boost.multi_index.detail.LinkA** b = LeftLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 64));
		return b;
	}
	
	/// <summary>
	/// Right child slot of a NodeA node, at node address + 72.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** SecondaryRightLink(global::boost.multi_index.detail.NodeA* a)
	{
		global::boost.multi_index.detail.LinkA** b = RightLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 64));
		return b;
	}
	
	/// <summary>
	/// Node-to-link conversion for NodeA: adds 64 bytes and keeps null as null. It is the inverse
	/// of the subtraction in NodeFromLinkSlot.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA* SecondaryNodeFromHeader(global::boost.multi_index.detail.NodeA* a)
	{
		nint b;
		if (a != null)
		{
			b = (nint)a + 64;
		}
		else
		{
			b = 0;
		}
		global::boost.multi_index.detail.LinkA* c = (global::boost.multi_index.detail.LinkA*)b;
		return c;
	}
	
	/// <summary>
	/// The backward link occupies the first 4 bytes of a sequenced node, so the node address
	/// doubles as the address of that slot.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.SequencedNode** LinkFromNode(global::boost.multi_index.detail.SequencedNode* a)
	{
		global::boost.multi_index.detail.SequencedNode** b = (global::boost.multi_index.detail.SequencedNode**)a;
		return b;
	}
	
	/// <summary>
	/// Splices x out of the circular list. Its predecessor's forward link is set to x's successor,
	/// and its successor's backward link is set to x's predecessor. x's own links are left as they
	/// were, so x still points into the list after the call.
	/// </summary>
	internal static unsafe void SwapLinks(global::boost.multi_index.detail.SequencedNode* x)
	{
		*(int*)NextLinkOf((global::boost.multi_index.detail.SequencedNode*)(*(int*)LinkFromNode(x))) = *(int*)NextLinkOf(x);
		*(int*)LinkFromNode((global::boost.multi_index.detail.SequencedNode*)(*(int*)NextLinkOf(x))) = *(int*)LinkFromNode(x);
	}
	
	/// <summary>
	/// Destroys the track value that CastToTrackId locates inside node x.
	/// </summary>
	internal static unsafe void ReleaseTertiarySlot(global::boost.multi_index.detail.HeaderC* a, global::boost.multi_index.detail.NodeHandlerC* x)
	{
		DestroyTrackNode(CastToTrackId(x));
	}
	
	/// <summary>
	/// Track-node variant of the release-then-extract sequence, using the header at container + 9
	/// and ExtractEntryC.
	/// </summary>
	internal static unsafe void UnlinkTertiaryEntry(global::boost.multi_index.ContainerC* a, global::boost.multi_index.detail.NodeValueC* x)
	{
		ReleaseTertiarySlot((global::boost.multi_index.detail.HeaderC*)((nint)a + 9), (global::boost.multi_index.detail.NodeHandlerC*)x);
		ExtractEntryC(a, x);
	}
	
	/// <summary>
	/// Retypes the header value from GetHeaderValueC as a NodeB tree node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeB* FindTertiaryHeader(global::boost.multi_index.detail.IndexHeadC* a)
	{
		global::boost.multi_index.detail.NodeB* b = (global::boost.multi_index.detail.NodeB*)GetHeaderValueC((global::boost.multi_index.detail.HeaderC*)a);
		return b;
	}
	
	/// <summary>
	/// Steps back 9 bytes from a HeaderC to its container, passing null through.
	/// </summary>
	internal static unsafe global::boost.multi_index.ContainerC* TertiaryContainerOf(global::boost.multi_index.detail.HeaderC* a)
	{
		nint c;
		if (a != null)
		{
			c = (nint)a - 9;
		}
		else
		{
			c = 0;
		}
		global::boost.multi_index.ContainerC* b = (global::boost.multi_index.ContainerC*)c;
		return b;
	}
	
	/// <summary>
	/// NodeB nodes keep their link block at +64 as well. The color proxy is bound there.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* TertiaryColorRef(global::boost.multi_index.detail.NodeB* a, global::boost.multi_index.detail.LinkB.color_ref* b)
	{
		SetColorRef((global::boost.multi_index.detail.LinkB*)((nint)a + 64), b);
		global::boost.multi_index.detail.LinkB.color_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Binds the parent proxy to the link block 64 bytes into a NodeB node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* TertiaryParentRef(global::boost.multi_index.detail.NodeB* a, global::boost.multi_index.detail.LinkB.parent_ref* b)
	{
		SetParentRef((global::boost.multi_index.detail.LinkB*)((nint)a + 64), b);
		global::boost.multi_index.detail.LinkB.parent_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Left child slot of a NodeB node at node address + 68.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** TertiaryLeftLink(global::boost.multi_index.detail.NodeB* a)
	{
		global::boost.multi_index.detail.LinkA** b = LeftLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 64));
		return b;
	}
	
	/// <summary>
	/// Right child slot of a NodeB node at node address + 72.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** TertiaryRightLink(global::boost.multi_index.detail.NodeB* a)
	{
		global::boost.multi_index.detail.LinkA** b = RightLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 64));
		return b;
	}
	
	/// <summary>
	/// Adds the 64-byte link offset for NodeB, preserving null.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA* TertiaryNodeFromHeader(global::boost.multi_index.detail.NodeB* a)
	{
		nint b;
		if (a != null)
		{
			b = (nint)a + 64;
		}
		else
		{
			b = 0;
		}
		global::boost.multi_index.detail.LinkA* c = (global::boost.multi_index.detail.LinkA*)b;
		return c;
	}
	
	/// <summary>
	/// Destroys the overlay value that CastToKmlOverlayDataId locates inside node x.
	/// </summary>
	internal static unsafe void ReleaseQuaternarySlot(global::boost.multi_index.detail.HeaderD* a, global::boost.multi_index.detail.NodeHandlerD* x)
	{
		DestroyKmlOverlayNode(CastToKmlOverlayDataId(x));
	}
	
	/// <summary>
	/// Passes both pointers to BindStdAwaA, whose result is discarded. It then returns a, which
	/// BindStdAwaA also returns unchanged.
	/// </summary>
	internal static unsafe global::boost.BoundA* BindAwaA(global::boost.BoundA* a, global::NativeStd.MoveOperator* x0)
	{
		BindStdAwaA((global::NativeStd.MoveAssignOperator*)a, x0);
		return a;
	}
	
	/// <summary>
	/// Overlay variant of the release-then-extract sequence, using the header at container + 9 and
	/// ExtractEntryD.
	/// </summary>
	internal static unsafe void UnlinkQuaternaryEntry(global::boost.multi_index.ContainerD* a, global::boost.multi_index.detail.NodeValueD* x)
	{
		ReleaseQuaternarySlot((global::boost.multi_index.detail.HeaderD*)((nint)a + 9), (global::boost.multi_index.detail.NodeHandlerD*)x);
		ExtractEntryD(a, x);
	}
	
	/// <summary>
	/// Retypes the header value from GetHeaderValueD as a LinkNode.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkNode* FindQuaternaryHeader(global::boost.multi_index.detail.IndexBase* a)
	{
		global::boost.multi_index.detail.LinkNode* b = (global::boost.multi_index.detail.LinkNode*)GetHeaderValueD((global::boost.multi_index.detail.HeaderD*)a);
		return b;
	}
	
	/// <summary>
	/// Steps back 9 bytes from a HeaderD to its container, passing null through.
	/// </summary>
	internal static unsafe global::boost.multi_index.ContainerD* QuaternaryContainerOf(global::boost.multi_index.detail.HeaderD* a)
	{
		nint c;
		if (a != null)
		{
			c = (nint)a - 9;
		}
		else
		{
			c = 0;
		}
		global::boost.multi_index.ContainerD* b = (global::boost.multi_index.ContainerD*)c;
		return b;
	}
	
	/// <summary>
	/// LinkNode nodes keep their link block at +60 rather than +64, so every offset in this group
	/// is 4 bytes lower than in the NodeA to NodeC helpers.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* QuaternaryColorRef(global::boost.multi_index.detail.LinkNode* a, global::boost.multi_index.detail.LinkB.color_ref* b)
	{
		SetColorRef((global::boost.multi_index.detail.LinkB*)((nint)a + 60), b);
		global::boost.multi_index.detail.LinkB.color_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Binds the parent proxy to the link block 60 bytes into a LinkNode.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* QuaternaryParentRef(global::boost.multi_index.detail.LinkNode* a, global::boost.multi_index.detail.LinkB.parent_ref* b)
	{
		SetParentRef((global::boost.multi_index.detail.LinkB*)((nint)a + 60), b);
		global::boost.multi_index.detail.LinkB.parent_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Left child slot of a LinkNode at node address + 64 (60 to the block, plus 4).
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** QuaternaryLeftLink(global::boost.multi_index.detail.LinkNode* a)
	{
		global::boost.multi_index.detail.LinkA** b = LeftLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 60));
		return b;
	}
	
	/// <summary>
	/// Right child slot of a LinkNode at node address + 68.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** QuaternaryRightLink(global::boost.multi_index.detail.LinkNode* a)
	{
		global::boost.multi_index.detail.LinkA** b = RightLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 60));
		return b;
	}
	
	/// <summary>
	/// Adds the 60-byte link offset for LinkNode, preserving null. Mixing this with the 64-byte
	/// helpers would land 4 bytes off.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA* QuaternaryNodeFromHeader(global::boost.multi_index.detail.LinkNode* a)
	{
		nint b;
		if (a != null)
		{
			b = (nint)a + 60;
		}
		else
		{
			b = 0;
		}
		global::boost.multi_index.detail.LinkA* c = (global::boost.multi_index.detail.LinkA*)b;
		return c;
	}
	
	/// <summary>
	/// Destroys the overlay value that CastToJnxOverlayDataId locates inside node x.
	/// </summary>
	internal static unsafe void ReleaseQuinarySlot(global::boost.multi_index.detail.HeaderE* a, global::boost.multi_index.detail.NodeHandlerE* x)
	{
		DestroyJnxOverlayNode(CastToJnxOverlayDataId(x));
	}
	
	/// <summary>
	/// Follows the same release-then-extract order, using the header at container + 9 and
	/// ExtractEntryE.
	/// </summary>
	internal static unsafe void UnlinkQuinaryEntry(global::boost.multi_index.ContainerE* a, global::boost.multi_index.detail.NodeValueE* x)
	{
		ReleaseQuinarySlot((global::boost.multi_index.detail.HeaderE*)((nint)a + 9), (global::boost.multi_index.detail.NodeHandlerE*)x);
		ExtractEntryE(a, x);
	}
	
	/// <summary>
	/// Retypes the header value from GetHeaderValueE as a NodeE tree node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.NodeE* FindQuinaryHeader(global::boost.multi_index.detail.IndexHeadE* a)
	{
		global::boost.multi_index.detail.NodeE* b = (global::boost.multi_index.detail.NodeE*)GetHeaderValueE((global::boost.multi_index.detail.HeaderE*)a);
		return b;
	}
	
	/// <summary>
	/// Steps back 9 bytes from a HeaderE to its container, passing null through.
	/// </summary>
	internal static unsafe global::boost.multi_index.ContainerE* QuinaryContainerOf(global::boost.multi_index.detail.HeaderE* a)
	{
		nint c;
		if (a != null)
		{
			c = (nint)a - 9;
		}
		else
		{
			c = 0;
		}
		global::boost.multi_index.ContainerE* b = (global::boost.multi_index.ContainerE*)c;
		return b;
	}
	
	/// <summary>
	/// NodeE shares the 60-byte link offset with LinkNode. The color proxy is bound there.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.color_ref* QuinaryColorRef(global::boost.multi_index.detail.NodeE* a, global::boost.multi_index.detail.LinkB.color_ref* b)
	{
		SetColorRef((global::boost.multi_index.detail.LinkB*)((nint)a + 60), b);
		global::boost.multi_index.detail.LinkB.color_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Binds the parent proxy to the link block 60 bytes into a NodeE node.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkB.parent_ref* QuinaryParentRef(global::boost.multi_index.detail.NodeE* a, global::boost.multi_index.detail.LinkB.parent_ref* b)
	{
		SetParentRef((global::boost.multi_index.detail.LinkB*)((nint)a + 60), b);
		global::boost.multi_index.detail.LinkB.parent_ref* c = b;
		return c;
	}
	
	/// <summary>
	/// Left child slot of a NodeE node at node address + 64.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** QuinaryLeftLink(global::boost.multi_index.detail.NodeE* a)
	{
		global::boost.multi_index.detail.LinkA** b = LeftLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 60));
		return b;
	}
	
	/// <summary>
	/// Right child slot of a NodeE node at node address + 68.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** QuinaryRightLink(global::boost.multi_index.detail.NodeE* a)
	{
		global::boost.multi_index.detail.LinkA** b = RightLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 60));
		return b;
	}
	
	/// <summary>
	/// Adds the 60-byte link offset for NodeE, preserving null.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA* QuinaryNodeFromHeader(global::boost.multi_index.detail.NodeE* a)
	{
		nint b;
		if (a != null)
		{
			b = (nint)a + 60;
		}
		else
		{
			b = 0;
		}
		global::boost.multi_index.detail.LinkA* c = (global::boost.multi_index.detail.LinkA*)b;
		return c;
	}
	
	/// <summary>
	/// Declared without a managed body: the attributes mark the implementation as unmanaged and
	/// keep the signature as written. Callers pass the output slot as p0 along with the two
	/// positions.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe global::geo.Semidiff_t* SubtractPositions(global::geo.Semidiff_t* p0, global::geo.Position_t* p1, global::geo.Position_t* p2);
	
	/// <summary>
	/// Forwards to the overload whose parameters are ordered with the difference before the
	/// position, writing into a. It returns a so the result can be used directly.
	/// </summary>
	internal static unsafe global::geo.Position_t* OffsetPosition(global::geo.Position_t* a, global::geo.Position_t* lhs, global::geo.Posdiff_t* rhs)
	{
		OffsetPosition(a, rhs, lhs);
		global::geo.Position_t* b = a;
		return b;
	}
	
	/// <summary>
	/// The longitude component of a position difference is the second 4-byte field, at offset 4.
	/// </summary>
	internal static unsafe global::geo.Semidiff_t* PosDiffLon(global::geo.Posdiff_t* a)
	{
		global::geo.Semidiff_t* b = (global::geo.Semidiff_t*)((nint)a + 4);
		return b;
	}
	
	/// <summary>
	/// The latitude component of a position difference is the first field, so the difference's own
	/// address is returned.
	/// </summary>
	internal static unsafe global::geo.Semidiff_t* PosDiffLat(global::geo.Posdiff_t* a)
	{
		global::geo.Semidiff_t* b = (global::geo.Semidiff_t*)a;
		return b;
	}
	
	/// <summary>
	/// Copies the 4-byte value from aRhs into a and returns a.
	/// </summary>
	internal static unsafe global::geo.Semidiff_t* AssignSemidiff(global::geo.Semidiff_t* a, global::geo.Semidiff_t* aRhs)
	{
		*(int*)a = *(int*)aRhs;
		return a;
	}
	
	/// <summary>
	/// Fills both halves of a difference: latitude at offset 0 and longitude at offset 4. This
	/// matches PosDiffLat and PosDiffLon.
	/// </summary>
	internal static unsafe global::geo.Posdiff_t* SetPosDiff(global::geo.Posdiff_t* a, global::geo.Semidiff_t* aLat, global::geo.Semidiff_t* aLon)
	{
		AssignSemidiff((global::geo.Semidiff_t*)a, aLat);
		AssignSemidiff((global::geo.Semidiff_t*)((nint)a + 4), aLon);
		return a;
	}
	
	/// <summary>
	/// The tuple and its cons view share one address, so this is a pure retype.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleConsA* CastTupleA(global::boost.tuples.TupleA* a)
	{
		global::boost.tuples.TupleConsA* b = (global::boost.tuples.TupleConsA*)a;
		return b;
	}
	
	/// <summary>
	/// Returns its argument unchanged; it exists only so the +1 tail offset has a typed endpoint.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleTailA* ValidateTupleB(global::boost.tuples.TupleTailA* a)
	{
		return a;
	}
	
	/// <summary>
	/// Computes the tail address 1 byte past the list start and passes it through ValidateTupleB,
	/// which changes nothing. The list pointer itself is returned.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleListA* ValidateTupleA(global::boost.tuples.TupleListA* a)
	{
		ValidateTupleB((global::boost.tuples.TupleTailA*)((nint)a + 1));
		return a;
	}
	
	internal static unsafe global::boost.tuples.TupleConsB* CastTupleC(global::boost.tuples.TupleB* a)
	{
		global::boost.tuples.TupleConsB* b = (global::boost.tuples.TupleConsB*)a;
		return b;
	}
	
	internal static unsafe global::boost.tuples.TupleTailB* ValidateTupleD2(global::boost.tuples.TupleTailB* a)
	{
		return a;
	}
	
	/// <summary>
	/// Same 1-byte tail step as ValidateTupleA, for the route tuple types; a is returned unchanged.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleListB* AdvanceTupleD(global::boost.tuples.TupleListB* a)
	{
		ValidateTupleD2((global::boost.tuples.TupleTailB*)((nint)a + 1));
		return a;
	}
	
	internal static unsafe global::boost.tuples.TupleConsC* CastTupleE(global::boost.tuples.TupleC* a)
	{
		global::boost.tuples.TupleConsC* b = (global::boost.tuples.TupleConsC*)a;
		return b;
	}
	
	internal static unsafe global::boost.tuples.TupleTailC* ValidateTupleF(global::boost.tuples.TupleTailC* a)
	{
		return a;
	}
	
	/// <summary>
	/// Same 1-byte tail step for the track tuple types; a is returned unchanged.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleListC* AdvanceTupleF(global::boost.tuples.TupleListC* a)
	{
		ValidateTupleF((global::boost.tuples.TupleTailC*)((nint)a + 1));
		return a;
	}
	
	internal static unsafe global::boost.tuples.TupleConsD* CastTupleG(global::boost.tuples.TupleD* a)
	{
		global::boost.tuples.TupleConsD* b = (global::boost.tuples.TupleConsD*)a;
		return b;
	}
	
	internal static unsafe global::boost.tuples.TupleTailD* ValidateTupleH(global::boost.tuples.TupleTailD* a)
	{
		return a;
	}
	
	/// <summary>
	/// Same 1-byte tail step for the overlay tuple types; a is returned unchanged.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleListD* AdvanceTupleH(global::boost.tuples.TupleListD* a)
	{
		ValidateTupleH((global::boost.tuples.TupleTailD*)((nint)a + 1));
		return a;
	}
	
	internal static unsafe global::boost.tuples.TupleConsE* CastTupleI(global::boost.tuples.TupleE* a)
	{
		global::boost.tuples.TupleConsE* b = (global::boost.tuples.TupleConsE*)a;
		return b;
	}
	
	internal static unsafe global::boost.tuples.TupleTailE* ValidateTupleJ(global::boost.tuples.TupleTailE* a)
	{
		return a;
	}
	
	/// <summary>
	/// Same 1-byte tail step for the fifth tuple family; a is returned unchanged.
	/// </summary>
	internal static unsafe global::boost.tuples.TupleListE* AdvanceTupleJ(global::boost.tuples.TupleListE* a)
	{
		ValidateTupleJ((global::boost.tuples.TupleTailE*)((nint)a + 1));
		return a;
	}
	
	/// <summary>
	/// Left link slot of the header-style NodeC node, at node address + 68. FindNodeOfLink reads
	/// this slot.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** LeftLinkOfNode(global::boost.multi_index.detail.NodeC* a)
	{
		global::boost.multi_index.detail.LinkA** b = LeftLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 64));
		return b;
	}
	
	/// <summary>
	/// Right link slot of a NodeC node, at node address + 72.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA** RightLinkOfNode(global::boost.multi_index.detail.NodeC* a)
	{
		global::boost.multi_index.detail.LinkA** b = RightLinkSlot((global::boost.multi_index.detail.LinkB*)((nint)a + 64));
		return b;
	}
	
	/// <summary>
	/// Adds the 64-byte link offset for NodeC, preserving null. It is the inverse of
	/// NodeFromLinkSlot.
	/// </summary>
	internal static unsafe global::boost.multi_index.detail.LinkA* NodeFromHeader(global::boost.multi_index.detail.NodeC* a)
	{
		nint c;
		if (a != null)
		{
			c = (nint)a + 64;
		}
		else
		{
			c = 0;
		}
		global::boost.multi_index.detail.LinkA* b = (global::boost.multi_index.detail.LinkA*)c;
		return b;
	}
	
	/// <summary>
	/// Returns a unchanged and ignores b.
	/// </summary>
	internal static unsafe global::NativeStd.MoveOperator* AwaValueA(global::NativeStd.MoveOperator* a, global::NativeStd.MoveAssignOperator* b)
	{
		return a;
	}
	
	/// <summary>
	/// Copy-operator counterpart of BindAwaA: it calls BindStdAwaB for no effect on a and returns
	/// a.
	/// </summary>
	internal static unsafe global::boost.BoundB* BindAwaB(global::boost.BoundB* a, global::NativeStd.CopyOperator* x0)
	{
		BindStdAwaB((global::NativeStd.CopyAssignOperator*)a, x0);
		return a;
	}
	
	internal static unsafe global::NativeStd.CopyOperator* AwaValueB(global::NativeStd.CopyOperator* a, global::NativeStd.CopyAssignOperator* b)
	{
		return a;
	}
	
	/// <summary>
	/// Swap-operator counterpart: BindStdAwaC is called and a is returned.
	/// </summary>
	internal static unsafe global::boost.BoundC* BindAwaC(global::boost.BoundC* a, global::NativeStd.SwapOperator* x0)
	{
		BindStdAwaC((global::NativeStd.SwapAssignOperator*)a, x0);
		return a;
	}
	
	internal static unsafe global::NativeStd.SwapOperator* AwaValueC(global::NativeStd.SwapOperator* a, global::NativeStd.SwapAssignOperator* b)
	{
		return a;
	}
	
	/// <summary>
	/// Exchange-operator counterpart: BindStdAwaD is called and a is returned.
	/// </summary>
	internal static unsafe global::boost.BoundD* BindAwaD(global::boost.BoundD* a, global::NativeStd.ExchangeOperator* x0)
	{
		BindStdAwaD((global::NativeStd.ExchangeAssignOperator*)a, x0);
		return a;
	}
	
	internal static unsafe global::NativeStd.ExchangeOperator* AwaValueD(global::NativeStd.ExchangeOperator* a, global::NativeStd.ExchangeAssignOperator* b)
	{
		return a;
	}
	
	/// <summary>
	/// Assign-operator counterpart: BindStdAwaE is called and a is returned.
	/// </summary>
	internal static unsafe global::boost.BoundE* BindAwaE(global::boost.BoundE* a, global::NativeStd.AssignOperator* x0)
	{
		BindStdAwaE((global::NativeStd.AssignTargetOperator*)a, x0);
		return a;
	}
	
	internal static unsafe global::NativeStd.AssignOperator* AwaValueE(global::NativeStd.AssignOperator* a, global::NativeStd.AssignTargetOperator* b)
	{
		return a;
	}
	
	/// <summary>
	/// Reads the argument tuple as index arguments at the same address, via MultiIndexCastA.
	/// </summary>
	internal static unsafe global::boost.multi_index.IndexArgsA* MultiIndexFromTupleA(global::boost.tuples.TupleListA* c)
	{
		global::boost.multi_index.IndexArgsA* a = MultiIndexCastA(c);
		return a;
	}
	
	/// <summary>
	/// The waypoint comparer is the tuple's tail, 1 byte past its start; StdCastA performs that
	/// step.
	/// </summary>
	internal static unsafe global::NativeStd.WaypointMapCompare* StdFromTupleA(global::boost.tuples.TupleListA* c)
	{
		global::NativeStd.WaypointMapCompare* a = StdCastA(c);
		return a;
	}
	
	/// <summary>
	/// Route variant: the tuple itself is read as IndexArgsB.
	/// </summary>
	internal static unsafe global::boost.multi_index.IndexArgsB* MultiIndexFromTupleB(global::boost.tuples.TupleListB* c)
	{
		global::boost.multi_index.IndexArgsB* a = MultiIndexCastB(c);
		return a;
	}
	
	/// <summary>
	/// Route variant: the comparer is taken from the tail at tuple + 1.
	/// </summary>
	internal static unsafe global::NativeStd.RouteComparer* StdFromTupleB(global::boost.tuples.TupleListB* c)
	{
		global::NativeStd.RouteComparer* a = StdCastB(c);
		return a;
	}
	
	/// <summary>
	/// Track variant: the tuple itself is read as IndexArgsC.
	/// </summary>
	internal static unsafe global::boost.multi_index.IndexArgsC* MultiIndexFromTupleC(global::boost.tuples.TupleListC* c)
	{
		global::boost.multi_index.IndexArgsC* a = MultiIndexCastC(c);
		return a;
	}
	
	/// <summary>
	/// Track variant: the comparer is taken from the tail at tuple + 1.
	/// </summary>
	internal static unsafe global::NativeStd.TrackMapCompare* StdFromTupleC(global::boost.tuples.TupleListC* c)
	{
		global::NativeStd.TrackMapCompare* a = StdCastC(c);
		return a;
	}
	
	/// <summary>
	/// Overlay variant: the tuple itself is read as IndexArgsD.
	/// </summary>
	internal static unsafe global::boost.multi_index.IndexArgsD* MultiIndexFromTupleD(global::boost.tuples.TupleListD* c)
	{
		global::boost.multi_index.IndexArgsD* a = MultiIndexCastD(c);
		return a;
	}
	
	/// <summary>
	/// Overlay variant: the comparer is taken from the tail at tuple + 1.
	/// </summary>
	internal static unsafe global::NativeStd.KmlMapCompare* StdFromTupleD(global::boost.tuples.TupleListD* c)
	{
		global::NativeStd.KmlMapCompare* a = StdCastD(c);
		return a;
	}
	
	/// <summary>
	/// Fifth variant: the tuple itself is read as IndexArgsE.
	/// </summary>
	internal static unsafe global::boost.multi_index.IndexArgsE* MultiIndexFromTupleE(global::boost.tuples.TupleListE* c)
	{
		global::boost.multi_index.IndexArgsE* a = MultiIndexCastE(c);
		return a;
	}
	
	/// <summary>
	/// Fifth variant: the comparer is taken from the tail at tuple + 1.
	/// </summary>
	internal static unsafe global::NativeStd.KeyedMapCompare* StdFromTupleE(global::boost.tuples.TupleListE* c)
	{
		global::NativeStd.KeyedMapCompare* a = StdCastE(c);
		return a;
	}
	
	/// <summary>
	/// Returns a without reading b. BindAwaA relies on this only for the call, not the result.
	/// </summary>
	internal static unsafe global::NativeStd.MoveAssignOperator* BindStdAwaA(global::NativeStd.MoveAssignOperator* a, global::NativeStd.MoveOperator* b)
	{
		return a;
	}
	
	internal static unsafe global::NativeStd.CopyAssignOperator* BindStdAwaB(global::NativeStd.CopyAssignOperator* a, global::NativeStd.CopyOperator* b)
	{
		return a;
	}
	
	internal static unsafe global::NativeStd.SwapAssignOperator* BindStdAwaC(global::NativeStd.SwapAssignOperator* a, global::NativeStd.SwapOperator* b)
	{
		return a;
	}
	
	internal static unsafe global::NativeStd.ExchangeAssignOperator* BindStdAwaD(global::NativeStd.ExchangeAssignOperator* a, global::NativeStd.ExchangeOperator* b)
	{
		return a;
	}
	
	internal static unsafe global::NativeStd.AssignTargetOperator* BindStdAwaE(global::NativeStd.AssignTargetOperator* a, global::NativeStd.AssignOperator* b)
	{
		return a;
	}
	
	/// <summary>
	/// The head of the tuple is the index argument block, so no offset is applied.
	/// </summary>
	internal static unsafe global::boost.multi_index.IndexArgsA* MultiIndexCastA(global::boost.tuples.TupleListA* t)
	{
		global::boost.multi_index.IndexArgsA* a = (global::boost.multi_index.IndexArgsA*)t;
		return a;
	}
	
	/// <summary>
	/// Skips the 1-byte head to reach the tail, then retypes it as the comparer. For a tuple at
	/// 0x2000, the comparer is at 0x2001.
	/// </summary>
	internal static unsafe global::NativeStd.WaypointMapCompare* StdCastA(global::boost.tuples.TupleListA* t)
	{
		global::NativeStd.WaypointMapCompare* a = StdCastFromTupleA((global::boost.tuples.TupleTailA*)((nint)t + 1));
		return a;
	}
	
	internal static unsafe global::boost.multi_index.IndexArgsB* MultiIndexCastB(global::boost.tuples.TupleListB* t)
	{
		global::boost.multi_index.IndexArgsB* a = (global::boost.multi_index.IndexArgsB*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.RouteComparer* StdCastB(global::boost.tuples.TupleListB* t)
	{
		global::NativeStd.RouteComparer* a = StdCastFromTupleB((global::boost.tuples.TupleTailB*)((nint)t + 1));
		return a;
	}
	
	internal static unsafe global::boost.multi_index.IndexArgsC* MultiIndexCastC(global::boost.tuples.TupleListC* t)
	{
		global::boost.multi_index.IndexArgsC* a = (global::boost.multi_index.IndexArgsC*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.TrackMapCompare* StdCastC(global::boost.tuples.TupleListC* t)
	{
		global::NativeStd.TrackMapCompare* a = StdCastFromTupleC((global::boost.tuples.TupleTailC*)((nint)t + 1));
		return a;
	}
	
	internal static unsafe global::boost.multi_index.IndexArgsD* MultiIndexCastD(global::boost.tuples.TupleListD* t)
	{
		global::boost.multi_index.IndexArgsD* a = (global::boost.multi_index.IndexArgsD*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.KmlMapCompare* StdCastD(global::boost.tuples.TupleListD* t)
	{
		global::NativeStd.KmlMapCompare* a = StdCastFromTupleD((global::boost.tuples.TupleTailD*)((nint)t + 1));
		return a;
	}
	
	internal static unsafe global::boost.multi_index.IndexArgsE* MultiIndexCastE(global::boost.tuples.TupleListE* t)
	{
		global::boost.multi_index.IndexArgsE* a = (global::boost.multi_index.IndexArgsE*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.KeyedMapCompare* StdCastE(global::boost.tuples.TupleListE* t)
	{
		global::NativeStd.KeyedMapCompare* a = StdCastFromTupleE((global::boost.tuples.TupleTailE*)((nint)t + 1));
		return a;
	}
	
	/// <summary>
	/// Pure retype: the tail's storage is the comparer itself.
	/// </summary>
	internal static unsafe global::NativeStd.WaypointMapCompare* StdCastFromTupleA(global::boost.tuples.TupleTailA* t)
	{
		global::NativeStd.WaypointMapCompare* a = (global::NativeStd.WaypointMapCompare*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.RouteComparer* StdCastFromTupleB(global::boost.tuples.TupleTailB* t)
	{
		global::NativeStd.RouteComparer* a = (global::NativeStd.RouteComparer*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.TrackMapCompare* StdCastFromTupleC(global::boost.tuples.TupleTailC* t)
	{
		global::NativeStd.TrackMapCompare* a = (global::NativeStd.TrackMapCompare*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.KmlMapCompare* StdCastFromTupleD(global::boost.tuples.TupleTailD* t)
	{
		global::NativeStd.KmlMapCompare* a = (global::NativeStd.KmlMapCompare*)t;
		return a;
	}
	
	internal static unsafe global::NativeStd.KeyedMapCompare* StdCastFromTupleE(global::boost.tuples.TupleTailE* t)
	{
		global::NativeStd.KeyedMapCompare* a = (global::NativeStd.KeyedMapCompare*)t;
		return a;
	}
	
	/// <summary>
	/// Empty teardown: nothing in the object needs releasing.
	/// </summary>
	internal static unsafe void DestroyNoncopyable(global::boost.noncopyable_.noncopyable* a)
	{
	}
	
	internal static unsafe global::boost.noncopyable_.noncopyable* ReturnNoncopyable(global::boost.noncopyable_.noncopyable* a)
	{
		return a;
	}
	
	/// <summary>
	/// Returns a and ignores b.
	/// </summary>
	internal static unsafe global::NativeStd.MoveOperator* ForwardMoveOperator(global::NativeStd.MoveOperator* a, global::NativeStd.MoveOperator* b)
	{
		return a;
	}
	
	internal static unsafe global::NativeStd.MoveOperator* ForwardMoveOperator(global::NativeStd.MoveOperator* a)
	{
		return a;
	}
	
	/// <summary>
	/// A non-zero first byte is the box's empty flag. BoxContains uses the same test, so an empty
	/// box contains nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBoxEmpty(global::geo.Box_t* a)
	{
		bool b = *(byte*)a != 0;
		return b;
	}
	
	/// <summary>
	/// Built from a single less-than test: lhs &lt;= rhs holds exactly when rhs &lt; lhs fails. For
	/// example, 5 and 5 gives true because 5 &lt; 5 is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SemicircleLessOrEqual(global::geo.Semicircle_t* lhs, global::geo.Semicircle_t* rhs)
	{
		int b;
		if (!SemicircleLessThan(rhs, lhs))
		{
			b = 1;
		}
		else
		{
			b = 0;
		}
		bool a = b != 0;
		return a;
	}
	
	/// <summary>
	/// lhs &gt;= rhs holds exactly when lhs &lt; rhs fails, so equal values also return true here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SemicircleGreaterOrEqual(global::geo.Semicircle_t* lhs, global::geo.Semicircle_t* rhs)
	{
		int b;
		if (!SemicircleLessThan(lhs, rhs))
		{
			b = 1;
		}
		else
		{
			b = 0;
		}
		bool a = b != 0;
		return a;
	}
	
	/// <summary>
	/// Compares the raw 4-byte values directly, so equality is exact bitwise equality of the stored
	/// int.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SemicircleEquals(global::geo.Semicircle_t* a, global::geo.Semicircle_t* rhs)
	{
		int c;
		if (*(int*)a == *(int*)rhs)
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		bool b = c != 0;
		return b;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSemicircleEqual(global::geo.Semicircle_t* lhs, global::geo.Semicircle_t* rhs)
	{
		bool a = SemicircleEquals(lhs, rhs);
		return a;
	}
	
	/// <summary>
	/// An empty box rejects every position. Otherwise the latitude must lie between the corner at
	/// +4 (upper bound) and the corner at +12 (lower bound), inclusive on both ends. For example,
	/// with bounds 100 and 40, latitudes 40 and 100 both pass but 101 fails. Longitude is tested
	/// last, by BoxSpansLongitude, and only when the latitude passes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BoxContains(global::geo.Box_t* a, global::geo.Position_t* aPosition)
	{
		bool b;
		if (*(byte*)a != 0)
		{
			b = false;
		}
		else if (SemicircleLessOrEqual(GetLatitudeSemicircle(aPosition), GetLatitudeSemicircle((global::geo.Position_t*)((nint)a + 4))) && SemicircleGreaterOrEqual(GetLatitudeSemicircle(aPosition), GetLatitudeSemicircle((global::geo.Position_t*)((nint)a + 12))))
		{
			b = BoxSpansLongitude(a, GetLongitudeSemicircle(aPosition));
		}
		else
		{
			b = false;
		}
		return b;
	}
	
	/// <summary>
	/// One box contains another only when neither is flagged empty and both of the inner box's
	/// corners, at +4 and +12, fall inside the outer box. Testing just the two corners relies on
	/// the inner box being spanned by those two points.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BoxContains(global::geo.Box_t* a, global::geo.Box_t* aBox)
	{
		int b;
		bool c;
		if (*(byte*)a != 0 || *(byte*)aBox != 0)
		{
			c = false;
		}
		else
		{
			if (BoxContains(a, (global::geo.Position_t*)((nint)aBox + 4)) && BoxContains(a, (global::geo.Position_t*)((nint)aBox + 12)))
			{
				b = 1;
			}
			else
			{
				b = 0;
			}
			c = b != 0;
		}
		return c;
	}
	
	/// <summary>
	/// The polyline's position vector starts 4 bytes in. Its front element is returned, so the
	/// vector is expected to be non-empty.
	/// </summary>
	internal static unsafe global::geo.Position_t* PolylineFirstPosition(global::geo.Polyline_t* a)
	{
		global::geo.Position_t* b = PositionVectorFront((global::NativeStd.PositionVector*)((nint)a + 4));
		return b;
	}
	
	/// <summary>
	/// The corner at +4 carries the upper latitude bound, the one BoxContains tests with &lt;=.
	/// </summary>
	internal static unsafe void SetBoxMaxLat(global::geo.Box_t* a, global::geo.Semicircle_t* aLat)
	{
		SetLatitudeSemicircle((global::geo.Position_t*)((nint)a + 4), aLat);
	}
	
	/// <summary>
	/// The corner at +12 carries the lower latitude bound, the one BoxContains tests with &gt;=.
	/// </summary>
	internal static unsafe void SetBoxMinLat(global::geo.Box_t* a, global::geo.Semicircle_t* aLat)
	{
		SetLatitudeSemicircle((global::geo.Position_t*)((nint)a + 12), aLat);
	}
	
	/// <summary>
	/// Compares the raw values as unsigned. A stored -1 therefore reads as 4294967295 and ranks
	/// above 1, not below it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SemidiffLessRaw(global::geo.Semidiff_t* a, global::geo.Semidiff_t* rhs)
	{
		int c;
		if ((uint)(*(int*)a) < (uint)(*(int*)rhs))
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		bool b = c != 0;
		return b;
	}
	
	/// <summary>
	/// Delegates to the unsigned raw comparison, so differences are ordered by their unsigned bit
	/// patterns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SemidiffLess(global::geo.Semidiff_t* lhs, global::geo.Semidiff_t* rhs)
	{
		bool a = SemidiffLessRaw(lhs, rhs);
		return a;
	}
	
	/// <summary>
	/// Expressed as less-than with the operands swapped: lhs &gt; rhs when rhs &lt; lhs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SemidiffGreater(global::geo.Semidiff_t* lhs, global::geo.Semidiff_t* rhs)
	{
		bool a = SemidiffLess(rhs, lhs);
		return a;
	}
	
	/// <summary>
	/// The +4 corner also carries the minimum longitude, so it pairs the upper latitude with the
	/// lower longitude bound.
	/// </summary>
	internal static unsafe void SetBoxMinLon(global::geo.Box_t* a, global::geo.Semicircle_t* aLon)
	{
		SetLongitudeSemicircle((global::geo.Position_t*)((nint)a + 4), aLon);
	}
	
	/// <summary>
	/// The +12 corner carries the maximum longitude alongside the lower latitude bound.
	/// </summary>
	internal static unsafe void SetBoxMaxLon(global::geo.Box_t* a, global::geo.Semicircle_t* aLon)
	{
		SetLongitudeSemicircle((global::geo.Position_t*)((nint)a + 12), aLon);
	}
	
	/// <summary>
	/// Builds the begin iterator in the caller's storage b. The first node comes from the address
	/// stored in the map's head link, and the map is passed along so the iterator can refer back to
	/// it.
	/// </summary>
	internal static unsafe global::NativeStd.TreeMap.const_iterator* BeginIterator(global::NativeStd.TreeMap* a, global::NativeStd.TreeMap.const_iterator* b)
	{
		InitIterator((global::NativeStd.TreeMap2.const_iterator*)(b), (global::NativeStd.ListenerTreeNodes._Node*)((global::NativeStd.TreeMap._Node*)(*(int*)GetHeadLink(a))), (global::NativeStd.TreeMap2*)(a));
		global::NativeStd.TreeMap.const_iterator* c = b;
		return c;
	}
	
	/// <summary>
	/// The end iterator is built from the address stored 24 bytes into the map. It is written into
	/// b, and b is returned.
	/// </summary>
	internal static unsafe global::NativeStd.TreeMap.const_iterator* EndIterator(global::NativeStd.TreeMap* a, global::NativeStd.TreeMap.const_iterator* b)
	{
		InitIterator((global::NativeStd.TreeMap2.const_iterator*)(b), (global::NativeStd.ListenerTreeNodes._Node*)((global::NativeStd.TreeMap._Node*)(*(int*)((nint)a + 24))), (global::NativeStd.TreeMap2*)(a));
		global::NativeStd.TreeMap.const_iterator* c = b;
		return c;
	}
	
	/// <summary>
	/// The element count is the 4-byte field at offset 28, read back as unsigned.
	/// </summary>
	internal static unsafe uint SizeOf(global::NativeStd.TreeMap* a)
	{
		uint b = (uint)(*(int*)((nint)a + 28));
		return b;
	}
	
	/// <summary>
	/// True only when the count at offset 28 is exactly zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(global::NativeStd.TreeMap* a)
	{
		int c;
		if (SizeOf(a) == 0u)
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		bool b = c != 0;
		return b;
	}

	/// <summary>
	/// The same folded function as the TreeMap one: the collection's element count sits at offset 28 too.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(global::NativeStd.NativeCollectionView* a) => IsEmpty((global::NativeStd.TreeMap*)a);
	
	/// <summary>
	/// Dereferences the iterator through DereferenceIterator2 and returns the node value it refers
	/// to.
	/// </summary>
	internal static unsafe global::NativeStd.NodeValue* ToNodeBase(global::NativeStd.TreeMap.const_iterator* a)
	{
		global::NativeStd.NodeValue* b = DereferenceIterator2(a);
		return b;
	}
}
