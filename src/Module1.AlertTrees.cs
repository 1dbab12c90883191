internal partial class Module1 {
    /// <summary>
    /// Writes one stored integer setting to the registry, but only when the buffer slot 96 bytes
    /// into the setting object holds a value; an empty slot means nothing is written and the
    /// existing registry value stays as it is. The registry key handle sits 4 bytes in and the
    /// value name 68 bytes in.
    /// </summary>
    internal static unsafe void SaveDwordSetting(Windows2.DwordSetting* aObject) {
        if (HasBufferSlot((Globals.BufferSlot*)((nint)aObject + 96))) {
            WriteDwordValue((Windows2.RegKey_t*)((nint)aObject + 4), (NativeStd.NativeString*)((nint)aObject + 68), AccessBufferSlot((Globals.BufferSlot*)((nint)aObject + 96)));
        }
    }
    
    /// <summary>
    /// Returns a pointer to the byte 17 bytes into a node. A nonzero byte marks the sentinel head
    /// node that stands in for every missing child. InitNode sets it to zero for real nodes, so the
    /// loops below stop when they reach it.
    /// </summary>
    internal static unsafe sbyte* NodeIsNil(NativeStd.AlertTree._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 17);
    }
    
    /// <summary>
    /// Node layout used throughout: left child pointer at 0, parent at 4, right child at 8, value
    /// at 12, color byte at 16, nil flag at 17. These accessors return the address of a slot, so
    /// callers can read or overwrite the link in place.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node** NodeLeft(NativeStd.AlertTree._Node* _Pnode) {
        return (NativeStd.AlertTree._Node**)_Pnode;
    }
    
    /// <summary>
    /// In the head node this slot holds the root. The root's own parent slot points back to the
    /// head, which is how rotations and iterator climbing detect the top of the tree.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node** NodeParent(NativeStd.AlertTree._Node* _Pnode) {
        return (NativeStd.AlertTree._Node**)((nint)_Pnode + 4);
    }
    
    /// <summary>
    /// In the head node this slot holds the rightmost (largest) node, as TreeRightmost relies on.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node** NodeRight(NativeStd.AlertTree._Node* _Pnode) {
        return (NativeStd.AlertTree._Node**)((nint)_Pnode + 8);
    }
    
    /// <summary>
    /// Builds an iterator at the leftmost node, which the head keeps in its left slot. On an empty
    /// tree the leftmost slot holds the head itself, so begin equals end.
    /// </summary>
    internal static unsafe NativeStd.NodeList3.iterator* TreeBegin(NativeStd.NodeList3* _Plist, NativeStd.NodeList3.iterator* _Right) {
        InitIterator(_Right, TreeLeftmost(_Plist)[0], _Plist);
        NativeStd.NodeList3.iterator* ptr = _Right;
        return ptr;
    }
    
    /// <summary>
    /// The end position is the head node, whose pointer is stored 24 bytes into the container.
    /// Incrementing past the largest element also lands on it (see AdvanceIterator).
    /// </summary>
    internal static unsafe NativeStd.NodeList3.iterator* TreeEnd(NativeStd.NodeList3* _Plist, NativeStd.NodeList3.iterator* _Right) {
        InitIterator(_Right, *(NativeStd.AlertTree._Node**)((nint)_Plist + 24), _Plist);
        NativeStd.NodeList3.iterator* ptr = _Right;
        return ptr;
    }
    
    /// <summary>
    /// The element count is a signed int 28 bytes into the container, reinterpreted as unsigned.
    /// ClearTree resets it to 0.
    /// </summary>
    internal static unsafe uint TreeSize(NativeStd.NodeList3* _Plist) {
        uint num = (uint)(*(int*)((nint)_Plist + 28));
        return num;
    }
    
    /// <summary>
    /// Returns the head's left slot, which holds the smallest node, or the head itself when the
    /// tree is empty.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node** TreeLeftmost(NativeStd.NodeList3* _Plist) {
        NativeStd.AlertTree._Node** ptr = NodeLeft(*(NativeStd.AlertTree._Node**)((nint)_Plist + 24));
        return ptr;
    }
    
    /// <summary>
    /// Walks right children until the next one is the nil head, returning the largest node in the
    /// subtree. The caller must pass a real node: the loop reads its right link before checking
    /// anything.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node* TreeMax(NativeStd.AlertTree._Node* _Pnode) {
        while (NodeIsNil(NodeRight(_Pnode)[0])[0] == 0) {
            _Pnode = NodeRight(_Pnode)[0];
        }
        NativeStd.AlertTree._Node* ptr = _Pnode;
        return ptr;
    }
    
    /// <summary>
    /// Mirror of TreeMax: follows left links to the smallest node in the subtree. AdvanceIterator
    /// uses it to find the first node of a right subtree.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node* TreeMin(NativeStd.AlertTree._Node* _Pnode) {
        while (NodeIsNil(NodeLeft(_Pnode)[0])[0] == 0) {
            _Pnode = NodeLeft(_Pnode)[0];
        }
        NativeStd.AlertTree._Node* ptr = _Pnode;
        return ptr;
    }
    
    /// <summary>
    /// Returns the head's right slot, which holds the largest node.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node** TreeRightmost(NativeStd.NodeList3* _Plist) {
        NativeStd.AlertTree._Node** ptr = NodeRight(*(NativeStd.AlertTree._Node**)((nint)_Plist + 24));
        return ptr;
    }
    
    /// <summary>
    /// Returns the head's parent slot, which holds the root. Writing through it (as RotateLeft,
    /// RotateRight and ClearTree do) replaces the root.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node** TreeRoot(NativeStd.NodeList3* _Plist) {
        NativeStd.AlertTree._Node** ptr = NodeParent(*(NativeStd.AlertTree._Node**)((nint)_Plist + 24));
        return ptr;
    }
    
    /// <summary>
    /// Frees one node with delete; the allocator and count arguments play no part in the release.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeStd.TreeNodeAllocator* _Al, NativeStd.AlertTree._Node* _Ptr, uint count) {
        delete(_Ptr);
    }
    
    /// <summary>
    /// Forwards to DestroyNodePtrValue, which has an empty body, so destroying a stored node
    /// pointer does nothing.
    /// </summary>
    internal static unsafe void DestroyNodePtr(NativeStd.TreeNodePtrAllocator* _Al, NativeStd.AlertTree._Node** _Ptr) {
        DestroyNodePtrValue(_Ptr);
    }
    
    /// <summary>
    /// Address of the color byte at offset 16. InitNode stores the caller's color argument there.
    /// </summary>
    internal static unsafe sbyte* NodeColor(NativeStd.AlertTree._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 16);
    }
    
    /// <summary>
    /// The stored alert value starts 12 bytes into the node, after the three link pointers.
    /// </summary>
    internal static unsafe ioa.BaseStationEvent_t.UserAlert_t* NodeValue(NativeStd.AlertTree._Node* _Pnode) {
        return (ioa.BaseStationEvent_t.UserAlert_t*)((nint)_Pnode + 12);
    }
    
    /// <summary>
    /// Empties the tree. The nodes are erased from the current root first, because the root link is
    /// overwritten straight after. The head is then restored to its empty state: root, leftmost and
    /// rightmost all point back at the head, and the count is 0. Skipping any of these resets would
    /// leave begin or end pointing at freed nodes.
    /// </summary>
    internal static unsafe void ClearTree(NativeStd.NodeList3* _Plist) {
        EraseSubtree(_Plist, TreeRoot(_Plist)[0]);
        *TreeRoot(_Plist) = *(NativeStd.AlertTree._Node**)((nint)_Plist + 24);
        *(int*)((nint)_Plist + 28) = 0;
        *TreeLeftmost(_Plist) = *(NativeStd.AlertTree._Node**)((nint)_Plist + 24);
        *TreeRightmost(_Plist) = *(NativeStd.AlertTree._Node**)((nint)_Plist + 24);
    }
    
    /// <summary>
    /// Frees every node under the given root without using the tree's links afterwards. Each right
    /// subtree is handled by recursion. The left spine is walked in the loop, so recursion depth
    /// follows right branches only. Reaching the nil head stops both the recursion and the loop,
    /// which makes an empty subtree a no-op.
    /// </summary>
    internal static unsafe void EraseSubtree(NativeStd.NodeList3* _Plist, NativeStd.AlertTree._Node* _Rootnode) {
        NativeStd.AlertTree._Node* ptr = _Rootnode;
        while (NodeIsNil(ptr)[0] == 0) {
            // The right subtree is released before this node is destroyed, because its link is
            // read from the node.
            EraseSubtree(_Plist, NodeRight(ptr)[0]);
            // The left child is saved before the node is freed; after DestroyNode and
            // DeallocateNode its links can no longer be read.
            ptr = NodeLeft(ptr)[0];
            // The node allocator lives 12 bytes into the container.
            DestroyNode((NativeStd.TreeNodeAllocator*)((nint)_Plist + 12), _Rootnode);
            DeallocateNode((NativeStd.TreeNodeAllocator*)((nint)_Plist + 12), _Rootnode, 1U);
            _Rootnode = ptr;
        }
    }
    
    /// <summary>
    /// Allocates raw storage for _Count nodes through AllocateArray. The links and value are not
    /// initialized; InitNode fills them.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node* AllocateNode(NativeStd.TreeNodeAllocator* _Al, uint _Count) {
        NativeStd.AlertTree._Node* ptr = AllocateArray<NativeStd.AlertTree._Node>(_Count, null);
        return ptr;
    }
    
    /// <summary>
    /// Stores a copy of the node pointer in _Val into the slot at _Ptr; the allocator argument is
    /// not consulted.
    /// </summary>
    internal static unsafe void ConstructNodePtr(NativeStd.TreeNodePtrAllocator* _Al, NativeStd.AlertTree._Node** _Ptr, NativeStd.AlertTree._Node** _Val) {
        ConstructNodePtrValue(_Ptr, _Val);
    }
    
    /// <summary>
    /// A mutable iterator has the same layout as a const iterator, so construction is delegated
    /// through a pointer cast.
    /// </summary>
    internal static unsafe NativeStd.NodeList3.iterator* InitIterator(NativeStd.NodeList3.iterator* self, NativeStd.AlertTree._Node* _Pnode, NativeStd.NodeList3* _Plist) {
        InitConstIterator((NativeStd.NodeList3.const_iterator*)self, _Pnode, _Plist);
        return self;
    }
    
    /// <summary>
    /// Two iterators are equal when they hold the same node pointer (the word at offset 4). If self
    /// has no owning container, or the two iterators belong to different containers,
    /// _invalid_parameter_noinfo is invoked before the comparison.
    /// </summary>
    internal static unsafe bool IteratorsEqual(NativeStd.NodeList3.const_iterator* self, NativeStd.NodeList3.const_iterator* _Right) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)self, (NativeStd._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        int num;
        // Example: begin and end of an empty tree both hold the head node, so they compare equal.
        if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) {
            num = 1;
        } else {
            num = 0;
        }
        return num != 0;
    }
    
    /// <summary>
    /// Negation of IteratorsEqual, so it runs the same container checks.
    /// </summary>
    internal static unsafe bool IteratorsDiffer(NativeStd.NodeList3.const_iterator* self, NativeStd.NodeList3.const_iterator* _Right) {
        int num;
        if (!IteratorsEqual(self, _Right)) {
            num = 1;
        } else {
            num = 0;
        }
        return num != 0;
    }
    
    /// <summary>
    /// Left rotation around _Wherenode (x) with right child y. y's left subtree becomes x's right
    /// subtree. y takes x's place under x's parent, or becomes the root. x becomes y's left child.
    /// In-order order is kept. Example: x=5 with right y=8, and y has left 7; afterwards 8 sits
    /// where 5 was, 5 is its left child, and 7 is 5's right child.
    /// </summary>
    internal static unsafe void RotateLeft(NativeStd.NodeList3* _Plist, NativeStd.AlertTree._Node* _Wherenode) {
        NativeStd.AlertTree._Node* ptr = *NodeRight(_Wherenode);
        *NodeRight(_Wherenode) = *NodeLeft(ptr);
        // The moved subtree gets a new parent only when it is a real node; the nil head's parent
        // slot holds the root and must not be overwritten.
        if (NodeIsNil(*NodeLeft(ptr))[0] == 0) {
            *NodeParent(*NodeLeft(ptr)) = _Wherenode;
        }
        *NodeParent(ptr) = *NodeParent(_Wherenode);
        // The root is recognised by comparing with the head's parent slot, not by the parent
        // pointer, because the root's parent is the head itself.
        if (_Wherenode != TreeRoot(_Plist)[0]) {
            // Whichever of the parent's child slots held x is redirected to y.
            if (_Wherenode != *NodeLeft(*NodeParent(_Wherenode))) {
                *NodeRight(*NodeParent(_Wherenode)) = ptr;
            } else {
                *NodeLeft(*NodeParent(_Wherenode)) = ptr;
            }
        } else {
            *TreeRoot(_Plist) = ptr;
        }
        *NodeLeft(ptr) = _Wherenode;
        *NodeParent(_Wherenode) = ptr;
    }
    
    /// <summary>
    /// Mirror of RotateLeft: x's left child y moves up, y's right subtree becomes x's left subtree,
    /// and x becomes y's right child. It also guards against writing the nil head's parent slot and
    /// updates the root through the head when x was the root.
    /// </summary>
    internal static unsafe void RotateRight(NativeStd.NodeList3* _Plist, NativeStd.AlertTree._Node* _Wherenode) {
        NativeStd.AlertTree._Node* ptr = *NodeLeft(_Wherenode);
        *NodeLeft(_Wherenode) = *NodeRight(ptr);
        // Same rule as in RotateLeft: the nil head's parent slot holds the root, so it is left
        // alone.
        if (NodeIsNil(*NodeRight(ptr))[0] == 0) {
            *NodeParent(*NodeRight(ptr)) = _Wherenode;
        }
        *NodeParent(ptr) = *NodeParent(_Wherenode);
        // The root test again goes through the head's parent slot.
        if (_Wherenode != TreeRoot(_Plist)[0]) {
            // Any x that is not its parent's right child is taken to be the left child.
            if (_Wherenode != *NodeRight(*NodeParent(_Wherenode))) {
                *NodeLeft(*NodeParent(_Wherenode)) = ptr;
            } else {
                *NodeRight(*NodeParent(_Wherenode)) = ptr;
            }
        } else {
            *TreeRoot(_Plist) = ptr;
        }
        *NodeRight(ptr) = _Wherenode;
        *NodeParent(_Wherenode) = ptr;
    }
    
    /// <summary>
    /// Forwards to DestroyNodeValue, which has an empty body, so the stored value needs no cleanup
    /// before the node memory is freed.
    /// </summary>
    internal static unsafe void DestroyNode(NativeStd.TreeNodeAllocator* _Al, NativeStd.AlertTree._Node* _Ptr) {
        DestroyNodeValue(_Ptr);
    }
    
    /// <summary>
    /// Sets up the iterator base, then stores the node at offset 4. The node is stored before the
    /// container check, so a null container still leaves the node recorded when
    /// _invalid_parameter_noinfo is raised. AdoptContainer then ties the iterator to the container
    /// that IteratorsEqual and AdvanceIterator later check.
    /// </summary>
    internal static unsafe NativeStd.NodeList3.const_iterator* InitConstIterator(NativeStd.NodeList3.const_iterator* self, NativeStd.AlertTree._Node* _Pnode, NativeStd.NodeList3* _Plist) {
        InitConstIteratorBase((NativeStd.ConstIteratorBase*)self);
        *(NativeStd.AlertTree._Node**)((nint)self + 4) = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)self, (NativeStd._Container_base_aux*)_Plist);
        return self;
    }
    
    /// <summary>
    /// Prefix increment: moves to the in-order successor and returns the same iterator.
    /// </summary>
    internal static unsafe NativeStd.NodeList3.const_iterator* IncrementIterator(NativeStd.NodeList3.const_iterator* self) {
        AdvanceIterator(self);
        NativeStd.NodeList3.const_iterator* ptr = self;
        return ptr;
    }
    
    /// <summary>
    /// Reads the node pointer held at offset 4 of the iterator.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node* IteratorNode(NativeStd.NodeList3.const_iterator* self) {
        NativeStd.AlertTree._Node* ptr = *(NativeStd.AlertTree._Node**)((nint)self + 4);
        return ptr;
    }
    
    /// <summary>
    /// Fills a freshly allocated node: the three links in slot order left, parent, right, then the
    /// value, then the color byte. The nil flag is set to 0, marking a real node. Only the first
    /// int of the value is copied into the node.
    /// </summary>
    internal static unsafe NativeStd.AlertTree._Node* InitNode(NativeStd.AlertTree._Node* self, NativeStd.AlertTree._Node* _Larg, NativeStd.AlertTree._Node* _Parg, NativeStd.AlertTree._Node* _Rarg, ioa.BaseStationEvent_t.UserAlert_t* _Val, sbyte _Carg) {
        ((NativeStd.AlertTree._Node**)self)[0] = _Larg;
        ((NativeStd.AlertTree._Node**)self)[1] = _Parg;
        ((NativeStd.AlertTree._Node**)self)[2] = _Rarg;
        *(int*)((nint)self + 12) = *(int*)_Val;
        *(sbyte*)((nint)self + 16) = _Carg;
        *(sbyte*)((nint)self + 17) = 0;
        // Returning self lets a call chain use the node right after construction.
        return self;
    }
    
    /// <summary>
    /// Each constructor layer delegates to the next base down; the chain ends in
    /// InitIteratorBaseAux.
    /// </summary>
    internal static unsafe NativeStd.ConstIteratorBase* InitConstIteratorBase(NativeStd.ConstIteratorBase* self) {
        InitIteratorBaseHolder((NativeStd.IteratorBaseHolder*)self);
        return self;
    }
    
    /// <summary>
    /// Last link of the chain: the auxiliary iterator base is initialized on the same storage.
    /// </summary>
    internal static unsafe NativeStd.IteratorBaseHolder* InitIteratorBaseHolder(NativeStd.IteratorBaseHolder* self) {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)self);
        return self;
    }
    
    /// <summary>
    /// Moves to the in-order successor. If there is a right subtree, the successor is its smallest
    /// node. Otherwise the iterator climbs while it is a right child; the first parent reached from
    /// a left branch is the successor. If the climb reaches the head, that head becomes the end
    /// position. Incrementing end itself, or an iterator with no container, invokes
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe void AdvanceIterator(NativeStd.NodeList3.const_iterator* self) {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        // The iterator's node slot is updated in place through this pointer.
        NativeStd.AlertTree._Node** current = (NativeStd.AlertTree._Node**)((nint)self + 4);
        if (NodeIsNil(*current)[0] != 0) {
            _invalid_parameter_noinfo();
        } else if (NodeIsNil(*NodeRight(*current))[0] == 0) {
            *current = TreeMin(*NodeRight(*current));
        } else {
            // Example with root 5, left 3, right 8. From 3, the parent is 5 and 3 is not its right
            // child, so the result is 5. From 8, the climb passes 5 (8 is its right child) and
            // reaches the head, so the result is end.
            NativeStd.AlertTree._Node* ptr;
            while (true) {
                ptr = *NodeParent(*current);
                // Stopping at the nil head covers the climb from the largest node, and ptr then
                // holds the head.
                if (NodeIsNil(ptr)[0] != 0 || *current != *NodeRight(ptr)) {
                    break;
                }
                *current = ptr;
            }
            *current = ptr;
        }
    }
    
    /// <summary>
    /// Writes the int as a registry value with type code 3 and a length of 4 bytes, the size of one
    /// int.
    /// </summary>
    internal static unsafe void WriteDwordValue(Windows2.RegKey_t* key, NativeStd.NativeString* aName, int* aValue) {
        WriteRegistryValue(key, aName, 3U, aValue, 4U);
    }
    
    /// <summary>
    /// Reads back into the int through the same type code and a 4-byte length. The result of the
    /// query is not checked here.
    /// </summary>
    internal static unsafe void ReadDwordValue(Windows2.RegKey_t* key, NativeStd.NativeString* aName, int* aValue) {
        QueryRegistryValue(key, aName, 3U, aValue, 4U);
    }
    
    /// <summary>
    /// These allocators keep no state, so copying or constructing one only hands back self.
    /// </summary>
    internal static unsafe NativeStd.TreeNodePtrAllocator* InitNodePtrAllocator(NativeStd.TreeNodePtrAllocator* self, NativeStd.SwapHelper* other) {
        return self;
    }
    
    internal static unsafe void DestroyNodePtrValue(NativeStd.AlertTree._Node** _Ptr) { }
    
    internal static unsafe NativeStd.TreeNodeAllocator* InitNodeAllocator(NativeStd.TreeNodeAllocator* self, NativeStd.SwapHelper* other) {
        return self;
    }
    
    /// <summary>
    /// PlacementAllocate yields storage at _Ptr for one 4-byte pointer; the copy is skipped when it
    /// returns null.
    /// </summary>
    internal static unsafe void ConstructNodePtrValue(NativeStd.AlertTree._Node** _Ptr, NativeStd.AlertTree._Node** _Val) {
        NativeStd.AlertTree._Node** ptr = (NativeStd.AlertTree._Node**)PlacementAllocate(4U, _Ptr);
        if (ptr != null) {
            *ptr = *_Val;
        }
    }
    
    internal static unsafe void DestroyNodeValue(NativeStd.AlertTree._Node* _Ptr) { }
    
    /// <summary>
    /// The allocator holder also has no state to copy.
    /// </summary>
    internal static unsafe NativeStd.AllocatorHolder* InitAllocatorHolder(NativeStd.AllocatorHolder* self, NativeStd.SwapHelper* other) {
        return self;
    }
    
    /// <summary>
    /// Stores the int pointed to by rhs into the slot through AccessBufferSlot, then returns the
    /// slot so assignments can chain.
    /// </summary>
    internal static unsafe Globals.BufferSlot* AssignBufferSlot(Globals.BufferSlot* slot, int* rhs) {
        AccessBufferSlot(slot, rhs);
        Globals.BufferSlot* ptr = slot;
        return ptr;
    }
    
    /// <summary>
    /// Copies one slot into another: a held value is copied from the first int of rhs, and an empty
    /// rhs empties the target through FreeBufferSlot. Self-assignment is skipped, so a slot is
    /// never freed while reading from itself.
    /// </summary>
    internal static unsafe void CopyBufferSlot(Globals.BufferSlot* slot, Globals.BufferSlot* rhs) {
        if (slot != rhs) {
            if (HasBufferSlot(rhs)) {
                AccessBufferSlot(slot, *(int*)rhs);
            } else {
                FreeBufferSlot(slot);
            }
        }
    }
    
    /// <summary>
    /// Assignment form of CopyBufferSlot that returns the left slot for chaining.
    /// </summary>
    internal static unsafe Globals.BufferSlot* AssignBufferSlot(Globals.BufferSlot* Left, Globals.BufferSlot* Right) {
        CopyBufferSlot(Left, Right);
        Globals.BufferSlot* ptr = Left;
        return ptr;
    }

    /// <summary>
    /// Unlocks bits previously locked on this bitmap, passing the native GDI+ bitmap handle stored
    /// 4 bytes into the wrapper. The returned status is also recorded as the image's last error
    /// when it is not Ok.
    /// </summary>
    internal static unsafe Gdiplus.Status UnlockBitmapBits(Gdiplus.Bitmap* self, Gdiplus.BitmapData* lockedBitmapData) {
        Gdiplus.Status result = SetImageStatus((Gdiplus.Image*)self, GdipBitmapUnlockBits(*(Gdiplus.GpBitmap**)((nint)self + 4), lockedBitmapData));
        return result;
    }
    
    /// <summary>
    /// The pixel buffer pointer of the DIB section is stored 56 bytes into the object.
    /// </summary>
    internal static unsafe uint* DibBits(Graphics2.DibSection_t* Object) {
        uint* ptr = *(uint**)((nint)Object + 56);
        return ptr;
    }
    
    /// <summary>
    /// Records a failing status in the image's last-status field at offset 8 and returns it
    /// unchanged. A zero (Ok) status leaves the stored field alone, so an earlier failure is still
    /// visible after later successful calls.
    /// </summary>
    internal static unsafe Gdiplus.Status SetImageStatus(Gdiplus.Image* self, Gdiplus.Status status) {
        Gdiplus.Status result;
        if ((int)status != 0) {
            *(int*)((nint)self + 8) = (int)status;
            result = status;
        } else {
            result = status;
        }
        return result;
    }
    
    /// <summary>
    /// The operator objects carry no data, so their constructors just return self.
    /// </summary>
    internal static unsafe NativeStd.SwapOperator* InitSwapOperator(NativeStd.SwapOperator* self) {
        return self;
    }
    
    internal static unsafe NativeStd.ExchangeOperator* InitExchangeOperator(NativeStd.ExchangeOperator* self) {
        return self;
    }
    
    internal static unsafe NativeStd.AssignOperator* InitAssignOperator(NativeStd.AssignOperator* self) {
        return self;
    }
    
    /// <summary>
    /// The index that owns the node list sits 9 bytes into the container (PrimaryContainerOf undoes
    /// this offset). Clearing deletes every node in that list.
    /// </summary>
    internal static unsafe void ClearContainerA(boost.multi_index.ContainerA* self) {
        DeleteAllNodesA((boost.multi_index.detail.IndexA*)((nint)self + 9));
    }
    
    /// <summary>
    /// Builds an iterator that points at the header node of the index, as returned by
    /// GetHeaderNode.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexIteratorA* BeginIndexA(boost.multi_index.detail.IndexA* self, boost.multi_index.detail.IndexIteratorA* result) {
        MakeIteratorA(self, result, GetHeaderNode(self));
        boost.multi_index.detail.IndexIteratorA* ptr = result;
        return ptr;
    }
    
    /// <summary>
    /// Disposal forwards to an index head whose body is empty, so no per-index cleanup runs.
    /// </summary>
    internal static unsafe void DisposeIndexA(boost.multi_index.detail.IndexA* self) {
        DisposeIndexHeadA((boost.multi_index.detail.IndexHeadA*)self);
    }
    
    /// <summary>
    /// Same pattern as ClearContainerA for the second container kind: the index 9 bytes in has all
    /// its nodes deleted.
    /// </summary>
    internal static unsafe void ClearContainerB(boost.multi_index.ContainerB* self) {
        DeleteAllNodesB((boost.multi_index.detail.IndexB*)((nint)self + 9));
    }
    
    internal static unsafe void DisposeIndexB(boost.multi_index.detail.IndexB* self) {
        DisposeIndexHeadB((boost.multi_index.detail.IndexHeadB*)self);
    }
    
    /// <summary>
    /// Same 9-byte index offset for the third container kind.
    /// </summary>
    internal static unsafe void ClearContainerC(boost.multi_index.ContainerC* self) {
        DeleteAllNodesC((boost.multi_index.detail.IndexC*)((nint)self + 9));
    }
    
    /// <summary>
    /// The copy form of this constructor also has nothing to copy.
    /// </summary>
    internal static unsafe NativeStd.SwapOperator* InitSwapOperator(NativeStd.SwapOperator* self, NativeStd.SwapOperator* other) {
        return self;
    }
    
    internal static unsafe void DisposeIndexC(boost.multi_index.detail.IndexC* self) {
        DisposeIndexHeadC((boost.multi_index.detail.IndexHeadC*)self);
    }
    
    /// <summary>
    /// Same 9-byte index offset for the fourth container kind.
    /// </summary>
    internal static unsafe void ClearContainerD(boost.multi_index.ContainerD* self) {
        DeleteAllNodesD((boost.multi_index.detail.IndexD*)((nint)self + 9));
    }
    
    internal static unsafe NativeStd.ExchangeOperator* InitExchangeOperator(NativeStd.ExchangeOperator* self, NativeStd.ExchangeOperator* other) {
        return self;
    }
    
    /// <summary>
    /// This index kind disposes through the shared index base, whose body is also empty.
    /// </summary>
    internal static unsafe void DisposeIndexD(boost.multi_index.detail.IndexD* self) {
        DisposeIndexBase((boost.multi_index.detail.IndexBase*)self);
    }
    
    /// <summary>
    /// Same 9-byte index offset for the fifth container kind.
    /// </summary>
    internal static unsafe void ClearContainerE(boost.multi_index.ContainerE* self) {
        DeleteAllNodesE((boost.multi_index.detail.IndexE*)((nint)self + 9));
    }
    
    internal static unsafe NativeStd.AssignOperator* InitAssignOperator(NativeStd.AssignOperator* self, NativeStd.AssignOperator* other) {
        return self;
    }
    
    internal static unsafe void DisposeIndexE(boost.multi_index.detail.IndexE* self) {
        DisposeIndexHeadE((boost.multi_index.detail.IndexHeadE*)self);
    }
    
    /// <summary>
    /// Each tail constructor initializes its tuple base on the same storage and returns self.
    /// </summary>
    internal static unsafe boost.tuples.TailA* InitTailA(boost.tuples.TailA* self) {
        InitTupleBaseA((boost.tuples.TupleBaseA*)self);
        return self;
    }
    
    internal static unsafe boost.tuples.TailB* InitTailB(boost.tuples.TailB* self) {
        InitTupleBaseB((boost.tuples.TupleBaseB*)self);
        return self;
    }
    
    internal static unsafe boost.tuples.TailC* InitTailC(boost.tuples.TailC* self) {
        InitTupleBaseC((boost.tuples.TupleBaseC*)self);
        return self;
    }
    
    internal static unsafe boost.tuples.TailD* InitTailD(boost.tuples.TailD* self) {
        InitTupleBaseD((boost.tuples.TupleBaseD*)self);
        return self;
    }
    
    internal static unsafe boost.tuples.TailE* InitTailE(boost.tuples.TailE* self) {
        InitTupleBaseE((boost.tuples.TupleBaseE*)self);
        return self;
    }
    
    /// <summary>
    /// Allocates raw storage for exactly one node through the container's allocator view.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeValueA* AllocateNodeValueA(boost.multi_index.ContainerA* self) {
        boost.multi_index.detail.NodeValueA* ptr = AllocNodeA((NativeStd.MoveAssignOperator*)self, 1U);
        return ptr;
    }
    
    /// <summary>
    /// Releases a single node previously obtained from AllocateNodeValueA.
    /// </summary>
    internal static unsafe void DeallocateNodeValueA(boost.multi_index.ContainerA* self, boost.multi_index.detail.NodeValueA* x) {
        FreeNodeA((NativeStd.MoveAssignOperator*)self, x, 1U);
    }
    
    /// <summary>
    /// Recovers the enclosing container from a pointer to its member 4 bytes in. A null member maps
    /// to null instead of to an address 4 bytes below zero.
    /// </summary>
    internal static unsafe boost.multi_index.ContainerA* ContainerAFromMember(boost.multi_index.detail.ContainerMemberA* member) {
        boost.multi_index.ContainerA* ptr;
        if (member != null) {
            ptr = (boost.multi_index.ContainerA*)((nint)member - 4);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// Wraps a raw node pointer into an index iterator held in the caller-supplied result.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexIteratorA* MakeIteratorA(boost.multi_index.detail.IndexA* self, boost.multi_index.detail.IndexIteratorA* result, boost.multi_index.detail.NodeValueA* node) {
        MakeIndexIterator(result, node);
        boost.multi_index.detail.IndexIteratorA* ptr = result;
        return ptr;
    }
    
    /// <summary>
    /// Deletes every element by walking the circular list from the node after the header back round
    /// to the header. The next node is read before DeleteNodeA runs, because deleting unlinks v and
    /// its links can't be trusted afterwards. When the list is empty, the first step returns the
    /// header itself and the loop does not run.
    /// </summary>
    internal static unsafe void DeleteAllNodesA(boost.multi_index.detail.IndexA* self) {
        boost.multi_index.detail.NodeValueA* v = GetNodeFromLinkRy(*GetLinkSlot(GetHeaderNode(self)));
        while (v != GetHeaderNode(self)) {
            boost.multi_index.detail.NodeValueA* v2 = GetNodeFromLinkRy(*GetLinkSlot(v));
            DeleteNodeA((boost.multi_index.detail.HeaderA*)self, v);
            v = v2;
        }
    }
    
    /// <summary>
    /// Makes the list empty and circular: the header's forward link and its prior link both point
    /// at the header's own link. After this, DeleteAllNodesA finds no elements.
    /// </summary>
    internal static unsafe void EmptyInitializeA(boost.multi_index.detail.IndexA* self) {
        boost.multi_index.detail.SequencedLink** ptr = (global::boost.multi_index.detail.SequencedLink**)(GetLinkSlot(GetHeaderNode(self)));
        *ptr = LinkOfNodeA(GetHeaderNode(self));
        *PriorLinkA(GetHeaderNode(self)) = *ptr;
    }
    
    /// <summary>
    /// Splices node x in directly before position, using the embedded links of both nodes.
    /// </summary>
    internal static unsafe void LinkBeforeA(boost.multi_index.detail.NodeValueA* position, boost.multi_index.detail.NodeValueA* x) {
        LinkBefore(LinkOfNodeA(position), LinkOfNodeA(x));
    }
    
    internal static unsafe void DisposeIndexHeadA(boost.multi_index.detail.IndexHeadA* self) { }
    
    /// <summary>
    /// Inserts the waypoint id through the primary container that owns this header; the outcome is
    /// written into the caller's result.
    /// </summary>
    internal static unsafe NativeStd.InsertResult* InsertWaypoint(boost.multi_index.detail.HeaderA* self, NativeStd.InsertResult* result, Database.WaypointId_t* x) {
        InsertIntoContainer(PrimaryContainerOf(self), result, x);
        NativeStd.InsertResult* ptr = result;
        return ptr;
    }
    
    /// <summary>
    /// B-kind counterpart of AllocateNodeValueA: storage for exactly one node.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeValueB* AllocateNodeValueB(boost.multi_index.ContainerB* self) {
        boost.multi_index.detail.NodeValueB* ptr = AllocNodeB((NativeStd.NodeAllocatorB*)self, 1U);
        return ptr;
    }
    
    internal static unsafe void DeallocateNodeValueB(boost.multi_index.ContainerB* self, boost.multi_index.detail.NodeValueB* x) {
        FreeNodeB((NativeStd.NodeAllocatorB*)self, x, 1U);
    }
    
    /// <summary>
    /// Same 4-byte member-to-container adjustment as ContainerAFromMember, with null kept as null.
    /// </summary>
    internal static unsafe boost.multi_index.ContainerB* ContainerBFromMember(boost.multi_index.detail.ContainerMemberB* member) {
        boost.multi_index.ContainerB* ptr;
        if (member != null) {
            ptr = (boost.multi_index.ContainerB*)((nint)member - 4);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// Same traversal as DeleteAllNodesA: the successor is captured before each deletion, and the
    /// walk stops on returning to the header.
    /// </summary>
    internal static unsafe void DeleteAllNodesB(boost.multi_index.detail.IndexB* self) {
        boost.multi_index.detail.NodeValueB* v = GetNodeFromLinkRk(*GetLinkSlotRk(GetHeaderRj(self)));
        while (v != GetHeaderRj(self)) {
            boost.multi_index.detail.NodeValueB* v2 = GetNodeFromLinkRk(*GetLinkSlotRk(v));
            DeleteNodeB((boost.multi_index.detail.HeaderB*)self, v);
            v = v2;
        }
    }
    
    /// <summary>
    /// Same self-linking of the header as EmptyInitializeA, which leaves an empty circular list.
    /// </summary>
    internal static unsafe void EmptyInitializeB(boost.multi_index.detail.IndexB* self) {
        boost.multi_index.detail.SequencedLink** ptr = (global::boost.multi_index.detail.SequencedLink**)(GetLinkSlotRk(GetHeaderRj(self)));
        *ptr = LinkOfNodeB(GetHeaderRj(self));
        *PriorLinkB(GetHeaderRj(self)) = *ptr;
    }
    
    internal static unsafe void DisposeIndexHeadB(boost.multi_index.detail.IndexHeadB* self) { }
    
    /// <summary>
    /// C-kind one-node allocation.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeValueC* AllocateNodeValueC(boost.multi_index.ContainerC* self) {
        boost.multi_index.detail.NodeValueC* ptr = AllocNodeC((NativeStd.NodeAllocatorC*)self, 1U);
        return ptr;
    }
    
    internal static unsafe void DeallocateNodeValueC(boost.multi_index.ContainerC* self, boost.multi_index.detail.NodeValueC* x) {
        FreeNodeC((NativeStd.NodeAllocatorC*)self, x, 1U);
    }
    
    /// <summary>
    /// Same 4-byte member offset, with null kept as null.
    /// </summary>
    internal static unsafe boost.multi_index.ContainerC* ContainerCFromMember(boost.multi_index.detail.ContainerMemberC* member) {
        boost.multi_index.ContainerC* ptr;
        if (member != null) {
            ptr = (boost.multi_index.ContainerC*)((nint)member - 4);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// Same capture-next-then-delete walk over the C index.
    /// </summary>
    internal static unsafe void DeleteAllNodesC(boost.multi_index.detail.IndexC* self) {
        boost.multi_index.detail.NodeValueC* v = GetNodeFromLinkRm(*GetLinkSlotRm(GetHeaderRl(self)));
        while (v != GetHeaderRl(self)) {
            boost.multi_index.detail.NodeValueC* v2 = GetNodeFromLinkRm(*GetLinkSlotRm(v));
            DeleteNodeC((boost.multi_index.detail.HeaderC*)self, v);
            v = v2;
        }
    }
    
    /// <summary>
    /// Header points to itself in both directions, giving an empty C list.
    /// </summary>
    internal static unsafe void EmptyInitializeC(boost.multi_index.detail.IndexC* self) {
        boost.multi_index.detail.SequencedLink** ptr = (global::boost.multi_index.detail.SequencedLink**)(GetLinkSlotRm(GetHeaderRl(self)));
        *ptr = LinkOfNodeC(GetHeaderRl(self));
        *PriorLinkC(GetHeaderRl(self)) = *ptr;
    }
    
    internal static unsafe void DisposeIndexHeadC(boost.multi_index.detail.IndexHeadC* self) { }
    
    /// <summary>
    /// D-kind one-node allocation.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeValueD* AllocateNodeValueD(boost.multi_index.ContainerD* self) {
        boost.multi_index.detail.NodeValueD* ptr = AllocNodeD((NativeStd.NodeAllocatorD*)self, 1U);
        return ptr;
    }
    
    internal static unsafe void DeallocateNodeValueD(boost.multi_index.ContainerD* self, boost.multi_index.detail.NodeValueD* x) {
        FreeNodeD((NativeStd.NodeAllocatorD*)self, x, 1U);
    }
    
    /// <summary>
    /// Same 4-byte member offset, with null kept as null.
    /// </summary>
    internal static unsafe boost.multi_index.ContainerD* ContainerDFromMember(boost.multi_index.detail.ContainerMemberD* member) {
        boost.multi_index.ContainerD* ptr;
        if (member != null) {
            ptr = (boost.multi_index.ContainerD*)((nint)member - 4);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// Same capture-next-then-delete walk over the D index.
    /// </summary>
    internal static unsafe void DeleteAllNodesD(boost.multi_index.detail.IndexD* self) {
        boost.multi_index.detail.NodeValueD* v = GetNodeFromLinkRo(*GetLinkSlotRo(GetHeaderRn(self)));
        while (v != GetHeaderRn(self)) {
            boost.multi_index.detail.NodeValueD* v2 = GetNodeFromLinkRo(*GetLinkSlotRo(v));
            DeleteNodeD((boost.multi_index.detail.HeaderD*)self, v);
            v = v2;
        }
    }
    
    /// <summary>
    /// Empty circular list for the D index.
    /// </summary>
    internal static unsafe void EmptyInitializeD(boost.multi_index.detail.IndexD* self) {
        boost.multi_index.detail.SequencedLink** ptr = (global::boost.multi_index.detail.SequencedLink**)(GetLinkSlotRo(GetHeaderRn(self)));
        *ptr = LinkOfNodeD(GetHeaderRn(self));
        *PriorLinkD(GetHeaderRn(self)) = *ptr;
    }
    
    internal static unsafe void DisposeIndexBase(boost.multi_index.detail.IndexBase* self) { }
    
    /// <summary>
    /// E-kind one-node allocation.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeValueE* AllocateNodeValueE(boost.multi_index.ContainerE* self) {
        boost.multi_index.detail.NodeValueE* ptr = AllocNodeE((NativeStd.NodeAllocatorE*)self, 1U);
        return ptr;
    }
    
    internal static unsafe void DeallocateNodeValueE(boost.multi_index.ContainerE* self, boost.multi_index.detail.NodeValueE* x) {
        FreeNodeE((NativeStd.NodeAllocatorE*)self, x, 1U);
    }
    
    /// <summary>
    /// Same 4-byte member offset, with null kept as null.
    /// </summary>
    internal static unsafe boost.multi_index.ContainerE* ContainerEFromMember(boost.multi_index.detail.ContainerMemberE* member) {
        boost.multi_index.ContainerE* ptr;
        if (member != null) {
            ptr = (boost.multi_index.ContainerE*)((nint)member - 4);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// Same capture-next-then-delete walk over the E index.
    /// </summary>
    internal static unsafe void DeleteAllNodesE(boost.multi_index.detail.IndexE* self) {
        boost.multi_index.detail.NodeValueE* v = GetNodeFromLinkRq(*GetLinkSlotRq(GetHeaderRp(self)));
        while (v != GetHeaderRp(self)) {
            boost.multi_index.detail.NodeValueE* v2 = GetNodeFromLinkRq(*GetLinkSlotRq(v));
            DeleteNodeE((boost.multi_index.detail.HeaderE*)self, v);
            v = v2;
        }
    }
    
    /// <summary>
    /// Empty circular list for the E index.
    /// </summary>
    internal static unsafe void EmptyInitializeE(boost.multi_index.detail.IndexE* self) {
        boost.multi_index.detail.SequencedLink** ptr = (global::boost.multi_index.detail.SequencedLink**)(GetLinkSlotRq(GetHeaderRp(self)));
        *ptr = LinkOfNodeE(GetHeaderRp(self));
        *PriorLinkE(GetHeaderRp(self)) = *ptr;
    }
    
    internal static unsafe void DisposeIndexHeadE(boost.multi_index.detail.IndexHeadE* self) { }
    
    /// <summary>
    /// The tail of the cons cell starts one byte after the cell itself.
    /// </summary>
    internal static unsafe boost.tuples.TailA* TailOfConsA(boost.tuples.ConsA* self) {
        boost.tuples.TailA* ptr = (boost.tuples.TailA*)((nint)self + 1);
        return ptr;
    }
    
    /// <summary>
    /// Runs ValidateTupleA over the same storage, viewed as the tuple list type.
    /// </summary>
    internal static unsafe boost.tuples.TupleBaseA* InitTupleBaseA(boost.tuples.TupleBaseA* self) {
        ValidateTupleA((global::boost.tuples.TupleListA*)((boost.tuples.TupleCoreA*)self));
        return self;
    }
    
    internal static unsafe boost.tuples.TailB* TailOfConsB(boost.tuples.ConsB* self) {
        boost.tuples.TailB* ptr = (boost.tuples.TailB*)((nint)self + 1);
        return ptr;
    }
    
    internal static unsafe boost.tuples.TupleBaseB* InitTupleBaseB(boost.tuples.TupleBaseB* self) {
        AdvanceTupleD((global::boost.tuples.TupleListB*)((boost.tuples.TupleCoreB*)self));
        return self;
    }
    
    internal static unsafe boost.tuples.TailC* TailOfConsC(boost.tuples.ConsC* self) {
        boost.tuples.TailC* ptr = (boost.tuples.TailC*)((nint)self + 1);
        return ptr;
    }
    
    internal static unsafe boost.tuples.TupleBaseC* InitTupleBaseC(boost.tuples.TupleBaseC* self) {
        AdvanceTupleF((global::boost.tuples.TupleListC*)((boost.tuples.TupleCoreC*)self));
        return self;
    }
    
    internal static unsafe boost.tuples.TailD* TailOfConsD(boost.tuples.ConsD* self) {
        boost.tuples.TailD* ptr = (boost.tuples.TailD*)((nint)self + 1);
        return ptr;
    }
    
    internal static unsafe boost.tuples.TupleBaseD* InitTupleBaseD(boost.tuples.TupleBaseD* self) {
        AdvanceTupleH((global::boost.tuples.TupleListD*)((boost.tuples.TupleCoreD*)self));
        return self;
    }
    
    internal static unsafe boost.tuples.TailE* TailOfConsE(boost.tuples.ConsE* self) {
        boost.tuples.TailE* ptr = (boost.tuples.TailE*)((nint)self + 1);
        return ptr;
    }
    
    internal static unsafe boost.tuples.TupleBaseE* InitTupleBaseE(boost.tuples.TupleBaseE* self) {
        AdvanceTupleJ((global::boost.tuples.TupleListE*)((boost.tuples.TupleCoreE*)self));
        return self;
    }
    
    internal static unsafe boost.multi_index.detail.NodeValueA* IteratorNodeA(boost.multi_index.detail.IndexIteratorA* self) {
        boost.multi_index.detail.NodeValueA* ptr = *(boost.multi_index.detail.NodeValueA**)self;
        return ptr;
    }
    
    /// <summary>
    /// Frees one A-kind node with delete; the count is always passed as 1 by DeallocateNodeValueA.
    /// </summary>
    internal static unsafe void FreeNodeA(NativeStd.MoveAssignOperator* self, boost.multi_index.detail.NodeValueA* _Ptr, uint count) {
        delete(_Ptr);
    }
    
    /// <summary>
    /// Raw array allocation of _Count nodes with no construction of their contents.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeValueA* AllocNodeA(NativeStd.MoveAssignOperator* self, uint _Count) {
        boost.multi_index.detail.NodeValueA* ptr = AllocateArray<boost.multi_index.detail.NodeValueA>(_Count, null);
        return ptr;
    }
    
    /// <summary>
    /// The header needs no setup from its arguments, so it returns self.
    /// </summary>
    internal static unsafe boost.multi_index.detail.HeaderA* InitHeaderA(boost.multi_index.detail.HeaderA* self, boost.tuples.null_type* args, NativeStd.MoveOperator* allocator) {
        return self;
    }
    
    /// <summary>
    /// The header lies 9 bytes inside its container, matching the offset ClearContainerA adds. Null
    /// stays null.
    /// </summary>
    internal static unsafe boost.multi_index.ContainerA* PrimaryContainerOf(boost.multi_index.detail.HeaderA* self) {
        boost.multi_index.ContainerA* ptr;
        if (self != null) {
            ptr = (boost.multi_index.ContainerA*)((nint)self - 9);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// Removal is delegated to the owning container, found by undoing the header offset.
    /// </summary>
    internal static unsafe void DeleteNodeA(boost.multi_index.detail.HeaderA* self, boost.multi_index.detail.NodeValueA* x) {
        UnlinkEntry(PrimaryContainerOf(self), x);
    }
    
    /// <summary>
    /// Prior-link slot of a node's embedded link, which sits 76 bytes into an A-kind node.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink** PriorLinkA(boost.multi_index.detail.NodeValueA* self) {
        boost.multi_index.detail.SequencedLink** ptr = LinkFromNode((boost.multi_index.detail.SequencedLink*)((nint)self + 76));
        return ptr;
    }
    
    /// <summary>
    /// Null-preserving conversion from node to its embedded link at offset 76. A null node yields
    /// null, not address 76.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink* LinkOfNodeA(boost.multi_index.detail.NodeValueA* self) {
        boost.multi_index.detail.SequencedLink* ptr;
        if (self != null) {
            ptr = (boost.multi_index.detail.SequencedLink*)((nint)self + 76);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    /// <summary>
    /// The two writes into x come first, because the last two steps reach the neighbours through x.
    /// Example: in the list H &lt;-&gt; A, inserting X before H sets X.prior=A and X.next=H, then
    /// H.prior=X and A.next=X.
    /// </summary>
    internal static unsafe void LinkBefore(boost.multi_index.detail.SequencedLink* position, boost.multi_index.detail.SequencedLink* x) {
        SwapLinks(x);
        *LinkFromNode(x) = *LinkFromNode(position);
        *NextLink(x) = position;
        *LinkFromNode(*NextLink(x)) = x;
        *NextLink(*LinkFromNode(x)) = x;
    }
    
    internal static unsafe void FreeNodeB(NativeStd.NodeAllocatorB* self, boost.multi_index.detail.NodeValueB* _Ptr, uint count) {
        delete(_Ptr);
    }
    
    internal static unsafe boost.multi_index.detail.NodeValueB* AllocNodeB(NativeStd.NodeAllocatorB* self, uint _Count) {
        boost.multi_index.detail.NodeValueB* ptr = AllocateArray<boost.multi_index.detail.NodeValueB>(_Count, null);
        return ptr;
    }
    
    internal static unsafe boost.multi_index.detail.HeaderB* InitHeaderB(boost.multi_index.detail.HeaderB* self, boost.tuples.null_type* args, NativeStd.ValueOperator* allocator) {
        return self;
    }
    
    /// <summary>
    /// Removal goes through the secondary container that owns this header.
    /// </summary>
    internal static unsafe void DeleteNodeB(boost.multi_index.detail.HeaderB* self, boost.multi_index.detail.NodeValueB* x) {
        UnlinkSecondaryEntry(SecondaryContainerOf(self), x);
    }
    
    /// <summary>
    /// B-kind nodes also embed their link 76 bytes in.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink** PriorLinkB(boost.multi_index.detail.NodeValueB* self) {
        boost.multi_index.detail.SequencedLink** ptr = LinkFromNode((boost.multi_index.detail.SequencedLink*)((nint)self + 76));
        return ptr;
    }
    
    internal static unsafe boost.multi_index.detail.SequencedLink* LinkOfNodeB(boost.multi_index.detail.NodeValueB* self) {
        boost.multi_index.detail.SequencedLink* ptr;
        if (self != null) {
            ptr = (boost.multi_index.detail.SequencedLink*)((nint)self + 76);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    internal static unsafe void FreeNodeC(NativeStd.NodeAllocatorC* self, boost.multi_index.detail.NodeValueC* _Ptr, uint count) {
        delete(_Ptr);
    }
    
    internal static unsafe boost.multi_index.detail.NodeValueC* AllocNodeC(NativeStd.NodeAllocatorC* self, uint _Count) {
        boost.multi_index.detail.NodeValueC* ptr = AllocateArray<boost.multi_index.detail.NodeValueC>(_Count, null);
        return ptr;
    }
    
    internal static unsafe boost.multi_index.detail.HeaderC* InitHeaderC(boost.multi_index.detail.HeaderC* self, boost.tuples.null_type* args, NativeStd.SwapOperator* allocator) {
        return self;
    }
    
    /// <summary>
    /// Removal goes through the tertiary container.
    /// </summary>
    internal static unsafe void DeleteNodeC(boost.multi_index.detail.HeaderC* self, boost.multi_index.detail.NodeValueC* x) {
        UnlinkTertiaryEntry(TertiaryContainerOf(self), x);
    }
    
    /// <summary>
    /// C-kind nodes keep the link at offset 76 as well.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink** PriorLinkC(boost.multi_index.detail.NodeValueC* self) {
        boost.multi_index.detail.SequencedLink** ptr = LinkFromNode((boost.multi_index.detail.SequencedLink*)((nint)self + 76));
        return ptr;
    }
    
    internal static unsafe boost.multi_index.detail.SequencedLink* LinkOfNodeC(boost.multi_index.detail.NodeValueC* self) {
        boost.multi_index.detail.SequencedLink* ptr;
        if (self != null) {
            ptr = (boost.multi_index.detail.SequencedLink*)((nint)self + 76);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    internal static unsafe void FreeNodeD(NativeStd.NodeAllocatorD* self, boost.multi_index.detail.NodeValueD* _Ptr, uint count) {
        delete(_Ptr);
    }
    
    internal static unsafe boost.multi_index.detail.NodeValueD* AllocNodeD(NativeStd.NodeAllocatorD* self, uint _Count) {
        boost.multi_index.detail.NodeValueD* ptr = AllocateArray<boost.multi_index.detail.NodeValueD>(_Count, null);
        return ptr;
    }
    
    internal static unsafe boost.multi_index.detail.HeaderD* InitHeaderD(boost.multi_index.detail.HeaderD* self, boost.tuples.null_type* args, NativeStd.ExchangeOperator* allocator) {
        return self;
    }
    
    /// <summary>
    /// Removal goes through the quaternary container.
    /// </summary>
    internal static unsafe void DeleteNodeD(boost.multi_index.detail.HeaderD* self, boost.multi_index.detail.NodeValueD* x) {
        UnlinkQuaternaryEntry(QuaternaryContainerOf(self), x);
    }
    
    /// <summary>
    /// D-kind nodes embed their link at 72 bytes, four fewer than the A to C kinds, so the D and E
    /// helpers must not be mixed with the others.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink** PriorLinkD(boost.multi_index.detail.NodeValueD* self) {
        boost.multi_index.detail.SequencedLink** ptr = LinkFromNode((boost.multi_index.detail.SequencedLink*)((nint)self + 72));
        return ptr;
    }
    
    /// <summary>
    /// Null-preserving node-to-link conversion at offset 72.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink* LinkOfNodeD(boost.multi_index.detail.NodeValueD* self) {
        boost.multi_index.detail.SequencedLink* ptr;
        if (self != null) {
            ptr = (boost.multi_index.detail.SequencedLink*)((nint)self + 72);
        } else {
            ptr = null;
        }
        return ptr;
    }
    
    internal static unsafe void FreeNodeE(NativeStd.NodeAllocatorE* self, boost.multi_index.detail.NodeValueE* _Ptr, uint count) {
        delete(_Ptr);
    }
    
    internal static unsafe boost.multi_index.detail.NodeValueE* AllocNodeE(NativeStd.NodeAllocatorE* self, uint _Count) {
        boost.multi_index.detail.NodeValueE* ptr = AllocateArray<boost.multi_index.detail.NodeValueE>(_Count, null);
        return ptr;
    }
    
    internal static unsafe boost.multi_index.detail.HeaderE* InitHeaderE(boost.multi_index.detail.HeaderE* self, boost.tuples.null_type* args, NativeStd.AssignOperator* allocator) {
        return self;
    }
    
    /// <summary>
    /// Removal goes through the quinary container.
    /// </summary>
    internal static unsafe void DeleteNodeE(boost.multi_index.detail.HeaderE* self, boost.multi_index.detail.NodeValueE* x) {
        UnlinkQuinaryEntry(QuinaryContainerOf(self), x);
    }
    
    /// <summary>
    /// E-kind nodes also use the 72-byte link offset.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink** PriorLinkE(boost.multi_index.detail.NodeValueE* self) {
        boost.multi_index.detail.SequencedLink** ptr = LinkFromNode((boost.multi_index.detail.SequencedLink*)((nint)self + 72));
        return ptr;
    }
    
    /// <summary>
    /// Null-preserving node-to-link conversion at offset 72, as for D.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SequencedLink* LinkOfNodeE(boost.multi_index.detail.NodeValueE* self) {
        boost.multi_index.detail.SequencedLink* ptr;
        if (self != null) {
            ptr = (boost.multi_index.detail.SequencedLink*)((nint)self + 72);
        } else {
            ptr = null;
        }
        return ptr;
    }
}
