/*
 * Helpers that walk and modify native containers laid out in raw memory, plus thin forwarders for
 * settings, auto pointers, import results and display groups. Each tree container holds a pointer,
 * 24 bytes in, to a head node whose parent, left and right links are used as the root, the first
 * node and the last node. A tree node keeps three links at offsets 0, 4 and 8, its value from
 * offset 12, and flag bytes further on; a nonzero nil flag marks a node where every walk stops. An
 * iterator keeps its container link in its base part and its current node 4 bytes in. Container
 * and iterator checks report problems through _invalid_parameter_noinfo.
 */
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Rotates right around _Wherenode in the map tree: the left child (pivot) takes its place.
    /// Example: X has left child P, and P has right subtree B. After the call, B is X's left
    /// subtree, P hangs where X hung (or becomes the root), and X is P's right child.
    /// </summary>
    internal static void RotateRightMap(NativeStd.MapTree* tree, NativeStd.MapTreeBase._Node* _Wherenode)
    {
        // Hand the pivot's right subtree to _Wherenode first, before the pivot's right link is
        // overwritten at the end.
        NativeStd.MapTreeBase._Node* pivot = *GetMapLeftLink(_Wherenode);
        *GetMapLeftLink(_Wherenode) = *GetMapRightLink(pivot);
        // Nil nodes are shared, so their parent link is never rewritten.
        if (*GetMapIsNilFlag(*GetMapRightLink(pivot)) == 0)
            *GetMapParentLink(*GetMapRightLink(pivot)) = _Wherenode;
        *GetMapParentLink(pivot) = *GetMapParentLink(_Wherenode);
        // The root is reached through the container rather than a parent link, so the root case
        // must be tested before dereferencing the parent's links.
        if (_Wherenode == *GetMapRootLink((global::NativeStd.MapContainer2*)(tree)))
            *GetMapRootLink((global::NativeStd.MapContainer2*)(tree)) = (global::NativeStd.MapNodeBase._Node*)(pivot);
        else if (_Wherenode == *GetMapRightLink(*GetMapParentLink(_Wherenode)))
            *GetMapRightLink(*GetMapParentLink(_Wherenode)) = pivot;
        else
            *GetMapLeftLink(*GetMapParentLink(_Wherenode)) = pivot;
        *GetMapRightLink(pivot) = _Wherenode;
        *GetMapParentLink(_Wherenode) = pivot;
    }

    /// <summary>
    /// The allocator argument is not read; the nodes come from AllocateArray with a null hint.
    /// </summary>
    internal static NativeStd.MapTreeBase._Node* AllocateNodes(NativeStd.MapNodeAllocator* allocator, uint _Count)
    {
        return AllocateArray<NativeStd.MapTreeBase._Node>(_Count, null);
    }

    /// <summary>
    /// The allocator is not read; the work is done by AllocateNodeValue, which copies the node
    /// pointer held in _Val into the slot at _Ptr.
    /// </summary>
    internal static void ConstructNodeFromValue(NativeStd.MapValueAllocator* allocator, NativeStd.MapTreeBase._Node** _Ptr, NativeStd.MapTreeBase._Node** _Val)
    {
        AllocateNodeValue(_Ptr, _Val);
    }

    /// <summary>
    /// Returns the current node, stored 4 bytes in just after the iterator base.
    /// </summary>
    internal static NativeStd.MapTreeBase._Node* GetIteratorNode2(NativeStd.MapTree.const_iterator* iterator)
    {
        return *(NativeStd.MapTreeBase._Node**)((byte*)iterator + 4);
    }

    /// <summary>
    /// Passes flags 0, so the node's value is destroyed but its memory is not freed.
    /// </summary>
    internal static void FreeNode(NativeStd.MapTreeBase._Node* _Ptr)
    {
        DeallocateNode(_Ptr, 0u);
    }

    /// <summary>
    /// Empty body: calling it changes neither the pointer nor the node.
    /// </summary>
    internal static void ReleaseNodePointer(NativeStd.MapTreeBase._Node** _Ptr)
    {
    }

    /// <summary>
    /// Returns allocator unchanged; pair is not read. UnwrapNodeStorage and UnwrapAllocatorHandle
    /// follow the same pattern.
    /// </summary>
    internal static NativeStd.MapValueAllocator* UnwrapNodeAllocator(NativeStd.MapValueAllocator* allocator, NativeStd.NativeSwapPair* pair)
    {
        return allocator;
    }

    internal static NativeStd.MapNodeAllocator* UnwrapNodeStorage(NativeStd.MapNodeAllocator* allocator, NativeStd.NativeSwapPair* pair)
    {
        return allocator;
    }

    /// <summary>
    /// Placement-constructs a node pointer in the slot at _Ptr, using size 4, the same stride as
    /// the node links at offsets 0, 4 and 8.
    /// </summary>
    internal static void AllocateNodeValue(NativeStd.MapTreeBase._Node** _Ptr, NativeStd.MapTreeBase._Node** _Val)
    {
        NativeStd.MapTreeBase._Node** dest = (NativeStd.MapTreeBase._Node**)PlacementAllocate(4u, (void*)_Ptr);
        // When PlacementAllocate yields null, nothing is written and *_Val is left unused.
        if (dest != null)
            *dest = *_Val;
    }

    internal static NativeStd.AllocatorHolder* UnwrapAllocatorHandle(NativeStd.AllocatorHolder* holder, NativeStd.NativeSwapPair* pair)
    {
        return holder;
    }

    /// <summary>
    /// Always destroys the stored value. Bit 1 of flags decides whether the node memory is also
    /// deleted. The same address is returned in both cases.
    /// </summary>
    internal static void* DeallocateNode(NativeStd.MapTreeBase._Node* node, uint flags)
    {
        DestroyNodeValue(node);
        if ((flags & 1u) != 0u)
            delete((void*)node);
        return (void*)node;
    }

    /// <summary>
    /// The value starts at offset 12, right after the three links.
    /// </summary>
    internal static void DestroyNodeValue(NativeStd.MapTreeBase._Node* node)
    {
        DestroyNodeStorage((NativeStd.MapNodeValue*)((byte*)node + 12));
    }

    internal static void DestroyNodeStorage(NativeStd.MapNodeValue* value)
    {
        // Only the string 4 bytes into the value needs tidying; the rest of the value gets no
        // teardown here.
        TidyNativeString((NativeStd.NativeString*)((byte*)value + 4));
    }

    internal static void ReleaseFinder(gdx.Finder_t* finder)
    {
    }

    /// <summary>
    /// The buffer is a string stored 36 bytes into the programmer object.
    /// </summary>
    internal static NativeStd.NativeString* GetDataCardBuffer(gdx.DataCardProgrammer_t* programmer)
    {
        return (NativeStd.NativeString*)((byte*)programmer + 36);
    }

    /// <summary>
    /// messageBox is not read. The result is whatever DisplayMessageText returns for the text and
    /// style.
    /// </summary>
    internal static int ShowMessage(bs.MessageBox_t* messageBox, NativeStd.NativeString* aText, uint aStyle)
    {
        return DisplayMessageText(aText, aStyle);
    }

    /// <summary>
    /// Linear scan of the direct children only, stopping at the first match. Names are compared
    /// ignoring case under the current culture, so "Route" matches "ROUTE". A parent with no
    /// children yields false.
    /// </summary>
    internal static bool ContainsChildNamed(bc.DisplayGroup_t aParent, string aName)
    {
        foreach (bc.DisplayGroup_t child in aParent.Children)
        {
            if (string.Equals(child.Name, aName, System.StringComparison.CurrentCultureIgnoreCase))
                return true;
        }
        return false;
    }

    internal static void CloseMessageBox(bs.MessageBox_t* messageBox)
    {
        CloseMessageBoxIntf((tui.MessageBoxIntf_t*)messageBox);
    }

    internal static void AddUserDataFromXml(string aDorlerenDeviceXML)
    {
        GetDorlerenDeviceInstance().AddUserDataSync(aDorlerenDeviceXML);
    }

    internal static NativeStd.NativeString* GetTextBuffer(NativeStd.DateValue* date)
    {
        return GetDateBaseText((NativeStd.DateBase*)date);
    }

    internal static bc.DialogManager_t GetDialogManager()
    {
        return Native.Singleton_t<bc.DialogManager_t>.Instance;
    }

    internal static Database.Database_t* GetDatabaseField(ar.NullDataStore_t* store)
    {
        return (Database.Database_t*)((byte*)store + 8);
    }

    internal static void DetachObserver(ar.NullDataStore_t* store, Database.Observer_t* observer)
    {
    }

    internal static void AttachObserver(ar.NullDataStore_t* store, Database.Observer_t* observer)
    {
    }

    internal static void ReleaseSemicircle(ar.NullDataStore_t* store, geo.Semicircle_t* semicircle)
    {
    }

    /// <summary>
    /// Allows a copy only between two different folder databases, and only when the source is not a
    /// device.
    /// </summary>
    internal static bool IsCopyAllowed(bc.DisplayGroup_t aSource, bc.DisplayGroup_t aDestination)
    {
        // A null source, or either side lacking a folder database, rules the copy out before
        // FolderDatabase is read.
        if (aSource == null || !aSource.HasFolderDatabase || !aDestination.HasFolderDatabase)
            return false;
        // Copying into the same folder database is refused.
        if (aSource.FolderDatabase == aDestination.FolderDatabase)
            return false;
        return !(aSource is bc.Device_t);
    }

    internal static void ClearListBase(NativeStd.ListBase* list)
    {
        ClearListTree((NativeStd.ListTree*)list);
    }

    /// <summary>
    /// begin() starts at the head's left link, the first node. In an empty tree that link is the
    /// head itself, so begin equals end.
    /// </summary>
    internal static NativeStd.ListTree.iterator* BeginIterator(NativeStd.ListTree* list, NativeStd.ListTree.iterator* result)
    {
        SetIteratorNode(result, *GetListHeadPtr(list), list);
        return result;
    }

    /// <summary>
    /// end() is the head node itself, the pointer 24 bytes into the list.
    /// </summary>
    internal static NativeStd.ListTree.iterator* EndIterator(NativeStd.ListTree* list, NativeStd.ListTree.iterator* result)
    {
        SetIteratorNode(result, *(NativeStd.ListTreeBase._Node**)((byte*)list + 24), list);
        return result;
    }

    /// <summary>
    /// Relies on the element count kept 28 bytes in, which ClearTree resets to 0.
    /// </summary>
    internal static bool IsEmptyList(NativeStd.ListTree* list)
    {
        return GetListSize(list) == 0u;
    }

    internal static NativeStd.ListTreeEntry* GetIteratorValue(NativeStd.ListTree.iterator* iterator)
    {
        return DereferenceIterator(iterator);
    }

    internal static NativeStd.ListTree.iterator* IncrementIterator(NativeStd.ListTree.iterator* iterator)
    {
        AdvanceConstIterator2((NativeStd.ListTree.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Inherits the checks of IsEqualConstIterator, so comparing iterators of different containers
    /// is reported, not merely answered as "not equal".
    /// </summary>
    internal static bool IsNotEqualConstIterator(NativeStd.ListTree.const_iterator* iterator, NativeStd.ListTree.const_iterator* _Right)
    {
        return !IsEqualConstIterator(iterator, _Right);
    }

    internal static void ClearListRoot(NativeStd.ListRoot* root)
    {
        ClearListRootBase((NativeStd.ListRootBase*)root);
    }

    internal static void ClearListRootBase(NativeStd.ListRootBase* root)
    {
        ClearListTreeBase((NativeStd.ListTreeBase*)root);
    }

    /// <summary>
    /// Chain of base-class casts that ends in ReleaseContainerBase on the container base part.
    /// </summary>
    internal static void ClearListTreeBase(NativeStd.ListTreeBase* tree)
    {
        ClearListTreeStorage((NativeStd.ListTreeStorage*)tree);
    }

    internal static void ClearListTreeStorage(NativeStd.ListTreeStorage* storage)
    {
        ReleaseContainerBase((NativeStd._Container_base_aux*)storage);
    }

    /// <summary>
    /// GetTrackIdAddress finds the track id inside the hash node; PassThroughTrackId returns its
    /// argument unchanged.
    /// </summary>
    internal static Database.TrackId_t* GetTrackIdFromNode(NativeStd.HashTableTree._Node* _Pnode)
    {
        return PassThroughTrackId(GetTrackIdAddress(_Pnode));
    }

    internal static Database.TrackId_t* PassThroughTrackId(Database.TrackId_t* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Element count stored 28 bytes into the list, right after the head pointer at 24.
    /// </summary>
    internal static uint GetListSize(NativeStd.ListTree* list)
    {
        return *(uint*)((byte*)list + 28);
    }

    /// <summary>
    /// The address of the head's left link, which holds the first node; writing through it sets the
    /// first node, as ClearTree does.
    /// </summary>
    internal static NativeStd.ListTreeBase._Node** GetListHeadPtr(NativeStd.ListTree* list)
    {
        return GetLeftLink(*(NativeStd.ListTreeBase._Node**)((byte*)list + 24));
    }

    internal static NativeStd.ListTree.iterator* SetIteratorNode(NativeStd.ListTree.iterator* iterator, NativeStd.ListTreeBase._Node* _Pnode, NativeStd.ListTree* _Plist)
    {
        InitConstIterator((NativeStd.ListTree.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static NativeStd.ListTreeEntry* DereferenceIterator(NativeStd.ListTree.iterator* iterator)
    {
        return DereferenceConstIterator((NativeStd.ListTree.const_iterator*)iterator);
    }

    internal static NativeStd.ListTree.const_iterator* AdvanceConstIterator2(NativeStd.ListTree.const_iterator* iterator)
    {
        IncrementConstIterator(iterator);
        return iterator;
    }

    /// <summary>
    /// Compares by node identity after validating the iterators.
    /// </summary>
    internal static bool IsEqualConstIterator(NativeStd.ListTree.const_iterator* iterator, NativeStd.ListTree.const_iterator* _Right)
    {
        // The left iterator must be bound to a container, and AreIteratorBasesEqual must accept
        // both bases; otherwise the invalid-parameter handler is called.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();
        // Two iterators are equal when their current-node pointers at offset 4 match.
        return *(NativeStd.ListTreeBase._Node**)((byte*)iterator + 4) == *(NativeStd.ListTreeBase._Node**)((byte*)_Right + 4);
    }

    internal static NativeStd.HashTable.iterator* AdvanceIterator(NativeStd.HashTable.iterator* iterator)
    {
        AdvanceConstIteratorGeneric((NativeStd.HashTable.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// The SwapOperator 20 bytes into the table is passed along, but GetMaxElementCount does not
    /// read it, so the result is always the same constant.
    /// </summary>
    internal static uint GetMaxSize(NativeStd.HashTable* table)
    {
        return GetMaxElementCount((NativeStd.SwapOperator*)((byte*)table + 20));
    }

    /// <summary>
    /// The left link sits at offset 0, so the node pointer doubles as the address of its left link.
    /// </summary>
    internal static NativeStd.ListTreeBase._Node** GetLeftLink(NativeStd.ListTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListTreeBase._Node**)_Pnode;
    }

    internal static NativeStd.ListTreeBase._Node** GetParentLink(NativeStd.ListTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListTreeBase._Node**)((byte*)_Pnode + 4);
    }

    internal static NativeStd.ListTreeBase._Node** GetRightLink(NativeStd.ListTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListTreeBase._Node**)((byte*)_Pnode + 8);
    }

    internal static void FreeTreeNode(NativeStd.ListNodeAllocator* allocator, NativeStd.ListTreeBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static void DestroyTreeNodePtr(NativeStd.ListNodePointerAllocator* allocator, NativeStd.ListTreeBase._Node** _Ptr)
    {
        ReleaseNodeReference(_Ptr);
    }

    /// <summary>
    /// Resets the iterator base, stores the node at offset 4, then binds the iterator to its list.
    /// This order matters: the reset would otherwise wipe the container binding.
    /// </summary>
    internal static NativeStd.ListTree.const_iterator* InitConstIterator(NativeStd.ListTree.const_iterator* iterator, NativeStd.ListTreeBase._Node* _Pnode, NativeStd.ListTree* _Plist)
    {
        InitIteratorBase((NativeStd.IteratorBase*)iterator);
        *(NativeStd.ListTreeBase._Node**)((byte*)iterator + 4) = _Pnode;
        // A null list is reported; AdoptContainer is still called afterwards with that null.
        if (_Plist == null)
            _invalid_parameter_noinfo();
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }

    /// <summary>
    /// Refuses iterators that are unbound or sitting on the head node (end); otherwise returns the
    /// value at offset 12 of the current node.
    /// </summary>
    internal static NativeStd.ListTreeEntry* DereferenceConstIterator(NativeStd.ListTree.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
            _invalid_parameter_noinfo();
        NativeStd.ListTreeBase._Node* node = *(NativeStd.ListTreeBase._Node**)((byte*)iterator + 4);
        // The head is read through the iterator's own container, at the same offset-24 slot that
        // EndIterator uses.
        if (node == *(NativeStd.ListTreeBase._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24))
            _invalid_parameter_noinfo();
        return GetValueAddress(node);
    }

    /// <summary>
    /// In-order successor. Incrementing end is reported. If the right child is real, the walk moves
    /// to the leftmost node of that subtree. Otherwise it climbs while the current node is its
    /// parent's right child and stops at the first parent reached from the left. Example: the last
    /// node climbs up to the head, so the iterator becomes end.
    /// </summary>
    internal static void IncrementConstIterator(NativeStd.ListTree.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
            _invalid_parameter_noinfo();
        NativeStd.ListTreeBase._Node** current = (NativeStd.ListTreeBase._Node**)((byte*)iterator + 4);
        if (*GetIsNilFlag(*current) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetIsNilFlag(*GetRightLink(*current)) == 0)
        {
            *current = FindLeftmostNode2(*GetRightLink(*current));
        }
        else
        {
            // parent is assigned inside the loop test so that it still holds the stopping node
            // after the loop ends.
            NativeStd.ListTreeBase._Node* parent;
            // The nil check on parent ends the climb at the head, which is the parent of the root.
            while (*GetIsNilFlag(parent = *GetParentLink(*current)) == 0 && *current == *GetRightLink(parent))
                *current = parent;
            *current = parent;
        }
    }

    internal static NativeStd.HashTable.const_iterator* AdvanceConstIteratorGeneric(NativeStd.HashTable.const_iterator* iterator)
    {
        IncrementGenericIterator(iterator);
        return iterator;
    }

    internal static NativeStd.IteratorBase* InitIteratorBase(NativeStd.IteratorBase* iterator)
    {
        ResetIteratorBase((NativeStd.IteratorBaseCore*)iterator);
        return iterator;
    }

    internal static NativeStd.IteratorBaseCore* ResetIteratorBase(NativeStd.IteratorBaseCore* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// The argument is not read.
    /// </summary>
    internal static uint GetMaxElementCount(NativeStd.SwapOperator* swapOperator)
    {
        uint maxCount = 67108863u;
        // The fallback to 1 would apply only to a zero constant; with this value, 67108863 is
        // always returned.
        return 0u < maxCount ? maxCount : 1u;
    }

    /// <summary>
    /// Nil flag byte at offset 133. Every walk in this file stops at a node where it is nonzero.
    /// </summary>
    internal static sbyte* GetIsNilFlag(NativeStd.ListTreeBase._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 133);
    }

    /// <summary>
    /// The value region starts at offset 12, after the left, parent and right links.
    /// </summary>
    internal static NativeStd.ListTreeEntry* GetValueAddress(NativeStd.ListTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListTreeEntry*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Frees every node, then restores the empty shape: the root, first and last links all point at
    /// the head, and the count is 0. BeginIterator then returns end, and IsEmptyList returns true.
    /// </summary>
    internal static void ClearTree(NativeStd.ListTree* list)
    {
        EraseSubtree(list, *GetRootLink(list));
        // The head is read again here; it is never freed, because EraseSubtree stops at nodes
        // whose nil flag is set.
        NativeStd.ListTreeBase._Node* head = *(NativeStd.ListTreeBase._Node**)((byte*)list + 24);
        *GetRootLink(list) = head;
        *(uint*)((byte*)list + 28) = 0u;
        *GetListHeadPtr(list) = head;
        *GetRightRootLink(list) = head;
    }

    /// <summary>
    /// Follows left links until the next one is nil. _Pnode must itself be a real node, because its
    /// left link is read at once.
    /// </summary>
    internal static NativeStd.ListTreeBase._Node* FindLeftmostNode2(NativeStd.ListTreeBase._Node* _Pnode)
    {
        while (*GetIsNilFlag(*GetLeftLink(_Pnode)) == 0)
            _Pnode = *GetLeftLink(_Pnode);
        return _Pnode;
    }

    /// <summary>
    /// Hash-table successor. When the current node is nil, it moves to that node's left link and
    /// reports an error if that is nil too. Otherwise it takes the same right-subtree or climb-up
    /// steps as IncrementConstIterator.
    /// </summary>
    internal static void IncrementGenericIterator(NativeStd.HashTable.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
            _invalid_parameter_noinfo();
        NativeStd.HashTableTree._Node** current = (NativeStd.HashTableTree._Node**)((byte*)iterator + 4);
        if (*GetHashIsNilFlag(*current) != 0)
        {
            *current = *GetHashLeftLink(*current);
            if (*GetHashIsNilFlag(*current) != 0)
                _invalid_parameter_noinfo();
        }
        else if (*GetHashIsNilFlag(*GetHashRightLink(*current)) == 0)
        {
            *current = FindHashLeftmostNode(*GetHashRightLink(*current));
        }
        else
        {
            // Assigned inside the loop test so the stopping node survives the loop.
            NativeStd.HashTableTree._Node* parent;
            while (*GetHashIsNilFlag(parent = *GetHashParentLink(*current)) == 0 && *current == *GetHashRightLink(parent))
                *current = parent;
            // After the climb, a current node that is nil is reported instead of being moved to
            // parent.
            if (*GetHashIsNilFlag(*current) != 0)
                _invalid_parameter_noinfo();
            else
                *current = parent;
        }
    }

    /// <summary>
    /// Flag byte at offset 132, next to the nil flag at 133.
    /// </summary>
    internal static sbyte* GetColorFlag(NativeStd.ListTreeBase._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 132);
    }

    /// <summary>
    /// Frees a whole subtree. It recurses into each right child and loops down the left spine, so
    /// the recursion depth grows only with right links along the path.
    /// </summary>
    internal static void EraseSubtree(NativeStd.ListTree* list, NativeStd.ListTreeBase._Node* _Rootnode)
    {
        // The node allocator lives 12 bytes into the list.
        NativeStd.ListNodeAllocator* allocator = (NativeStd.ListNodeAllocator*)((byte*)list + 12);
        NativeStd.ListTreeBase._Node* node = _Rootnode;
        while (*GetIsNilFlag(node) == 0)
        {
            EraseSubtree(list, *GetRightLink(node));
            // The left link is read before _Rootnode is freed; reading it afterwards would touch
            // released memory.
            node = *GetLeftLink(node);
            // Two steps per node: FreeTreeNodeBase destroys the value (flags 0), then FreeTreeNode
            // deletes the memory.
            FreeTreeNodeBase(allocator, _Rootnode);
            FreeTreeNode(allocator, _Rootnode, 1u);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Left rotation, the mirror of RotateRightSet. The right child becomes the pivot, the pivot's
    /// left subtree moves to _Wherenode's right, and _Wherenode becomes the pivot's left child.
    /// </summary>
    internal static void RotateLeftSet(NativeStd.ListTree* list, NativeStd.ListTreeBase._Node* _Wherenode)
    {
        NativeStd.ListTreeBase._Node* pivot = *GetRightLink(_Wherenode);
        *GetRightLink(_Wherenode) = *GetLeftLink(pivot);
        if (*GetIsNilFlag(*GetLeftLink(pivot)) == 0)
            *GetParentLink(*GetLeftLink(pivot)) = _Wherenode;
        *GetParentLink(pivot) = *GetParentLink(_Wherenode);
        // A root pivot is recorded through the head's parent link, because the root has no real
        // parent to update.
        if (_Wherenode == *GetRootLink(list))
            *GetRootLink(list) = pivot;
        else if (_Wherenode == *GetLeftLink(*GetParentLink(_Wherenode)))
            *GetLeftLink(*GetParentLink(_Wherenode)) = pivot;
        else
            *GetRightLink(*GetParentLink(_Wherenode)) = pivot;
        *GetLeftLink(pivot) = _Wherenode;
        *GetParentLink(_Wherenode) = pivot;
    }

    /// <summary>
    /// Follows right links until the next one is nil; the tree's last node is the result when
    /// started from the root.
    /// </summary>
    internal static NativeStd.ListTreeBase._Node* FindRightmostNode(NativeStd.ListTreeBase._Node* _Pnode)
    {
        while (*GetIsNilFlag(*GetRightLink(_Pnode)) == 0)
            _Pnode = *GetRightLink(_Pnode);
        return _Pnode;
    }

    /// <summary>
    /// The head's right link holds the last node of the tree.
    /// </summary>
    internal static NativeStd.ListTreeBase._Node** GetRightRootLink(NativeStd.ListTree* list)
    {
        return GetRightLink(*(NativeStd.ListTreeBase._Node**)((byte*)list + 24));
    }

    /// <summary>
    /// The head's parent link holds the root; an empty tree stores the head there.
    /// </summary>
    internal static NativeStd.ListTreeBase._Node** GetRootLink(NativeStd.ListTree* list)
    {
        return GetParentLink(*(NativeStd.ListTreeBase._Node**)((byte*)list + 24));
    }

    /// <summary>
    /// Right rotation on the list tree, with the same steps as RotateRightMap but using the
    /// list-tree link accessors.
    /// </summary>
    internal static void RotateRightSet(NativeStd.ListTree* list, NativeStd.ListTreeBase._Node* _Wherenode)
    {
        NativeStd.ListTreeBase._Node* pivot = *GetLeftLink(_Wherenode);
        *GetLeftLink(_Wherenode) = *GetRightLink(pivot);
        // The pivot's former right subtree gets its parent fixed only when it is a real node.
        if (*GetIsNilFlag(*GetRightLink(pivot)) == 0)
            *GetParentLink(*GetRightLink(pivot)) = _Wherenode;
        *GetParentLink(pivot) = *GetParentLink(_Wherenode);
        if (_Wherenode == *GetRootLink(list))
            *GetRootLink(list) = pivot;
        else if (_Wherenode == *GetRightLink(*GetParentLink(_Wherenode)))
            *GetRightLink(*GetParentLink(_Wherenode)) = pivot;
        else
            *GetLeftLink(*GetParentLink(_Wherenode)) = pivot;
        *GetRightLink(pivot) = _Wherenode;
        *GetParentLink(_Wherenode) = pivot;
    }

    /// <summary>
    /// The allocator is not read; the call ends in DeallocateTreeNode with flags 0, which destroys
    /// the value but keeps the memory.
    /// </summary>
    internal static void FreeTreeNodeBase(NativeStd.ListNodeAllocator* allocator, NativeStd.ListTreeBase._Node* _Ptr)
    {
        FreeTreeNodeRoot(_Ptr);
    }

    internal static NativeStd.ListTreeBase._Node* GetIteratorNodeConst(NativeStd.ListTree.const_iterator* iterator)
    {
        return *(NativeStd.ListTreeBase._Node**)((byte*)iterator + 4);
    }

    internal static void ReleaseNodeReference(NativeStd.ListTreeBase._Node** _Ptr)
    {
    }

    internal static void FreeTreeNodeRoot(NativeStd.ListTreeBase._Node* _Ptr)
    {
        DeallocateTreeNode(_Ptr, 0u);
    }

    /// <summary>
    /// Same pattern as DeallocateNode: destroy the value, and delete the memory only when bit 1 of
    /// flags is set.
    /// </summary>
    internal static void* DeallocateTreeNode(NativeStd.ListTreeBase._Node* node, uint flags)
    {
        DestroyTreeValue(node);
        if ((flags & 1u) != 0u)
            delete((void*)node);
        return (void*)node;
    }

    /// <summary>
    /// The entry at offset 12 is torn down by DestroyListTreeEntry.
    /// </summary>
    internal static void DestroyTreeValue(NativeStd.ListTreeBase._Node* node)
    {
        DestroyListTreeEntry((NativeStd.ListTreeEntry*)((byte*)node + 12));
    }

    /// <summary>
    /// Active only when the int stored 276 bytes into the overlay equals 3 or 4.
    /// </summary>
    internal static bool IsOverlayActive(Database.JnxOverlayData_t* overlay)
    {
        int state = *(int*)((byte*)overlay + 276);
        return state == 3 || state == 4;
    }

    /// <summary>
    /// Must run before UpdateScaleRatio, which reads ScaleProduct. Example: ScaleBase 2 and
    /// ScaleMultiplier 3 give 2 * 2 * 3 = 12.
    /// </summary>
    internal static void UpdateScaleProduct()
    {
        ScaleProduct = 2d * ScaleBase * ScaleMultiplier;
    }

    /// <summary>
    /// Example: ScaleProduct 12 with ScaleDivisor 4 gives 3. Being double division, a zero divisor
    /// yields infinity or NaN instead of throwing.
    /// </summary>
    internal static void UpdateScaleRatio()
    {
        ScaleRatio = ScaleProduct / ScaleDivisor;
    }

    /// <summary>
    /// Appends aGroup to aOrderedList after all of its ancestors, each group once. Example: for C
    /// under B under A on an empty list, the result is A, B, C. A later call for a sibling of C
    /// adds only that sibling.
    /// </summary>
    internal static void InsertGroupInOrder(bc.DisplayGroup_t aGroup, System.Collections.Generic.List<bc.DisplayGroup_t> aOrderedList, System.Collections.Generic.Dictionary<System.Guid, bc.DisplayGroup_t> aItemsAlreadyInserted)
    {
        System.Guid groupId = aGroup.Id;
        // The dictionary keyed by Id is what prevents duplicates. A group already present returns
        // at once, together with its ancestors.
        if (!aItemsAlreadyInserted.ContainsKey(groupId))
        {
            // Recursing on the parent first is what puts parents before children.
            if (null != aGroup.Parent)
            {
                InsertGroupInOrder(aGroup.Parent, aOrderedList, aItemsAlreadyInserted);
            }

            // The group is recorded in the dictionary only after the list append, and both happen
            // after its ancestors are in.
            aOrderedList.Add(aGroup);
            System.Guid insertedId = aGroup.Id;
            aItemsAlreadyInserted.Add(insertedId, aGroup);
        }
    }

    internal static bc.DisplayGroupManager_t GetDisplayGroupManager()
    {
        return Native.Singleton_t<bc.DisplayGroupManager_t>.Instance;
    }

    /// <summary>
    /// Starts at the node reached through the head link of the set's node at offset 24.
    /// </summary>
    internal static NativeStd.NodeSet.const_iterator* BeginSetIterator(NativeStd.NodeSet* set, NativeStd.NodeSet.const_iterator* result)
    {
        InitSetIterator(result, *GetSetRootLink(set), set);
        return result;
    }

    internal static NativeStd.NodeSet.const_iterator* AdvanceSetIterator(NativeStd.NodeSet.const_iterator* iterator)
    {
        IncrementSetIterator(iterator);
        return iterator;
    }

    internal static bool IsNotEqualSetIterator(NativeStd.NodeSet.const_iterator* iterator, NativeStd.NodeSet.const_iterator* _Right)
    {
        return !IsEqualSetIterator(iterator, _Right);
    }

    /// <summary>
    /// Reads the head link (offset 0) of the node stored 24 bytes into the set.
    /// </summary>
    internal static NativeStd.NodeSetBase._Node** GetSetRootLink(NativeStd.NodeSet* set)
    {
        return GetSetHeadLink(*(NativeStd.NodeSetBase._Node**)((byte*)set + 24));
    }

    /// <summary>
    /// Successor step for the set iterator, driven by the flag byte at offset 45. An iterator on a
    /// flagged node is reported. If GetSetLeftLink leads to an unflagged node, the walk descends
    /// from there with FindLeftmostSetNode. Otherwise it climbs through GetSetRightLink while the
    /// current node is that node's GetSetLeftLink.
    /// </summary>
    internal static void IncrementSetIterator(NativeStd.NodeSet.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
            _invalid_parameter_noinfo();
        NativeStd.NodeSetBase._Node** current = (NativeStd.NodeSetBase._Node**)((byte*)iterator + 4);
        if (*GetSetColorFlag(*current) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetSetColorFlag(*GetSetLeftLink(*current)) == 0)
        {
            *current = FindLeftmostSetNode(*GetSetLeftLink(*current));
        }
        else
        {
            // parent keeps the node where the climb stopped, and the iterator lands on it.
            NativeStd.NodeSetBase._Node* parent;
            while (*GetSetColorFlag(parent = *GetSetRightLink(*current)) == 0 && *current == *GetSetLeftLink(parent))
                *current = parent;
            *current = parent;
        }
    }

    /// <summary>
    /// Descends through GetSetHeadLink (offset 0) until the next node is flagged.
    /// </summary>
    internal static NativeStd.NodeSetBase._Node* FindLeftmostSetNode(NativeStd.NodeSetBase._Node* _Pnode)
    {
        while (*GetSetColorFlag(*GetSetHeadLink(_Pnode)) == 0)
            _Pnode = *GetSetHeadLink(_Pnode);
        return _Pnode;
    }

    internal static NativeStd.NodeSetBase._Node** GetSetRightLink(NativeStd.NodeSetBase._Node* _Pnode)
    {
        return (NativeStd.NodeSetBase._Node**)((byte*)_Pnode + 4);
    }

    internal static NativeStd.NodeSetBase._Node** GetSetLeftLink(NativeStd.NodeSetBase._Node* _Pnode)
    {
        return (NativeStd.NodeSetBase._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Flag byte at offset 45; the set walks here stop at nodes where it is nonzero.
    /// </summary>
    internal static sbyte* GetSetColorFlag(NativeStd.NodeSetBase._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 45);
    }

    internal static NativeStd.NodeSetBase._Node** GetSetHeadLink(NativeStd.NodeSetBase._Node* _Pnode)
    {
        return (NativeStd.NodeSetBase._Node**)_Pnode;
    }

    /// <summary>
    /// Same checks as IsEqualConstIterator, then compares the node pointers at offset 4.
    /// </summary>
    internal static bool IsEqualSetIterator(NativeStd.NodeSet.const_iterator* iterator, NativeStd.NodeSet.const_iterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();
        return *(NativeStd.NodeSetBase._Node**)((byte*)iterator + 4) == *(NativeStd.NodeSetBase._Node**)((byte*)_Right + 4);
    }

    internal static NativeStd.NodeSetEntry* GetSetValueAddress(NativeStd.NodeSetBase._Node* _Pnode)
    {
        return (NativeStd.NodeSetEntry*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Refuses unbound iterators and the node stored 24 bytes into the container; otherwise returns
    /// the entry at offset 12.
    /// </summary>
    internal static NativeStd.NodeSetEntry* DereferenceSetIterator(NativeStd.NodeSet.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
            _invalid_parameter_noinfo();
        NativeStd.NodeSetBase._Node* node = *(NativeStd.NodeSetBase._Node**)((byte*)iterator + 4);
        if (node == *(NativeStd.NodeSetBase._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24))
            _invalid_parameter_noinfo();
        return GetSetValueAddress(node);
    }

    internal static NativeStd.NodeSetEntry* DereferenceSetIteratorValue(NativeStd.NodeSet.const_iterator* iterator)
    {
        return DereferenceSetIterator(iterator);
    }

    internal static NativeStd.SetIteratorBase* ResetSetIteratorBase(NativeStd.SetIteratorBase* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static NativeStd.SetIteratorWrapper* ResetSetIteratorWrapper(NativeStd.SetIteratorWrapper* iterator)
    {
        ResetSetIteratorBase((NativeStd.SetIteratorBase*)iterator);
        return iterator;
    }

    /// <summary>
    /// Same order as InitConstIterator: reset the base, store the node at offset 4, then bind the
    /// iterator to the set.
    /// </summary>
    internal static NativeStd.NodeSet.const_iterator* InitSetIterator(NativeStd.NodeSet.const_iterator* iterator, NativeStd.NodeSetBase._Node* _Pnode, NativeStd.NodeSet* _Plist)
    {
        ResetSetIteratorWrapper((NativeStd.SetIteratorWrapper*)iterator);
        *(NativeStd.NodeSetBase._Node**)((byte*)iterator + 4) = _Pnode;
        if (_Plist == null)
            _invalid_parameter_noinfo();
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }

    /// <summary>
    /// Unlike BeginSetIterator, this uses the node at offset 24 itself, not the node behind its
    /// head link.
    /// </summary>
    internal static NativeStd.NodeSet.const_iterator* BeginSetIteratorFrom(NativeStd.NodeSet* set, NativeStd.NodeSet.const_iterator* result)
    {
        InitSetIterator(result, *(NativeStd.NodeSetBase._Node**)((byte*)set + 24), set);
        return result;
    }

    /// <summary>
    /// Each display-setting getter reads the int or float value of a setting object at its own
    /// offset inside the settings, then casts it to the matching enum.
    /// </summary>
    internal static map.DisplaySettings_t.RenderingQuality_t GetRenderingQuality(map.DisplaySettings_t* settings)
    {
        return (map.DisplaySettings_t.RenderingQuality_t)(*(int*)GetRenderingQualityValue((Windows2.RenderingQualitySetting*)((byte*)settings + 312)));
    }

    internal static map.DisplaySettings_t.LabelQuantity_t GetLabelQuantity(map.DisplaySettings_t* settings)
    {
        return (map.DisplaySettings_t.LabelQuantity_t)(*(int*)GetLabelQuantityValue((Windows2.LabelQuantitySetting*)((byte*)settings + 416)));
    }

    internal static map.DisplaySettings_t.IconSize_t GetIconSize(map.DisplaySettings_t* settings)
    {
        return (map.DisplaySettings_t.IconSize_t)(*(int*)GetIconSizeValue((Windows2.IconSizeSetting*)((byte*)settings + 520)));
    }

    internal static float GetLabelScale(map.DisplaySettings_t* settings)
    {
        return *GetFloatSettingValue((Windows2.FloatSetting*)((byte*)settings + 1176));
    }

    internal static float GetSymbolScale(map.DisplaySettings_t* settings)
    {
        return *GetFloatSettingValue((Windows2.FloatSetting*)((byte*)settings + 1288));
    }

    /// <summary>
    /// IsEnabledAaz, IsEnabledAba and IsEnabledAbb each test the first int of their holder for
    /// nonzero.
    /// </summary>
    internal static bool IsEnabledAaz(Globals.FlagHolderA* holder)
    {
        return *(int*)holder != 0;
    }

    internal static bool IsEnabledAba(Globals.FlagHolderB* holder)
    {
        return *(int*)holder != 0;
    }

    internal static bool IsEnabledAbb(Globals.FlagHolderC* holder)
    {
        return *(int*)holder != 0;
    }

    /// <summary>
    /// Tests the byte 4 bytes into the holder.
    /// </summary>
    internal static bool IsFlaggedAdh(Globals.FlagByteHolder* holder)
    {
        return *((byte*)holder + 4) != 0;
    }

    /// <summary>
    /// Forwards to Win32 GetObjectW, which copies up to c bytes describing GDI object h into pv and
    /// returns the number of bytes stored, or 0 on failure.
    /// </summary>
    internal static int GetObject(void* h, int c, void* pv)
    {
        return GetObjectW(h, c, pv);
    }

    internal static void DisposeDouglasFilterTask(bz.DouglasFilterTask_t* task)
    {
        DisposeBackgroundTask((bc.BackgroundTask_t.Task_t*)task);
    }

    /// <summary>
    /// A track counts as empty when the int 152 bytes in is 0.
    /// </summary>
    internal static bool IsTrackEmpty(Database.Track_t* track)
    {
        return *(int*)((byte*)track + 152) == 0;
    }

    /// <summary>
    /// Stores the status as the first int, then initializes the vector 4 bytes in; the result is
    /// returned for chaining.
    /// </summary>
    internal static bc.ImportFileResult_t* SetImportFileStatus(bc.ImportFileResult_t* result, bc.ImportFileStatus_t aStatus)
    {
        *(int*)result = (int)aStatus;
        InitEntryVector((NativeStd.EntryVector*)((byte*)result + 4));
        return result;
    }

    /// <summary>
    /// Only clears the vector at offset 4; the status int is left as it was.
    /// </summary>
    internal static void ClearImportFileResult(bc.ImportFileResult_t* result)
    {
        ClearNameStrings((NativeStd.EntryVector*)((byte*)result + 4));
    }

    /// <summary>
    /// Only file-drop data counts. Dropped paths go through FilterDroppedFiles, and the result is
    /// true only when at least one survives.
    /// </summary>
    internal static bool HasDroppedFiles(System.Windows.Forms.DragEventArgs e)
    {
        if (!e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            return false;
        string[] files = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
        files = FilterDroppedFiles(files);
        return files.Length > 0;
    }

    internal static void DestroyAutoPtrBase(Globals.AutoPtr* autoPtr)
    {
        DestroyAutoPtrStorage((NativeStd.AutoPtrStorage*)autoPtr);
    }

    /// <summary>
    /// Same flags rule as DeallocateNode: the data is always destroyed, and deleted only when bit 1
    /// is set.
    /// </summary>
    internal static void* DeallocateImportData(bc.ImportData_t* data, uint flags)
    {
        DestroyImportData(data);
        if ((flags & 1u) != 0u)
            delete((void*)data);
        return (void*)data;
    }

    /// <summary>
    /// Only reads the pointer; ownership stays with autoPtr.
    /// </summary>
    internal static Globals.OwnedObject* PeekAutoPtrPointer(Globals.AutoPtr* autoPtr)
    {
        // The cast picks the AutoPtrStorage overload, so this is a forward, not a recursive call.
        return PeekAutoPtrPointer((NativeStd.AutoPtrStorage*)autoPtr);
    }

    internal static Globals.OwnedObject* ReleaseOwnedPointer(Globals.AutoPtr* autoPtr)
    {
        return ReleaseAutoPtrOwnership((NativeStd.AutoPtrStorage*)autoPtr);
    }

    /// <summary>
    /// Overwrites the stored pointer as is; the storage pointer is returned for chaining.
    /// </summary>
    internal static NativeStd.AutoPtrStorage* SetAutoPtrPointer(NativeStd.AutoPtrStorage* storage, Globals.OwnedObject* _Ptr)
    {
        *(Globals.OwnedObject**)storage = _Ptr;
        return storage;
    }

    internal static Globals.OwnedObject* PeekAutoPtrPointer(NativeStd.AutoPtrStorage* storage)
    {
        return *(Globals.OwnedObject**)storage;
    }

    /// <summary>
    /// Reads the owned pointer before nulling the slot, so ownership passes to the caller. An empty
    /// slot returns null and stays null.
    /// </summary>
    internal static Globals.OwnedObject* ReleaseAutoPtrOwnership(NativeStd.AutoPtrStorage* storage)
    {
        Globals.OwnedObject* owned = *(Globals.OwnedObject**)storage;
        *(Globals.OwnedObject**)storage = null;
        return owned;
    }

    internal static Globals.AutoPtr.AutoPtrRef* InitAutoPtrFrom(Globals.AutoPtr* autoPtr, Globals.AutoPtr.AutoPtrRef* reference)
    {
        AssignAutoPtr(reference, autoPtr);
        return reference;
    }

    /// <summary>
    /// The reference stores the address of the AutoPtr itself, not the object it owns.
    /// </summary>
    internal static Globals.AutoPtr.AutoPtrRef* AssignAutoPtr(Globals.AutoPtr.AutoPtrRef* reference, Globals.AutoPtr* aAutoPtr)
    {
        *(Globals.AutoPtr**)reference = aAutoPtr;
        return reference;
    }
}
