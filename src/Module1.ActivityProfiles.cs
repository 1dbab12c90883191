/*
 * Supplies native container helpers for waypoint and route data, plus activity-profile UI items. A
 * red-black tree is reached by raw offsets: nodes hold left at 0, parent at 4, right at 8, value
 * at 16, color at 704 and a nil flag at 705; the tree keeps its head node pointer at 24 and its
 * size at 28, and the head's parent, left and right are the root, leftmost and rightmost nodes.
 * Iterators pair a proxy word at 0 with a node at 4 and report misuse through
 * _invalid_parameter_noinfo. Managed objects sit in native slots as GCHandle values that must be
 * allocated, read and freed through the matching helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using gdb;
using Globals;
using msclr;
using mat;
using Native;
using NativeStd;

internal partial class Module1
{
	/// <summary>
	/// Rotates right around whereNode: its left child takes its place, whereNode becomes that
	/// child's right child, and the child's former right subtree becomes whereNode's left subtree.
	/// The left child must not be nil, because its links are read and written without a check.
	/// </summary>
	internal static unsafe void RotateRight([In] EnTree* tree, [In] EnNodeBase._Node* whereNode)
	{
		EnNodeBase._Node* leftChild = *NodeLeft(whereNode);
		*NodeLeft(whereNode) = *NodeRight(leftChild);
		// Nil nodes share the head, so only a real subtree gets its parent link rewritten; writing
		// into a nil node would corrupt the head.
		if (*NodeIsNil(*NodeRight(leftChild)) == 0)
		{
			*NodeParent(*NodeRight(leftChild)) = whereNode;
		}
		*NodeParent(leftChild) = *NodeParent(whereNode);
		// The root has no real parent to relink. Instead the head's parent slot, which TreeRoot
		// returns, must be pointed at the new subtree top.
		if (whereNode != *TreeRoot(tree))
		{
			// Compares against the right slot so the rotated subtree is hung back on the same side
			// of the parent it came from.
			if (whereNode != *NodeRight(*NodeParent(whereNode)))
			{
				*NodeLeft(*NodeParent(whereNode)) = leftChild;
			}
			else
			{
				*NodeRight(*NodeParent(whereNode)) = leftChild;
			}
		}
		else
		{
			*TreeRoot(tree) = leftChild;
		}
		*NodeRight(leftChild) = whereNode;
		*NodeParent(whereNode) = leftChild;
	}

	/// <summary>
	/// The color byte is never read in this file. It stays beside the nil flag at 705 in the same
	/// node block.
	/// </summary>
	internal static unsafe sbyte* NodeColor([In] EnNodeBase._Node* node) => (sbyte*)((byte*)node + 704);

	/// <summary>
	/// A zero proxy word means the iterator was never bound to a container, for example one made by
	/// ConstructEmptyConstIterator.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorHasContainer([In] _Iterator_base_aux* iterator) => *(int*)iterator != 0;

	/// <summary>
	/// Follows left links until the next one is nil, so it returns the smallest node of the
	/// subtree. The input must itself be a real node.
	/// </summary>
	internal static unsafe EnNodeBase._Node* SubtreeMinimum([In] EnNodeBase._Node* node)
	{
		while (*NodeIsNil(*NodeLeft(node)) == 0)
		{
			node = *NodeLeft(node);
		}
		return node;
	}

	/// <summary>
	/// Advances to the in-order successor. If the node has a right subtree, that subtree's minimum
	/// is next; otherwise it climbs while the current node is its parent's right child.
	/// </summary>
	internal static unsafe void IncrementConstIterator([In] EnTree.const_iterator* iterator)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		EnNodeBase._Node** current = (EnNodeBase._Node**)((byte*)iterator + 4);
		// Incrementing end(), which is the head and flagged nil, is reported as an invalid
		// parameter.
		if (*NodeIsNil(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*NodeIsNil(*NodeRight(*current)) == 0)
		{
			*current = SubtreeMinimum(*NodeRight(*current));
		}
		else
		{
			EnNodeBase._Node* parent;
			// Climbing from the rightmost node reaches the root, whose parent is the nil head, so
			// the loop stops there and the iterator becomes end().
			while (true)
			{
				parent = *NodeParent(*current);
				if (*NodeIsNil(parent) != 0 || *current != *NodeRight(parent))
				{
					break;
				}
				*current = parent;
			}
			*current = parent;
		}
	}

	/// <summary>
	/// Pre-increment form: advances in place and returns the same iterator, so the caller can chain
	/// calls on it.
	/// </summary>
	internal static unsafe EnTree.const_iterator* PreIncrementConstIterator([In] EnTree.const_iterator* iterator)
	{
		IncrementConstIterator(iterator);
		return iterator;
	}

	/// <summary>
	/// The head node at tree+24 serves as end().
	/// </summary>
	internal static unsafe EnTree.iterator* GetWaypointEndIterator([In] EnTree* tree, [In] EnTree.iterator* result)
	{
		// The result is bound to the tree, so later increments and dereferences pass the proxy
		// check.
		ConstructIterator(result, *(EnNodeBase._Node**)((byte*)tree + 24), tree);
		return result;
	}

	/// <summary>
	/// Copies the container's first word into the iterator. IteratorHasContainer later tests this
	/// word to tell a bound iterator from an unbound one.
	/// </summary>
	internal static unsafe void AdoptContainerProxy([In] _Iterator_base_aux* iterator, [In] _Container_base_aux* container)
	{
		*(int*)iterator = *(int*)container;
	}

	/// <summary>
	/// Clears the proxy, stores the node at offset 4, then binds to the tree. A null tree is
	/// reported before the proxy is read from it.
	/// </summary>
	internal static unsafe EnTree.const_iterator* ConstructConstIterator([In] EnTree.const_iterator* iterator, [In] EnNodeBase._Node* node, [In] EnTree* tree)
	{
		ConstructTreeIteratorBase((TreeIteratorBase*)iterator);
		*(EnNodeBase._Node**)((byte*)iterator + 4) = node;
		if (tree == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainerProxy((_Iterator_base_aux*)iterator, (_Container_base_aux*)tree);
		return iterator;
	}

	internal static unsafe EnTree.iterator* ConstructIterator([In] EnTree.iterator* iterator, [In] EnNodeBase._Node* node, [In] EnTree* tree)
	{
		ConstructConstIterator((EnTree.const_iterator*)iterator, node, tree);
		return iterator;
	}

	internal static unsafe EnTree.iterator* GetWaypointFirstIterator([In] EnTree* tree, [In] EnTree.iterator* result)
	{
		ConstructIterator(result, *TreeLeftmost(tree), tree);
		return result;
	}

	/// <summary>
	/// Node pointers own nothing, so destroying one has no work to do.
	/// </summary>
	internal static unsafe void DestroyNodePointer([In] EnNodeBase._Node** pointer)
	{
	}

	internal static unsafe void AllocatorDestroyNodePointer([In] NodePointerAllocator* allocator, [In] EnNodeBase._Node** pointer)
	{
		DestroyNodePointer(pointer);
	}

	internal static unsafe void DestroyEnTreeBase([In] EnTreeBase* tree)
	{
		DestroyEnTree((EnTree*)tree);
	}

	internal static unsafe void DestroySpatialIndex([In] WaypointSpatialIndex* index)
	{
		DestroyRTree((WaypointRTree*)index);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBranchNode([In] WaypointRTree.Node* node) => *(int*)((byte*)node + 4) > 0;

	/// <summary>
	/// Frees the node block only; its children are handled by DeleteNodeRecursive.
	/// </summary>
	internal static unsafe void DeleteNode([In] WaypointRTree* rtree, [In] WaypointRTree.Node* node)
	{
		delete((void*)node);
	}

	/// <summary>
	/// Post-order teardown of an R-tree. Nodes with a level above 0 are branch nodes, and the count
	/// at offset 0 gives how many branches they hold. Each branch is 28 bytes starting at offset 8,
	/// with the child pointer 16 bytes into it. For example, branch 2 holds its child at 8 + 2*28 +
	/// 16 = 80. Leaf nodes (level 0) have no children followed, and every node is freed after its
	/// children.
	/// </summary>
	internal static unsafe void DeleteNodeRecursive([In] WaypointRTree* rtree, [In] WaypointRTree.Node* node)
	{
		if (IsBranchNode(node))
		{
			for (int index = 0; index < *(int*)node; index++)
			{
				DeleteNodeRecursive(rtree, *(WaypointRTree.Node**)((byte*)node + 8 + index * 28 + 16));
			}
		}
		DeleteNode(rtree, node);
	}

	internal static unsafe void DeleteRootNode([In] WaypointRTree* rtree)
	{
		// The root node pointer sits at offset 8 of the R-tree, and the whole tree is torn down
		// from it.
		DeleteNodeRecursive(rtree, *(WaypointRTree.Node**)((byte*)rtree + 8));
	}

	/// <summary>
	/// Zeroing the proxy word leaves the iterator unbound, so IteratorHasContainer reports false.
	/// </summary>
	internal static unsafe _Iterator_base_aux* ClearIteratorProxy([In] _Iterator_base_aux* iterator)
	{
		*(int*)iterator = 0;
		return iterator;
	}

	internal static unsafe IteratorBase* ConstructIteratorBase([In] IteratorBase* iterator)
	{
		ClearIteratorProxy((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe TreeIteratorBase* ConstructTreeIteratorBase([In] TreeIteratorBase* iterator)
	{
		ConstructIteratorBase((IteratorBase*)iterator);
		return iterator;
	}

	/// <summary>
	/// Produces an iterator with no container and a null node. Any use of it that needs a container
	/// is reported as an invalid parameter.
	/// </summary>
	internal static unsafe EnTree.const_iterator* ConstructEmptyConstIterator([In] EnTree.const_iterator* iterator)
	{
		ConstructTreeIteratorBase((TreeIteratorBase*)iterator);
		*(EnNodeBase._Node**)((byte*)iterator + 4) = null;
		return iterator;
	}

	/// <summary>
	/// Each branch embeds an iterator at offset 20 that starts out empty.
	/// </summary>
	internal static unsafe WaypointRTree.Branch* ConstructBranch([In] WaypointRTree.Branch* branch)
	{
		ConstructEmptyConstIterator((EnTree.const_iterator*)((byte*)branch + 20));
		return branch;
	}

	/// <summary>
	/// A fresh node has no entries (count 0) and level -1. IsBranchNode only returns true for a
	/// level above 0, so a fresh node counts as a leaf.
	/// </summary>
	internal static unsafe void InitNode([In] WaypointRTree* rtree, [In] WaypointRTree.Node* node)
	{
		*(int*)node = 0;
		*(int*)((byte*)node + 4) = -1;
	}

	internal static unsafe void ClearSpatialIndex([In] WaypointSpatialIndex* index)
	{
		RTreeRemoveAll((WaypointRTree*)index);
	}

	/// <summary>
	/// The head node carries a nonzero byte here, so a walk that reaches it stops. The loops in
	/// SubtreeMinimum, EraseSubtree and IncrementConstIterator rely on this.
	/// </summary>
	internal static unsafe sbyte* NodeIsNil([In] EnNodeBase._Node* node) => (sbyte*)((byte*)node + 705);

	/// <summary>
	/// The stored waypoint value starts 16 bytes into the node, after the three link pointers.
	/// </summary>
	internal static unsafe void DestroyNodeValue([In] EnNodeBase._Node* node)
	{
		DestroyWaypointValue((WaypointValue*)((byte*)node + 16));
	}

	/// <summary>
	/// Always destroys the stored value. Bit 1 of flags also frees the node memory, and the node
	/// pointer is returned either way.
	/// </summary>
	internal static unsafe void* NodeDeletingDestructor([In] EnNodeBase._Node* node, uint flags)
	{
		DestroyNodeValue(node);
		if ((flags & 1u) != 0u)
		{
			delete((void*)node);
		}
		return node;
	}

	/// <summary>
	/// Passes 0, so only the value is destroyed; AllocatorDeallocateNode frees the memory
	/// separately.
	/// </summary>
	internal static unsafe void DestroyNode([In] EnNodeBase._Node* node)
	{
		NodeDeletingDestructor(node, 0u);
	}

	internal static unsafe void AllocatorDestroyNode([In] NodeAllocator* allocator, [In] EnNodeBase._Node* node)
	{
		DestroyNode(node);
	}

	internal static unsafe void AllocatorDeallocateNode([In] NodeAllocator* allocator, [In] EnNodeBase._Node* node, uint count)
	{
		delete((void*)node);
	}

	/// <summary>
	/// Frees a subtree without rebalancing. It recurses into each right child and loops down the
	/// left spine, which limits recursion depth to the right-edge chain. The left child is saved
	/// before the current node is destroyed and freed, because the node's links are gone once it is
	/// deleted.
	/// </summary>
	internal static unsafe void EraseSubtree([In] EnTree* tree, [In] EnNodeBase._Node* rootNode)
	{
		EnNodeBase._Node* node = rootNode;
		while (*NodeIsNil(node) == 0)
		{
			EraseSubtree(tree, *NodeRight(node));
			node = *NodeLeft(node);
			// The node allocator sits at offset 12 of the tree. The value is destroyed first and
			// the memory freed second.
			AllocatorDestroyNode((NodeAllocator*)((byte*)tree + 12), rootNode);
			AllocatorDeallocateNode((NodeAllocator*)((byte*)tree + 12), rootNode, 1u);
			rootNode = node;
		}
	}

	internal static unsafe EnNodeBase._Node** NodeParent([In] EnNodeBase._Node* node) => (EnNodeBase._Node**)((byte*)node + 4);

	/// <summary>
	/// The root is stored as the head node's parent, not in a separate tree field.
	/// </summary>
	internal static unsafe EnNodeBase._Node** TreeRoot([In] EnTree* tree) => NodeParent(*(EnNodeBase._Node**)((byte*)tree + 24));

	internal static unsafe EnNodeBase._Node** NodeLeft([In] EnNodeBase._Node* node) => (EnNodeBase._Node**)node;

	internal static unsafe EnNodeBase._Node** TreeLeftmost([In] EnTree* tree) => NodeLeft(*(EnNodeBase._Node**)((byte*)tree + 24));

	internal static unsafe EnNodeBase._Node** NodeRight([In] EnNodeBase._Node* node) => (EnNodeBase._Node**)((byte*)node + 8);

	internal static unsafe EnNodeBase._Node** TreeRightmost([In] EnTree* tree) => NodeRight(*(EnNodeBase._Node**)((byte*)tree + 24));

	/// <summary>
	/// Frees every node, then restores the empty state: the root, leftmost and rightmost all point
	/// back to the head, and the size at 28 is set to 0. Code that iterates the tree depends on
	/// these head self-links to see begin() equal to end().
	/// </summary>
	internal static unsafe void ClearTree([In] EnTree* tree)
	{
		EraseSubtree(tree, *TreeRoot(tree));
		*TreeRoot(tree) = *(EnNodeBase._Node**)((byte*)tree + 24);
		*(int*)((byte*)tree + 28) = 0;
		*TreeLeftmost(tree) = *(EnNodeBase._Node**)((byte*)tree + 24);
		*TreeRightmost(tree) = *(EnNodeBase._Node**)((byte*)tree + 24);
	}

	internal static unsafe void ClearWaypointMap([In] WaypointMapHolder* holder)
	{
		// The spatial index at holder+32 is emptied before the tree at offset 0, which owns the
		// waypoint nodes.
		ClearSpatialIndex((WaypointSpatialIndex*)((byte*)holder + 32));
		ClearTree((EnTree*)holder);
	}

	internal static unsafe void DestroyWaypointStore([In] WaypointStore* store)
	{
		DestroyWaypointMapHolder((WaypointMapHolder*)store);
	}

	/// <summary>
	/// Each notifier reads the managed event sink from the GCHandle slot at listener+4 and forwards
	/// the call. An unset slot gives a null target, so callers can check ListenerRootIsSet first.
	/// </summary>
	internal static unsafe void NotifyCurrentProfileChanged([In] bc.ActivityProfileListener_t* listener)
	{
		ListenerRootDeref((ProfileListenerRoot*)((byte*)listener + 4)).OnCurrentActivityProfileChanged();
	}

	internal static unsafe void NotifyProfileAdded([In] bc.ActivityProfileListener_t* listener, int aId)
	{
		ListenerRootDeref((ProfileListenerRoot*)((byte*)listener + 4)).OnActivityProfileAdded(aId);
	}

	internal static unsafe void NotifyProfileRemoved([In] bc.ActivityProfileListener_t* listener, int aId)
	{
		ListenerRootDeref((ProfileListenerRoot*)((byte*)listener + 4)).OnActivityProfileRemoved(aId);
	}

	internal static unsafe void NotifyProfileUpdated([In] bc.ActivityProfileListener_t* listener, int aId)
	{
		ListenerRootDeref((ProfileListenerRoot*)((byte*)listener + 4)).OnActivityProfileUpdated(aId);
	}

	/// <summary>
	/// The ids are passed through as raw pointers, not copied.
	/// </summary>
	internal static unsafe void NotifyProfileMigrated([In] bc.ActivityProfileListener_t* listener, int* aFromId, int* aToId)
	{
		ListenerRootDeref((ProfileListenerRoot*)((byte*)listener + 4)).OnActivityProfileMigrated(aFromId, aToId);
	}

	internal static unsafe bc.ProfileListenerEvents_t GetListenerEvents([In] bc.ActivityProfileListener_t* listener) => ListenerRootGet((ProfileListenerRoot*)((byte*)listener + 4));

	internal static unsafe ProfileListenerRoot* ConstructListenerRoot([In] ProfileListenerRoot* root, [In] bc.ProfileListenerEvents_t events)
	{
		ListenerHandleAssign((ProfileListenerHandle*)root, events);
		return root;
	}

	internal static unsafe bc.ProfileListenerEvents_t ListenerRootGet([In] ProfileListenerRoot* root) => ListenerHandleGet((ProfileListenerHandle*)root);

	/// <summary>
	/// Returns the same object as ListenerRootGet.
	/// </summary>
	internal static unsafe bc.ProfileListenerEvents_t ListenerRootDeref([In] ProfileListenerRoot* root) => ListenerHandleGet((ProfileListenerHandle*)root);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListenerRootIsSet([In] ProfileListenerRoot* root) => ListenerHandleGet((ProfileListenerHandle*)root) != null;

	/// <summary>
	/// Allocates a new normal GCHandle each call and overwrites the slot. The handle stays alive
	/// until ListenerHandleFree releases it.
	/// </summary>
	internal static unsafe ProfileListenerHandle* ListenerHandleAssign([In] ProfileListenerHandle* handle, [In] bc.ProfileListenerEvents_t events)
	{
		*(void**)handle = GCHandle.ToIntPtr(GCHandle.Alloc(events)).ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void ListenerHandleFree([In] ProfileListenerHandle* handle)
	{
		// Frees the handle and nulls the slot, so the slot must not be read again until it is
		// reassigned.
		GCHandle.FromIntPtr(new IntPtr(*(void**)handle)).Free();
		*(void**)handle = null;
	}

	internal static unsafe bc.ProfileListenerEvents_t ListenerHandleGet([In] ProfileListenerHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		return (bc.ProfileListenerEvents_t)gcHandle.Target;
	}

	/// <summary>
	/// Accepts the profile if any tag in the managed list at filter+4 carries its id. Otherwise it
	/// falls back to visibility, so an empty list accepts exactly the profiles that are not hidden.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BulkFilterAccepts([In] BulkFilter.ActivityProfileBulkRouteFilter_t* filter, [In] pro.Profile_t* aProfile)
	{
		IEnumerator<bc.RouteTag_t> enumerator = RouteTagListHandleGet((RouteTagListHandle*)((byte*)filter + 4)).GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.ProfileId == GetProfileId(aProfile))
			{
				return true;
			}
		}
		return IsProfileVisible((bc.ActivityProfileFilter_t*)filter, aProfile);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BitsetTest([In] TableChangeSet* bits, uint position) => BitsetGet(bits, position);

	/// <summary>
	/// Allocates the handle with a null target. RouteTagListHandleAssign later fills it in place
	/// instead of allocating again.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe RouteTagListHandle* RouteTagListHandleInit([In] RouteTagListHandle* handle)
	{
		*(void**)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void RouteTagListHandleFree([In] RouteTagListHandle* handle)
	{
		GCHandle.FromIntPtr(new IntPtr(*(void**)handle)).Free();
		*(void**)handle = null;
	}

	[DebuggerStepThrough]
	internal static unsafe RouteTagListHandle* RouteTagListHandleAssign([In] RouteTagListHandle* handle, [In] IList<bc.RouteTag_t> tags)
	{
		// Only the handle's target changes, so the native slot keeps the same handle value.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		gcHandle.Target = tags;
		return handle;
	}

	internal static unsafe IList<bc.RouteTag_t> RouteTagListHandleGet([In] RouteTagListHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		return (IList<bc.RouteTag_t>)gcHandle.Target;
	}

	/// <summary>
	/// Reads one of 12 bits stored in 32-bit words. The byte offset is position/32*4 and the mask
	/// is 1 &lt;&lt; (position % 32). For example, position 5 reads word 0 with mask 32. Any
	/// position of 12 or more is passed to ThrowBitsetRange.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BitsetGet([In] TableChangeSet* bits, uint position)
	{
		if (12u <= position)
		{
			ThrowBitsetRange(bits);
		}
		return (*(int*)((byte*)bits + (int)(position / 32u * 4u)) & (1 << (int)(position % 32u))) != 0;
	}

	/// <summary>
	/// Writes the id at offset 152 and sets the byte at 156 to 1 alongside it.
	/// </summary>
	internal static unsafe void SetRouteProfileId([In] Route_t* route, int aProfileId)
	{
		*(int*)((byte*)route + 152) = aProfileId;
		*(sbyte*)((byte*)route + 156) = 1;
	}

	internal static unsafe void ResetRoutePreferences([In] Route_t* route)
	{
		ClearRoutePreferencesPtr((RoutePreferencesPtr*)((byte*)route + 132));
	}

	/// <summary>
	/// An id of 0 means no profile, which matches the 0 tag set by CreateNoProfileMenuItem.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteHasNoProfile([In] Route_t* route) => *(int*)((byte*)route + 152) == 0;

	/// <summary>
	/// The profile id is read from offset 64 of the native profile record. Both route filters
	/// compare tags against it.
	/// </summary>
	internal static unsafe int GetProfileId([In] pro.Profile_t* profile) => *(int*)((byte*)profile + 64);

	internal static void InitRadius()
	{
		// Derives radius from circumference as C / (2·Pi). For example, a circumference of 2·Pi
		// gives a radius of 1.
		Radius = Circumference / (2.0 * Pi);
	}

	internal static void InitDegreesPerRadian()
	{
		// With Pi near 3.14159, this evaluates to about 57.2958.
		DegreesPerRadian = 180.0 / Pi;
	}

	/// <summary>
	/// Same rule as BulkFilterAccepts, applied to the single tag held in the GCHandle slot at
	/// filter+4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteFilterAccepts([In] SingleFilter.ActivityProfileRouteFilter_t* filter, [In] pro.Profile_t* aProfile)
	{
		if (RouteTagHandleGet((RouteTagHandle*)((byte*)filter + 4)).ProfileId == GetProfileId(aProfile))
		{
			return true;
		}
		return IsProfileVisible((bc.ActivityProfileFilter_t*)filter, aProfile);
	}

	/// <summary>
	/// Like the list handle: allocated empty and then retargeted by RouteTagHandleAssign.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe RouteTagHandle* RouteTagHandleInit([In] RouteTagHandle* handle)
	{
		*(void**)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void RouteTagHandleFree([In] RouteTagHandle* handle)
	{
		GCHandle.FromIntPtr(new IntPtr(*(void**)handle)).Free();
		*(void**)handle = null;
	}

	[DebuggerStepThrough]
	internal static unsafe RouteTagHandle* RouteTagHandleAssign([In] RouteTagHandle* handle, [In] bc.RouteTag_t tag)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		gcHandle.Target = tag;
		return handle;
	}

	internal static unsafe bc.RouteTag_t RouteTagHandleGet([In] RouteTagHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
		return (bc.RouteTag_t)gcHandle.Target;
	}

	/// <summary>
	/// The holder is a single 32-bit pointer word, and a value of 0 means no preferences are
	/// allocated yet.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasRoutePreferences([In] RoutePreferencesPtr* holder) => *(int*)holder != 0;

	/// <summary>
	/// Copies no fields; the derived assignment below copies them all.
	/// </summary>
	internal static unsafe RoutePreferencesIntf_t* AssignRoutePreferencesIntf([In] RoutePreferencesIntf_t* target, [In] RoutePreferencesIntf_t* source) => target;

	/// <summary>
	/// Copies the fields field by field: bytes 4 to 18, ints at 20 and 24, doubles at 32 to 64, and
	/// an int at 72. The interface part at offset 0 is left untouched.
	/// </summary>
	internal static unsafe RoutePreferences_t* AssignRoutePreferences([In] RoutePreferences_t* target, [In] RoutePreferences_t* source)
	{
		AssignRoutePreferencesIntf((RoutePreferencesIntf_t*)target, (RoutePreferencesIntf_t*)source);
		*((byte*)target + 4) = *((byte*)source + 4);
		*((byte*)target + 5) = *((byte*)source + 5);
		*((byte*)target + 6) = *((byte*)source + 6);
		*((byte*)target + 7) = *((byte*)source + 7);
		*((byte*)target + 8) = *((byte*)source + 8);
		*((byte*)target + 9) = *((byte*)source + 9);
		*((byte*)target + 10) = *((byte*)source + 10);
		*((byte*)target + 11) = *((byte*)source + 11);
		*((byte*)target + 12) = *((byte*)source + 12);
		*((byte*)target + 13) = *((byte*)source + 13);
		*((byte*)target + 14) = *((byte*)source + 14);
		*((byte*)target + 15) = *((byte*)source + 15);
		*((byte*)target + 16) = *((byte*)source + 16);
		*((byte*)target + 17) = *((byte*)source + 17);
		*((byte*)target + 18) = *((byte*)source + 18);
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		*(int*)((byte*)target + 24) = *(int*)((byte*)source + 24);
		*(double*)((byte*)target + 32) = *(double*)((byte*)source + 32);
		*(double*)((byte*)target + 40) = *(double*)((byte*)source + 40);
		*(double*)((byte*)target + 48) = *(double*)((byte*)source + 48);
		*(double*)((byte*)target + 56) = *(double*)((byte*)source + 56);
		*(double*)((byte*)target + 64) = *(double*)((byte*)source + 64);
		*(int*)((byte*)target + 72) = *(int*)((byte*)source + 72);
		return target;
	}

	/// <summary>
	/// Reuses the existing preferences object when there is one. Otherwise it allocates 80 bytes,
	/// copy-constructs into them and stores the pointer; if the allocation returns null, the holder
	/// stays 0.
	/// </summary>
	internal static unsafe void SetRoutePreferences([In] RoutePreferencesPtr* holder, [In] RoutePreferences_t* aValue)
	{
		if (HasRoutePreferences(holder))
		{
			AssignRoutePreferences(*(RoutePreferences_t**)holder, aValue);
			return;
		}
		RoutePreferences_t* preferences = (RoutePreferences_t*)@new(80u);
		*(int*)holder = (int)((preferences != null) ? CopyConstructRoutePreferences(preferences, aValue) : null);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetFlag([In] OptionalFlag* flag) => *((byte*)flag + 4) != 0;

	/// <summary>
	/// Reads the value through the ProfileManagerBase view of the manager.
	/// </summary>
	internal static unsafe int GetProfileManagerValue([In] pro.ProfileManager_t* manager) => *ProfileManagerBaseValue((Windows2.ProfileManagerBase*)manager);

	internal static unsafe void DestroyRoutePreferences([In] RoutePreferences_t* preferences)
	{
		DestroyRoutePreferencesIntf((RoutePreferencesIntf_t*)preferences);
	}

	internal static void InitRadiusB()
	{
		// Same derivation as InitRadius, using the B constants.
		RadiusB = CircumferenceB / (2.0 * PiB);
	}

	internal static void InitDegreesPerRadianB()
	{
		DegreesPerRadianB = 180.0 / PiB;
	}

	/// <summary>
	/// Maps a profile image name to a resource image using CompareTo equality. An unknown name
	/// returns null, and "Direct" uses the shared "Route_24" image. A null name throws when
	/// CompareTo is called on it.
	/// </summary>
	internal static Image GetActivityProfileImage([In] string aImageName)
	{
		if (aImageName.CompareTo("Automotive") == 0)
		{
			return GetResManager2().Image("AutomotiveProfile");
		}
		if (aImageName.CompareTo("Motorcycling") == 0)
		{
			return GetResManager2().Image("MotorcyclingProfile");
		}
		if (aImageName.CompareTo("Walking") == 0)
		{
			return GetResManager2().Image("WalkingProfile");
		}
		if (aImageName.CompareTo("Hiking") == 0)
		{
			return GetResManager2().Image("HikingProfile");
		}
		if (aImageName.CompareTo("Mountaineering") == 0)
		{
			return GetResManager2().Image("MountaineeringProfile");
		}
		if (aImageName.CompareTo("Bicycling") == 0)
		{
			return GetResManager2().Image("BicyclingProfile");
		}
		if (aImageName.CompareTo("Tour Cycling") == 0)
		{
			return GetResManager2().Image("TourcyclingProfile");
		}
		if (aImageName.CompareTo("Mountain Biking") == 0)
		{
			return GetResManager2().Image("MountainBikingProfile");
		}
		if (aImageName.CompareTo("ATV") == 0)
		{
			return GetResManager2().Image("OffroadProfile");
		}
		if (aImageName.CompareTo("Dirt Biking") == 0)
		{
			return GetResManager2().Image("DirtBikeProfile");
		}
		if (aImageName.CompareTo("Trucking") == 0)
		{
			return GetResManager2().Image("TruckingProfile");
		}
		if (aImageName.CompareTo("Direct") == 0)
		{
			return GetResManager2().Image("Route_24");
		}
		if (aImageName.CompareTo("None") == 0)
		{
			return GetResManager2().Image("CustomRouteActivityProfile");
		}
		return null;
	}

	/// <summary>
	/// Parallel to GetActivityProfileImage, with "-RouteBadge" appended to each resource name.
	/// "Direct" still maps to "Route_24" with no badge variant.
	/// </summary>
	internal static Image GetActivityProfileBadgeImage([In] string aImageName)
	{
		if (aImageName.CompareTo("Automotive") == 0)
		{
			return GetResManager2().Image("AutomotiveProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Motorcycling") == 0)
		{
			return GetResManager2().Image("MotorcyclingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Walking") == 0)
		{
			return GetResManager2().Image("WalkingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Hiking") == 0)
		{
			return GetResManager2().Image("HikingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Mountaineering") == 0)
		{
			return GetResManager2().Image("MountaineeringProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Bicycling") == 0)
		{
			return GetResManager2().Image("BicyclingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Tour Cycling") == 0)
		{
			return GetResManager2().Image("TourcyclingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Mountain Biking") == 0)
		{
			return GetResManager2().Image("MountainBikingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("ATV") == 0)
		{
			return GetResManager2().Image("OffroadProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Dirt Biking") == 0)
		{
			return GetResManager2().Image("DirtBikeProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Trucking") == 0)
		{
			return GetResManager2().Image("TruckingProfile-RouteBadge");
		}
		if (aImageName.CompareTo("Direct") == 0)
		{
			return GetResManager2().Image("Route_24");
		}
		if (aImageName.CompareTo("None") == 0)
		{
			return GetResManager2().Image("CustomRouteActivityProfile-RouteBadge");
		}
		return null;
	}

	/// <summary>
	/// Starts from the localized "None" text and image. If the profile exists, it uses the
	/// profile's name and image; a hidden profile gets " (hidden)" and grey text unless it is a
	/// vehicle item. The tag always holds aProfileId, even when no profile with that id exists.
	/// </summary>
	internal static unsafe ToolStripMenuItem CreateActivityProfileMenuItem([In] EventHandler aClickEventHandler, int aProfileId, [In] [MarshalAs(UnmanagedType.U1)] bool aIsVehicleItem)
	{
		string text = null;
		string imageName = null;
		text = GetResManager2().GetString("None");
		imageName = "None";
		bool flag = false;
		if (ProfileExists(GetProfileManager(), aProfileId))
		{
			pro.Profile_t* profile = GetProfile(GetProfileManager(), aProfileId);
			text = ToManagedString(GetProfileName(profile));
			if (IsProfileHidden(profile) && !aIsVehicleItem)
			{
				text = text + " " + GetResManager2().GetString("(hidden)");
				flag = true;
			}
			imageName = ToManagedString(GetProfileImageName(profile));
		}
		// ControlDarkDark is applied only when the hidden suffix was added, so the visible marker
		// and the colour always go together.
		ToolStripMenuItem result = new ToolStripMenuItem();
		if (flag)
		{
			result.ForeColor = SystemColors.ControlDarkDark;
		}
		result.Image = GetActivityProfileImage(imageName);
		result.Text = text;
		result.Tag = new Native.ValueHolder(aProfileId);
		result.Click += aClickEventHandler;
		return result;
	}

	/// <summary>
	/// Builds the same text and image as the menu item, but applies no colour change for hidden
	/// profiles.
	/// </summary>
	internal static unsafe bc.IconComboBoxItem_t CreateActivityProfileComboItem([In] int aProfileId, [In] [MarshalAs(UnmanagedType.U1)] bool aIsVehicleItem)
	{
		string text = null;
		string imageName = null;
		text = GetResManager2().GetString("None");
		imageName = "None";
		if (ProfileExists(GetProfileManager(), aProfileId))
		{
			pro.Profile_t* profile = GetProfile(GetProfileManager(), aProfileId);
			text = ToManagedString(GetProfileName(profile));
			if (IsProfileHidden(profile) && !aIsVehicleItem)
			{
				text = text + " " + GetResManager2().GetString("(hidden)");
			}
			imageName = ToManagedString(GetProfileImageName(profile));
		}
		return new bc.IconComboBoxItem_t
		{
			ItemImage = GetActivityProfileImage(imageName),
			ItemString = text,
			Tag = new Native.ValueHolder(aProfileId)
		};
	}

	internal static ToolStripMenuItem CreateEditProfilesMenuItem([In] EventHandler aClickEventHandler)
	{
		ToolStripMenuItem result = null;
		result = new ToolStripMenuItem();
		result.Image = GetResManager2().Image("EditProfile");
		result.Text = GetResManager2().GetString("Edit Activity Profiles...");
		result.Click += aClickEventHandler;
		return result;
	}

	/// <summary>
	/// The tag is 0, the id that RouteHasNoProfile treats as having no profile.
	/// </summary>
	internal static ToolStripMenuItem CreateNoProfileMenuItem([In] EventHandler aClickEventHandler)
	{
		ToolStripMenuItem result = null;
		result = new ToolStripMenuItem();
		result.Image = GetActivityProfileImage("None");
		result.Text = GetResManager2().GetString("None");
		result.Tag = new Native.ValueHolder(0);
		result.Click += aClickEventHandler;
		return result;
	}

	/// <summary>
	/// The filter argument is not read; visibility depends only on the profile's hidden flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsProfileVisible([In] bc.ActivityProfileFilter_t* filter, [In] pro.Profile_t* aProfile) => !IsProfileHidden(aProfile);

	internal static unsafe void DestroyProfileIdTreeBase([In] ProfileIdTreeBase* tree)
	{
		DestroyProfileIdTree((ProfileIdTree*)tree);
	}

	/// <summary>
	/// Appends a separator and then the item, so the item always appears below a divider at the end
	/// of the list.
	/// </summary>
	internal static void AddEditProfilesItem([In] ToolStripDropDownButton aToolStripDropDown, [In] EventHandler aEditEventHandler)
	{
		aToolStripDropDown.DropDownItems.Add(new ToolStripSeparator());
		aToolStripDropDown.DropDownItems.Add(CreateEditProfilesMenuItem(aEditEventHandler));
	}

	internal static void AddNoProfileItem([In] ToolStripDropDownButton aToolStripDropDown, [In] EventHandler aActivityEventHandler)
	{
		aToolStripDropDown.DropDownItems.Add(new ToolStripSeparator());
		aToolStripDropDown.DropDownItems.Add(CreateNoProfileMenuItem(aActivityEventHandler));
	}

	[SpecialName]
	internal static unsafe ForeachSource* AssignForeachSource([In] ForeachSource* target, [In] ForeachSource* source)
	{
		AssignNativeContainer((NativeContainer*)target, (NativeContainer*)source);
		return target;
	}

	/// <summary>
	/// begin() is the container's leftmost node and end() is its head at offset 24, the same layout
	/// as the waypoint tree.
	/// </summary>
	internal static unsafe NativeContainer.const_iterator* NativeContainerConstBegin([In] NativeContainer* container, [In] NativeContainer.const_iterator* result)
	{
		ResetConstRouteIterator(result, *NativeContainerLeftmost(container), container);
		return result;
	}

	internal static unsafe NativeContainer.const_iterator* NativeContainerConstEnd([In] NativeContainer* container, [In] NativeContainer.const_iterator* result)
	{
		ResetConstRouteIterator(result, *(NativeContainer._Node**)((byte*)container + 24), container);
		return result;
	}

	internal static unsafe RouteIdMap.const_iterator* RouteIdMapConstBegin([In] RouteIdMap* map, [In] RouteIdMap.const_iterator* result)
	{
		ConstructRouteIdMapIterator(result, *RouteIdMapLeftmost(map), map);
		return result;
	}

	internal static unsafe RouteIdMap.const_iterator* RouteIdMapConstEnd([In] RouteIdMap* map, [In] RouteIdMap.const_iterator* result)
	{
		ConstructRouteIdMapIterator(result, *(RouteIdMap._Node**)((byte*)map + 24), map);
		return result;
	}

	/// <summary>
	/// Rejects an unbound iterator, then rejects end() by comparing the node with the container's
	/// head at offset 24, before returning the stored route id.
	/// </summary>
	internal static unsafe RouteId_t* DereferenceRouteIdIterator([In] NativeContainer.const_iterator* iterator)
	{
		if (!IteratorHasContainer((_Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(void**)((byte*)iterator + 4) == *(void**)((byte*)GetIteratorContainer((_Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return NodeRouteId(*(NativeContainer._Node**)((byte*)iterator + 4));
	}

	internal static unsafe RouteIdMapEntry* DereferenceRouteIdMapEntry([In] RouteIdMap.const_iterator* iterator) => DereferenceRouteIdMapIterator(iterator);

	internal static unsafe RouteIdMap.const_iterator* PreIncrementRouteIdMapIterator([In] RouteIdMap.const_iterator* iterator)
	{
		IncrementRouteIdMapIterator(iterator);
		return iterator;
	}

	/// <summary>
	/// The negation of RouteIdMapIteratorsEqual, used as a loop guard against end().
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteIdMapIteratorsDiffer([In] RouteIdMap.const_iterator* left, [In] RouteIdMap.const_iterator* right) => !RouteIdMapIteratorsEqual(left, right);

	/// <summary>
	/// end() for the profile-id tree, taken from the head node at offset 24.
	/// </summary>
	internal static unsafe ProfileIdTree.iterator* ProfileIdTreeEnd([In] ProfileIdTree* tree, [In] ProfileIdTree.iterator* result)
	{
		ConstructProfileIdTreeIterator(result, *(ProfileIdTree._Node**)((byte*)tree + 24), tree);
		return result;
	}
}
