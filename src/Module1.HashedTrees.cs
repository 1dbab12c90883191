/*
 * Maintains native containers whose links are stored as 32-bit ints. Iterators are checked against
 * their container and compare by the node address at offset 4. Three node-linked trees get
 * rotations, extreme-node searches and recursive erase, and the tree iterators get stepping logic.
 * Node teardown is split in two: a destroy step runs the contents' destructor chain with flag 0,
 * then a separate call frees the memory, and the erase loops rely on that order. Clearing a hashed
 * container frees its nodes and points its root, leftmost and tail slots back at the head. Smaller
 * helpers forward overlay-change copies, free a multiway NodeTree children first, set draw orders,
 * copy plot parameters and compute derived doubles and point distances.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
  /// <summary>
  /// Steps the iterator in place with IncrementVectorConstIterator and hands back the same pointer,
  /// so the caller can use the moved iterator in the same expression; no copy is made.
  /// </summary>
  internal static unsafe NativeStd.WordTreeA.const_iterator* AdvanceVectorConstIterator(NativeStd.WordTreeA.const_iterator *iterator) {
    IncrementVectorConstIterator(iterator);
    NativeStd.WordTreeA.const_iterator *result = iterator;
    return result;
  }

  /// <summary>
  /// Before comparing, requires the left iterator to be attached to a container and both iterators
  /// to share that container; a failure is reported through _invalid_parameter_noinfo. Equality
  /// means identical element addresses, not equal element values.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool AreElementIteratorsEqual(NativeStd.ElementIterator *iterator, NativeStd.ElementIterator *_Right) {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(iterator)) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)(iterator), (NativeStd._Iterator_base_aux*)(_Right)))
    {
      _invalid_parameter_noinfo();
    }

    int equal;
    // Offset 4 of each iterator holds its current position as a 32-bit address; the int flag is
    // then narrowed to the one-byte marshalled bool.
    if (*(int*)((nint)(iterator) + 4) == *(int*)((nint)(_Right) + 4))
    {
      equal = 1;
    }
    else
    {
      equal = 0;
    }
    bool result = equal != 0;
    return result;
  }

  /// <summary>
  /// Forwards through a pointer cast, which relies on ElementPointer2 sharing the ElementIterator
  /// layout; returns the pointer it was given.
  /// </summary>
  internal static unsafe NativeStd.ElementPointer2 *OffsetElementPointer(NativeStd.ElementPointer2 *pointer, int _Off) {
    AdvanceElementIteratorByOffset((NativeStd.ElementIterator*)(pointer), _Off);
    NativeStd.ElementPointer2 *result = pointer;
    return result;
  }

  /// <summary>
  /// Builds a mutable tree iterator by initialising it in place as a const iterator, so both kinds
  /// must share one layout: container link first, node pointer at offset 4.
  /// </summary>
  internal static unsafe NativeStd.TreeContainer.iterator *InitTreeIterator(NativeStd.TreeContainer.iterator *iterator, NativeStd.TreeNodes._Node *_Pnode, NativeStd.TreeContainer *_Plist) {
    InitTreeConstIterator((NativeStd.TreeContainer.const_iterator*)(iterator), _Pnode, _Plist);
    return iterator;
  }

  /// <summary>
  /// Same contract as AreElementIteratorsEqual for tree iterators: both must belong to one
  /// container, and equality is identity of the node pointer at offset 4.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsTreeConstIteratorEqual(NativeStd.TreeContainer.const_iterator *iterator, NativeStd.TreeContainer.const_iterator *_Right) {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(iterator)) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)(iterator), (NativeStd._Iterator_base_aux*)(_Right)))
    {
      _invalid_parameter_noinfo();
    }

    int equal;
    if (*(int*)((nint)(iterator) + 4) == *(int*)((nint)(_Right) + 4))
    {
      equal = 1;
    }
    else
    {
      equal = 0;
    }
    bool result = equal != 0;
    return result;
  }

  /// <summary>
  /// Plain negation of IsTreeConstIteratorEqual, so the same container checks run before the answer
  /// is given.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsTreeConstIteratorNotEqual(NativeStd.TreeContainer.const_iterator *iterator, NativeStd.TreeContainer.const_iterator *_Right) {
    int notEqual;
    if (!IsTreeConstIteratorEqual(iterator, _Right))
    {
      notEqual = 1;
    }
    else
    {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  /// <summary>
  /// Same in-place construction as InitTreeIterator, for the secondary tree's iterator types.
  /// </summary>
  internal static unsafe NativeStd.SecondaryTreeContainer.iterator *InitSecondaryTreeIterator(NativeStd.SecondaryTreeContainer.iterator *iterator, NativeStd.SecondaryTreeNodes._Node *_Pnode, NativeStd.SecondaryTreeContainer *_Plist) {
    InitSecondaryTreeConstIterator((NativeStd.SecondaryTreeContainer.const_iterator*)(iterator), _Pnode, _Plist);
    return iterator;
  }

  /// <summary>
  /// Negation of IsSecondaryTreeIteratorEqual, inheriting its container checks.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSecondaryTreeIteratorNotEqual(NativeStd.SecondaryTreeContainer.const_iterator *iterator, NativeStd.SecondaryTreeContainer.const_iterator *_Right) {
    int notEqual;
    if (!IsSecondaryTreeIteratorEqual(iterator, _Right))
    {
      notEqual = 1;
    }
    else
    {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  /// <summary>
  /// Returns the address of the flag byte at offset 88 of a tree node, so callers can read or set
  /// it in place.
  /// </summary>
  internal static unsafe sbyte *GetTreeNodeIsNilPtr(NativeStd.TreeNodes._Node *_Pnode) {
    sbyte* flag = (sbyte*)((nint)(_Pnode) + 88);
    return flag;
  }

  /// <summary>
  /// Returns the address of the byte at offset 89 of a tree node. The TreeNodes walks in this file
  /// test this byte: erase, rotations, extreme-node searches and iterator stepping all treat zero
  /// as a real node and stop on nonzero.
  /// </summary>
  internal static unsafe sbyte *GetTreeNodeColorPtr(NativeStd.TreeNodes._Node *_Pnode) {
    sbyte* flag = (sbyte*)((nint)(_Pnode) + 89);
    return flag;
  }

  /// <summary>
  /// Frees a subtree by recursing into each node's ThirdLink child and looping down its Link child,
  /// so only one side costs stack depth. Both links are read before the current node is destroyed,
  /// because its memory is gone afterwards.
  /// </summary>
  internal static unsafe void EraseTreeSubtree(NativeStd.TreeContainer *tree, NativeStd.TreeNodes._Node *_Rootnode) {
    NativeStd.TreeNodes._Node *node = _Rootnode;
    // The loop ends on the first node whose offset-89 byte is nonzero, so passing a flagged node
    // frees nothing.
    while (*GetTreeNodeColorPtr(node) == (sbyte)(0))
    {
      EraseTreeSubtree(tree, (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)node)));
      node = (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)node));
      // Contents are destroyed first, since DestroyTreeNodeWithAllocator never frees memory.
      // DeallocateAkbNode then releases one node's storage, and swapping the two calls would touch
      // freed memory. The allocator lives at offset 12 of the container.
      DestroyTreeNodeWithAllocator((NativeStd.TreeNodeAllocator*)((nint)(tree) + 12), _Rootnode);
      DeallocateAkbNode((NativeStd.TreeNodeAllocator*)((nint)(tree) + 12), (NativeStd.TreeNodesC._Node*)_Rootnode, (uint)(1));
      _Rootnode = node;
    }
  }

  /// <summary>
  /// Rotates at _Wherenode: its ThirdLink child rises to the subtree top and _Wherenode becomes
  /// that pivot's Link child. RightLink serves as the back link and is repointed for the moved
  /// grandchild, the pivot and _Wherenode. If _Wherenode was the node held in the head's RightLink
  /// slot, the pivot takes that slot instead of being hung under a parent.
  /// </summary>
  internal static unsafe void RotateTreeNodeLeft(NativeStd.TreeContainer *tree, NativeStd.TreeNodes._Node *_Wherenode) {
    // Precondition: the ThirdLink child of _Wherenode is a real node.
    NativeStd.TreeNodes._Node *pivot = (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)_Wherenode));
    *(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)_Wherenode) = *(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)pivot);
    // The pivot's Link child moves across to _Wherenode; its back link is written only when it is
    // a real node, so flagged nodes are not modified.
    if (*GetTreeNodeColorPtr((NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)pivot))) == (sbyte)(0))
    {
      *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)pivot))) = (int)_Wherenode;
    }

    *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)pivot) = *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode);
    // Stored links are widened through uint before being compared with the native pointer. A match
    // with the head's RightLink slot means _Wherenode has no real node above it, and that slot
    // itself is repointed to pivot.
    if ((nint)(_Wherenode) != (nint)((uint)(*(int*)GetTreeRightmostSlot(tree))))
    {
      // Otherwise, whichever child link of the node above held _Wherenode (Link or ThirdLink) is
      // repointed to pivot.
      if ((nint)(_Wherenode) != (nint)((uint)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode))))))
      {
        *(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode))) = (int)pivot;
      }
      else
      {
        *(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode))) = (int)pivot;
      }
    }
    else
    {
      *(int*)GetTreeRightmostSlot(tree) = (int)pivot;
    }

    *(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)pivot) = (int)_Wherenode;
    *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode) = (int)pivot;
  }

  /// <summary>
  /// Follows ThirdLink children from _Pnode until the next one is flagged at offset 89 and returns
  /// the last real node; _Pnode itself must be real.
  /// </summary>
  internal static unsafe NativeStd.TreeNodes._Node *FindTreeLeftmostNode(NativeStd.TreeNodes._Node *_Pnode) {
    while (*GetTreeNodeColorPtr((NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)_Pnode))) == (sbyte)(0))
    {
      _Pnode = (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)_Pnode));
    }

    NativeStd.TreeNodes._Node *result = _Pnode;
    return result;
  }

  /// <summary>
  /// Mirror of FindTreeLeftmostNode that follows Link children instead.
  /// </summary>
  internal static unsafe NativeStd.TreeNodes._Node *FindTreeRightmostNode(NativeStd.TreeNodes._Node *_Pnode) {
    while (*GetTreeNodeColorPtr((NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)_Pnode))) == (sbyte)(0))
    {
      _Pnode = (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)_Pnode));
    }

    NativeStd.TreeNodes._Node *result = _Pnode;
    return result;
  }

  /// <summary>
  /// Returns the address of the ThirdLink field inside the head node whose pointer sits at offset
  /// 24 of the container, so a write through it changes the head node itself.
  /// </summary>
  internal static unsafe NativeStd.TreeNodes._Node **GetTreeLeftmostSlot(NativeStd.TreeContainer *tree) {
    NativeStd.TreeNodes._Node **slot = (NativeStd.TreeNodes._Node**)(CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)((NativeStd.TreeNodes._Node*)(*(int*)((nint)(tree) + 24)))));
    return slot;
  }

  /// <summary>
  /// Returns the address of the head node's RightLink field; the rotations treat the node stored
  /// there as the top of the tree.
  /// </summary>
  internal static unsafe NativeStd.TreeNodes._Node **GetTreeRightmostSlot(NativeStd.TreeContainer *tree) {
    NativeStd.TreeNodes._Node **slot = (NativeStd.TreeNodes._Node**)(CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)((NativeStd.TreeNodes._Node*)(*(int*)((nint)(tree) + 24)))));
    return slot;
  }

  /// <summary>
  /// Mirror of RotateTreeNodeLeft: the Link child rises, _Wherenode becomes its ThirdLink child,
  /// and the RightLink back links and head slot are fixed in the same order.
  /// </summary>
  internal static unsafe void RotateTreeNodeRight(NativeStd.TreeContainer *tree, NativeStd.TreeNodes._Node *_Wherenode) {
    NativeStd.TreeNodes._Node *pivot = (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)_Wherenode));
    *(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)_Wherenode) = *(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)pivot);
    if (*GetTreeNodeColorPtr((NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)pivot))) == (sbyte)(0))
    {
      *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)pivot))) = (int)_Wherenode;
    }

    *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)pivot) = *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode);
    if ((nint)(_Wherenode) != (nint)((uint)(*(int*)GetTreeRightmostSlot(tree))))
    {
      if ((nint)(_Wherenode) != (nint)((uint)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode))))))
      {
        *(int*)CastAkbNodeLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode))) = (int)pivot;
      }
      else
      {
        *(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)(NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode))) = (int)pivot;
      }
    }
    else
    {
      *(int*)GetTreeRightmostSlot(tree) = (int)pivot;
    }

    *(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)pivot) = (int)_Wherenode;
    *(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)_Wherenode) = (int)pivot;
  }

  /// <summary>
  /// The allocator argument is ignored. The node's contents are destroyed with flag 0, so its
  /// memory survives for a separate deallocation.
  /// </summary>
  internal static unsafe void DestroyTreeNodeWithAllocator(NativeStd.TreeNodeAllocator *allocator, NativeStd.TreeNodes._Node *_Ptr) {
    DeallocateTreeNode(_Ptr);
  }

  /// <summary>
  /// Flag byte at offset 88 of a secondary node; every secondary-tree walk here treats zero as a
  /// real node.
  /// </summary>
  internal static unsafe sbyte *GetSecondaryNodeIsNilPtr(NativeStd.SecondaryTreeNodes._Node *_Pnode) {
    sbyte* flag = (sbyte*)((nint)(_Pnode) + 88);
    return flag;
  }

  /// <summary>
  /// Same erase pattern as EraseTreeSubtree: recurse into ThirdLink, loop along Link, destroy
  /// contents, then free the node with DeallocateAkcNode through the allocator at offset 12.
  /// </summary>
  internal static unsafe void EraseSecondaryTreeSubtree(NativeStd.SecondaryTreeContainer *tree, NativeStd.SecondaryTreeNodes._Node *_Rootnode) {
    NativeStd.SecondaryTreeNodes._Node *node = _Rootnode;
    while (*GetSecondaryNodeIsNilPtr(node) == (sbyte)(0))
    {
      EraseSecondaryTreeSubtree(tree, (NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeThirdLink(node)));
      node = (NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeLink(node));
      DestroySecondaryNodeWithAllocator((NativeStd.SecondaryNodeAllocator*)((nint)(tree) + 12), _Rootnode);
      DeallocateAkcNode((NativeStd.SecondaryNodeAllocator*)((nint)(tree) + 12), (NativeStd.TreeNodesD._Node*)_Rootnode, (uint)(1));
      _Rootnode = node;
    }
  }

  /// <summary>
  /// Rotation with the same steps as RotateTreeNodeLeft: the ThirdLink child rises, RightLink is
  /// the back link, and the head's RightLink slot stands for the top.
  /// </summary>
  internal static unsafe void RotateSecondaryNodeLeft(NativeStd.SecondaryTreeContainer *tree, NativeStd.SecondaryTreeNodes._Node *_Wherenode) {
    NativeStd.SecondaryTreeNodes._Node *pivot = (NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeThirdLink(_Wherenode));
    *(int*)CastAkcNodeThirdLink(_Wherenode) = *(int*)CastAkcNodeLink(pivot);
    if (*GetSecondaryNodeIsNilPtr((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeLink(pivot))) == (sbyte)(0))
    {
      *(int*)CastAkcNodeRightLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeLink(pivot))) = (int)_Wherenode;
    }

    *(int*)CastAkcNodeRightLink(pivot) = *(int*)CastAkcNodeRightLink(_Wherenode);
    if ((nint)(_Wherenode) != (nint)((uint)(*(int*)GetSecondaryRightmostSlot(tree))))
    {
      if ((nint)(_Wherenode) != (nint)((uint)(*(int*)CastAkcNodeLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeRightLink(_Wherenode))))))
      {
        *(int*)CastAkcNodeThirdLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeRightLink(_Wherenode))) = (int)pivot;
      }
      else
      {
        *(int*)CastAkcNodeLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeRightLink(_Wherenode))) = (int)pivot;
      }
    }
    else
    {
      *(int*)GetSecondaryRightmostSlot(tree) = (int)pivot;
    }

    *(int*)CastAkcNodeLink(pivot) = (int)_Wherenode;
    *(int*)CastAkcNodeRightLink(_Wherenode) = (int)pivot;
  }

  /// <summary>
  /// Descends ThirdLink children while the next one has a zero flag at offset 88.
  /// </summary>
  internal static unsafe NativeStd.SecondaryTreeNodes._Node *FindSecondaryLeftmostNode(NativeStd.SecondaryTreeNodes._Node *_Pnode) {
    while (*GetSecondaryNodeIsNilPtr((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeThirdLink(_Pnode))) == (sbyte)(0))
    {
      _Pnode = (NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeThirdLink(_Pnode));
    }

    NativeStd.SecondaryTreeNodes._Node *result = _Pnode;
    return result;
  }

  /// <summary>
  /// Address of the ThirdLink field of the secondary head node whose pointer is at offset 24.
  /// </summary>
  internal static unsafe NativeStd.SecondaryTreeNodes._Node **GetSecondaryLeftmostSlot(NativeStd.SecondaryTreeContainer *tree) {
    NativeStd.SecondaryTreeNodes._Node **slot = CastAkcNodeThirdLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)((nint)(tree) + 24)));
    return slot;
  }

  /// <summary>
  /// Address of the secondary head's RightLink field, used by the rotations as the top-of-tree
  /// slot.
  /// </summary>
  internal static unsafe NativeStd.SecondaryTreeNodes._Node **GetSecondaryRightmostSlot(NativeStd.SecondaryTreeContainer *tree) {
    NativeStd.SecondaryTreeNodes._Node **slot = CastAkcNodeRightLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)((nint)(tree) + 24)));
    return slot;
  }

  /// <summary>
  /// Mirror of RotateSecondaryNodeLeft along Link children.
  /// </summary>
  internal static unsafe void RotateSecondaryNodeRight(NativeStd.SecondaryTreeContainer *tree, NativeStd.SecondaryTreeNodes._Node *_Wherenode) {
    NativeStd.SecondaryTreeNodes._Node *pivot = (NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeLink(_Wherenode));
    *(int*)CastAkcNodeLink(_Wherenode) = *(int*)CastAkcNodeThirdLink(pivot);
    if (*GetSecondaryNodeIsNilPtr((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeThirdLink(pivot))) == (sbyte)(0))
    {
      *(int*)CastAkcNodeRightLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeThirdLink(pivot))) = (int)_Wherenode;
    }

    *(int*)CastAkcNodeRightLink(pivot) = *(int*)CastAkcNodeRightLink(_Wherenode);
    if ((nint)(_Wherenode) != (nint)((uint)(*(int*)GetSecondaryRightmostSlot(tree))))
    {
      if ((nint)(_Wherenode) != (nint)((uint)(*(int*)CastAkcNodeThirdLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeRightLink(_Wherenode))))))
      {
        *(int*)CastAkcNodeLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeRightLink(_Wherenode))) = (int)pivot;
      }
      else
      {
        *(int*)CastAkcNodeThirdLink((NativeStd.SecondaryTreeNodes._Node*)(*(int*)CastAkcNodeRightLink(_Wherenode))) = (int)pivot;
      }
    }
    else
    {
      *(int*)GetSecondaryRightmostSlot(tree) = (int)pivot;
    }

    *(int*)CastAkcNodeThirdLink(pivot) = (int)_Wherenode;
    *(int*)CastAkcNodeRightLink(_Wherenode) = (int)pivot;
  }

  /// <summary>
  /// Destroys contents only; flag 0 keeps the node's memory.
  /// </summary>
  internal static unsafe void DestroySecondaryNodeWithAllocator(NativeStd.SecondaryNodeAllocator *allocator, NativeStd.SecondaryTreeNodes._Node *_Ptr) {
    DeallocateSecondaryNode(_Ptr);
  }

  /// <summary>
  /// The constant is positive, so the branch always returns it and the fallback of 1 is never
  /// taken; the value argument is not read.
  /// </summary>
  internal static unsafe uint GetMaxAllocatableCount(NativeStd.NativeValue2 *value) {
    uint maxCount = 67108863U;
    uint count;
    if (0U < maxCount)
    {
      count = maxCount;
    }
    else
    {
      count = 1U;
    }
    uint result = count;
    return result;
  }

  /// <summary>
  /// The allocator is unused; the typed null only selects the AllocateArray overload for
  /// WordTreeANodes nodes.
  /// </summary>
  internal static unsafe NativeStd.WordTreeANodes._Node *AllocateNodes(NativeStd.NodeAllocator2 *allocator, uint _Count) {
    NativeStd.WordTreeANodes._Node* nodes = AllocateArray(_Count, (NativeStd.WordTreeANodes._Node*)null);
    return nodes;
  }

  /// <summary>
  /// Forwards to ConstructNodeSlot; the constructor argument is ignored.
  /// </summary>
  internal static unsafe void ConstructNodeFromValue(NativeStd.NodeConstructor *constructor, NativeStd.WordTreeANodes._Node **_Ptr, NativeStd.WordTreeANodes._Node **_Val) {
    ConstructNodeSlot(_Ptr, _Val);
  }

  /// <summary>
  /// Moves the node pointer at offset 4 one step. From a flagged node it jumps to the node in that
  /// node's right-link slot, and it reports an error if the target is flagged too. From a real node
  /// with a real left child, it moves to FindWordTreeMaximumA of that child. Otherwise it climbs
  /// while the current node is the left child of a real parent and then takes the parent where the
  /// climb stopped; if that parent is flagged, the iterator lands on it.
  /// </summary>
  internal static unsafe void IncrementVectorConstIterator(NativeStd.WordTreeA.const_iterator *iterator) {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(iterator)))
    {
      _invalid_parameter_noinfo();
    }

    // A nonzero GetWordTreeANodeIsNil byte marks the flagged head node.
    if (*GetWordTreeANodeIsNil((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4))) != 0)
    {
      *(int*)((nint)(iterator) + 4) = *(int*)TreeNodeRightLinkSlot((NativeStd.TreeTraitsA._Node*)((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4))));
      if (*GetWordTreeANodeIsNil((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4))) != 0)
      {
        _invalid_parameter_noinfo();
      }

    }
    else if (*GetWordTreeANodeIsNil((NativeStd.WordTreeANodes._Node*)(*(int*)TreeNodeLeftLinkSlot((NativeStd.TreeTraitsA._Node*)((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4)))))) == 0)
    {
      *(int*)((nint)(iterator) + 4) = (int)FindWordTreeMaximumA((NativeStd.WordTreeANodes._Node*)(*(int*)TreeNodeLeftLinkSlot((NativeStd.TreeTraitsA._Node*)((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4))))));
    }
    else
    {
      // parent keeps the value from the last loop pass and becomes the new position after the
      // loop.
      NativeStd.WordTreeANodes._Node* parent;
      while (true)
      {
        parent = (NativeStd.WordTreeANodes._Node*)(*(int*)WordTreeNodeParentLinkA((NativeStd.TreeTraitsA._Node*)((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4)))));
        if (*GetWordTreeANodeIsNil(parent) != 0 || *(int*)((nint)(iterator) + 4) != *(int*)TreeNodeLeftLinkSlot((NativeStd.TreeTraitsA._Node*)parent))
        {
          break;
        }

        *(int*)((nint)(iterator) + 4) = (int)parent;
      }
      if (*GetWordTreeANodeIsNil((NativeStd.WordTreeANodes._Node*)(*(int*)((nint)(iterator) + 4))) != 0)
      {
        _invalid_parameter_noinfo();
      }
      else
      {
        *(int*)((nint)(iterator) + 4) = (int)parent;
      }
    }
  }

  /// <summary>
  /// Moves by _Off elements of 32 bytes. The new address is checked first against the container
  /// bounds at offsets 12 and 16, compared as unsigned, and the end address itself is accepted.
  /// Example: with bounds 0x1000 and 0x10A0, an iterator at 0x1020 and _Off 3 gives 0x1080,
  /// accepted; _Off 5 gives 0x10C0 and _Off -2 gives 0x0FE0, and both are reported.
  /// </summary>
  internal static unsafe NativeStd.ElementIterator *AdvanceElementIteratorByOffset(NativeStd.ElementIterator *iterator, int _Off) {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(iterator)))
    {
      _invalid_parameter_noinfo();
    }

    if ((uint)(*(int*)((nint)(iterator) + 4) + _Off * 32) > (uint)(*(int*)((nint)(GetIteratorContainer((NativeStd._Iterator_base_aux*)(iterator))) + 16)) || (uint)(*(int*)((nint)(iterator) + 4) + _Off * 32) < (uint)(*(int*)((nint)(GetIteratorContainer((NativeStd._Iterator_base_aux*)(iterator))) + 12)))
    {
      _invalid_parameter_noinfo();
    }

    int position = *(int*)((nint)(iterator) + 4) + _Off * 32;
    *(int*)((nint)(iterator) + 4) = position;
    NativeStd.ElementIterator *result = iterator;
    return result;
  }

  /// <summary>
  /// Initialises the base, stores the node at offset 4, then requires a container and registers the
  /// iterator with it through AdoptContainer. A null _Plist is reported only after the node has
  /// been stored.
  /// </summary>
  internal static unsafe NativeStd.TreeContainer.const_iterator *InitTreeConstIterator(NativeStd.TreeContainer.const_iterator *iterator, NativeStd.TreeNodes._Node *_Pnode, NativeStd.TreeContainer *_Plist) {
    InitIteratorWrapperBase((NativeStd.IteratorWrapperBase*)(iterator));
    *(int*)((nint)(iterator) + 4) = (int)_Pnode;
    if (_Plist == null)
    {
      _invalid_parameter_noinfo();
    }

    AdoptContainer((NativeStd._Iterator_base_aux*)(iterator), (NativeStd._Container_base_aux*)(_Plist));
    return iterator;
  }

  /// <summary>
  /// Pre-increment form: steps in place and returns the same iterator.
  /// </summary>
  internal static unsafe NativeStd.TreeContainer.const_iterator *IncrementTreeConstIterator(NativeStd.TreeContainer.const_iterator *iterator) {
    IncrementTreeIterator(iterator);
    NativeStd.TreeContainer.const_iterator *result = iterator;
    return result;
  }

  /// <summary>
  /// Reads the node pointer at offset 4 with no container check.
  /// </summary>
  internal static unsafe NativeStd.TreeNodes._Node *GetTreeIteratorNode(NativeStd.TreeContainer.const_iterator *iterator) {
    NativeStd.TreeNodes._Node *node = (NativeStd.TreeNodes._Node*)(*(int*)((nint)(iterator) + 4));
    return node;
  }

  /// <summary>
  /// Same unchecked read for secondary iterators.
  /// </summary>
  internal static unsafe NativeStd.SecondaryTreeNodes._Node *GetSecondaryIteratorNode(NativeStd.SecondaryTreeContainer.const_iterator *iterator) {
    NativeStd.SecondaryTreeNodes._Node *node = (NativeStd.SecondaryTreeNodes._Node*)(*(int*)((nint)(iterator) + 4));
    return node;
  }

  /// <summary>
  /// Only delegates to InitIteratorBaseHolder, which relies on the wrapper and the holder starting
  /// at the same address.
  /// </summary>
  internal static unsafe NativeStd.IteratorWrapperBase *InitIteratorWrapperBase(NativeStd.IteratorWrapperBase *wrapper) {
    InitIteratorBaseHolder((NativeStd.IteratorBaseHolder*)(wrapper));
    return wrapper;
  }

  /// <summary>
  /// Steps using the offset-89 byte as the real-node test, and stepping from a flagged node is
  /// reported. If the ThirdLink child is real, the new node is found from it with
  /// FindTreeRightmostNode, which follows Link children. Otherwise the iterator climbs through
  /// RightLink while the current node is its parent's ThirdLink child. It settles on the first
  /// parent that is flagged or was reached from the Link side, so stepping past the last node in
  /// this direction lands on the head.
  /// </summary>
  internal static unsafe void IncrementTreeIterator(NativeStd.TreeContainer.const_iterator *iterator) {
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)(iterator)))
    {
      _invalid_parameter_noinfo();
    }

    if (*GetTreeNodeColorPtr((NativeStd.TreeNodes._Node*)(*(int*)((nint)(iterator) + 4))) != (sbyte)(0))
    {
      _invalid_parameter_noinfo();
    }
    else if (*GetTreeNodeColorPtr((NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)((NativeStd.TreeNodes._Node*)(*(int*)((nint)(iterator) + 4)))))) == (sbyte)(0))
    {
      *(int*)((nint)(iterator) + 4) = (int)FindTreeRightmostNode((NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)((NativeStd.TreeNodes._Node*)(*(int*)((nint)(iterator) + 4))))));
    }
    else
    {
      NativeStd.TreeNodes._Node* parent;
      while (true)
      {
        parent = (NativeStd.TreeNodes._Node*)(*(int*)CastAkbNodeRightLink((NativeStd.TreeNodesC._Node*)((NativeStd.TreeNodes._Node*)(*(int*)((nint)(iterator) + 4)))));
        if (*GetTreeNodeColorPtr(parent) != (sbyte)(0) || *(int*)((nint)(iterator) + 4) != *(int*)CastAkbNodeThirdLink((NativeStd.TreeNodesC._Node*)parent))
        {
          break;
        }

        *(int*)((nint)(iterator) + 4) = (int)parent;
      }
      *(int*)((nint)(iterator) + 4) = (int)parent;
    }
  }

  /// <summary>
  /// Negation of IsKeyValueEqual, so an empty buffer slot always counts as not equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsKeyValueNotEqual(int *lhs, Globals.BufferSlot *rhs) {
    int notEqual;
    if (!IsKeyValueEqual(lhs, rhs))
    {
      notEqual = 1;
    }
    else
    {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  /// <summary>
  /// The slot holds only a node pointer, so there is nothing to destroy.
  /// </summary>
  internal static unsafe void ReleaseSoNodeSlot(NativeStd.SlotNodes._Node **_Ptr) {
  }

  /// <summary>
  /// Copies [_First, _Last) into raw storage at _Ptr using the allocator reference at offset 8 of
  /// the holder, and returns whatever UninitializedCopyOverlayChangeRange returns.
  /// </summary>
  internal static unsafe map.OverlayChangeInfo_t * UninitializedCopyOverlayChanges(NativeStd.ChangeAllocator *allocator, map.OverlayChangeInfo_t *_First, map.OverlayChangeInfo_t *_Last, map.OverlayChangeInfo_t *_Ptr) {
    map.OverlayChangeInfo_t *result = UninitializedCopyOverlayChangeRange(_First, _Last, _Ptr, (NativeStd.AllocatorRef*)((nint)(allocator) + 8));
    return result;
  }

  /// <summary>
  /// Returns holder unchanged; the allocator argument is not read.
  /// </summary>
  internal static unsafe NativeStd.AllocatorHolder *PassThroughAllocatorHolder(NativeStd.AllocatorHolder *holder, NativeStd.AllocatorRef *allocator) {
    return holder;
  }

  internal static unsafe void ReleaseValueNodeSlot(NativeStd.ValueNodes._Node **_Ptr) {
  }

  internal static unsafe void ReleaseTreeNodeSlot(NativeStd.TreeNodes._Node **_Ptr) {
  }

  internal static unsafe void ReleaseSecondaryNodeSlot(NativeStd.SecondaryTreeNodes._Node **_Ptr) {
  }

  /// <summary>
  /// Destroys the value node's contents with flag 0, so the node's memory is not freed here.
  /// </summary>
  internal static unsafe void DestroyAndFreeValueNode(NativeStd.ValueNodes._Node *_Ptr) {
    DestroyAndFreeValueNodeWithFlag(_Ptr, (uint)(0));
  }

  /// <summary>
  /// Returns constructor unchanged; value is not read.
  /// </summary>
  internal static unsafe NativeStd.NodeConstructor *PassThroughNodeConstructor(NativeStd.NodeConstructor *constructor, NativeStd.NativeValue2 *value) {
    return constructor;
  }

  /// <summary>
  /// Contents-only destruction for tree nodes, used before the node is freed by a separate call.
  /// </summary>
  internal static unsafe void DeallocateTreeNode(NativeStd.TreeNodes._Node *_Ptr) {
    DestroyAndFreeTreeNodeWithFlag(_Ptr, (uint)(0));
  }

  internal static unsafe void DeallocateSecondaryNode(NativeStd.SecondaryTreeNodes._Node *_Ptr) {
    DestroyAndFreeSecondaryNodeWithFlag(_Ptr, (uint)(0));
  }

  /// <summary>
  /// Returns allocator unchanged; value is not read.
  /// </summary>
  internal static unsafe NativeStd.NodeAllocator2 *PassThroughNodeAllocator(NativeStd.NodeAllocator2 *allocator, NativeStd.NativeValue2 *value) {
    return allocator;
  }

  /// <summary>
  /// Placement-constructs a 4-byte node pointer at _Ptr. PlacementAllocate yields the target
  /// address, and when it is non-null the 32-bit pointer at _Val is copied in; a null target means
  /// nothing is written.
  /// </summary>
  internal static unsafe void ConstructNodeSlot(NativeStd.WordTreeANodes._Node **_Ptr, NativeStd.WordTreeANodes._Node **_Val) {
    NativeStd.WordTreeANodes._Node **slot, constructed;
    void* place = _Ptr;
    slot = (NativeStd.WordTreeANodes._Node**)(PlacementAllocate((uint)(4), place));
    if (slot != null)
    {
      *(int*)(slot) = *(int*)(_Val);
      constructed = slot;
    }
    else
    {
      constructed = (NativeStd.WordTreeANodes._Node**)(0);
    }
  }

  internal static unsafe NativeStd.AllocatorHolder *PassThroughAllocatorHolderB(NativeStd.AllocatorHolder *holder, NativeStd.NativeValue2 *value) {
    return holder;
  }

  /// <summary>
  /// Runs the value node's destructor chain, then frees the node only when bit 0 of flags is set: 0
  /// keeps the memory, while 1 or 3 delete it. The address is returned either way and must not be
  /// dereferenced after a delete.
  /// </summary>
  internal static unsafe void* DestroyAndFreeValueNodeWithFlag(NativeStd.ValueNodes._Node *node, uint flags) {
    DestroyValueNodeContents(node);
    if ((flags & (uint)(1)) != 0U)
    {
      delete((void*)(node));
    }

    void* result = node;
    return result;
  }

  /// <summary>
  /// Same bit-0 rule for tree nodes: contents are always destroyed, memory only on flag 1.
  /// </summary>
  internal static unsafe void* DestroyAndFreeTreeNodeWithFlag(NativeStd.TreeNodes._Node *node, uint flags) {
    DestroyTreeNodeContents(node);
    if ((flags & (uint)(1)) != 0U)
    {
      delete((void*)(node));
    }

    void* result = node;
    return result;
  }

  /// <summary>
  /// Same bit-0 rule for secondary nodes.
  /// </summary>
  internal static unsafe void* DestroyAndFreeSecondaryNodeWithFlag(NativeStd.SecondaryTreeNodes._Node *node, uint flags) {
    DestroySecondaryNodeContents(node);
    if ((flags & (uint)(1)) != 0U)
    {
      delete((void*)(node));
    }

    void* result = node;
    return result;
  }

  /// <summary>
  /// The value holder sits at offset 8 of the node.
  /// </summary>
  internal static unsafe void DestroyValueNodeContents(NativeStd.ValueNodes._Node *node) {
    DestroyValueHolder((Globals.ValueHolder*)((nint)(node) + 8));
  }

  /// <summary>
  /// Tree node contents begin at offset 16. The layer is 8 bytes further in, and its only cleanup
  /// here is the native string at offset 36 of the layer.
  /// </summary>
  internal static unsafe void DestroyTreeNodeContents(NativeStd.TreeNodes._Node *node) {
    DestroyValueNodeLayer((NativeStd.ValueNodeBase*)((nint)(node) + 16));
  }

  /// <summary>
  /// Secondary node contents begin at offset 16, with the matrix container 8 bytes further in.
  /// </summary>
  internal static unsafe void DestroySecondaryNodeContents(NativeStd.SecondaryTreeNodes._Node *node) {
    DestroyMatrixNodeBase((NativeStd.SecondaryNodeBase*)((nint)(node) + 16));
  }

  internal static unsafe void DestroyValueNodeLayer(NativeStd.ValueNodeBase *value) {
    DestroyJnxLayerFields((jnx.Layer_t*)((nint)(value) + 8));
  }

  internal static unsafe void DestroyMatrixNodeBase(NativeStd.SecondaryNodeBase *value) {
    DestroyMatrixContainerBase((mat.MatrixContainer*)((nint)(value) + 8));
  }

  internal static unsafe void DestroyJnxLayerFields(jnx.Layer_t *layer) {
    TidyNativeString((NativeStd.NativeString*)((nint)(layer) + 36));
  }

  /// <summary>
  /// Forwards to the hashed container's destructor at the same address.
  /// </summary>
  internal static unsafe void DestroyContainerBaseC(NativeStd.ContainerBaseC *container) {
    DestroyHashedContainer((NativeStd.HashedContainer*)(container));
  }

  /// <summary>
  /// The matrix is handed over as a NodeTree, which requires the matrix base to begin with the
  /// NodeTree layout.
  /// </summary>
  internal static unsafe void DestroyMatrixBaseValue(mat.MatrixBase *matrix) {
    DestroyNodeTree((NativeStd.NodeTree*)((NodeTree*)(matrix)));
  }

  /// <summary>
  /// Tears down the matrix base at offset 32 first, then empties the hashed container at the
  /// object's start, which leaves it in the empty state rather than freeing its head.
  /// </summary>
  internal static unsafe void DestroyMatrixContainer(mat.MatrixContainer *container) {
    DestroyMatrixBaseStorage((mat.MatrixBase*)((nint)(container) + 32));
    ClearHashedContainerStorage((NativeStd.HashedContainer*)(container));
  }

  /// <summary>
  /// Destructor chain E, F, G, H, I: each step passes the same address because each base starts at
  /// offset 0.
  /// </summary>
  internal static unsafe void DestroyBaseE(NativeStd.BaseE *value) {
    DestroyBaseF((NativeStd.BaseF*)(value));
  }

  internal static unsafe void DestroyBaseF(NativeStd.BaseF *value) {
    DestroyHashedNodeBase((NativeStd.BaseG*)(value));
  }

  internal static unsafe void DestroyHashedNodeBase(NativeStd.BaseG *value) {
    DestroyBaseH((NativeStd.BaseH*)(value));
  }

  internal static unsafe void DestroyBaseH(NativeStd.BaseH *value) {
    DestroyBaseI((NativeStd.BaseI*)(value));
  }

  /// <summary>
  /// Frees every node from the root, then restores the empty state. The root, leftmost and tail
  /// slots all point back at the head node at offset 24, and the count at offset 28 becomes 0.
  /// Afterwards the begin and end iterators built below hold the same node.
  /// </summary>
  internal static unsafe void ClearHashedContainerStorage(NativeStd.HashedContainer *container) {
    EraseHashedSubtree(container, (NativeStd.BaseG._Node*)(*(int*)GetHashedHeadSlot(container)));
    *(int*)GetHashedHeadSlot(container) = *(int*)((nint)(container) + 24);
    *(int*)((nint)(container) + 28) = 0;
    *(int*)GetHashedLeftmostSlot(container) = *(int*)((nint)(container) + 24);
    *(int*)GetHashedTailSlot(container) = *(int*)((nint)(container) + 24);
  }

  /// <summary>
  /// Same NodeTree teardown as DestroyMatrixBaseValue.
  /// </summary>
  internal static unsafe void DestroyMatrixBaseStorage(mat.MatrixBase *matrix) {
    DestroyNodeTree((NativeStd.NodeTree*)((NodeTree*)(matrix)));
  }

  /// <summary>
  /// Begin position is the node in the head's leftmost slot; for an empty container that is the
  /// head itself.
  /// </summary>
  internal static unsafe NativeStd.HashedContainer.iterator *InitHashedBeginIterator(NativeStd.HashedContainer *container, NativeStd.HashedContainer.iterator *iterator) {
    InitHashedIterator(iterator, (NativeStd.BaseG._Node*)(*(int*)GetHashedLeftmostSlot(container)), container);
    NativeStd.HashedContainer.iterator *result = iterator;
    return result;
  }

  /// <summary>
  /// End position is always the head node at offset 24.
  /// </summary>
  internal static unsafe NativeStd.HashedContainer.iterator *InitHashedEndIterator(NativeStd.HashedContainer *container, NativeStd.HashedContainer.iterator *iterator) {
    InitHashedIterator(iterator, (NativeStd.BaseG._Node*)(*(int*)((nint)(container) + 24)), container);
    NativeStd.HashedContainer.iterator *result = iterator;
    return result;
  }

  /// <summary>
  /// Recurses into the right subtree and loops down the left. Each node's body is destroyed before
  /// DeallocateHashedNodeOnly deletes it, using the allocator at offset 12.
  /// </summary>
  internal static unsafe void EraseHashedSubtree(NativeStd.HashedContainer *container, NativeStd.BaseG._Node *_Rootnode) {
    NativeStd.BaseG._Node *node = _Rootnode;
    while (*GetHashedNodeIsNilPtr(node) == (sbyte)(0))
    {
      EraseHashedSubtree(container, (NativeStd.BaseG._Node*)(*(int*)HashedNodeRightPointer(node)));
      node = (NativeStd.BaseG._Node*)(*(int*)HashedNodeLeftPointer(node));
      DeallocateHashedNodeBody((NativeStd.HashedAllocator*)((nint)(container) + 12), _Rootnode);
      DeallocateHashedNodeOnly((NativeStd.HashedAllocator*)((nint)(container) + 12), _Rootnode, (uint)(1));
      _Rootnode = node;
    }
  }

  /// <summary>
  /// Right link of the head node, used as the tail slot.
  /// </summary>
  internal static unsafe NativeStd.BaseG._Node **GetHashedTailSlot(NativeStd.HashedContainer *container) {
    NativeStd.BaseG._Node **slot = HashedNodeRightPointer((NativeStd.BaseG._Node*)(*(int*)((nint)(container) + 24)));
    return slot;
  }

  /// <summary>
  /// Parent link of the head node; the hashed rotations treat the node there as the root.
  /// </summary>
  internal static unsafe NativeStd.BaseG._Node **GetHashedHeadSlot(NativeStd.HashedContainer *container) {
    NativeStd.BaseG._Node **slot = HashedNodeParentPointer((NativeStd.BaseG._Node*)(*(int*)((nint)(container) + 24)));
    return slot;
  }

  /// <summary>
  /// Deletes the node's memory without running any destructor; allocator and count are ignored, so
  /// contents must be destroyed first.
  /// </summary>
  internal static unsafe void DeallocateHashedNodeOnly(NativeStd.HashedAllocator *allocator, NativeStd.BaseG._Node *_Ptr, uint count) {
    delete((void*)(_Ptr));
  }

  /// <summary>
  /// Forwards to the empty slot release; the allocator is ignored.
  /// </summary>
  internal static unsafe void ReleaseHashedNodeSlot(NativeStd.HashedAllocatorRef *allocator, NativeStd.BaseG._Node **_Ptr) {
    ReleaseHashedNodeSlotB(_Ptr);
  }

  internal static unsafe void DeallocateHashedNodeBody(NativeStd.HashedAllocator *allocator, NativeStd.BaseG._Node *_Ptr) {
    DeallocateHashedNode(_Ptr);
  }

  /// <summary>
  /// In-place const-iterator initialisation of a mutable iterator with the same layout.
  /// </summary>
  internal static unsafe NativeStd.HashedContainer.iterator *InitHashedIterator(NativeStd.HashedContainer.iterator *iterator, NativeStd.BaseG._Node *_Pnode, NativeStd.HashedContainer *_Plist) {
    InitHashedConstIterator((NativeStd.HashedContainer.const_iterator*)(iterator), _Pnode, _Plist);
    return iterator;
  }

  /// <summary>
  /// Negation of IsHashedConstIteratorEqual.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsHashedConstIteratorNotEqual(NativeStd.HashedContainer.const_iterator *iterator, NativeStd.HashedContainer.const_iterator *_Right) {
    int notEqual;
    if (!IsHashedConstIteratorEqual(iterator, _Right))
    {
      notEqual = 1;
    }
    else
    {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  /// <summary>
  /// Address of the node's value, which starts at offset 24.
  /// </summary>
  internal static unsafe sbyte *GetHashedNodeValuePtr(NativeStd.BaseG._Node *_Pnode) {
    sbyte* value = (sbyte*)((nint)(_Pnode) + 24);
    return value;
  }

  /// <summary>
  /// Left rotation: pivot is the right child, and its left subtree becomes _Wherenode's right
  /// subtree. Pivot takes over _Wherenode's parent, through the root slot or the matching child
  /// link, and _Wherenode hangs as pivot's left child. Example: root A with right child B whose
  /// left child is C; afterwards B is the root, A is B's left child and C is A's right child.
  /// </summary>
  internal static unsafe void RotateHashedNodeLeft(NativeStd.HashedContainer *container, NativeStd.BaseG._Node *_Wherenode) {
    NativeStd.BaseG._Node *pivot = (NativeStd.BaseG._Node*)(*(int*)HashedNodeRightPointer(_Wherenode));
    *(int*)HashedNodeRightPointer(_Wherenode) = *(int*)HashedNodeLeftPointer(pivot);
    if (*GetHashedNodeIsNilPtr((NativeStd.BaseG._Node*)(*(int*)HashedNodeLeftPointer(pivot))) == (sbyte)(0))
    {
      *(int*)HashedNodeParentPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeLeftPointer(pivot))) = (int)_Wherenode;
    }

    *(int*)HashedNodeParentPointer(pivot) = *(int*)HashedNodeParentPointer(_Wherenode);
    // The head's parent slot holds the root, so rotating at the root updates that slot instead of
    // a child link.
    if ((nint)(_Wherenode) != (nint)((uint)(*(int*)GetHashedHeadSlot(container))))
    {
      if ((nint)(_Wherenode) != (nint)((uint)(*(int*)HashedNodeLeftPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeParentPointer(_Wherenode))))))
      {
        *(int*)HashedNodeRightPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeParentPointer(_Wherenode))) = (int)pivot;
      }
      else
      {
        *(int*)HashedNodeLeftPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeParentPointer(_Wherenode))) = (int)pivot;
      }
    }
    else
    {
      *(int*)GetHashedHeadSlot(container) = (int)pivot;
    }

    *(int*)HashedNodeLeftPointer(pivot) = (int)_Wherenode;
    *(int*)HashedNodeParentPointer(_Wherenode) = (int)pivot;
  }

  /// <summary>
  /// Follows right links while the next node is real and returns the last real node reached.
  /// </summary>
  internal static unsafe NativeStd.BaseG._Node *FindHashedLeftmostNode(NativeStd.BaseG._Node *_Pnode) {
    while (*GetHashedNodeIsNilPtr((NativeStd.BaseG._Node*)(*(int*)HashedNodeRightPointer(_Pnode))) == (sbyte)(0))
    {
      _Pnode = (NativeStd.BaseG._Node*)(*(int*)HashedNodeRightPointer(_Pnode));
    }

    NativeStd.BaseG._Node *result = _Pnode;
    return result;
  }

  /// <summary>
  /// Mirror rotation: pivot is the left child, its right subtree becomes _Wherenode's left subtree,
  /// and _Wherenode ends as pivot's right child.
  /// </summary>
  internal static unsafe void RotateHashedNodeRight(NativeStd.HashedContainer *container, NativeStd.BaseG._Node *_Wherenode) {
    NativeStd.BaseG._Node *pivot = (NativeStd.BaseG._Node*)(*(int*)HashedNodeLeftPointer(_Wherenode));
    *(int*)HashedNodeLeftPointer(_Wherenode) = *(int*)HashedNodeRightPointer(pivot);
    if (*GetHashedNodeIsNilPtr((NativeStd.BaseG._Node*)(*(int*)HashedNodeRightPointer(pivot))) == (sbyte)(0))
    {
      *(int*)HashedNodeParentPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeRightPointer(pivot))) = (int)_Wherenode;
    }

    *(int*)HashedNodeParentPointer(pivot) = *(int*)HashedNodeParentPointer(_Wherenode);
    if ((nint)(_Wherenode) != (nint)((uint)(*(int*)GetHashedHeadSlot(container))))
    {
      if ((nint)(_Wherenode) != (nint)((uint)(*(int*)HashedNodeRightPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeParentPointer(_Wherenode))))))
      {
        *(int*)HashedNodeLeftPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeParentPointer(_Wherenode))) = (int)pivot;
      }
      else
      {
        *(int*)HashedNodeRightPointer((NativeStd.BaseG._Node*)(*(int*)HashedNodeParentPointer(_Wherenode))) = (int)pivot;
      }
    }
    else
    {
      *(int*)GetHashedHeadSlot(container) = (int)pivot;
    }

    *(int*)HashedNodeRightPointer(pivot) = (int)_Wherenode;
    *(int*)HashedNodeParentPointer(_Wherenode) = (int)pivot;
  }

  /// <summary>
  /// Unchecked read of the node pointer at offset 4.
  /// </summary>
  internal static unsafe NativeStd.BaseG._Node *GetHashedIteratorNode(NativeStd.HashedContainer.const_iterator *iterator) {
    NativeStd.BaseG._Node *node = (NativeStd.BaseG._Node*)(*(int*)((nint)(iterator) + 4));
    return node;
  }

  /// <summary>
  /// Swaps the arguments for IsSpzValueEqual, which takes the slot first.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsKeyValueEqual(int *lhs, Globals.BufferSlot *rhs) {
    bool result = IsSpzValueEqual(rhs, lhs);
    return result;
  }

  /// <summary>
  /// The default tag only selects the checked overload, which returns the pointer stored at _It.
  /// </summary>
  internal static unsafe map.OverlayChangeInfo_t *GetOverlayChangePointer(map.OverlayChangeInfo_t **_It) {
    map.OverlayChangeInfo_t *result;
    NativeStd._Unchanged_checked_iterator_base_type_tag tag = default;
    result = GetOverlayChangePointerChecked(_It, tag);
    return result;
  }

  /// <summary>
  /// Returns the tag unchanged; the iterator range is not read.
  /// </summary>
  internal static unsafe NativeStd.random_access_iterator_tag *PassThroughRandomAccessTag(NativeStd.random_access_iterator_tag *tag, map.OverlayChangeInfo_t **first, map.OverlayChangeInfo_t **last) {
    NativeStd.random_access_iterator_tag *result = tag;
    return result;
  }

  /// <summary>
  /// Returns a default tag value used only to pick an overload.
  /// </summary>
  internal static unsafe NativeStd._Undefined_move_tag CreateUndefinedMoveTag(map.OverlayChangeInfo_t **iterator) {
    NativeStd._Undefined_move_tag result, tag = default;
    result = tag;
    return result;
  }

  /// <summary>
  /// Starts recursive destruction at the root pointer stored at offset 8; the tree object itself is
  /// not reset.
  /// </summary>
  internal static unsafe void ClearNodeTree(NodeTree *tree) {
    DestroyTreeRecursive(tree, (NodeTree.Node*)(*(int*)((nint)(tree) + 8)));
  }

  internal static unsafe void ReleaseHashedNodeSlotB(NativeStd.BaseG._Node **_Ptr) {
  }

  /// <summary>
  /// Destroys the hashed node's contents with flag 0, keeping its memory.
  /// </summary>
  internal static unsafe void DeallocateHashedNode(NativeStd.BaseG._Node *_Ptr) {
    DestroyAndFreeHashedNode(_Ptr, (uint)(0));
  }

  /// <summary>
  /// Bit-0 rule as for the other node kinds: contents are always destroyed, memory only on flag 1.
  /// </summary>
  internal static unsafe void* DestroyAndFreeHashedNode(NativeStd.BaseG._Node *node, uint flags) {
    DestroyHashedNodeValue(node);
    if ((flags & (uint)(1)) != 0U)
    {
      delete((void*)(node));
    }

    void* result = node;
    return result;
  }

  /// <summary>
  /// Body at offset 12 of the node, holder 4 bytes further in.
  /// </summary>
  internal static unsafe void DestroyHashedNodeValue(NativeStd.BaseG._Node *node) {
    DestroyHashedNodeBody((NativeStd.HashedNodeBody*)((nint)(node) + 12));
  }

  internal static unsafe void DestroyHashedNodeBody(NativeStd.HashedNodeBody *body) {
    DestroyHashedNodeHolder((Globals.HashedNodeHolder*)((nint)(body) + 4));
  }

  /// <summary>
  /// An empty slot never equals anything; otherwise the int held by the slot is compared with *rhs.
  /// Example: a slot holding 7 against 7 gives true, and an empty slot against 7 gives false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSpzValueEqual(Globals.BufferSlot *slot, int *rhs) {
    bool result;
    if (HasBufferSlot(slot))
    {
      int equal;
      if (*GetBufferSlotValuePtr(slot) == *rhs)
      {
        equal = 1;
      }
      else
      {
        equal = 0;
      }
      result = equal != 0;
    }
    else
    {
      result = false;
    }
    return result;
  }

  /// <summary>
  /// Forwards to ConstructOverlayChange; the allocator is ignored.
  /// </summary>
  internal static unsafe void ConstructOverlayChangeAt(NativeStd.AllocatorRef *allocator, map.OverlayChangeInfo_t *_Ptr, map.OverlayChangeInfo_t *_Val) {
    ConstructOverlayChange(_Ptr, _Val);
  }

  /// <summary>
  /// Dereferences _It as a 32-bit pointer; the tag only chooses this overload.
  /// </summary>
  internal static unsafe map.OverlayChangeInfo_t *GetOverlayChangePointerChecked(map.OverlayChangeInfo_t **_It, NativeStd._Unchanged_checked_iterator_base_type_tag tag) {
    map.OverlayChangeInfo_t *result = (map.OverlayChangeInfo_t*)(*(int*)(_It));
    return result;
  }

  /// <summary>
  /// The move and range tags are not used: elements are copied with the allocator, so the source
  /// range stays intact.
  /// </summary>
  internal static unsafe map.OverlayChangeInfo_t *UninitializedMoveOverlayChanges(map.OverlayChangeInfo_t *_First, map.OverlayChangeInfo_t *_Last, map.OverlayChangeInfo_t *_Dest, NativeStd.AllocatorRef *_Al, NativeStd._Undefined_move_tag moveTag, NativeStd._Range_checked_iterator_tag rangeTag) {
    map.OverlayChangeInfo_t *result = UninitializedCopyOverlayChangesWithAllocator(_First, _Last, _Dest, _Al);
    return result;
  }

  /// <summary>
  /// Post-order free: children go first, then the node. Children are visited only when the int at
  /// offset 4 is positive, and their count comes from offset 0. Entries are 28 bytes long starting
  /// at offset 8, with the child pointer 16 bytes into each. Example: count 2 with a positive
  /// offset-4 value visits child pointers at offsets 24 and 52.
  /// </summary>
  internal static unsafe void DestroyTreeRecursive(NodeTree *tree, NodeTree.Node *a_node) {
    if (HasChildNodes(a_node))
    {
      for (int index = 0; index < *(int*)(a_node); index = index + 1)
      {
        DestroyTreeRecursive(tree, (NodeTree.Node*)(*(int*)((nint)(a_node) + 8 + index * 28 + 16)));
      }
    }
    DeleteTreeNode(tree, a_node);
  }

  /// <summary>
  /// Resets the hashed const iterator embedded at offset 20 of the branch.
  /// </summary>
  internal static unsafe NodeTree.Branch *InitBranchIterator(NodeTree.Branch *branch) {
    ResetHashedConstIterator((NativeStd.HashedContainer.const_iterator*)((nint)(branch) + 20));
    return branch;
  }

  /// <summary>
  /// Initialises the base, then zeroes the node pointer at offset 4 so the iterator refers to no
  /// node.
  /// </summary>
  internal static unsafe NativeStd.HashedContainer.const_iterator *ResetHashedConstIterator(NativeStd.HashedContainer.const_iterator *iterator) {
    InitConstIteratorBase((NativeStd.ConstIteratorBase*)(iterator));
    *(int*)((nint)(iterator) + 4) = 0;
    return iterator;
  }

  /// <summary>
  /// True only when the int at offset 4 is above zero; a header fresh from InitTreeNodeHeader holds
  /// -1 and counts as childless.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasChildNodes(NodeTree.Node *node) {
    int hasChildren;
    if (*(int*)((nint)(node) + 4) > 0)
    {
      hasChildren = 1;
    }
    else
    {
      hasChildren = 0;
    }
    bool result = hasChildren != 0;
    return result;
  }

  /// <summary>
  /// The tree argument is ignored; the node is deleted without visiting children.
  /// </summary>
  internal static unsafe void DeleteTreeNode(NodeTree *tree, NodeTree.Node *a_node) {
    delete((void*)(a_node));
  }

  /// <summary>
  /// Fresh header: offset 0 is set to 0 and offset 4 to -1, so DestroyTreeRecursive would visit no
  /// children.
  /// </summary>
  internal static unsafe void InitTreeNodeHeader(NodeTree *tree, NodeTree.Node *a_node) {
    *(int*)(a_node) = 0;
    *(int*)((nint)(a_node) + 4) = -1;
  }

  /// <summary>
  /// Reinterprets the int at offset 4 as unsigned; -1 becomes 4294967295.
  /// </summary>
  internal static unsafe uint GetDeviceUnlockValue(gdb.JnxOverlayData_t.JnxDeviceUnlock_t *unlock) {
    uint value = (uint)(*(int*)((nint)(unlock) + 4));
    return value;
  }

  /// <summary>
  /// Draw order lives at offset 96 and is written without a range check.
  /// </summary>
  internal static unsafe void SetKmlOverlayDrawOrder(gdb.KmlOverlayData_t *overlay, int aDrawOrder) {
    *(int*)((nint)(overlay) + 96) = aDrawOrder;
  }

  /// <summary>
  /// Draw order lives at offset 312 of the Jnx overlay data.
  /// </summary>
  internal static unsafe void SetJnxOverlayDrawOrder(gdb.JnxOverlayData_t *overlay, int aDrawOrder) {
    *(int*)((nint)(overlay) + 312) = aDrawOrder;
  }

  /// <summary>
  /// Must run before UpdateLmcRatio, which divides this value. Example: factors 3 and 4 give 24.
  /// </summary>
  internal static void UpdateLlzFromLlxLly() {
    DoubledProduct = 2d * ProductFactorX * ProductFactorY;
  }

  /// <summary>
  /// Reads DoubledProduct, so UpdateLlzFromLlxLly must run first; a zero divisor yields infinity or
  /// NaN under double rules rather than an exception.
  /// </summary>
  internal static void UpdateLmcRatio() {
    ProductRatio = DoubledProduct / ProductDivisor;
  }

  /// <summary>
  /// Must precede UpdateLmnRatio. With radius 1 and PiValue at π this gives about 6.2832.
  /// </summary>
  internal static void UpdateLmkProduct() {
    CircleCircumference = 2d * PiValue * CircleRadius;
  }

  /// <summary>
  /// Uses the circumference from UpdateLmkProduct, so that method must run first.
  /// </summary>
  internal static void UpdateLmnRatio() {
    CircumferencePerUnit = CircleCircumference / CircumferenceDivisor;
  }

  /// <summary>
  /// With PiValue at π this gives about 57.2958.
  /// </summary>
  internal static void UpdateLmuFromDegrees() {
    DegreesPerRadian = 180d / PiValue;
  }

  /// <summary>
  /// Euclidean distance between float points with x at offset 0 and y at offset 4. Each square is
  /// formed in float and only widened to double when stored. Example: (0,0) and (3,4) give 9 + 16 =
  /// 25 and a result of 5.
  /// </summary>
  internal static unsafe double ComputePointDistance(gdi.Point_t *aPointA, gdi.Point_t *aPointB) {
    double distance, deltaYSquared;
    double deltaXSquared = Math.Abs(*(float*)(aPointA) - *(float*)(aPointB)) * Math.Abs(*(float*)(aPointA) - *(float*)(aPointB));
    deltaYSquared = Math.Abs(*(float*)((nint)(aPointA) + 4) - *(float*)((nint)(aPointB) + 4)) * Math.Abs(*(float*)((nint)(aPointA) + 4) - *(float*)((nint)(aPointB) + 4));
    distance = Math.Sqrt(deltaXSquared + deltaYSquared);
    return distance;
  }

  /// <summary>
  /// The font description sits at offset 56 of the selector parameters.
  /// </summary>
  internal static unsafe void ResetSelectorFontDescription(plt.SelectorParam_t *param) {
    DestroyFontDescription((gdi.FontDescription_t*)((nint)(param) + 56));
  }

  /// <summary>
  /// The counter sits at offset 4 of the background parameters.
  /// </summary>
  internal static unsafe void ResetSolidBackgroundCou(plt.SolidBackgroundParam_t *param) {
    ResetCouState((Globals.ColorCounter*)((nint)(param) + 4));
  }

  /// <summary>
  /// Assignment-style copy that returns target for chaining: a byte at 0, an int at 4, colours at 8
  /// to 20, a float at 24, colours at 28 to 36, and bytes at 40 and 41. Offsets 1 to 3 are not
  /// copied, and colours go through CopyColor rather than raw writes.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe plt.AreaPlotParam_t *AssignAreaPlotParams(plt.AreaPlotParam_t *target, plt.AreaPlotParam_t *source) {
    *(byte*)(target) = *(byte*)(source);
    *(int*)((nint)(target) + 4) = *(int*)((nint)(source) + 4);
    CopyColor((gdi.Color_t*)((nint)(target) + 8), (gdi.Color_t*)((nint)(source) + 8));
    CopyColor((gdi.Color_t*)((nint)(target) + 12), (gdi.Color_t*)((nint)(source) + 12));
    CopyColor((gdi.Color_t*)((nint)(target) + 16), (gdi.Color_t*)((nint)(source) + 16));
    CopyColor((gdi.Color_t*)((nint)(target) + 20), (gdi.Color_t*)((nint)(source) + 20));
    *(float*)((nint)(target) + 24) = *(float*)((nint)(source) + 24);
    CopyColor((gdi.Color_t*)((nint)(target) + 28), (gdi.Color_t*)((nint)(source) + 28));
    CopyColor((gdi.Color_t*)((nint)(target) + 32), (gdi.Color_t*)((nint)(source) + 32));
    CopyColor((gdi.Color_t*)((nint)(target) + 36), (gdi.Color_t*)((nint)(source) + 36));
    *(byte*)((nint)(target) + 40) = *(byte*)((nint)(source) + 40);
    *(byte*)((nint)(target) + 41) = *(byte*)((nint)(source) + 41);
    return target;
  }

  /// <summary>
  /// Forwards to ResetCoyCounter.
  /// </summary>
  internal static unsafe void ResetCoyState(Globals.CoyCounter *counter) {
    ResetCoyCounter(counter);
  }

  /// <summary>
  /// Forwards to ResetColorCounter.
  /// </summary>
  internal static unsafe void ResetCouState(Globals.ColorCounter *counter) {
    ResetColorCounter(counter);
  }
}
