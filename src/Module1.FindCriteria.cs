/*
 * Supports a red-black tree map whose header pointer sits at byte 24 and count at byte 28,
 * three-pointer vectors of 8- and 16-byte search criteria, sorting of 8-byte elements, and derived
 * geodetic scales. ClearTree walks nodes through EraseSubtree, which frees each node through
 * FreeNode. Iterators are built by InitIterator and InitConstIterator and advanced by
 * IncrementNode. Each criteria vector is set up by its Reserve call, written by its Fill call and
 * torn down by its Release call, all through the first, last and end pointers at bytes 12, 16 and
 * 20. The geodetic scales are static fields derived from one another, and the two degree readers
 * depend on them.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {



    /// <summary>
    /// Compares the addresses GetNodeAddress reports for the two holders, not what they contain, so
    /// two distinct holders that yield the same node address compare equal.
    /// </summary>
    internal static unsafe bool SameAddress(boost.multi_index.detail.NodeHolder *x, boost.multi_index.detail.NodeHolder *y)
    {
      return GetNodeAddress(x) == GetNodeAddress(y);
    }

    /// <summary>
    /// Returns the destination unchanged; the move source is not read.
    /// </summary>
    internal static unsafe NativeStd.PointerHolder* ReturnFirstPointer(NativeStd.PointerHolder* this_, NativeStd.MoveOperator* _X)
    {
      return this_;
    }

    /// <summary>
    /// Performs no work: the node is neither destroyed nor freed here.
    /// </summary>
    internal static unsafe void ReleaseNodeStub(NativeStd.NodeTree._Node *_Ptr)
    {
    }

    /// <summary>
    /// Performs no work on the slot or on the node it points to.
    /// </summary>
    internal static unsafe void ReleaseNodeSlot(NativeStd.NodeList._Node **_Ptr)
    {
    }

    /// <summary>
    /// Passes flag 0, so the node's contents are destroyed but its memory is not freed.
    /// </summary>
    internal static unsafe void DestroyNode(NativeStd.NodeList._Node *_Ptr)
    {
      DestroyNodeAndFree(_Ptr, 0U);
    }

    /// <summary>
    /// Bit 0 of the flags decides whether the node memory is also freed after its value is
    /// destroyed. The same pointer is returned in either case.
    /// </summary>
    internal static unsafe void *DestroyNodeAndFree(NativeStd.NodeList._Node *this_, uint __flags)
    {
      DestroyNodeValue2(this_);
      if ((__flags & 0x1U) != 0U)
        delete((void *) this_);
      return (void *) this_;
    }

    /// <summary>
    /// DestroyNodeAndFree calls this before any delete, so the node's value is torn down while the
    /// node memory is still valid.
    /// </summary>
    internal static unsafe void DestroyNodeValue2(NativeStd.NodeList._Node *this_)
    {
      // The constant folds to 12 before the addition (96U / 8U), so this addresses byte offset 12
      // of the node. The other "N / 8U" offsets in this file also mean bytes: 32/8 is 4, 64/8 is
      // 8, and 192/8 is 24.
      DestroyNodeHead((NativeStd.PairValue*)((int) ((uint) this_ + 96U / 8U)));
    }

    /// <summary>
    /// Adds a further 4 bytes, so, measured from the node, the payload starts at 12 + 4 = 16 bytes
    /// in.
    /// </summary>
    internal static unsafe void DestroyNodeHead(NativeStd.PairValue *this_)
    {
      DestroyNodePayload((NativeStd.PairStorage*)((int) ((uint) this_ + 32U / 8U)));
    }

    /// <summary>
    /// Treats the payload as an EntryMap and passes it to DestroyTreeBase, so a node's value is
    /// itself a map that is torn down in place.
    /// </summary>
    internal static unsafe void DestroyNodePayload(NativeStd.PairStorage *this_)
    {
      DestroyTreeBase((NativeStd.EntryMap*) this_);
    }

    /// <summary>
    /// This call and the three below only reinterpret the same address as each base type in turn,
    /// with no offset added, ending at DestroyTreeAllocator.
    /// </summary>
    internal static unsafe void DestroyNodeStorage(NativeStd.NodeStorage *this_)
    {
      DestroyNodeStorageBlock((NativeStd.NodeStorageBlock*) this_);
    }

    internal static unsafe void DestroyNodeStorageBlock(NativeStd.NodeStorageBlock *this_)
    {
      DestroyNodeLinks((NativeStd.TreeBase*) this_);
    }

    internal static unsafe void DestroyNodeLinks(NativeStd.TreeBase *this_)
    {
      DestroyNodeTail((NativeStd.TreeTail*) this_);
    }

    internal static unsafe void DestroyNodeTail(NativeStd.TreeTail *this_)
    {
      DestroyTreeAllocator((NativeStd.TreeAllocBase*) this_);
    }

    /// <summary>
    /// The left link is at byte offset 0 of a tree node, the parent link at offset 4, and the right
    /// link at offset 8.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node **LeftLinkOf(NativeStd.TreeBase._Node *_Pnode)
    {
      return (NativeStd.TreeBase._Node**) _Pnode;
    }

    /// <summary>
    /// 32 / 8 = 4 bytes in. HeaderLeftLink reads this link of the header, and that is where the
    /// root is kept.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node **ParentLinkOf(NativeStd.TreeBase._Node *_Pnode)
    {
      return (NativeStd.TreeBase._Node**) ((int) ((uint) _Pnode + 32U / 8U));
    }

    /// <summary>
    /// 64 / 8 = 8 bytes in. FindMinimumNode follows this link downward.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node **RightLinkOf(NativeStd.TreeBase._Node *_Pnode)
    {
      return (NativeStd.TreeBase._Node**) ((int) ((uint) _Pnode + 64U / 8U));
    }

    /// <summary>
    /// Starts at the node held in the header's left link (byte 0 of the header). After ClearTree
    /// that link points back at the header, so begin then equals end.
    /// </summary>
    internal static unsafe NativeStd.EntryMap.iterator *MakeBeginIterator(NativeStd.EntryMap *this_, NativeStd.EntryMap.iterator *_Result)
    {
      InitIterator(_Result, *RootLinkOf(this_), this_);
      return _Result;
    }

    internal static unsafe NativeStd.EntryMap.iterator *MakeEndIterator(NativeStd.EntryMap *this_, NativeStd.EntryMap.iterator *_Result)
    {
      // The end iterator points at the header node, which is stored at byte offset 24 of the map.
      InitIterator(_Result, *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U)), this_);
      return _Result;
    }

    /// <summary>
    /// Deletes the node whatever the third argument holds; EraseSubtree passes 1.
    /// </summary>
    internal static unsafe void FreeNode(NativeStd.NodeAllocator *_Alnod, NativeStd.TreeBase._Node *_Ptr, uint __unnamed001)
    {
      delete((void *) _Ptr);
    }

    /// <summary>
    /// Forwards to ReleaseNodeHandle, whose body is empty, so no memory is released here.
    /// </summary>
    internal static unsafe void ReleaseNodeSlotRef(NativeStd.NodePointerAllocator *_Alty, NativeStd.TreeBase._Node **_Ptr)
    {
      ReleaseNodeHandle(_Ptr);
    }

    /// <summary>
    /// EraseSubtree starts from the header's parent link, which holds the root. The header is then
    /// made to point at itself in all three links, and the count at offset 28 is set to 0, so the
    /// map reads as empty afterwards.
    /// </summary>
    internal static unsafe void ClearTree(NativeStd.EntryMap *this_)
    {
      EraseSubtree(this_, *HeaderLeftLink(this_));
      *HeaderLeftLink(this_) = *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U));
      *(int*) ((int) ((uint) this_ + 224U / 8U)) = 0;
      *RootLinkOf(this_) = *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U));
      *HeaderRightLink(this_) = *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U));
    }

    /// <summary>
    /// Dereferences the header pointer at byte 24 and returns the address of its left link (byte
    /// 0), the slot that MakeBeginIterator reads and ClearTree resets.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node **RootLinkOf(NativeStd.EntryMap *this_)
    {
      return LeftLinkOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U)));
    }

    /// <summary>
    /// Casts to the const iterator and reuses InitConstIterator, so both iterator kinds share one
    /// layout: the base first, then the node pointer at byte 4.
    /// </summary>
    internal static unsafe NativeStd.EntryMap.iterator *InitIterator(NativeStd.EntryMap.iterator *this_, NativeStd.TreeBase._Node *_Pnode, NativeStd.EntryMap *_Plist)
    {
      InitConstIterator((NativeStd.EntryMap.const_iterator*) this_, _Pnode, _Plist);
      return this_;
    }

    internal static unsafe bool IteratorEquals(NativeStd.EntryMap.const_iterator *this_, NativeStd.EntryMap.const_iterator *_Right)
    {
      // Both iterators must be attached to the same container; otherwise the invalid-parameter
      // handler runs before the node pointers are compared.
      if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) this_) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*) this_, (NativeStd._Iterator_base_aux*) _Right))
        _invalid_parameter_noinfo();
      // The node pointer sits at byte 4 of each iterator. Equal nodes mean equal positions, and
      // the header node is the end position.
      return *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)) == *(NativeStd.TreeBase._Node**) ((int) ((uint) _Right + 32U / 8U));
    }

    /// <summary>
    /// Plain negation of IteratorEquals, so the same container checks run first.
    /// </summary>
    internal static unsafe bool IteratorNotEquals(NativeStd.EntryMap.const_iterator *this_, NativeStd.EntryMap.const_iterator *_Right)
    {
      return !IteratorEquals(this_, _Right);
    }

    /// <summary>
    /// The colour byte is at offset 20 of a node, and the nil (sentinel) flag is at offset 21.
    /// </summary>
    internal static unsafe sbyte *ColorFieldOf(NativeStd.TreeBase._Node *this_)
    {
      return (sbyte*) ((int) ((uint) this_ + 160U / 8U));
    }

    /// <summary>
    /// 168 / 8 = 21. A nonzero byte here marks a nil node such as the header; the loops and
    /// rotations below compare this byte against zero before following or writing a node's links.
    /// </summary>
    internal static unsafe sbyte *NilFieldOf(NativeStd.TreeBase._Node *this_)
    {
      return (sbyte*) ((int) ((uint) this_ + 168U / 8U));
    }

    /// <summary>
    /// Recurses into the right subtree and loops down the left subtree, so recursion depth follows
    /// only right-hand descents. The left child is read before the node is freed, because the
    /// node's links are not read after the free. The loop stops at a node whose nil flag is
    /// nonzero, so the header itself is never freed.
    /// </summary>
    internal static unsafe void EraseSubtree(NativeStd.EntryMap *this_, NativeStd.TreeBase._Node *_Rootnode)
    {
      // The step clause copies local into _Rootnode, so inside the body _Rootnode is the node
      // about to be freed while local moves on. Example: for root R with left child A, R's right
      // side is erased, local becomes A, R is freed, and the next pass starts at A.
      for (NativeStd.TreeBase._Node *local = _Rootnode; (*NilFieldOf(local) == sbyte.Parse("0")); _Rootnode = local)
      {
        EraseSubtree(this_, *RightLinkOf(local));
        local = *LeftLinkOf(local);
        // The allocator sits at byte 12 (96 / 8) of the map. FreeNodeLink ends in the empty
        // ReleaseNodeBody, so the delete inside FreeNode is what frees the node's memory.
        FreeNodeLink((NativeStd.NodeAllocator*) ((int) ((uint) this_ + 96U / 8U)), _Rootnode);
        FreeNode((NativeStd.NodeAllocator*) ((int) ((uint) this_ + 96U / 8U)), _Rootnode, 1U);
      }
    }

    /// <summary>
    /// Lifts the right child into the rotated node's place. If that node was the root, the header's
    /// root link is updated instead of a parent's child link.
    /// </summary>
    internal static unsafe void RotateLeft(NativeStd.EntryMap *this_, NativeStd.TreeBase._Node *_Wherenode)
    {
      // this_node is the right child that rises; its left subtree becomes the rotated node's right
      // subtree.
      NativeStd.TreeBase._Node *this_node = *RightLinkOf(_Wherenode);
      *RightLinkOf(_Wherenode) = *LeftLinkOf(this_node);
      // Skips writing a parent link when the subtree being moved is a nil node.
      if (*NilFieldOf(*LeftLinkOf(this_node)) == sbyte.Parse("0"))
        *ParentLinkOf(*LeftLinkOf(this_node)) = _Wherenode;
      *ParentLinkOf(this_node) = *ParentLinkOf(_Wherenode);
      // HeaderLeftLink is the header's parent link, the root slot, so rotating the root updates
      // the header rather than a parent's child link.
      if (_Wherenode == *HeaderLeftLink(this_))
        *HeaderLeftLink(this_) = this_node;
      else if (_Wherenode == *LeftLinkOf(*ParentLinkOf(_Wherenode)))
        *LeftLinkOf(*ParentLinkOf(_Wherenode)) = this_node;
      else
        *RightLinkOf(*ParentLinkOf(_Wherenode)) = this_node;
      *LeftLinkOf(this_node) = _Wherenode;
      *ParentLinkOf(_Wherenode) = this_node;
    }

    /// <summary>
    /// Follows right links until the right child is nil and returns that node, the rightmost in the
    /// subtree. _Pnode itself is not tested, so it must not be a nil node.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node *FindMinimumNode(NativeStd.TreeBase._Node *_Pnode)
    {
      for (; (*NilFieldOf(*RightLinkOf(_Pnode)) == sbyte.Parse("0")); _Pnode = *RightLinkOf(_Pnode)) ;
      return _Pnode;
    }

    /// <summary>
    /// Follows left links to the leftmost node of the subtree. IncrementNode calls this on a right
    /// child: if that child C has a nil left link, the result is C itself.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node *FindMaximumNode(NativeStd.TreeBase._Node *_Pnode)
    {
      for (; (*NilFieldOf(*LeftLinkOf(_Pnode)) == sbyte.Parse("0")); _Pnode = *LeftLinkOf(_Pnode)) ;
      return _Pnode;
    }

    /// <summary>
    /// Right link (byte 8) of the header that is reached through byte 24. ClearTree points this
    /// link back at the header.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node **HeaderRightLink(NativeStd.EntryMap *this_)
    {
      return RightLinkOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U)));
    }

    /// <summary>
    /// Returns the header's parent link (byte 4), which RotateLeft, RotateRight, EraseSubtree and
    /// ClearTree all use as the root slot.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node **HeaderLeftLink(NativeStd.EntryMap *this_)
    {
      return ParentLinkOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 192U / 8U)));
    }

    /// <summary>
    /// Mirror of RotateLeft: the left child takes the node's place, and the node becomes that
    /// child's right child.
    /// </summary>
    internal static unsafe void RotateRight(NativeStd.EntryMap *this_, NativeStd.TreeBase._Node *_Wherenode)
    {
      // The left child rises; its right subtree is handed to the rotated node's left link.
      NativeStd.TreeBase._Node *this_node = *LeftLinkOf(_Wherenode);
      *LeftLinkOf(_Wherenode) = *RightLinkOf(this_node);
      // The same nil guard as in RotateLeft, here applied to the rising child's former right
      // subtree.
      if (*NilFieldOf(*RightLinkOf(this_node)) == sbyte.Parse("0"))
        *ParentLinkOf(*RightLinkOf(this_node)) = _Wherenode;
      *ParentLinkOf(this_node) = *ParentLinkOf(_Wherenode);
      // The root case again goes through the header's parent link. Otherwise the parent's right or
      // left link is rewritten, whichever one held _Wherenode.
      if (_Wherenode == *HeaderLeftLink(this_))
        *HeaderLeftLink(this_) = this_node;
      else if (_Wherenode == *RightLinkOf(*ParentLinkOf(_Wherenode)))
        *RightLinkOf(*ParentLinkOf(_Wherenode)) = this_node;
      else
        *LeftLinkOf(*ParentLinkOf(_Wherenode)) = this_node;
      *RightLinkOf(this_node) = _Wherenode;
      *ParentLinkOf(_Wherenode) = this_node;
    }

    /// <summary>
    /// ReleaseNodeBody has an empty body, so this leaves the node untouched; EraseSubtree still
    /// calls it before FreeNode.
    /// </summary>
    internal static unsafe void FreeNodeLink(NativeStd.NodeAllocator *_Alnod, NativeStd.TreeBase._Node *_Ptr)
    {
      ReleaseNodeBody(_Ptr);
    }

    /// <summary>
    /// The node pointer is stored before the null check on the container, so it is set even when
    /// the invalid-parameter handler runs.
    /// </summary>
    internal static unsafe NativeStd.EntryMap.const_iterator *InitConstIterator(NativeStd.EntryMap.const_iterator *this_, NativeStd.TreeBase._Node *_Pnode, NativeStd.EntryMap *_Plist)
    {
      // The base is cleared through ResetIterator before the node pointer at byte 4 is written.
      ResetIterator((NativeStd.ConstIteratorBase*) this_);
      *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)) = _Pnode;
      if (_Plist == null)
        _invalid_parameter_noinfo();
      // Binds the iterator base to the map. IteratorEquals and IncrementNode check this binding
      // through IteratorHasContainer.
      AdoptContainer((NativeStd._Iterator_base_aux*) this_, (NativeStd._Container_base_aux*) _Plist);
      return this_;
    }

    /// <summary>
    /// Advances in place through IncrementNode and returns the same iterator, so calls can be
    /// chained.
    /// </summary>
    internal static unsafe NativeStd.EntryMap.const_iterator *AdvanceConstIterator4(NativeStd.EntryMap.const_iterator *this_)
    {
      IncrementNode(this_);
      return this_;
    }

    /// <summary>
    /// Reads the node pointer at byte 4 with no container check and no nil check.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node *CurrentNode(NativeStd.EntryMap.const_iterator *this_)
    {
      return *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U));
    }

    /// <summary>
    /// Two casts down to the auxiliary base; the reset itself happens in InitIteratorBaseAux.
    /// </summary>
    internal static unsafe NativeStd.ConstIteratorBase *ResetIterator(NativeStd.ConstIteratorBase *this_)
    {
      ResetIteratorBase((NativeStd.IteratorBaseHolder*) this_);
      return this_;
    }

    internal static unsafe NativeStd.IteratorBaseHolder *ResetIteratorBase(NativeStd.IteratorBaseHolder *this_)
    {
      InitIteratorBaseAux((NativeStd._Iterator_base_aux*) this_);
      return this_;
    }

    /// <summary>
    /// Stepping from the sentinel node is rejected. When there is no child to descend into, the
    /// walk climbs parent links while the current node is a right child, and stops at the first
    /// ancestor reached from its left side, or at the sentinel.
    /// </summary>
    internal static unsafe void IncrementNode(NativeStd.EntryMap.const_iterator *this_)
    {
      // An iterator that is not bound to a container runs the invalid-parameter handler first.
      if (!IteratorHasContainer((NativeStd._Iterator_base_aux*) this_))
        _invalid_parameter_noinfo();
      // Byte 4 holds the current node. If that node is nil (the end position), the step is
      // refused; otherwise a non-nil right child leads to the leftmost node below it.
      if (*NilFieldOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U))) != sbyte.Parse("0"))
        _invalid_parameter_noinfo();
      else if (*NilFieldOf(*RightLinkOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)))) == sbyte.Parse("0"))
      {
        *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)) = FindMaximumNode(*RightLinkOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U))));
      }
      else
      {
        // There is no right subtree, so the walk climbs from the current node's parent.
        NativeStd.TreeBase._Node *this_local = *ParentLinkOf(*(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)));
        // Trace: for a tree P with left child A, where A has right child B, stepping from B climbs
        // to A because B is A's right child. The walk then stops at P, because A is P's left link,
        // so the next node is P.
        while (*NilFieldOf(this_local) == sbyte.Parse("0") && *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)) == *RightLinkOf(this_local))
        {
          *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)) = this_local;
          this_local = *ParentLinkOf(this_local);
        }
        *(NativeStd.TreeBase._Node**) ((int) ((uint) this_ + 32U / 8U)) = this_local;
      }
    }

    /// <summary>
    /// Returns _Result as given, without writing to it or reading _Where.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag *ForwardIteratorTag(NativeStd.bidirectional_iterator_tag *_Result, NativeStd.ContainerData.iterator *_Where)
    {
      return _Result;
    }

    /// <summary>
    /// Builds the unchanged-iterator tag and defers to the two-argument overload, which
    /// dereferences _It.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SortElement* ReadIteratorValue(boost.multi_index.detail.SortElement** _It)
    {
      NativeStd._Unchanged_checked_iterator_base_type_tag _Tag = new NativeStd._Unchanged_checked_iterator_base_type_tag();
      return ReadIteratorValue(_It,_Tag);
    }

    /// <summary>
    /// Neither city pointer is read; the result is a newly constructed default tag.
    /// </summary>
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag CityInfoIteratorTag(fnd.CityInfo_t** _First1, fnd.CityInfo_t** _First2)
    {
      NativeStd._Nonscalar_ptr_iterator_tag _Tag0;
      NativeStd._Nonscalar_ptr_iterator_tag _Tag1;
      _Tag0 = _Tag1 = new NativeStd._Nonscalar_ptr_iterator_tag();
      return _Tag0;
    }

    /// <summary>
    /// Advances by 152 bytes per element (1216 / 8), so the range length must be a whole multiple
    /// of 152 bytes.
    /// </summary>
    internal static unsafe void DestroyCityRange(fnd.CityInfo_t *_First, fnd.CityInfo_t *_Last, NativeStd.CityAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
      // Each element passes through DestroyCity, DestroyCityObject and DestroyCityAndFree with
      // flag 0, so members are destroyed but no element memory is freed by this loop.
      while (_First != _Last)
      {
        DestroyCity(_Al, _First);
        // 1216 / 8 = 152 bytes per element. Example: a 456-byte range holds 3 elements and takes 3
        // passes.
        _First = (fnd.CityInfo_t*) ((int) ((uint) _First + 1216U / 8U));
      }
    }

    /// <summary>
    /// Same pattern as ReadIteratorValue: a fresh tag, then the overload that dereferences _It.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SortElement* ReadIteratorPointer(boost.multi_index.detail.SortElement** _It)
    {
      NativeStd._Unchanged_checked_iterator_base_type_tag _Tag = new NativeStd._Unchanged_checked_iterator_base_type_tag();
      return ReadIteratorPointer(_It,_Tag);
    }

    /// <summary>
    /// Returns a null int pointer for any argument.
    /// </summary>
    internal static unsafe  int* NullIteratorPointer(boost.multi_index.detail.SortElement* _Val)
    {
      return ((int*)0);
    }

    /// <summary>
    /// Copies the element pointer stored in *_Src into *_Dest. Both then refer to the same element;
    /// the element itself is not copied.
    /// </summary>
    internal static unsafe  void CopyIteratorValue(boost.multi_index.detail.SortElement** _Dest, boost.multi_index.detail.SortElement** _Src)
    {
        *_Dest = *_Src;
    }

    /// <summary>
    /// Performs no work; no link and no node memory is touched here.
    /// </summary>
    internal static unsafe  void ReleaseNodeHandle(NativeStd.TreeBase._Node** _Ptr)
    {
    }

    /// <summary>
    /// Performs no work. FreeNodeLink reaches this method during EraseSubtree.
    /// </summary>
    internal static unsafe  void ReleaseNodeBody(NativeStd.TreeBase._Node* _Ptr)
    {
    }

    /// <summary>
    /// The allocator argument is not passed on; destruction goes straight to DestroyCityObject.
    /// </summary>
    internal static unsafe  void DestroyCity(NativeStd.CityAllocator* _Al, fnd.CityInfo_t* _Ptr)
    {
        DestroyCityObject(_Ptr);
    }

    /// <summary>
    /// Passes _Where, recast as a const iterator, to RetreatConstIterator and returns the same
    /// pointer.
    /// </summary>
    internal static unsafe NativeStd.ContainerData.iterator *CopyIteratorRef(NativeStd.ContainerData.iterator *_Where)
    {
      RetreatConstIterator((NativeStd.ContainerData.const_iterator*) _Where);
      return _Where;
    }

    /// <summary>
    /// Orders index entries by pointer address rather than by the values they point to.
    /// </summary>
    internal static unsafe bool LessIndex(NativeStd.IndexLess *this_, boost.multi_index.detail.NodeValueA **_Left, boost.multi_index.detail.NodeValueA **_Right)
    {
      // Compares the stored pointers as unsigned 32-bit addresses. For example, an entry at 0x10
      // orders before one at 0x20 whatever they point to.
      return (uint) *_Left < (uint) *_Right;
    }

    /// <summary>
    /// Returns the element pointer held at _It; the tag only selects this overload.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SortElement* ReadIteratorValue(boost.multi_index.detail.SortElement** _It, NativeStd._Unchanged_checked_iterator_base_type_tag _Tag)
    {
      return *_It;
    }

    /// <summary>
    /// The third argument comes from NullIteratorFromBase, which returns null for every input.
    /// </summary>
    internal static unsafe void SortIteratorRange(boost.multi_index.detail.SortElement* _First, boost.multi_index.detail.SortElement* _Last)
    {
      SortRangeImpl(_First, _Last, NullIteratorFromBase(_First));
    }

    /// <summary>
    /// Returns the pointer stored at _It; the tag only selects this overload.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SortElement* ReadIteratorPointer(boost.multi_index.detail.SortElement** _It, NativeStd._Unchanged_checked_iterator_base_type_tag _Tag)
    {
      return *_It;
    }

    /// <summary>
    /// Flag 0: the members are destroyed, and the object's memory is kept.
    /// </summary>
    internal static unsafe  void DestroyCityObject(fnd.CityInfo_t* _Ptr)
    {
        DestroyCityAndFree(_Ptr, 0U);
    }

    /// <summary>
    /// Bit 0 of __flags decides whether the object is deleted after DestroyCityMembers. The pointer
    /// is returned either way, so a caller must not use it after a call that frees.
    /// </summary>
    internal static unsafe  void* DestroyCityAndFree(fnd.CityInfo_t* this_, uint __flags)
    {
        DestroyCityMembers(this_);
        if (((__flags & 1U) != 0U))
        {
            delete(((void*)(this_)));
        }
        return ((void*)(this_));
    }

    /// <summary>
    /// Writes two 4-byte pointers back to back: the first at offset 0, the second at offset 4.
    /// </summary>
    internal static unsafe NativeStd.IteratorPair* MakePairIterators(NativeStd.IteratorPair* this_, boost.multi_index.detail.SortElement** _Val1, boost.multi_index.detail.SortElement** _Val2)
    {
        *((boost.multi_index.detail.SortElement**)(this_)) = *_Val1;
        *((boost.multi_index.detail.SortElement**)(((int)(((uint)(this_) + 4U))))) = *_Val2;
        return this_;
    }

    /// <summary>
    /// Ranges of more than 40 elements of 8 bytes use a median of nine: three medians of three,
    /// spaced Step apart, and then the median of those three. For example, 100 elements give Step =
    /// 101 / 8 = 12. Smaller ranges use a single median of three.
    /// </summary>
    internal static unsafe void ChoosePivot(boost.multi_index.detail.SortElement* _First, boost.multi_index.detail.SortElement* _Mid, boost.multi_index.detail.SortElement* _Last)
    {
        // The shift turns the byte span into an element span, and it binds tighter than the
        // comparison. Example: _First and _Last 400 bytes apart give 50 > 40, so the nine-point
        // path is taken.
        if ((40 < ((int)_Last - (int)_First) >> 3))
        {
            // Example: a span of 96 elements (768 bytes) gives Step = 97 / 8 = 12, so the samples
            // lie 96 bytes apart.
            uint _Step = (uint)(((((int)_Last - (int)_First) >> 3) + 1) / 8);
            boost.multi_index.detail.SortElement* _First1 = _First;
            // First triple: the elements 0, Step and 2*Step from the start.
            MedianOfThreeSort(_First1, (boost.multi_index.detail.SortElement*)((int)_First + (int)(_Step * 8U)), (boost.multi_index.detail.SortElement*)((int)_First + (int)(_Step * 2U * 8U)));
            boost.multi_index.detail.SortElement* _Mid1 = (boost.multi_index.detail.SortElement*)((int)_Mid - (int)(_Step * 8U));
            // Middle triple around _Mid, one Step on either side.
            MedianOfThreeSort(_Mid1, _Mid, (boost.multi_index.detail.SortElement*)((int)_Mid + (int)(_Step * 8U)));
            boost.multi_index.detail.SortElement* _Last1 = (boost.multi_index.detail.SortElement*)((int)_Last - (int)(_Step * 2U * 8U));
            // The last triple ends at _Last itself, so _Last must point at a valid element and not
            // one past the end.
            MedianOfThreeSort(_Last1, (boost.multi_index.detail.SortElement*)((int)_Last - (int)(_Step * 8U)), _Last);
            // Median of the three medians; after this call it lies at _Mid.
            MedianOfThreeSort((boost.multi_index.detail.SortElement*)((int)_First + (int)(_Step * 8U)), _Mid, (boost.multi_index.detail.SortElement*)((int)_Last - (int)(_Step * 8U)));
        }
        else
        {
            // For 40 elements or fewer, one median of three is taken over _First, _Mid and _Last.
            MedianOfThreeSort(_First, _Mid, _Last);
        }
    }

    internal static unsafe  void SwapIterators(boost.multi_index.detail.SortElement* _Left, boost.multi_index.detail.SortElement* _Right)
    {
        // Only the two element values are exchanged through SwapValues; the pointers stay as they
        // are.
        SwapValues(_Left, _Right);
    }

    internal static unsafe  int* NullIteratorValue(boost.multi_index.detail.SortElement* _Val)
    {
        return ((int*)0);
    }

    /// <summary>
    /// Returns a null element pointer whatever _Val is.
    /// </summary>
    internal static unsafe  boost.multi_index.detail.SortElement* NullIteratorFromBase(boost.multi_index.detail.SortElement* _Val)
    {
        return ((boost.multi_index.detail.SortElement*)((int)(0)));
    }

    /// <summary>
    /// Each pass moves the current top of the heap to the back and shrinks the range by one 8-byte
    /// element, until one element remains.
    /// </summary>
    internal static unsafe void SortPartitionLoop(boost.multi_index.detail.SortElement* _First, boost.multi_index.detail.SortElement* _Last)
    {
      // Loops while more than one element remains. Example: 3 elements (24 bytes) take two passes,
      // which leave _Last 8 bytes past _First.
      while (1 < ((int) _Last - (int) _First) >> 3)
      {
        PopHeap(_First, _Last);
        _Last = (boost.multi_index.detail.SortElement*) ((int) _Last - 8);
      }
    }

    internal static unsafe  NativeStd.random_access_iterator_tag* RandomAccessTag(NativeStd.random_access_iterator_tag* _Result, boost.multi_index.detail.SortElement** param1)
    {
        return _Result;
    }

    /// <summary>
    /// Adds the element count, the byte span shifted right by 3, to *_Off. Example: pointers 40
    /// bytes apart add 5.
    /// </summary>
    internal static unsafe void AdvanceOffset(boost.multi_index.detail.SortElement* _First, boost.multi_index.detail.SortElement* _Last, int* _Off, NativeStd.random_access_iterator_tag __unnamed003)
    {
      *_Off = *_Off + (((int) _Last - (int) _First) >> 3);
    }

    /// <summary>
    /// Moves *_Where by _Off elements of 8 bytes, and a negative _Off moves it back. Example: _Off
    /// = 3 moves it 24 bytes.
    /// </summary>
    internal static unsafe void AdvancePointer(boost.multi_index.detail.SortElement** _Where, int _Off, NativeStd.random_access_iterator_tag __unnamed002)
    {
      *_Where = (boost.multi_index.detail.SortElement*) ((int) *_Where + (_Off << 3));
    }

    /// <summary>
    /// After the three compare-and-swaps, the three elements are in order, so the median sits at
    /// _Mid.
    /// </summary>
    internal static unsafe void MedianOfThreeSort(boost.multi_index.detail.SortElement* _First, boost.multi_index.detail.SortElement* _Mid, boost.multi_index.detail.SortElement* _Last)
    {
      // Trace: the values 3, 1, 2 become 1, 3, 2 after the first swap and 1, 2, 3 after the
      // second. The third check then finds _First and _Mid already in order.
      if (IsLess(_Mid, _First))
        SwapIterators(_Mid, _First);
      if (IsLess(_Last, _Mid))
        SwapIterators(_Last, _Mid);
      if (IsLess(_Mid, _First))
        SwapIterators(_Mid, _First);
    }

    /// <summary>
    /// Returns _Result as given, without reading either iterator.
    /// </summary>
    internal static unsafe NativeStd.random_access_iterator_tag *RandomAccessTagRef(NativeStd.random_access_iterator_tag *_Result, boost.multi_index.detail.SortElement **param1, boost.multi_index.detail.SortElement **param2)
    {
      return _Result;
    }

    /// <summary>
    /// Builds and returns a default tag without reading either iterator.
    /// </summary>
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag NonscalarIteratorTagRef(boost.multi_index.detail.SortElement **param0, boost.multi_index.detail.SortElement **param1)
    {
      NativeStd._Nonscalar_ptr_iterator_tag _Tag0;
      NativeStd._Nonscalar_ptr_iterator_tag _Tag1;
      _Tag0 = _Tag1 = new NativeStd._Nonscalar_ptr_iterator_tag();
      return _Tag0;
    }

    /// <summary>
    /// The derived scale values depend on each other. The circumference must be set before the
    /// meters per semicircle, and SemicirclesPerCircle must be set before the degree and radian
    /// scales.
    /// </summary>
    internal static void ComputeCircumference()
    {
      EarthCircumference = 2.0 * Pi * EarthRadius;
    }

    /// <summary>
    /// Divides EarthCircumference by SemicirclesPerCircle, so ComputeCircumference must run first;
    /// the result is stored in MetersPerSemicircle.
    /// </summary>
    internal static void ComputeMetersPerDegree()
    {
      MetersPerSemicircle = EarthCircumference / SemicirclesPerCircle;
    }

    internal static unsafe  double ReadLongitudeDegrees( geo.Position_t* _Pos)
    {
        // Longitude is read from offset 4 of the position and latitude from offset 0. Both are
        // divided by the semicircles-per-degree scale to give degrees.
        return ((*GetSemicircleValuePointer(((geo.Semicircle_t*)(((int)(((uint)(_Pos) + 4U)))))) / SemicirclesPerDegree));
    }

    internal static void ComputeDegreesScale()
    {
      // SemicirclesPerCircle divided by 360, the semicircle units in one degree. Both degree
      // readers divide by this value, so it must be set before they run.
      SemicirclesPerDegree = SemicirclesPerCircle / 360.0;
    }

    /// <summary>
    /// The same division as for longitude, applied to the semicircle value at offset 0.
    /// </summary>
    internal static unsafe  double ReadLatitudeDegrees(geo.Position_t* _Pos)
    {
        return ((*GetSemicircleValuePointer((geo.Semicircle_t*)_Pos) / SemicirclesPerDegree));
    }

    internal static unsafe  geo.Box_t* GetProductBox(tdb.Product_t* _Product)
    {
        // The product's bounding box is at byte offset 412 inside the product record.
        return ((geo.Box_t*)(((int)(((uint)(_Product) + 412U)))));
    }

    internal static void ComputeRadiansScale()
    {
      // Divides a full circle in semicircles by 2π, which gives semicircles per radian.
      SemicirclesPerRadian = SemicirclesPerCircle / (2.0 * Pi);
    }

    internal static void ComputeDegreesPerRadian2()
    {
      // Depends only on Pi, so it can run at any point in the sequence: 180 / π is about 57.2958.
      DegreesPerRadian = 180.0 / Pi;
    }

    /// <summary>
    /// Stores the length in meters and the comparison operator, then returns this_ so the call can
    /// sit inside an expression.
    /// </summary>
    internal static unsafe gcs.LengthSearch_t *InitLengthSearch(gcs.LengthSearch_t *this_, uint aLengthInMeters, gcs.Operator_t aOperator)
    {
      this_->LengthInMeters = aLengthInMeters;
      this_->Operator = aOperator;
      return this_;
    }

    /// <summary>
    /// Same pattern, with a duration in seconds.
    /// </summary>
    internal static unsafe gcs.DurationSearch_t *InitDurationSearch(gcs.DurationSearch_t *this_, uint aDurationInSeconds, gcs.Operator_t aOperator)
    {
      this_->DurationInSeconds = aDurationInSeconds;
      this_->Operator = aOperator;
      return this_;
    }

    /// <summary>
    /// Same pattern, with a 64-bit timestamp.
    /// </summary>
    internal static unsafe gcs.DateSearch_t *InitDateSearch(gcs.DateSearch_t *this_, ulong aTimestamp, gcs.Operator_t aOperator)
    {
      this_->Timestamp = aTimestamp;
      this_->Operator = aOperator;
      return this_;
    }

    /// <summary>
    /// Same pattern, with a rating value.
    /// </summary>
    internal static unsafe gcs.RatingSearch_t *InitRatingSearch(gcs.RatingSearch_t *this_, uint aRating, gcs.Operator_t aOperator)
    {
      this_->Rating = aRating;
      this_->Operator = aOperator;
      return this_;
    }

    /// <summary>
    /// Same pattern, with a difficulty value.
    /// </summary>
    internal static unsafe gcs.DifficultySearch_t *InitDifficultySearch(gcs.DifficultySearch_t *this_, uint aDifficulty, gcs.Operator_t aOperator)
    {
      this_->Difficulty = aDifficulty;
      this_->Operator = aOperator;
      return this_;
    }

    /// <summary>
    /// Reinterprets the pointer as fnd.Manager_t, with no offset, and hands it to DestroyManager.
    /// </summary>
    internal static unsafe void ReleaseFindManager(bc.FindManager_t* iThis___m_Manager)
    {
        DestroyManager(((fnd.Manager_t*)(iThis___m_Manager)));
    }

    /// <summary>
    /// Clears the handle's stored pointer without freeing it.
    /// </summary>
    internal static unsafe Globals.ResultHandle *ResetHandle(Globals.ResultHandle *this_)
    {
      *(int*) this_ = 0;
      return this_;
    }

    /// <summary>
    /// Delegates to FreeHandleValue, which deletes the held object and then zeroes the word.
    /// </summary>
    internal static unsafe void DisposeHandle(Globals.ResultHandle *this_)
    {
      FreeHandleValue(this_);
    }

    /// <summary>
    /// AssignRatingSearch fills the handle from rhs; this_ is returned so calls can be chained.
    /// </summary>
    internal static unsafe Globals.ResultHandle *CopyRatingSearchHandle(Globals.ResultHandle *this_, gcs.RatingSearch_t *rhs)
    {
      AssignRatingSearch(this_, rhs);
      return this_;
    }

    /// <summary>
    /// This destructor and the three below only reinterpret the vector as its base and let that
    /// base's storage routine tear it down.
    /// </summary>
    internal static unsafe void DestroyPointerVector(NativeStd.PointerVector *this_)
    {
      DestroyPointerVectorStorage((NativeStd.PointerVectorBase*) this_);
    }

    internal static unsafe void DestroyNodeVector(NativeStd.NodeVector *this_)
    {
      DestroyNodeVectorStorage((NativeStd.NodeVectorBase*) this_);
    }

    internal static unsafe void DestroyCityVector(NativeStd.CityVector *this_)
    {
      DestroyCityVectorStorage((NativeStd.CityVectorBase*) this_);
    }

    internal static unsafe void DestroyRecordVector(NativeStd.RecordVector *this_)
    {
      DestroyRecordVectorStorage((NativeStd.RecordVectorBase*) this_);
    }

    internal static unsafe uint CountLengthItems(NativeStd.LengthVectorBase *this_)
    {
      // Returns 0 when the buffer pointer is null. Otherwise it divides the byte span by 8, the
      // size of one LengthSearch_t.
      return *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 96U / 8U)) == null ? 0U : (uint) ((int) *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 160U / 8U)) - (int) *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 3);
    }

    /// <summary>
    /// Begin is the pointer at byte 12 (96 / 8), bound to this vector as its container.
    /// </summary>
    internal static unsafe NativeStd.LengthIterator *BeginLengthItems(NativeStd.LengthVectorBase *this_, NativeStd.LengthIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 96U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    /// <summary>
    /// Both end forms read byte 16 (128 / 8). This one builds a LengthVector result through
    /// ConstructIteratorAt, while EndLengthItems repositions a LengthIterator through
    /// SetIteratorPosition.
    /// </summary>
    internal static unsafe NativeStd.LengthVector *EndLengthItemsRaw(NativeStd.LengthVectorBase *this_, NativeStd.LengthVector *_Result)
    {
      ConstructIteratorAt(_Result, *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    internal static unsafe NativeStd.LengthIterator *EndLengthItems(NativeStd.LengthVectorBase *this_, NativeStd.LengthIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    /// <summary>
    /// Measures from byte 12 to byte 16 in 8-byte items, the same span that Begin and End cover. It
    /// has no null check, but two null pointers still give 0.
    /// </summary>
    internal static unsafe uint CapacityLengthItems(NativeStd.LengthVectorBase *this_)
    {
      return (uint) ((int) *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 128U / 8U)) - (int) *(gcs.LengthSearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 3);
    }

    /// <summary>
    /// All three pointers are nulled first, so the vector reads as empty when the capacity is 0. A
    /// request above the maximum size reaches the throw with the pointers still null. On success,
    /// the first and last pointers both point at the start, and the end pointer is placed Capacity
    /// * 8 bytes past it.
    /// </summary>
    internal static unsafe  bool ReserveLengthItems(NativeStd.LengthVectorBase *this_, uint _Capacity)
    {
        *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = null;
        *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = null;
        *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = null;
        // A request for zero items returns false without allocating.
        if ((_Capacity == 0U))
        {
            return false;
        }
        // Example: a capacity of 5 within GetMaxSize allocates 5 items, sets bytes 12 and 16 to
        // the buffer start and sets byte 20 to start + 40.
        if ((GetMaxSize(this_) < _Capacity))
        {
            ThrowLengthError();
        }
        else
        {
            *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = AllocateBuffer(((NativeStd.LengthAllocator*)(((int)(((uint)(this_) + 64U / 8U))))), _Capacity);
            *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U)))));
            *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = (gcs.LengthSearch_t*)((int)*((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) + (int)_Capacity * 8);
        }
        return true;
    }

    /// <summary>
    /// The live range is destroyed before the buffer is freed. The pointers are nulled even when no
    /// buffer was allocated, so calling this twice is harmless.
    /// </summary>
    internal static unsafe  void ReleaseLengthItems(NativeStd.LengthVectorBase *this_)
    {
        // A null first pointer means nothing was reserved, so both the destroy and the free are
        // skipped.
        if ((*((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) != null))
        {
            // Only the live items from byte 12 to byte 16 are destroyed, while the free uses the
            // full span to byte 20. Example: with 5 reserved and 2 filled, 2 items are destroyed
            // and 5 freed.
            DestroyRange(this_, *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))), *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))));
            DeallocateBuffer(((NativeStd.LengthAllocator*)(((int)(((uint)(this_) + 64U / 8U))))), *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))), (uint)(((int)*((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) - (int)*((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U)))))) >> 3));
        }
        *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = null;
        *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = null;
        *((gcs.LengthSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = null;
    }

    /// <summary>
    /// Returns the position just after the filled items: _Ptr plus _Count * 8 bytes.
    /// </summary>
    internal static unsafe  gcs.LengthSearch_t* FillLengthItems(NativeStd.LengthVectorBase *this_, gcs.LengthSearch_t* _Ptr, uint _Count, gcs.LengthSearch_t* _Val)
    {
        // The allocator at byte 8 (64 / 8) is passed to the fill; the vector's own three pointers
        // are left as they are.
        UninitializedFillLength(_Ptr, _Count, _Val, ((NativeStd.LengthAllocator*)(((int)(((uint)(this_) + 64U / 8U))))));
        return ((gcs.LengthSearch_t*)(((int)(((uint)(_Ptr) + ((_Count * 8U)))))));
    }

    internal static unsafe NativeStd.LengthAllocator *LengthAllocator(NativeStd.LengthAllocator *this_)
    {
      return this_;
    }

    /// <summary>
    /// Returns this_; the second argument is not read.
    /// </summary>
    internal static unsafe NativeStd.LengthAllocator *LengthAllocator(NativeStd.LengthAllocator *this_, NativeStd.LengthAllocator *__unnamed001)
    {
      return this_;
    }

    /// <summary>
    /// Same layout as the length vector: 8-byte duration items, counted from byte 12 to byte 20,
    /// with 0 when nothing is reserved.
    /// </summary>
    internal static unsafe uint CountDurationItems(NativeStd.DurationVectorBase *this_)
    {
      return *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 96U / 8U)) == null ? 0U : (uint) ((int) *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 160U / 8U)) - (int) *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 3);
    }

    /// <summary>
    /// Begin is the duration pointer at byte 12.
    /// </summary>
    internal static unsafe NativeStd.DurationIterator *BeginDurationItems(NativeStd.DurationVectorBase *this_, NativeStd.DurationIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 96U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    /// <summary>
    /// End reads byte 16, here into a freshly constructed iterator.
    /// </summary>
    internal static unsafe NativeStd.DurationVector *EndDurationItemsRaw(NativeStd.DurationVectorBase *this_, NativeStd.DurationVector *_Result)
    {
      ConstructIteratorAt(_Result, *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    internal static unsafe NativeStd.DurationIterator *EndDurationItems(NativeStd.DurationVectorBase *this_, NativeStd.DurationIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    /// <summary>
    /// Measures from byte 12 to byte 16 in 8-byte items.
    /// </summary>
    internal static unsafe uint CapacityDurationItems(NativeStd.DurationVectorBase *this_)
    {
      return (uint) ((int) *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 128U / 8U)) - (int) *(gcs.DurationSearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 3);
    }

    internal static unsafe  bool ReserveDurationItems(NativeStd.DurationVectorBase *this_, uint _Capacity)
    {
        *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = null;
        *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = null;
        *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = null;
        if ((_Capacity == 0U))
        {
            return false;
        }
        // Example: a capacity of 3 places byte 20 at start + 24.
        if ((GetMaxSize(this_) < _Capacity))
        {
            ThrowLengthError();
        }
        else
        {
            *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = AllocateBuffer(((NativeStd.DurationAllocator*)(((int)(((uint)(this_) + 64U / 8U))))), _Capacity);
            *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U)))));
            *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = (gcs.DurationSearch_t*)((int)*((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) + (int)_Capacity * 8);
        }
        return true;
    }

    internal static unsafe  void ReleaseDurationItems(NativeStd.DurationVectorBase *this_)
    {
        if ((*((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) != null))
        {
            // Destroys the live items, then frees the whole allocation, as the length vector does.
            DestroyRange(this_, *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))), *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))));
            DeallocateBuffer(((NativeStd.DurationAllocator*)(((int)(((uint)(this_) + 64U / 8U))))), *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))), (uint)(((int)*((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) - (int)*((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U)))))) >> 3));
        }
        *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = null;
        *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = null;
        *((gcs.DurationSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = null;
    }

    internal static unsafe  gcs.DurationSearch_t* FillDurationItems(NativeStd.DurationVectorBase *this_, gcs.DurationSearch_t* _Ptr, uint _Count, gcs.DurationSearch_t* _Val)
    {
        UninitializedFillDuration(_Ptr, _Count, _Val, ((NativeStd.DurationAllocator*)(((int)(((uint)(this_) + 64U / 8U))))));
        // Example: filling 4 items from _Ptr returns _Ptr + 32.
        return ((gcs.DurationSearch_t*)(((int)(((uint)(_Ptr) + ((_Count * 8U)))))));
    }

    internal static unsafe NativeStd.DurationAllocator *DurationAllocator(NativeStd.DurationAllocator *this_)
    {
      return this_;
    }

    internal static unsafe NativeStd.DurationAllocator *DurationAllocator(NativeStd.DurationAllocator *this_, NativeStd.DurationAllocator *__unnamed001)
    {
      return this_;
    }

    internal static unsafe uint CountDateItems(NativeStd.DateVectorBase *this_)
    {
      // Date items are 16 bytes each, so byte spans are shifted by 4 rather than 3.
      return *(gcs.DateSearch_t**) ((int) ((uint) this_ + 96U / 8U)) == null ? 0U : (uint) ((int) *(gcs.DateSearch_t**) ((int) ((uint) this_ + 160U / 8U)) - (int) *(gcs.DateSearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 4);
    }

    /// <summary>
    /// Date items also start at byte 12; only the item size differs.
    /// </summary>
    internal static unsafe NativeStd.DateIterator *BeginDateItems(NativeStd.DateVectorBase *this_, NativeStd.DateIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.DateSearch_t**) ((int) ((uint) this_ + 96U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    internal static unsafe NativeStd.DateVector *EndDateItemsRaw(NativeStd.DateVectorBase *this_, NativeStd.DateVector *_Result)
    {
      ConstructIteratorAt(_Result, *(gcs.DateSearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    internal static unsafe NativeStd.DateIterator *EndDateItems(NativeStd.DateVectorBase *this_, NativeStd.DateIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.DateSearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    internal static unsafe uint CapacityDateItems(NativeStd.DateVectorBase *this_)
    {
      // Measures from byte 12 to byte 16, divided by 16.
      return (uint) ((int) *(gcs.DateSearch_t**) ((int) ((uint) this_ + 128U / 8U)) - (int) *(gcs.DateSearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 4);
    }

    internal static unsafe  bool ReserveDateItems(NativeStd.DateVectorBase *this_, uint _Capacity)
    {
        *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = null;
        *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = null;
        *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = null;
        if ((_Capacity == 0U))
        {
            return false;
        }
        // Example: a capacity of 3 places byte 20 at start + 48.
        if ((GetMaxSize(this_) < _Capacity))
        {
            ThrowLengthError();
        }
        else
        {
            *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = AllocateBuffer(((NativeStd.DateAllocator*)(((int)(((uint)(this_) + 64U / 8U))))), _Capacity);
            *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U)))));
            *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = (gcs.DateSearch_t*)((int)*((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) + (int)_Capacity * 16);
        }
        return true;
    }

    internal static unsafe  void ReleaseDateItems(NativeStd.DateVectorBase *this_)
    {
        if ((*((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) != null))
        {
            DestroyRange(this_, *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))), *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))));
            // Frees (byte 20 minus byte 12) >> 4 items, so 48 bytes give 3.
            DeallocateBuffer(((NativeStd.DateAllocator*)(((int)(((uint)(this_) + 64U / 8U))))), *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))), (uint)(((int)*((gcs.DateSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) - (int)*((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U)))))) >> 4));
        }
        *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 96U / 8U))))) = null;
        *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 128U / 8U))))) = null;
        *((gcs.DateSearch_t**)(((int)(((uint)(this_) + 160U / 8U))))) = null;
    }

    internal static unsafe  gcs.DateSearch_t* FillDateItems(NativeStd.DateVectorBase *this_, gcs.DateSearch_t* _Ptr, uint _Count, gcs.DateSearch_t* _Val)
    {
        UninitializedFillDate(_Ptr, _Count, _Val, ((NativeStd.DateAllocator*)(((int)(((uint)(this_) + 64U / 8U))))));
        // Each date item advances 16 bytes, so 2 items return _Ptr + 32.
        return ((gcs.DateSearch_t*)(((int)(((uint)(_Ptr) + ((_Count * 16U)))))));
    }

    internal static unsafe NativeStd.DateAllocator *DateAllocator(NativeStd.DateAllocator *this_)
    {
      return this_;
    }

    internal static unsafe NativeStd.DateAllocator *DateAllocator(NativeStd.DateAllocator *this_, NativeStd.DateAllocator *__unnamed001)
    {
      return this_;
    }

    /// <summary>
    /// A handle is considered held when its first 4 bytes are nonzero.
    /// </summary>
    internal static unsafe bool HasHandle(Globals.ResultHandle *iThis___m_Manager)
    {
        return *(int*)iThis___m_Manager != 0;
    }

    /// <summary>
    /// The handle is zeroed after the delete, so HasHandle then reports false.
    /// </summary>
    internal static unsafe  void FreeHandleValue(Globals.ResultHandle *iThis___m_Manager)
    {
        delete(*((void**)(iThis___m_Manager)));
        *((int*)(iThis___m_Manager)) = 0;
    }

    /// <summary>
    /// Counts 8-byte difficulty items from byte 12 to byte 20 and returns 0 when byte 12 is null.
    /// </summary>
    internal static unsafe uint CountRatingItems(NativeStd.DifficultyVectorBase *this_)
    {
      return *(gcs.DifficultySearch_t**) ((int) ((uint) this_ + 96U / 8U)) == null ? 0U : (uint) ((int) *(gcs.DifficultySearch_t**) ((int) ((uint) this_ + 160U / 8U)) - (int) *(gcs.DifficultySearch_t**) ((int) ((uint) this_ + 96U / 8U)) >> 3);
    }

    /// <summary>
    /// Positions the result at byte 12 of the difficulty vector.
    /// </summary>
    internal static unsafe NativeStd.DifficultyIterator *BeginRatingItems(NativeStd.DifficultyVectorBase *this_, NativeStd.DifficultyIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.DifficultySearch_t**) ((int) ((uint) this_ + 96U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    /// <summary>
    /// Builds a fresh end iterator at byte 16 through ConstructIteratorAt.
    /// </summary>
    internal static unsafe NativeStd.DifficultyVector *EndRatingItemsRaw(NativeStd.DifficultyVectorBase *this_, NativeStd.DifficultyVector *_Result)
    {
      ConstructIteratorAt(_Result, *(gcs.DifficultySearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }

    /// <summary>
    /// Repositions an existing iterator at byte 16 through SetIteratorPosition.
    /// </summary>
    internal static unsafe NativeStd.DifficultyIterator *EndRatingItems(NativeStd.DifficultyVectorBase *this_, NativeStd.DifficultyIterator *_Result)
    {
      SetIteratorPosition(_Result, *(gcs.DifficultySearch_t**) ((int) ((uint) this_ + 128U / 8U)), (NativeStd._Container_base_aux*) this_);
      return _Result;
    }
}
