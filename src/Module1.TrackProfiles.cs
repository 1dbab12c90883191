/*
 * Keeps a binary tree of listener pointers inside a TreeMap2 and provides iterators over that
 * tree, over trackpoint and segment lists, and over vector-style containers of profile series,
 * depth points and pointers. InitHeader gives a TreeMap2 its head node; nodes are filled by
 * InitTreeNode, rewired by the two rotations and walked by the step functions; ClearTree frees
 * them all and restores the empty head-only state. A TreeMap2 holds its allocator at offset 12,
 * its head pointer at 24 and its node count at 28. The vector-style containers keep first, last
 * and end-of-storage addresses at offsets 12, 16 and 20. Their iterators hold the current address
 * at offset 4 and are checked against the bound container before each dereference or step.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using NativeStd;
using ListenerTree = NativeStd.ListenerTreeNodes;
using TrackpointList = NativeStd.mj;
using SegmentList = NativeStd.lg;
using TzIteratorBase = NativeStd.SequenceIteratorCore;

internal partial class Module1 {
    /// <summary>
    /// Returns the tree to the state InitHeader leaves, but keeps the existing head node instead of
    /// allocating a new one: every real node is freed, root and both end links point at the head
    /// again, and the count at offset 28 is zeroed.
    /// </summary>
    internal static unsafe void ClearTree(TreeMap2* a)
    {
        // The root is read and its subtree freed before the root link is overwritten; resetting
        // the link first would leave every node unreachable and never freed.
        EraseSubtree(a, (ListenerTree._Node*)*(int*)GetListenerTreeRootLink(a));
        *(int*)GetListenerTreeRootLink(a) = *(int*)((byte*)a + 24);
        *(int*)((byte*)a + 28) = 0;
        *(int*)GetListenerTreeLeftmostLink(a) = *(int*)((byte*)a + 24);
        *(int*)GetListenerTreeRightmostLink(a) = *(int*)((byte*)a + 24);
    }
    
    /// <summary>
    /// Builds the empty tree. One head node is allocated and flagged as a sentinel with nil flag
    /// 1. The root and both end links (leftmost, rightmost) point to that head, and the count is zero.
    /// Every walk in this file stops on a nonzero nil flag, so the head must be flagged before
    /// any search runs.
    /// </summary>
    internal static unsafe void InitHeader(TreeMap2* a)
    {
        *(int*)((byte*)a + 24) = (int)BuyHeadNode(a);
        *(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)((byte*)a + 24)) = 1;
        *(int*)GetListenerTreeRootLink(a) = *(int*)((byte*)a + 24);
        *(int*)GetListenerTreeLeftmostLink(a) = *(int*)((byte*)a + 24);
        *(int*)GetListenerTreeRightmostLink(a) = *(int*)((byte*)a + 24);
        *(int*)((byte*)a + 28) = 0;
    }
    
    /// <summary>
    /// Lifts the node on _Wherenode's GetNodeRightLink6 side into _Wherenode's place. That pivot's
    /// GetNodeLeftLink6 subtree is moved across to become _Wherenode's GetNodeRightLink6 child, and
    /// _Wherenode hangs below the pivot on its GetNodeLeftLink6 side. The pivot must be a real
    /// node, because its links are read and written without a check.
    /// </summary>
    internal static unsafe void RotateLeft(TreeMap2* a, ListenerTree._Node* _Wherenode)
    {
        // The pivot is saved before _Wherenode's link is overwritten on the next line, which is
        // the only other way to reach it.
        ListenerTree._Node* _Pnode = (ListenerTree._Node*)*(int*)GetNodeRightLink6(_Wherenode);
        *(int*)GetNodeRightLink6(_Wherenode) = *(int*)GetNodeLeftLink6(_Pnode);
        // Only a real child gets its parent link repointed to _Wherenode; a nil-flagged child's
        // links are left as they are.
        if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)GetNodeLeftLink6(_Pnode)) == 0)
        {
            *(int*)GetListenerNodeParentLink((ListenerTree._Node*)*(int*)GetNodeLeftLink6(_Pnode)) = (int)_Wherenode;
        }
        *(int*)GetListenerNodeParentLink(_Pnode) = *(int*)GetListenerNodeParentLink(_Wherenode);
        // A rotation at the root moves the tree's root link to the pivot. Anywhere else, the
        // parent's link on whichever side held _Wherenode is switched to the pivot.
        if ((ListenerTree._Node*)_Wherenode != (ListenerTree._Node*)*(int*)GetListenerTreeRootLink(a))
        {
            if ((ListenerTree._Node*)_Wherenode !=
                (ListenerTree._Node*)*(int*)GetNodeLeftLink6((ListenerTree._Node*)*(int*)GetListenerNodeParentLink(_Wherenode)))
            {
                *(int*)GetNodeRightLink6((ListenerTree._Node*)*(int*)GetListenerNodeParentLink(_Wherenode)) = (int)_Pnode;
            }
            else
            {
                *(int*)GetNodeLeftLink6((ListenerTree._Node*)*(int*)GetListenerNodeParentLink(_Wherenode)) = (int)_Pnode;
            }
        }
        else
        {
            *(int*)GetListenerTreeRootLink(a) = (int)_Pnode;
        }
        *(int*)GetNodeLeftLink6(_Pnode) = (int)_Wherenode;
        *(int*)GetListenerNodeParentLink(_Wherenode) = (int)_Pnode;
    }
    
    /// <summary>
    /// The rightmost link is stored in the head node's GetNodeRightLink6 slot. This is why
    /// StepListenerIteratorBack, starting from the head, lands on the last node by following that
    /// same link.
    /// </summary>
    internal static unsafe ListenerTree._Node** GetListenerTreeRightmostLink(TreeMap2* a)
    {
        ListenerTree._Node** pos = GetNodeRightLink6((ListenerTree._Node*)*(int*)((byte*)a + 24));
        return pos;
    }
    
    /// <summary>
    /// Mirror of RotateLeft. The node on _Wherenode's GetNodeLeftLink6 side is lifted, its
    /// GetNodeRightLink6 subtree moves across to _Wherenode, and _Wherenode becomes its
    /// GetNodeRightLink6 child. The pivot must be a real node.
    /// </summary>
    internal static unsafe void RotateRight(TreeMap2* a, ListenerTree._Node* _Wherenode)
    {
        ListenerTree._Node* _Pnode = (ListenerTree._Node*)*(int*)GetNodeLeftLink6(_Wherenode);
        *(int*)GetNodeLeftLink6(_Wherenode) = *(int*)GetNodeRightLink6(_Pnode);
        if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)GetNodeRightLink6(_Pnode)) == 0)
        {
            *(int*)GetListenerNodeParentLink((ListenerTree._Node*)*(int*)GetNodeRightLink6(_Pnode)) = (int)_Wherenode;
        }
        *(int*)GetListenerNodeParentLink(_Pnode) = *(int*)GetListenerNodeParentLink(_Wherenode);
        // The root link changes only when _Wherenode is the root. Otherwise the parent side is
        // chosen by comparing against the parent's GetNodeRightLink6 slot, the opposite check to
        // RotateLeft.
        if ((ListenerTree._Node*)_Wherenode != (ListenerTree._Node*)*(int*)GetListenerTreeRootLink(a))
        {
            if ((ListenerTree._Node*)_Wherenode !=
                (ListenerTree._Node*)*(int*)GetNodeRightLink6((ListenerTree._Node*)*(int*)GetListenerNodeParentLink(_Wherenode)))
            {
                *(int*)GetNodeLeftLink6((ListenerTree._Node*)*(int*)GetListenerNodeParentLink(_Wherenode)) = (int)_Pnode;
            }
            else
            {
                *(int*)GetNodeRightLink6((ListenerTree._Node*)*(int*)GetListenerNodeParentLink(_Wherenode)) = (int)_Pnode;
            }
        }
        else
        {
            *(int*)GetListenerTreeRootLink(a) = (int)_Pnode;
        }
        *(int*)GetNodeRightLink6(_Pnode) = (int)_Wherenode;
        *(int*)GetListenerNodeParentLink(_Wherenode) = (int)_Pnode;
    }
    
    // Module-level functions 
    #region ModuleFuncs
    
    [SpecialName]
    internal static unsafe ListenerAllocator* Identity(ListenerAllocator* a, ListenerAllocator* b)
    {
        // Returns the first allocator pointer unchanged; b is never read.
        return (ListenerAllocator*)a;
    }
    
    /// <summary>
    /// Deletes the single node at _Ptr. The allocator and the count argument are not used, so one
    /// call always frees exactly one node.
    /// </summary>
    internal static unsafe void FreeNode(NodeAllocator* a, ListenerTree._Node* _Ptr, uint unnamed_parameter2)
    {
        delete((void*)_Ptr);
        return;
    }
    
    /// <summary>
    /// Forwards to DestroySlot, whose body is empty, so nothing is released here.
    /// </summary>
    internal static unsafe void FreeNodeSlot(NodePointerAllocator* a, ListenerTree._Node** _Ptr)
    {
        DestroySlot(_Ptr);
        return;
    }
    
    /// <summary>
    /// Binds a const tree iterator to _Pnode inside _Plist and returns the same storage. A null
    /// container is reported through _invalid_parameter_noinfo before the container is adopted.
    /// </summary>
    internal static unsafe TreeMap2.const_iterator* InitIterator(TreeMap2.const_iterator* a,
     ListenerTree._Node* _Pnode, TreeMap2* _Plist)
    {
        // The base is reset first so that the node and container written next start from a cleared
        // iterator.
        ResetIteratorBase((TreeIteratorBase*)a);
        *(int*)((byte*)a + 4) = (int)_Pnode;
        if (_Plist == null)
            _invalid_parameter_noinfo();
        AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
        return (TreeMap2.const_iterator*)a;
    }
    
    /// <summary>
    /// Moves the iterator to its predecessor in place and returns it, like a prefix decrement, so
    /// the result aliases the argument.
    /// </summary>
    internal static unsafe TreeMap2.const_iterator* StepBackConstIterator(TreeMap2.const_iterator* a)
    {
        StepListenerIteratorBack(a);
        TreeMap2.const_iterator* _Tmp = (TreeMap2.const_iterator*)a;
        return _Tmp;
    }
    
    /// <summary>
    /// Steps to the next node in the order. It is invalid on an unbound iterator or on the head
    /// node. If a real subtree hangs off the GetNodeRightLink6 side, it goes to that subtree's far
    /// end. Otherwise it climbs while it arrived from that side.
    /// </summary>
    internal static unsafe void StepListenerIteratorForward(TreeMap2.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        // A nonzero nil flag means the iterator sits on the head node, so there is nothing
        // after it.
        if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)((byte*)a + 4)) != 0)
            _invalid_parameter_noinfo();
        else if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)GetNodeRightLink6((ListenerTree._Node*)*(int*)((byte*)a + 4))) == 0)
            *(int*)((byte*)a + 4) =
                (int)ListenerLeftmostNode((ListenerTree._Node*)*(int*)GetNodeRightLink6((ListenerTree._Node*)*(int*)((byte*)a + 4)));
        else
        {
            // Example with root 2, GetNodeLeftLink6 child 1 and GetNodeRightLink6 child 3. From 1,
            // which has no real right subtree, the first parent is 2, reached from the other side,
            // so the successor is 2. From 3, the climb passes 2 and stops at a nil-flagged parent,
            // and the iterator is left on that parent.
            ListenerTree._Node* _Pnode;
            while (true)
            {
                _Pnode = (ListenerTree._Node*)*(int*)GetListenerNodeParentLink((ListenerTree._Node*)*(int*)((byte*)a + 4));
                // The climb stops at the head or at the first parent reached from its other side.
                // That parent is the successor.
                if (*(sbyte*)GetListenerNodeNilFlag(_Pnode) != 0 || *(int*)((byte*)a + 4) != *(int*)GetNodeRightLink6(_Pnode))
                    break;
                *(int*)((byte*)a + 4) = (int)_Pnode;
            }
            *(int*)((byte*)a + 4) = (int)_Pnode;
        }
        return;
    }
    
    /// <summary>
    /// Resets only through the auxiliary layer; the iterator pointer is returned unchanged.
    /// </summary>
    internal static unsafe TreeIteratorBase* ResetIteratorBase(TreeIteratorBase* a)
    {
        ResetIteratorAux((TreeIteratorAux*)a);
        return (TreeIteratorBase*)a;
    }
    
    /// <summary>
    /// Clears the iterator proxy so the iterator is bound to no container until AdoptContainer
    /// runs.
    /// </summary>
    internal static unsafe TreeIteratorAux* ResetIteratorAux(TreeIteratorAux* a)
    {
        ClearIteratorProxy((NativeStd._Iterator_base_aux*)a);
        return (TreeIteratorAux*)a;
    }
    
    /// <summary>
    /// Frees a subtree by recursing into each GetNodeRightLink6 child and looping down the
    /// GetNodeLeftLink6 chain. Recursion depth therefore follows right links only. A nil-flagged
    /// node ends each walk, so the head node is never freed here.
    /// </summary>
    internal static unsafe void EraseSubtree(TreeMap2* a, ListenerTree._Node* _Rootnode)
    {
        ListenerTree._Node* _Pnode = _Rootnode;
        while (*(sbyte*)GetListenerNodeNilFlag(_Pnode) == 0)
        {
            EraseSubtree(a, (ListenerTree._Node*)*(int*)GetNodeRightLink6(_Pnode));
            // The next left child is read before the current node is freed, because that link
            // lives in the node's memory.
            _Pnode = (ListenerTree._Node*)*(int*)GetNodeLeftLink6(_Pnode);
            // DeallocateHead only calls the empty DestroyHead. FreeNode then deletes the node
            // itself.
            DeallocateHead((NodeAllocator*)((byte*)a + 12), _Rootnode);
            FreeNode((NodeAllocator*)((byte*)a + 12), _Rootnode, 1u);
            _Rootnode = _Pnode;
        }
        return;
    }
    
    /// <summary>
    /// Follows GetNodeRightLink6 until the next child is nil-flagged. A node without a real child
    /// on that side is returned unchanged.
    /// </summary>
    internal static unsafe ListenerTree._Node* ListenerRightmostNode(ListenerTree._Node* _Pnode)
    {
        while (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)GetNodeRightLink6(_Pnode)) == 0)
            _Pnode = (ListenerTree._Node*)*(int*)GetNodeRightLink6(_Pnode);
        ListenerTree._Node* _Tmp = _Pnode;
        return _Tmp;
    }
    
    /// <summary>
    /// Same walk along GetNodeLeftLink6; used to reach the first node of a right subtree when
    /// stepping forward.
    /// </summary>
    internal static unsafe ListenerTree._Node* ListenerLeftmostNode(ListenerTree._Node* _Pnode)
    {
        while (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)GetNodeLeftLink6(_Pnode)) == 0)
            _Pnode = (ListenerTree._Node*)*(int*)GetNodeLeftLink6(_Pnode);
        ListenerTree._Node* _Tmp = _Pnode;
        return _Tmp;
    }
    
    /// <summary>
    /// The comparison is between two constants, so the result is always 0x3fffffff; the allocator
    /// argument is not read.
    /// </summary>
    internal static unsafe uint MaxCount(ListenerAllocator* a)
    {
        uint apart_0_;
        if (0x3fffffff >= 1)
            apart_0_ = 0x3fffffff;
        else
            apart_0_ = 1;
        uint _Ret = (uint)(apart_0_);
        return _Ret;
    }
    
    /// <summary>
    /// Allocates room for _Count nodes through AllocateArray; the allocator argument is not used.
    /// </summary>
    internal static unsafe ListenerTree._Node* AllocateHead(NodeAllocator* a, uint _Count)
    {
        ListenerTree._Node* _Tmp = AllocateArray(_Count, (ListenerTree._Node*)null);
        return _Tmp;
    }
    
    /// <summary>
    /// DestroyHead has an empty body, so this call frees no memory; the memory itself is released
    /// by FreeNode.
    /// </summary>
    internal static unsafe void DeallocateHead(NodeAllocator* a, ListenerTree._Node* _Ptr)
    {
        DestroyHead(_Ptr);
        return;
    }
    
    /// <summary>
    /// Steps to the previous node in the order. From the head it moves through GetNodeRightLink6.
    /// Landing on a sentinel again means the tree is empty, which is reported as invalid.
    /// </summary>
    internal static unsafe void StepListenerIteratorBack(TreeMap2.const_iterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)((byte*)a + 4)) != 0)
        {
            *(int*)((byte*)a + 4) =
                *(int*)GetNodeRightLink6((ListenerTree._Node*)*(int*)((byte*)a + 4));
            if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)((byte*)a + 4)) != 0)
                _invalid_parameter_noinfo();
        }
        else if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)GetNodeLeftLink6((ListenerTree._Node*)*(int*)((byte*)a + 4))) == 0)
            *(int*)((byte*)a + 4) =
                (int)ListenerRightmostNode((ListenerTree._Node*)*(int*)GetNodeLeftLink6((ListenerTree._Node*)*(int*)((byte*)a + 4)));
        else
        {
            // Example with root 2, GetNodeLeftLink6 child 1 and GetNodeRightLink6 child 3. From 3,
            // which has no real left subtree, the parent 2 is reached from the other side on the
            // first pass, so 2 is the predecessor.
            ListenerTree._Node* _Pnode;
            while (true)
            {
                _Pnode = (ListenerTree._Node*)*(int*)GetListenerNodeParentLink((ListenerTree._Node*)*(int*)((byte*)a + 4));
                // Climbs while the node was reached through GetNodeLeftLink6. The first parent
                // reached from the other side comes before it.
                if (*(sbyte*)GetListenerNodeNilFlag(_Pnode) != 0 || *(int*)((byte*)a + 4) != *(int*)GetNodeLeftLink6(_Pnode))
                    break;
                *(int*)((byte*)a + 4) = (int)_Pnode;
            }
            // Reaching the head while climbing means the iterator was already at the first node, so
            // stepping before the beginning is reported.
            if (*(sbyte*)GetListenerNodeNilFlag((ListenerTree._Node*)*(int*)((byte*)a + 4)) != 0)
                _invalid_parameter_noinfo();
            else
                *(int*)((byte*)a + 4) = (int)_Pnode;
        }
        return;
    }
    
    /// <summary>
    /// Fills a node in place: left at offset 0, parent at 4, right at 8, the listener pointer
    /// copied from *_Val at 12, _Carg at 16, and the byte at 17 cleared. Pointers are stored as
    /// 32-bit ints, so this layout holds only for 4-byte pointers.
    /// </summary>
    internal static unsafe ListenerTree._Node* InitTreeNode(ListenerTree._Node* a, ListenerTree._Node *_Larg,
     ListenerTree._Node *_Parg, ListenerTree._Node *_Rarg, bc.ProfileSelection_t.Listener_t** _Val, sbyte _Carg)
    {
        *(int*)a = (int)_Larg;
        *(int*)((byte*)a + 4) = (int)_Parg;
        *(int*)((byte*)a + 8) = (int)_Rarg;
        *(int*)((byte*)a + 12) = *(int*)_Val;
        *(sbyte*)((byte*)a + 16) = _Carg;
        *(sbyte*)((byte*)a + 17) = 0;
        return (ListenerTree._Node*)a;
    }
    
    /// <summary>
    /// Forwards to AllocateSlot, which writes *_Val into the slot at _Ptr.
    /// </summary>
    internal static unsafe void ConstructSlot(NodePointerAllocator* a, ListenerTree._Node** _Ptr, ListenerTree._Node** _Val)
    {
        AllocateSlot(_Ptr, _Val);
        return;
    }
    
    /// <summary>
    /// Empty body; destroying a pointer slot has nothing to release.
    /// </summary>
    internal static unsafe void DestroySlot(ListenerTree._Node** _Ptr)
    {
        return;
    }
    
    /// <summary>
    /// Returns the first argument unchanged; b is not read.
    /// </summary>
    internal static unsafe NodePointerAllocator* SlotFrom(NodePointerAllocator* a, ListenerAllocator* b)
    {
        return (NodePointerAllocator*)a;
    }
    
    /// <summary>
    /// Empty body, so node teardown in EraseSubtree rests on FreeNode alone.
    /// </summary>
    internal static unsafe void DestroyHead(ListenerTree._Node* _Ptr)
    {
        return;
    }
    
    /// <summary>
    /// Returns the first argument unchanged; b is not read.
    /// </summary>
    internal static unsafe NodeAllocator* AllocatorFrom(NodeAllocator* a, ListenerAllocator* b)
    {
        return (NodeAllocator*)a;
    }
    
    /// <summary>
    /// Places a 4-byte slot at _Ptr and, if PlacementAllocate gives back a non-null address, stores
    /// the node pointer from _Val in it.
    /// </summary>
    internal static unsafe void AllocateSlot(ListenerTree._Node** _Ptr, ListenerTree._Node** _Val)
    {
        ListenerTree._Node** _Tmp;
        
        void* parm1 = _Ptr;
        _Tmp = (ListenerTree._Node**)PlacementAllocate(4u, parm1);
        if (_Tmp != null)
        {
            *(int*)_Tmp = *(int*)_Val;
        }
        return;
    }
    
    /// <summary>
    /// Returns the holder pointer unchanged; the allocator argument is not read.
    /// </summary>
    internal static unsafe AllocatorHolder* WrapAllocator(AllocatorHolder* a, ListenerAllocator* b)
    {
        return (AllocatorHolder*)a;
    }
    
    /// <summary>
    /// Returns the tag storage unchanged; the iterator argument only selects this overload.
    /// </summary>
    internal static unsafe bidirectional_iterator_tag* IteratorTagFrom(bidirectional_iterator_tag* a, TreeMap2.iterator* b)
    {
        bidirectional_iterator_tag* _Ret = (bidirectional_iterator_tag*)a;
        return _Ret;
    }   
    
    /// <summary>
    /// Reads the trackpoint under a cursor. All bound and end checks come from IteratorTrackpoint.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* CurrentTrackpoint(SequenceNode.SequenceNodeCursor* a)
    {
        gdb.Trackpoint_t* _Tmp = IteratorTrackpoint((SequenceNode.SequenceNodeLink*)a);
        return (gdb.Trackpoint_t*)_Tmp;
    }
    
    /// <summary>
    /// Binds a trackpoint list iterator to _Pnode in _Plist, in the same order as InitIterator:
    /// reset, store the node at offset 4, check for a null list, adopt the list.
    /// </summary>
    internal static unsafe SequenceNode.SequenceNodeLink* InitTrackIterator(SequenceNode.SequenceNodeLink* a, TrackpointList._Node* _Pnode, SequenceNode* _Plist)
    {
        ResetIteratorTz((TzIteratorBase*)a);
        *(int*)((byte*)a + 4) = (int)_Pnode;
        if (_Plist == null)
            _invalid_parameter_noinfo();
        AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
        return (SequenceNode.SequenceNodeLink*)a;
    }
    
    /// <summary>
    /// A cursor shares the link's layout, so it is set up by casting and reusing InitTrackIterator.
    /// </summary>
    internal static unsafe SequenceNode.SequenceNodeCursor* InitTrackRange(SequenceNode.SequenceNodeCursor* a, TrackpointList._Node* _Pnode, SequenceNode* _Plist)
    {
        InitTrackIterator((SequenceNode.SequenceNodeLink*)a, _Pnode, _Plist);
        return (SequenceNode.SequenceNodeCursor*)a;
    }
    
    /// <summary>
    /// The list's head node is stored at offset 20 of the SequenceNode. The first element is the
    /// node behind that head's HeadLinkOf link, and the cursor is built into b, which is also
    /// returned. On an empty list the cursor sits on the head, which IteratorTrackpoint later
    /// rejects.
    /// </summary>
    internal static unsafe SequenceNode.SequenceNodeCursor* TrackBegin(SequenceNode* a, SequenceNode.SequenceNodeCursor* b)
    {
        InitTrackRange((SequenceNode.SequenceNodeCursor*)b,
            (TrackpointList._Node*)*(int*)HeadLinkOf((TrackpointList._Node*)*(int*)((byte*)a + 20)), a);
        SequenceNode.SequenceNodeCursor* _Ret = (SequenceNode.SequenceNodeCursor*)b;
        return _Ret;
    }
    
    /// <summary>
    /// Treats the segment as a SequenceNode and returns its first trackpoint.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* SegmentFirstTrackpoint(gdb.TrackSegment_t* a)
    {
        gdb.Trackpoint_t* _Tmp = SequenceFirstTrackpoint((SequenceNode*)a);
        return (gdb.Trackpoint_t*)_Tmp;
    }
    
    /// <summary>
    /// The segment payload starts 8 bytes into a list node.
    /// </summary>
    internal static unsafe gdb.TrackSegment_t* SegmentOfNode(SegmentList._Node* _Pnode)
    {
        void* pos = (byte*)_Pnode + 8;
        return ((gdb.TrackSegment_t*)pos);
    }
    
    /// <summary>
    /// Two states are reported before the payload is read: an iterator bound to no container, and
    /// an iterator on the container's head node at offset 20, which is its end position.
    /// </summary>
    internal static unsafe gdb.TrackSegment_t* SegmentIteratorValue(ConditionSet.ConditionSetConstNode* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if (*(int*)((byte*)a + 4) ==
            *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
            _invalid_parameter_noinfo();
        gdb.TrackSegment_t* _Tmp = (gdb.TrackSegment_t*)SegmentOfNode((SegmentList._Node*)*(int*)((byte*)a + 4));
        return _Tmp;
    }
    
    /// <summary>
    /// A non-const segment iterator is read through the const path, with the same checks.
    /// </summary>
    internal static unsafe gdb.TrackSegment_t* SegmentRefValue(ConditionSet.ConditionSetNode* a)
    {
        gdb.TrackSegment_t* _Tmp = SegmentIteratorValue((ConditionSet.ConditionSetConstNode*)a);
        return (gdb.TrackSegment_t*)_Tmp;
    }
    
    /// <summary>
    /// Builds a segment iterator into b from the node behind the head's LgHeadLink, the same
    /// pattern as TrackBegin.
    /// </summary>
    internal static unsafe ConditionSet.ConditionSetNode* SegmentBegin(ConditionSet* a, ConditionSet.ConditionSetNode* b)
    {
        MakeConditionIterator((ConditionSet.ConditionSetNode*)b,
            (ConditionNodeBase._Node*)*(int*)LgHeadLink((SegmentList._Node*)*(int*)((byte*)a + 20)), a);
        ConditionSet.ConditionSetNode* _Ret = (ConditionSet.ConditionSetNode*)b;
        return _Ret;
    }
    
    /// <summary>
    /// ReleaseEmptyTrack runs first. Then the first segment is taken from the ConditionSet at
    /// offset 1136 of the track, and that segment's first trackpoint is returned.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* TrackFirstTrackpoint(gdb.Track_t* a)
    {
        ReleaseEmptyTrack((gdb.Track_t*)a);
        gdb.Trackpoint_t* _Tmp = (gdb.Trackpoint_t*)SegmentFirstTrackpoint(ConditionSetFirstSegment((ConditionSet*)((byte*)a + 1136)));
        return _Tmp;
    }
    
    /// <summary>
    /// The route is read as a KeyContainer and its first entry is returned as a waypoint.
    /// </summary>
    internal static unsafe gdb.RouteWaypoint_t* RouteFirstWaypoint(gdb.Route_t* a)
    {
        gdb.RouteWaypoint_t* _Tmp = (gdb.RouteWaypoint_t*)KeyContainerFirst((KeyContainer*)a);
        return (gdb.RouteWaypoint_t*)_Tmp;
    }
    
    /// <summary>
    /// Like SegmentOfNode, the trackpoint payload sits 8 bytes into a list node.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* NodeTrackpoint(TrackpointList._Node* _Pnode)
    {
        void* pos = (byte*)_Pnode + 8;
        return ((gdb.Trackpoint_t*)pos);
    }
    
    /// <summary>
    /// Same checks as SegmentIteratorValue: an unbound iterator or one at the list head at offset
    /// 20 is reported before the payload address is formed.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* IteratorTrackpoint(SequenceNode.SequenceNodeLink* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if (*(int*)((byte*)a + 4) ==
            *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 20))
            _invalid_parameter_noinfo();
        gdb.Trackpoint_t* _Tmp = (gdb.Trackpoint_t*)NodeTrackpoint((TrackpointList._Node*)*(int*)((byte*)a + 4));
        return _Tmp;
    }
    
    /// <summary>
    /// A track const iterator carries a trackpoint link at offset 12, and that link is
    /// dereferenced.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* ConstIteratorTrackpoint(gdb.Track_t.const_iterator* a)
    {
        gdb.Trackpoint_t* _Tmp = (gdb.Trackpoint_t*)IteratorTrackpoint((SequenceNode.SequenceNodeLink*)((byte*)a + 12));
        return (gdb.Trackpoint_t*)_Tmp;
    }
    
    /// <summary>
    /// The position is read from the start of the trackpoint, so no offset is added.
    /// </summary>
    internal static unsafe geo.Position_t* TrackpointPosition(gdb.Trackpoint_t* a)
    {
        geo.Position_t* _Tmp = (geo.Position_t*)a;
        return _Tmp;
    }

    /// <summary>
    /// True when the two track iterators are not equal, by negating TrackIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RouteIteratorNotEqual(gdb.Track_t.const_iterator* lhs, gdb.Track_t.const_iterator* rhs)
    {
        bool _Bool1;
        _Bool1 = !TrackIteratorsEqual(lhs, rhs);
        bool _Ret = _Bool1;
        return _Ret;
    }
    
    /// <summary>
    /// Lazy read: a zero byte at offset 173 makes CalculateTrackDoubles run before the doubles
    /// starting at offset 144 are returned. A nonzero byte returns them as they are.
    /// </summary>
    internal static unsafe double* TrackDoubles(gdb.Track_t* a)
    {
        if (*(byte*)((byte*)a + 173) == 0)
            CalculateTrackDoubles((gdb.Track_t*)a);
        void* pos = (byte*)a + 144;
        return ((double*)pos);
    }
    
    /// <summary>
    /// The listener start, stop and dispose hooks have empty bodies, so calling them has no effect.
    /// </summary>
    internal static unsafe void ListenerStart(bc.ProfileSelection_t.Listener_t* a)
    {
        return;
    }
    
    internal static unsafe void ListenerStop(bc.ProfileSelection_t.Listener_t* a)
    {
        return;
    }
    
    internal static unsafe void ListenerDispose(bc.ProfileSelection_t.Listener_t* a)
    {
        return;
    }
    
    /// <summary>
    /// Both drawing hooks for single points and circles have empty bodies; AddSelectionMarkers
    /// draws through DrawSelectionMarker instead.
    /// </summary>
    internal static unsafe void DrawSelectionPoint(bc.ProfileSelectionDisplayLayer_t* a, geo.Position_t* b, Globals.LegendItem* c)
    {
        return;
    }
    
    internal static unsafe void DrawSelectionCircle(bc.ProfileSelectionDisplayLayer_t* a, geo.Position_t* b, geo.Circle_t* c, Globals.LegendItem* e)
    {
        return;
    }
    
    /// <summary>
    /// The layer reports a fixed z order of 4, whatever its state.
    /// </summary>
    internal static unsafe int LayerZOrder(bc.ProfileSelectionDisplayLayer_t* a)
    {
        int _Tmp = 4;
        return _Tmp;
    }
    
    /// <summary>
    /// The layer always renders in the Overlay phase.
    /// </summary>
    internal static unsafe map.RenderPhase_t LayerRenderPhase(bc.ProfileSelectionDisplayLayer_t* a)
    {
        map.RenderPhase_t _Ret = map.RenderPhase_t.Overlay;
        return _Ret;
    }
    
    /// <summary>
    /// Up to three markers are drawn, each only when its own selection is set. Each uses its own
    /// canvas, at offsets 20, 24 and 16. The selector marker is drawn last, so it lies on top of
    /// the other two.
    /// </summary>
    internal static unsafe void AddSelectionMarkers(bc.ProfileSelectionDisplayLayer_t* a)
    {
        if (IsSelectionSet(GetProfileSelection()))
            DrawSelectionMarker(a, CanvasOf((Globals.DibCanvasHandle*)((byte*)a + 20)), GetSelectionPosition(GetProfileSelection()));
        if (IsAuxSelectionSet(GetProfileSelection()))
            DrawSelectionMarker(a, CanvasOf((Globals.DibCanvasHandle*)((byte*)a + 24)), GetAuxSelectionPosition(GetProfileSelection()));
        if (IsSelectorSet(GetProfileSelection()))
            DrawSelectionMarker(a, CanvasOf((Globals.DibCanvasHandle*)((byte*)a + 16)), GetSelectorPosition(GetProfileSelection()));
        return;
    }
    
    /// <summary>
    /// Euclidean distance between two points, with x as a float at offset 0 and y as a float at
    /// offset 4. Each difference is taken in double, narrowed to float for abs, and squared in
    /// double. Example: (0,0) to (3,4) gives 9 + 16 = 25, and sqrt gives 5.
    /// </summary>
    internal static unsafe double Distance2D(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        double localB;
        double _Tmp1 = (double)abs((float)(*(float*)aPointA - (double)*(float*)aPointB)) *
                       abs((float)(*(float*)aPointA - (double)*(float*)aPointB))
                       + (localB = (double)abs((float)(*(float*)((byte*)aPointA + 4) - (double)*(float*)((byte*)aPointB + 4)))
                                      * abs((float)(*(float*)((byte*)aPointA + 4) - (double)*(float*)((byte*)aPointB + 4))));
        double _Tmp = sqrt(_Tmp1);
        return _Tmp;
    }
    
    /// <summary>
    /// Turns an optional depth into a depth point. With no value, the result is 0 with the unknown
    /// flag at offset 8 set to 1. With a value such as 12.5, the result is 12.5 with the flag 0.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* SetDepthFromOptional(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* a, Globals.CoordinateSlot* aDepth)
    {
        *(double*)a = 0;
        
        void* parm1 = aDepth;
        *(sbyte*)((byte*)a + 8) = (sbyte)(!HasDoubleValue((Globals.DepthSource*)parm1) ? 1 : 0);
        
        void* parm2 = aDepth;
        if (HasDoubleValue((Globals.DepthSource*)parm2))
        {
            void* parm3 = aDepth;
            *(double*)a = *GetDoubleValue((Globals.DepthSource*)parm3);
        }
        return (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)a;
    }
    
    /// <summary>
    /// Stores the value and the caller's unknown flag directly, without checking one against the
    /// other.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* SetDepthValue(bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* a,
                                                                                         double* aValue, [MarshalAs(UnmanagedType.U1)] bool aUnknown)
    {
        *(double*)a = *aValue;
        *(bool*)((byte*)a + 8) = aUnknown;
        return (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)a;
    }
    
    /// <summary>
    /// The series' doubles begin at its first byte.
    /// </summary>
    internal static unsafe double* SeriesBase(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        void* pos = a;
        return ((double*)pos);
    }
    
    /// <summary>
    /// Returns the store embedded at offset 104 of the series.
    /// </summary>
    internal static unsafe plt.ConverterA* SeriesStoreA(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        void* pos = (byte*)a + 104;
        return ((plt.ConverterA*)pos);
    }
    
    /// <summary>
    /// Returns the store embedded at offset 216.
    /// </summary>
    internal static unsafe plt.ConverterA* SeriesStoreB(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        void* pos = (byte*)a + 216;
        return ((plt.ConverterA*)pos);
    }
    
    /// <summary>
    /// Visibility flag A is the byte at offset 584; any nonzero value counts as visible.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSeriesVisibleA(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        bool _Ret = *(byte*)((byte*)a + 584) != 0;
        return _Ret;
    }
    
    /// <summary>
    /// Returns the marker embedded at offset 328; CopySeriesData and SeriesCount work on this type.
    /// </summary>
    internal static unsafe plt.PlotMarker* SeriesAxisX(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        void* pos = (byte*)a + 328;
        return ((plt.PlotMarker*)pos);
    }
    
    /// <summary>
    /// Returns the store embedded at offset 456.
    /// </summary>
    internal static unsafe plt.ConverterA* SeriesStoreC(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        void* pos = (byte*)a + 456;
        return ((plt.ConverterA*)pos);
    }
    
    /// <summary>
    /// Visibility flag B is the byte next to flag A, at offset 585.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSeriesVisibleB(bc.ProfileTrackPlot_t.TrackProfileSeries_t* a)
    {
        bool _Ret = *(byte*)((byte*)a + 585) != 0;
        return _Ret;
    }
    
    /// <summary>
    /// Copies three parts into a: the converter holder base, the string at offset 96 and the int at
    /// offset 124, which SeriesCount later reads. Returns a.
    /// </summary>
    internal static unsafe plt.PlotMarker* CopySeriesData(plt.PlotMarker* a, plt.PlotMarker* b)
    {
        AssignConverterHolderBase((plt.ConverterHolder*)a, (plt.ConverterHolder*)b);
        CopyNativeStringValue((NativeString*)((byte*)a + 96), (NativeString*)((byte*)b + 96));
        *(int*)((byte*)a + 124) = *(int*)((byte*)b + 124);
        plt.PlotMarker* _Tmp = (plt.PlotMarker*)a;
        return _Tmp;
    }
    
    /// <summary>
    /// For each enabled flag (temperature at offset 362, speed at 363, altitude at 365), the Y1
    /// setting is checked first. A match writes the code to offset 268; otherwise a Y2 match writes
    /// it to 272. Example: Y1 Speed, Y2 Altitude, both flags set gives 268 = 3 and 272 = 4. A
    /// cleared flag leaves both slots untouched.
    /// </summary>
    internal static unsafe void ApplyYSeriesTypes(bc.ProfileTrackPlot_t* a)
    {
        bc.ProfilePlotBase_t.YSeriesType_t _Tmp = (bc.ProfilePlotBase_t.YSeriesType_t)GetUserSettings().ApplicationOptions.ProfilePlotYSeries1Type;
        
        bc.ProfilePlotBase_t.YSeriesType_t parm_1 = (bc.ProfilePlotBase_t.YSeriesType_t)GetUserSettings().ApplicationOptions.ProfilePlotYSeries2Type;
        if (*(byte*)((byte*)a + 362) != 0)
        {
            if (_Tmp == bc.ProfilePlotBase_t.YSeriesType_t.Temperature)
            {
                *(int*)(((byte*)a + 268)) = 2;
            }
            else if (parm_1 == bc.ProfilePlotBase_t.YSeriesType_t.Temperature)
            {
                *(int*)(((byte*)a + 272)) = 2;
            }
        }
        if (*(byte*)((byte*)a + 363) != 0)
        {
            if (_Tmp == bc.ProfilePlotBase_t.YSeriesType_t.Speed)
            {
                *(int*)(((byte*)a + 268)) = 3;
            }
            else if (parm_1 == bc.ProfilePlotBase_t.YSeriesType_t.Speed)
            {
                *(int*)(((byte*)a + 272)) = 3;
            }
        }
        if (*(byte*)((byte*)a + 365) != 0)
        {
            if (_Tmp == bc.ProfilePlotBase_t.YSeriesType_t.Altitude)
            {
                *(int*)(((byte*)a + 268)) = 4;
            }
            else if (parm_1 == bc.ProfilePlotBase_t.YSeriesType_t.Altitude)
            {
                *(int*)(((byte*)a + 272)) = 4;
            }
        }
        return;
    }
    
    /// <summary>
    /// Reads the series head from the holder through HeadValue.
    /// </summary>
    internal static unsafe plt.SeriesHead* HeadNodePtr(Globals.HeadHolder* a)
    {
        plt.SeriesHead* _Tmp = HeadValue((HeadPointer*)a);
        return (plt.SeriesHead*)_Tmp;
    }
    
    /// <summary>
    /// Stores a new series head through SetHeadPointer.
    /// </summary>
    internal static unsafe void SetHeadNode(Globals.HeadHolder* a, plt.SeriesHead* aPtr)
    {
        SetHeadPointer((HeadPointer*)a, aPtr);
        return;
    }
    
    /// <summary>
    /// Builds an iterator at the vector's first address, offset 12, into b and returns b.
    /// </summary>
    internal static unsafe DepthIterator* BeginIteratorOf(DepthVector* a, DepthIterator* b)
    {
        InitDepthIterator((DepthIterator*)b,
             (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
        DepthIterator* _Ret = (DepthIterator*)b;
        return (_Ret);
    }
    
    /// <summary>
    /// Builds the end iterator at the vector's last address, offset 16.
    /// </summary>
    internal static unsafe DepthIterator* EndIteratorOf(DepthVector* a, DepthIterator* b)
    {
        InitDepthIterator((DepthIterator*)b,
             (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)a);
        DepthIterator* _Ret = (DepthIterator*)b;
        return (_Ret);
    }
    
    /// <summary>
    /// Reads the count at offset 124, the field CopySeriesData copies.
    /// </summary>
    internal static unsafe int SeriesCount(plt.PlotMarker* a)
    {
        int _Ret = (int)*(int*)((byte*)a + 124);
        return _Ret;
    }
    
    /// <summary>
    /// Const begin over the series vector, at its first address.
    /// </summary>
    internal static unsafe SeriesConstIterator* BeginRangeOf(SeriesVector* a, SeriesConstIterator* b)
    {
        InitSeriesConstIterator((SeriesConstIterator*)b,
             (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
        SeriesConstIterator* _Ret = (SeriesConstIterator*)b;
        return (_Ret);
    }
    
    /// <summary>
    /// Non-const begin at the same first address.
    /// </summary>
    internal static unsafe SeriesIterator* BeginRangeOfDepth(SeriesVector* a, SeriesIterator* b)
    {
        InitSeriesIterator((SeriesIterator*)b,
             (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
        SeriesIterator* _Ret = (SeriesIterator*)b;
        return (_Ret);
    }
    
    /// <summary>
    /// Const end at the last address, offset 16.
    /// </summary>
    internal static unsafe SeriesConstIterator* EndRangeOf(SeriesVector* a, SeriesConstIterator* b)
    {
        InitSeriesConstIterator((SeriesConstIterator*)b,
             (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)a);
        SeriesConstIterator* _Ret = (SeriesConstIterator*)b;
        return (_Ret);
    }
    
    /// <summary>
    /// Non-const end at the last address.
    /// </summary>
    internal static unsafe SeriesIterator* EndRangeOfDepth(SeriesVector* a, SeriesIterator* b)
    {
        InitSeriesIterator((SeriesIterator*)b,
             (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)a);
        SeriesIterator* _Ret = (SeriesIterator*)b;
        return (_Ret);
    }
    
    /// <summary>
    /// Each series element spans 592 bytes, so the count is (last - first) / 592; an empty vector
    /// gives 0. Example: a span of 1184 bytes gives 2.
    /// </summary>
    internal static unsafe uint RangeCount(SeriesVector* a)
    {
        uint _Tmp = (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 592);
        return _Tmp;
    }   

    /// <summary>
    /// Builds a pointer iterator at the first address, offset 12.
    /// </summary>
    internal static unsafe PointerIterator* BeginOf(PointerVector3* a, PointerIterator* b)
    {
        SetPointerIteratorState((PointerIterator*)b,
             (LinkedSet.const_iterator*)*(int*)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
        PointerIterator* _Ret = (PointerIterator*)b;
        return _Ret;
    }
    
    /// <summary>
    /// Builds the end iterator at the last address, offset 16.
    /// </summary>
    internal static unsafe PointerIterator* EndOf(PointerVector3* a, PointerIterator* b)
    {
        SetPointerIteratorState((PointerIterator*)b,
             (LinkedSet.const_iterator*)*(int*)((byte*)a + 16), (NativeStd._Container_base_aux*)a);
        PointerIterator* _Ret = (PointerIterator*)b;
        return _Ret;
    }
    
    /// <summary>
    /// Reports an unbound iterator, or one at or past the container's last address (compared
    /// unsigned), then returns the stored address as the element pointer.
    /// </summary>
    internal static unsafe LinkedSet.const_iterator* ConstElementPtr(PointerIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        LinkedSet.const_iterator* _Tmp = (LinkedSet.const_iterator*)(*(int*)((byte*)a + 4));
        return _Tmp;
    }
    
    /// <summary>
    /// Elements are 8 bytes apart. The check runs before the step, so moving onto the end position
    /// is allowed but stepping from it is reported.
    /// </summary>
    internal static unsafe PointerIterator* AdvanceElement(PointerIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 8;
        PointerIterator* _Ret = (PointerIterator*)a;
        return _Ret;
    }
    
    /// <summary>
    /// True when the two pointer iterators differ, by negating PointerIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ElementNotEqual(PointerIterator* a, PointerIterator* _Right)
    {
        bool _Bool1;
        _Bool1 = !PointerIteratorsEqual((PointerListIterator*)a, (PointerListIterator*)_Right);
        bool _Ret = _Bool1;
        return _Ret;
    }
    
    /// <summary>
    /// The plot's scale is read from the holder at offset 20.
    /// </summary>
    internal static unsafe plt.ScaleIntf_t* PlotScale(plt.AreaPlot *a)
    {
        plt.ScaleIntf_t* _Tmp = GetScale((Globals.ScaleHolder*)((byte*)a + 20));
        return (plt.ScaleIntf_t*)_Tmp;
    }
    
    
    /// <summary>
    /// Fills the plot info with three 32-bit pointers: param at offset 0, X series at 4, Y series
    /// at 8.
    /// </summary>
    internal static unsafe plt.AreaPlot.PlotInfo_t* InitPlotInfo(plt.AreaPlot.PlotInfo_t* a, plt.AreaPlotParam_t* aParam, plt.Cpg* aXSeries, plt.Cpg* aYSeries)
    {
        *(int*)a = (int)aParam;
        *(int*)((byte*)a + 4) = (int)aXSeries;
        *(int*)((byte*)a + 8) = (int)aYSeries;
        return (plt.AreaPlot.PlotInfo_t*)a;
    }
    
    /// <summary>
    /// Returns the whole series element under the iterator, through SeriesIteratorValue.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t* DepthPointOf(SeriesIterator* a)
    {
        bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Tmp = SeriesIteratorValue(a);
        return (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)_Tmp;
    }
    
    /// <summary>
    /// Same bound check as AdvanceElement, but the step is one 592-byte series element, matching
    /// RangeCount.
    /// </summary>
    internal static unsafe SeriesIterator* AdvanceDepthIterator(SeriesIterator *a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 592;
        SeriesIterator* _Ret = (SeriesIterator*)a;
        return _Ret;
    }
    
    /// <summary>
    /// True when the series iterators differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DepthIteratorNotEqual(SeriesIterator* a, SeriesIterator* _Right)
    {
        bool _Bool1;
        _Bool1 = !SeriesIteratorsEqual((SeriesIterator*)a, _Right);
        bool _Ret = _Bool1;
        return _Ret;
    }
    
    /// <summary>
    /// Returns the series under a const iterator, through SeriesConstIteratorValue.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t* SeriesOfIterator(SeriesConstIterator *a)
    {
        bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Tmp = SeriesConstIteratorValue(a);
        return (bc.ProfileTrackPlot_t.TrackProfileSeries_t*)_Tmp;
    }

    /// <summary>
    /// A const series iterator has the same layout as the non-const one, so it is advanced by
    /// reusing AdvanceDepthIterator, with the same checks and 592-byte step.
    /// </summary>
    internal static unsafe SeriesConstIterator* AdvanceSeriesIterator(SeriesConstIterator* a)
    {
        void* parm1 = a;
        AdvanceDepthIterator((SeriesIterator*)parm1);
        SeriesConstIterator* _Ret = (SeriesConstIterator*)a;
        return _Ret;
    }    

    /// <summary>
    /// Returns the depth point under the iterator.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* DepthPointOfIterator(DepthIterator* a)
    {
        bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Tmp = DepthIteratorValue(a);
        return (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)_Tmp;
    }    
    
    /// <summary>
    /// Returns the depth point under a const iterator.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* DepthPointOfRef(DepthConstIterator* a)
    {
        bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Tmp = DepthConstIteratorValue(a);
        return (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)_Tmp;
    }
    
    /// <summary>
    /// Depth points are 16 bytes apart, the same size that Capacity, SizeOf and FillDepths use.
    /// </summary>
    internal static unsafe DepthConstIterator* AdvanceDepthRef(DepthConstIterator* a)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 16))
            _invalid_parameter_noinfo();
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 16;
        DepthConstIterator* _Ret = (DepthConstIterator*)a;
        return _Ret;
    }
    
    /// <summary>
    /// True when the depth const iterators differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DepthRefNotEqual(DepthConstIterator* a, DepthConstIterator* _Right)
    {
        bool _Bool1;
        _Bool1 = !DepthConstIteratorsEqual((DepthConstIterator*)a, _Right);
        bool _Ret = _Bool1;
        return _Ret;
    }

    /// <summary>
    /// Releases the held head through ResetHeadPointer.
    /// </summary>
    internal static unsafe void ClearList(Globals.HeadHolder* a)
    {
        ResetHeadPointer((HeadPointer*)a);
        return;
    }

    /// <summary>
    /// Clears the map through its base type.
    /// </summary>
    internal static unsafe void ClearDepthMap(DepthMap* a)
    {
        ClearDepthMapBase((DepthMapBase*)a);
        return;
    }

    /// <summary>
    /// Clears the set through its base type.
    /// </summary>
    internal static unsafe void ClearDepthSet(DepthSet* a)
    {
        ClearDepthSetBase((DepthSetBase*)a);
        return;
    }
    
    /// <summary>
    /// Clears the vector through its base type.
    /// </summary>
    internal static unsafe void ClearDepthVector(DepthVectorHolder* a)
    {
        ClearDepthVectorBase((DepthVectorBase*)a);
        return;
    }

    /// <summary>
    /// Initializes the holder with aPtr and returns the holder.
    /// </summary>
    internal static unsafe Globals.HeadHolder* AssignHead(Globals.HeadHolder* a, plt.SeriesHead* aPtr)
    {
        InitHeadPointer((HeadPointer*)a, aPtr);
        return (Globals.HeadHolder*)a;
    }
    
    /// <summary>
    /// The head pointer is the first 32-bit word of the holder.
    /// </summary>
    internal static unsafe plt.SeriesHead* HeadValue(HeadPointer* a)
    {
        plt.SeriesHead* _Tmp = (plt.SeriesHead*)*(int*)a;
        return _Tmp;
    }

    /// <summary>
    /// Capacity in 16-byte depth points: (end - first) &gt;&gt; 4, or 0 when no storage is
    /// allocated. Example: first 0x1000 and end 0x1040 give 4.
    /// </summary>
    internal static unsafe uint Capacity(DepthVector* a)
    {
        int _Tmp;
        if (*(int*)((byte*)a + 12) != 0)
            _Tmp = (*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 4;
        else
            _Tmp = 0;
        
        uint _Tmp1 = (uint)(_Tmp);
        return _Tmp1;
    }
    
    /// <summary>
    /// Element count in depth points, (last - first) &gt;&gt; 4; with all three addresses zeroed it
    /// is 0.
    /// </summary>
    internal static unsafe uint SizeOf(DepthVector* a)
    {
        uint _Ret = (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) >> 4);
        return _Ret;
    }
    
    /// <summary>
    /// Returns the allocator's maximum size, which ReserveDepths uses as its upper limit.
    /// </summary>
    internal static unsafe uint AllocatedCapacity(DepthVector* a)
    {
        uint _Ret = (uint)DepthAllocatorMaxSize((DepthAllocator*)((byte*)a + 8));
        return _Ret;
    }
    
    /// <summary>
    /// All three addresses are zeroed first, so a request for 0 leaves an empty vector and returns
    /// false. A request above the allocator limit goes to ThrowLengthError. Otherwise storage is
    /// allocated, last is set equal to first, and end is set to first + capacity * 16. Example:
    /// capacity 3 places end 48 bytes past first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveDepths(DepthVector* a, uint _Capacity)
    {
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
        bool _Ret;
        if (_Capacity != 0)
        {
            if (AllocatedCapacity(a) < _Capacity)
                ThrowLengthError();
            else
            {
                *(int*)((byte*)a + 12) = (int)AllocateArray(_Capacity, (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)null);
                *(int*)((byte*)a + 16) =
                    *(int*)((byte*)a + 12);
                *(int*)((byte*)a + 20) =
                    (*(int*)((byte*)a + 12) + (int)(_Capacity << 4));
            }
            _Ret = true;
        }
        else
            _Ret = false;
        return _Ret;
    }
    
    /// <summary>
    /// Destroys the depth points in [_First, _Last) through the vector's allocator at offset 8,
    /// without freeing their storage.
    /// </summary>
    internal static unsafe void DestroyDepthRange(DepthVector* a, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _First,
     bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Last)
    {
        DestroyDepths(_First, _Last, (DepthAllocator*)((byte*)a + 8));
        return;
    }
    
    /// <summary>
    /// Destroys [first, last), then frees the storage, with the capacity worked out as in Capacity.
    /// All three addresses are zeroed even when storage was null, so a second call does nothing.
    /// </summary>
    internal static unsafe void ReleaseDepths(DepthVector* a)
    {
        if (*(int*)((byte*)a + 12) != 0)
        {
            DestroyDepthRange(a, (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)*(int*)((byte*)a + 12),
                 (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)*(int*)((byte*)a + 16));
            DeallocateDepths((DepthAllocator*)((byte*)a + 8),
                 (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)*(int*)((byte*)a + 12),
                 (uint)((*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) >> 4));
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 16) = 0;
        *(int*)((byte*)a + 20) = 0;
        return;
    }
    
    /// <summary>
    /// Constructs _Count copies of *_Val starting at _Ptr and returns the address just past them,
    /// 16 bytes per point. Example: 5 points give _Ptr + 80. The vector's last address is not moved
    /// here.
    /// </summary>
    internal static unsafe bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* FillDepths(DepthVector* a, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Ptr,
     uint _Count, bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Val)
    {
        UninitializedFillDepths(_Ptr, _Count, _Val, (DepthAllocator*)((byte*)a + 8));
        bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t* _Ret = (bc.ProfileTrackPlot_t.TrackProfileSeries_t.DepthPoint_t*)((byte*)_Ptr +
                                                                   _Count * 16);
        return _Ret;
    }
    
    /// <summary>
    /// Returns the allocator unchanged.
    /// </summary>
    internal static unsafe DepthAllocator* Self(DepthAllocator* a)
    {
        return (DepthAllocator*)a;
    }
    
    /// <summary>
    /// Assignment between these allocators copies nothing; a is returned unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe DepthAllocator* AssignAllocator(DepthAllocator* a, DepthAllocator* b)
    {
        return (DepthAllocator*)a;
    }
    #endregion

}
