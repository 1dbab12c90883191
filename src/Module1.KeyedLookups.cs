internal unsafe partial class Module1
{
    /// <summary>
    /// Builds a checked pointer iterator over a contiguous buffer. The container keeps its first
    /// element pointer at offset 12 and its end pointer at offset 16. The iterator's own pointer
    /// lives at offset 4. The whole routine is construct-then-validate-then-bind, and it returns
    /// the same iterator it was given so calls can be chained.
    /// </summary>
    internal static NativeStd.IteratorPointer* InitIteratorPointer(NativeStd.IteratorPointer* a, byte* _Ptr, NativeStd._Container_base_aux* _Pvector)
    {
        {
            // Clears the iterator's base part first so that the container link set below starts
            // from a known empty state rather than from whatever was in the caller's memory.
            ResetTkBase((NativeStd.IteratorCore3*)a);
            // Accepts any _Ptr in the closed range [first, end], so the one-past-the-last position
            // is allowed. For a buffer whose first is 0x1000 and end is 0x1010, 0x1010 passes but
            // 0x1011 and 0x0FFF both fail. A null container fails before either bound is read.
            if (_Pvector == null
                || *(byte**)((byte*)_Pvector + 12) > _Ptr
                || !(_Ptr <= *(byte**)((byte*)_Pvector + 16)))
            {
                // The invalid-parameter handler is the only response to a bad container or an
                // out-of-range pointer. Control continues to the binding below after it returns.
                _invalid_parameter_noinfo();
            }
            // The pointer is stored only after the iterator is registered with its container, so
            // both the container link and the position are written before the iterator is handed
            // back.
            AdoptContainer((NativeStd._Iterator_base_aux*)a, _Pvector);
            *(byte**)((byte*)a + 4) = _Ptr;
            return a;
        }
    }

    /// <summary>
    /// Produces the begin iterator of a buffer by taking the first-element pointer at offset 12.
    /// Because that value equals the lower bound checked in InitIteratorPointer, it always passes
    /// the range test when the container is non-null. This holds even for an empty buffer, where
    /// first equals end.
    /// </summary>
    internal static NativeStd.IteratorPointer* InitIndexedBegin(NativeStd.ArrayBuffer* a, NativeStd.IteratorPointer* b)
    {
        {
            // Writes into the caller-supplied b and ignores InitIteratorPointer's return value,
            // since it is the same pointer.
            InitIteratorPointer(b, *(byte**)((byte*)a + 12), (NativeStd._Container_base_aux*)a);
            return b;
        }
    }

    /// <summary>
    /// Copy-assigns a key/value pair. The leading 4-byte int is copied directly, and the payload
    /// starting at offset 4 goes through CopyDeviceUnlock so that any owned storage inside it is
    /// copied by that routine rather than byte-for-byte.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static NativeStd.KeyValuePair2* AssignKeyValuePair(NativeStd.KeyValuePair2* a, NativeStd.KeyValuePair2* b)
    {
        {
            *(int*)a = *(int*)b;
            // Runs after the key copy. If the payload copy stops partway, the key in a has already
            // been overwritten.
            CopyDeviceUnlock((Database.JnxOverlayData_t.JnxDeviceUnlock_t*)((byte*)a + 4), (Database.JnxOverlayData_t.JnxDeviceUnlock_t*)((byte*)b + 4));
            return a;
        }
    }

    /// <summary>
    /// Returns the address of the byte at offset 92 of a node, right before the nil flag at offset
    /// 93 that GetMapNodeNil reads. Callers get a pointer so they can both read and write it.
    /// </summary>
    internal static sbyte* GetMapNodeColor(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            sbyte* color = (sbyte*)((byte*)_Pnode + 92);
            return color;
        }
    }

    /// <summary>
    /// A node's stored key/value pair starts at offset 12. The first 12 bytes are the left, parent
    /// and right links read by GetLeftLink, GetParentLink and GetRightLink.
    /// </summary>
    internal static NativeStd.KeyValuePair2* GetMapNodeValue(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            NativeStd.KeyValuePair2* value = (NativeStd.KeyValuePair2*)((byte*)_Pnode + 12);
            return value;
        }
    }

    /// <summary>
    /// Destroys the payload by resetting the buffer that lives at offset 52 inside it. That is the
    /// only part this destructor touches.
    /// </summary>
    internal static void DestroyDeviceUnlock(Database.JnxOverlayData_t.JnxDeviceUnlock_t* a)
    {
        {
            ResetScalarRange((NativeStd.ArrayBuffer*)((byte*)a + 52));
        }
    }

    /// <summary>
    /// Destroys only the payload at offset 4. The int key in front of it needs no cleanup.
    /// </summary>
    internal static void DestroyKeyValuePair(NativeStd.KeyValuePair2* a)
    {
        {
            DestroyDeviceUnlock((Database.JnxOverlayData_t.JnxDeviceUnlock_t*)((byte*)a + 4));
        }
    }

    /// <summary>
    /// Tears down the pair held at offset 12 of the node but leaves the node's links and flags as
    /// they are.
    /// </summary>
    internal static void DestroyMapNode(NativeStd.MapNodeBase._Node* a)
    {
        {
            DestroyKeyValuePair((NativeStd.KeyValuePair2*)((byte*)a + 12));
        }
    }

    /// <summary>
    /// Destroys the node's contents and, only when bit 0 of b is set, also frees the node's memory.
    /// For example, b = 1 or b = 3 frees it, while b = 0 or b = 2 does not. The same address is
    /// returned in both cases, so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static void* DeleteMapNode(NativeStd.MapNodeBase._Node* a, uint b)
    {
        {
            DestroyMapNode(a);
            // Bit 0 is the only bit tested. Any other bits in b have no effect.
            if ((b & 1u) != 0u)
            {
                delete((void*)a);
            }
            void* result = (void*)a;
            return result;
        }
    }

    /// <summary>
    /// Passes 0 so the node's contents are destroyed but its memory stays allocated. Freeing is
    /// left to AllocatorFreeNode, and EraseSubtree calls the two in that order.
    /// </summary>
    internal static void DestroyNode(NativeStd.MapNodeBase._Node* _Ptr)
    {
        {
            DeleteMapNode(_Ptr, 0u);
        }
    }

    /// <summary>
    /// The allocator argument is not used. Destruction depends only on the node.
    /// </summary>
    internal static void AllocatorDestroyNode(NativeStd.MapNodeAllocator* a, NativeStd.MapNodeBase._Node* _Ptr)
    {
        {
            DestroyNode(_Ptr);
        }
    }

    /// <summary>
    /// Releases the node's memory with delete. Neither the allocator argument nor the count
    /// argument is used, so the same call frees a node whatever count is passed.
    /// </summary>
    internal static void AllocatorFreeNode(NativeStd.MapNodeAllocator* a, NativeStd.MapNodeBase._Node* _Ptr, uint __unnamed001)
    {
        {
            delete((void*)_Ptr);
        }
    }

    /// <summary>
    /// Frees every node of the subtree rooted at _Rootnode. It recurses into each right subtree and
    /// walks the left spine in a loop, so recursion depth follows right branches only. The node
    /// allocator lives at offset 12 of the container. Passing a sentinel node does nothing, because
    /// the loop never runs.
    /// </summary>
    internal static void EraseSubtree(NativeStd.MapContainer2* a, NativeStd.MapNodeBase._Node* _Rootnode)
    {
        {
            NativeStd.MapNodeBase._Node* node = _Rootnode;
            // A nonzero nil flag marks the sentinel that terminates every branch, so reaching it
            // ends this spine.
            while (*GetMapNodeNil(node) == 0)
            {
                // The right subtree is erased completely before the current node is released,
                // while its link can still be read.
                EraseSubtree(a, *GetRightLink(node));
                // The left child is read into node before _Rootnode is freed below. Reading it
                // afterwards would touch freed memory.
                node = *GetLeftLink(node);
                // Contents are destroyed first and memory freed second. Reversing these two calls
                // would run the destructor on released memory.
                AllocatorDestroyNode((NativeStd.MapNodeAllocator*)((byte*)a + 12), _Rootnode);
                AllocatorFreeNode((NativeStd.MapNodeAllocator*)((byte*)a + 12), _Rootnode, 1u);
                // Moves down the left spine. The next iteration handles that child's right subtree
                // and then the child itself.
                _Rootnode = node;
            }
        }
    }

    /// <summary>
    /// The element count is stored as a signed int at offset 28 and reinterpreted as unsigned, so a
    /// stored -1 would read back as 4294967295.
    /// </summary>
    internal static uint GetMapSize(NativeStd.MapContainer2* a)
    {
        {
            uint size = (uint)(*(int*)((byte*)a + 28));
            return size;
        }
    }

    /// <summary>
    /// Follows left links until the next left child is the sentinel, giving the smallest node of
    /// the subtree. The argument must itself be a real node, because its left link is read before
    /// any check. CopyTreeFrom tests the root's nil flag before calling it.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node* FindLeftmost(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            while (*GetMapNodeNil(*GetLeftLink(_Pnode)) == 0)
            {
                _Pnode = *GetLeftLink(_Pnode);
            }
            NativeStd.MapNodeBase._Node* leftmost = _Pnode;
            return leftmost;
        }
    }

    /// <summary>
    /// Offset 93 holds the nil flag. Zero means a real element, and nonzero means the sentinel that
    /// ends a branch or serves as the head.
    /// </summary>
    internal static sbyte* GetMapNodeNil(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            sbyte* isNil = (sbyte*)((byte*)_Pnode + 93);
            return isNil;
        }
    }

    /// <summary>
    /// The mirror of FindLeftmost, following right links to the largest node, with the same
    /// requirement that the starting node is not the sentinel.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node* FindRightmost(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            while (*GetMapNodeNil(*GetRightLink(_Pnode)) == 0)
            {
                _Pnode = *GetRightLink(_Pnode);
            }
            NativeStd.MapNodeBase._Node* rightmost = _Pnode;
            return rightmost;
        }
    }

    /// <summary>
    /// The parent link sits at offset 4, between the left link at 0 and the right link at 8.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node** GetParentLink(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            NativeStd.MapNodeBase._Node** link = (NativeStd.MapNodeBase._Node**)((byte*)_Pnode + 4);
            return link;
        }
    }

    /// <summary>
    /// The container's head sentinel pointer is stored at offset 24. The head's parent link is used
    /// as the root slot, so this returns the address where the root pointer is kept.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node** GetMapRootLink(NativeStd.MapContainer2* a)
    {
        {
            NativeStd.MapNodeBase._Node** link = GetParentLink(*(NativeStd.MapNodeBase._Node**)((byte*)a + 24));
            return link;
        }
    }

    /// <summary>
    /// The left link is the first field of a node, so the node address itself is the link's
    /// address.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node** GetLeftLink(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            NativeStd.MapNodeBase._Node** link = (NativeStd.MapNodeBase._Node**)_Pnode;
            return link;
        }
    }

    /// <summary>
    /// The head's left link caches the smallest element. CopyTreeFrom keeps it current, and it
    /// points back at the head when the tree is empty.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node** GetMapLeftmostLink(NativeStd.MapContainer2* a)
    {
        {
            NativeStd.MapNodeBase._Node** link = GetLeftLink(*(NativeStd.MapNodeBase._Node**)((byte*)a + 24));
            return link;
        }
    }

    /// <summary>
    /// The right link sits at offset 8 of the node.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node** GetRightLink(NativeStd.MapNodeBase._Node* _Pnode)
    {
        {
            NativeStd.MapNodeBase._Node** link = (NativeStd.MapNodeBase._Node**)((byte*)_Pnode + 8);
            return link;
        }
    }

    /// <summary>
    /// The head's right link caches the largest element, or the head itself when the tree is empty.
    /// </summary>
    internal static NativeStd.MapNodeBase._Node** GetMapRightmostLink(NativeStd.MapContainer2* a)
    {
        {
            NativeStd.MapNodeBase._Node** link = GetRightLink(*(NativeStd.MapNodeBase._Node**)((byte*)a + 24));
            return link;
        }
    }

    /// <summary>
    /// Replaces a's tree with a copy of _Right's. The root is copied with a's head as its parent,
    /// the count at offset 28 is copied, and then the head's leftmost and rightmost caches are
    /// rebuilt. It writes the root without erasing what a held before, so a must have no nodes, or
    /// its nodes must already be released, before this is called.
    /// </summary>
    internal static void CopyTreeFrom(NativeStd.MapContainer2* a, NativeStd.MapContainer2* _Right)
    {
        {
            *GetMapRootLink(a) = CopySubtree(a, *GetMapRootLink(_Right), *(NativeStd.MapNodeBase._Node**)((byte*)a + 24));
            *(int*)((byte*)a + 28) = (int)GetMapSize(_Right);
            // An empty copy gives a nil root. In that case both caches point at the head itself,
            // so begin and end meet. Otherwise they are found by walking the new tree.
            if (*GetMapNodeNil(*GetMapRootLink(a)) == 0)
            {
                *GetMapLeftmostLink(a) = FindLeftmost(*GetMapRootLink(a));
                *GetMapRightmostLink(a) = FindRightmost(*GetMapRootLink(a));
            }
            else
            {
                *GetMapLeftmostLink(a) = *(NativeStd.MapNodeBase._Node**)((byte*)a + 24);
                *GetMapRightmostLink(a) = *(NativeStd.MapNodeBase._Node**)((byte*)a + 24);
            }
        }
    }

    /// <summary>
    /// Whole-map assignment handled by AssignMapContainer. It returns a so callers can chain
    /// assignments.
    /// </summary>
    internal static NativeStd.DataMap* AssignTree(NativeStd.DataMap* a, NativeStd.DataMap* b)
    {
        {
            // DataMap is treated as having the same layout as MapContainer2, so the cast
            // reinterprets the same memory.
            AssignMapContainer((NativeStd.MapContainer2*)a, (NativeStd.MapContainer2*)b);
            return a;
        }
    }

    /// <summary>
    /// Produces the begin iterator of the keyed map. The holder is reinterpreted directly as the
    /// map, so the map must start at the holder's first byte.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* GetKeyedBegin(Materials.KeyedMapHolder* a, NativeStd.KeyedMap.const_iterator* b)
    {
        {
            GetBeginKeyedIterator((NativeStd.KeyedMap*)a, b);
            return b;
        }
    }

    /// <summary>
    /// The database's keyed map holder is embedded at offset 344 of Database_t, and this forwards
    /// to it.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* GetDatabaseKeyedBegin(Database.Database_t* a, NativeStd.KeyedMap.const_iterator* b)
    {
        {
            GetKeyedBegin((Materials.KeyedMapHolder*)((byte*)a + 344), b);
            return b;
        }
    }

    /// <summary>
    /// In this tree type the parent link is also at offset 4 of the node, and the head's parent
    /// slot holds the root.
    /// </summary>
    internal static NativeStd.TreeNodeBase2._Node** GetHeadLink2(NativeStd.TreeNodeBase2._Node* _Pnode)
    {
        {
            NativeStd.TreeNodeBase2._Node** link = (NativeStd.TreeNodeBase2._Node**)((byte*)_Pnode + 4);
            return link;
        }
    }

    /// <summary>
    /// Reads the head pointer at offset 24 of the map and returns the address of its root slot.
    /// </summary>
    internal static NativeStd.TreeNodeBase2._Node** GetRootLink(NativeStd.KeyedMap* a)
    {
        {
            NativeStd.TreeNodeBase2._Node** link = GetHeadLink2(*(NativeStd.TreeNodeBase2._Node**)((byte*)a + 24));
            return link;
        }
    }

    /// <summary>
    /// The byte at offset 389 of these larger nodes works as the nil flag. FindLowerBoundNode stops
    /// descending when it is nonzero.
    /// </summary>
    internal static sbyte* GetTrackFlag(NativeStd.TreeNodeBase2._Node* _Pnode)
    {
        {
            sbyte* isNil = (sbyte*)((byte*)_Pnode + 389);
            return isNil;
        }
    }

    /// <summary>
    /// Right child link at offset 8, laid out the same as in the other tree types in this file.
    /// </summary>
    internal static NativeStd.TreeNodeBase2._Node** GetRightLink3(NativeStd.TreeNodeBase2._Node* _Pnode)
    {
        {
            NativeStd.TreeNodeBase2._Node** link = (NativeStd.TreeNodeBase2._Node**)((byte*)_Pnode + 8);
            return link;
        }
    }

    /// <summary>
    /// Left child link is the node's first field.
    /// </summary>
    internal static NativeStd.TreeNodeBase2._Node** GetLeftLink3(NativeStd.TreeNodeBase2._Node* _Pnode)
    {
        {
            NativeStd.TreeNodeBase2._Node** link = (NativeStd.TreeNodeBase2._Node**)_Pnode;
            return link;
        }
    }

    /// <summary>
    /// Returns the first node whose key is not less than _Keyval, or the head when every key is
    /// less. It walks from the root: when the node's key is less it moves right, otherwise it
    /// records the node as the candidate and moves left. For keys A, C, E, searching C ends on C,
    /// searching D ends on E, and searching F ends on the head.
    /// </summary>
    internal static NativeStd.TreeNodeBase2._Node* FindLowerBoundNode(NativeStd.KeyedMap* a, Database.JnxOverlayDataId_t* _Keyval)
    {
        {
            NativeStd.TreeNodeBase2._Node* node = *GetRootLink(a);
            // Starting the candidate at the head makes the head the "not found" result, which is
            // also the end position of the map.
            NativeStd.TreeNodeBase2._Node* bound = *(NativeStd.TreeNodeBase2._Node**)((byte*)a + 24);
            while (*GetTrackFlag(node) == 0)
            {
                // The comparer object at offset 8 of the map is passed through, although
                // CompareKeys does not use it.
                if (CompareKeys((NativeStd.KeyedMapCompare*)((byte*)a + 8), GetNodeKey2(node), _Keyval))
                {
                    node = *GetRightLink3(node);
                }
                else
                {
                    bound = node;
                    node = *GetLeftLink3(node);
                }
            }
            // The result is a lower bound, not an exact match. A caller that needs an exact hit
            // must also check that _Keyval is not less than the returned node's key.
            return bound;
        }
    }

    /// <summary>
    /// Wraps the lower-bound node in an iterator bound to map a and writes it into b.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* FindKeyedIterator(NativeStd.KeyedMap* a, NativeStd.KeyedMap.const_iterator* b, Database.JnxOverlayDataId_t* _Keyval)
    {
        {
            SetIteratorNode(b, FindLowerBoundNode(a, _Keyval), a);
            return b;
        }
    }

    /// <summary>
    /// Compares two iterators after checking that a is attached to a container and that both share
    /// the same container base. A failed check calls the invalid-parameter handler and then the
    /// comparison still runs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSameIterator(NativeStd.KeyedMap.const_iterator* a, NativeStd.KeyedMap.const_iterator* _Right)
    {
        {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
            {
                _invalid_parameter_noinfo();
            }
            // Only the node pointer field at offset 4 is compared, read as a 32-bit int.
            int same = *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0;
            return same != 0;
        }
    }

    /// <summary>
    /// The comparer argument a is ignored. Ordering comes entirely from JnxOverlayIdLessThan.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareKeys(NativeStd.KeyedMapCompare* a, Database.JnxOverlayDataId_t* _Left, Database.JnxOverlayDataId_t* _Right)
    {
        {
            bool less = JnxOverlayIdLessThan(_Left, _Right);
            return less;
        }
    }

    /// <summary>
    /// The key is the first member of the stored value, so the value address is also the key
    /// address.
    /// </summary>
    internal static Database.JnxOverlayDataId_t* GetKeyPointer(NativeStd.KeyedMapValue* _Val)
    {
        {
            Database.JnxOverlayDataId_t* key = (Database.JnxOverlayDataId_t*)_Val;
            return key;
        }
    }

    /// <summary>
    /// The stored value begins at offset 12 of the node, after the three links.
    /// </summary>
    internal static NativeStd.KeyedMapValue* GetKeySlot(NativeStd.TreeNodeBase2._Node* _Pnode)
    {
        {
            NativeStd.KeyedMapValue* value = (NativeStd.KeyedMapValue*)((byte*)_Pnode + 12);
            return value;
        }
    }

    /// <summary>
    /// Combines the two steps above. A node's key address is node plus 12.
    /// </summary>
    internal static Database.JnxOverlayDataId_t* GetNodeKey2(NativeStd.TreeNodeBase2._Node* _Pnode)
    {
        {
            Database.JnxOverlayDataId_t* key = GetKeyPointer(GetKeySlot(_Pnode));
            return key;
        }
    }

    /// <summary>
    /// Reads the node pointer held at offset 4 of the iterator without checking whether it is the
    /// head.
    /// </summary>
    internal static NativeStd.TreeNodeBase2._Node* GetIteratorNode9(NativeStd.KeyedMap.const_iterator* a)
    {
        {
            NativeStd.TreeNodeBase2._Node* node = *(NativeStd.TreeNodeBase2._Node**)((byte*)a + 4);
            return node;
        }
    }

    /// <summary>
    /// Resets the shared iterator base through InitIteratorBaseAux and returns the same pointer.
    /// </summary>
    internal static NativeStd.KeyedIteratorBase* ResetIteratorBase(NativeStd.KeyedIteratorBase* a)
    {
        {
            InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
            return a;
        }
    }

    /// <summary>
    /// The iterator core begins with its base, so resetting the base resets the whole core.
    /// </summary>
    internal static NativeStd.KeyedIteratorCore* ResetIterator(NativeStd.KeyedIteratorCore* a)
    {
        {
            ResetIteratorBase((NativeStd.KeyedIteratorBase*)a);
            return a;
        }
    }

    /// <summary>
    /// Binds iterator a to _Pnode in container _Plist. The node pointer is stored before the null
    /// check, so even a null container leaves a holding _Pnode.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* SetIteratorNode(NativeStd.KeyedMap.const_iterator* a, NativeStd.TreeNodeBase2._Node* _Pnode, NativeStd.KeyedMap* _Plist)
    {
        {
            ResetIterator((NativeStd.KeyedIteratorCore*)a);
            *(NativeStd.TreeNodeBase2._Node**)((byte*)a + 4) = _Pnode;
            if (_Plist == null)
            {
                _invalid_parameter_noinfo();
            }
            // Registers the iterator with its container only after the reset above, so it is never
            // left linked from an earlier use.
            AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
            return a;
        }
    }

    /// <summary>
    /// The head's left link is the smallest element. For an empty map that link is the head itself,
    /// which makes this iterator equal the end iterator.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* GetBeginKeyedIterator(NativeStd.KeyedMap* a, NativeStd.KeyedMap.const_iterator* b)
    {
        {
            SetIteratorNode(b, *GetLeftLink3(*(NativeStd.TreeNodeBase2._Node**)((byte*)a + 24)), a);
            return b;
        }
    }

    /// <summary>
    /// Forwards a key lookup to FindKeyedEntry on the map the holder starts with, writing the
    /// result into b.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* GetKeyedEntries(Materials.KeyedMapHolder* a, NativeStd.KeyedMap.const_iterator* b, Database.JnxOverlayDataId_t* aKey)
    {
        {
            FindKeyedEntry((NativeStd.KeyedMap*)a, b, aKey);
            return b;
        }
    }

    /// <summary>
    /// Uses the same embedded holder at offset 344 of the database as GetDatabaseKeyedBegin.
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* GetDatabaseKeyedEntries(Database.Database_t* a, NativeStd.KeyedMap.const_iterator* b, Database.JnxOverlayDataId_t* key)
    {
        {
            GetKeyedEntries((Materials.KeyedMapHolder*)((byte*)a + 344), b, key);
            return b;
        }
    }

    /// <summary>
    /// Orders two ids only by the Name_t stored at offset 4. The first 4 bytes of each id take no
    /// part, so ids that differ only there compare as neither less nor greater.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareNameKeys(Database.JnxOverlayDataId_t* a, Database.JnxOverlayDataId_t* rhs)
    {
        {
            bool less = IsNameLessThan((Database.Name_t*)((byte*)a + 4), (Database.Name_t*)((byte*)rhs + 4));
            return less;
        }
    }

    /// <summary>
    /// The ordering predicate used by CompareKeys and therefore by the map's lookups.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool JnxOverlayIdLessThan(Database.JnxOverlayDataId_t* lhs, Database.JnxOverlayDataId_t* rhs)
    {
        {
            bool less = CompareNameKeys(lhs, rhs);
            return less;
        }
    }

    /// <summary>
    /// Equality derived from ordering: two ids are equal when neither is less than the other. If
    /// lhs is "B" and rhs is "B", both less-than calls return false, so the result is true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool JnxOverlayIdEquals(Database.JnxOverlayDataId_t* lhs, Database.JnxOverlayDataId_t* rhs)
    {
        {
            int equal = !JnxOverlayIdLessThan(lhs, rhs) && !JnxOverlayIdLessThan(rhs, lhs) ? 1 : 0;
            return equal != 0;
        }
    }

    /// <summary>
    /// Logical inverse of JnxOverlayIdEquals, so it shares the rule that only the Name_t part
    /// matters.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool JnxOverlayIdNotEquals(Database.JnxOverlayDataId_t* lhs, Database.JnxOverlayDataId_t* rhs)
    {
        {
            int notEqual = !JnxOverlayIdEquals(lhs, rhs) ? 1 : 0;
            return notEqual != 0;
        }
    }

    /// <summary>
    /// Produces the begin iterator for the second keyed map. Like GetKeyedBegin, it reinterprets
    /// the holder as the map.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* GetKmlBegin(Materials.KmlMapHolder* a, NativeStd.KmlMap.const_iterator* b)
    {
        {
            GetKmlKeyedBegin((NativeStd.KmlMap*)a, b);
            return b;
        }
    }

    /// <summary>
    /// This holder is embedded at offset 280 of the database.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* GetDatabaseKmlBegin(Database.Database_t* a, NativeStd.KmlMap.const_iterator* b)
    {
        {
            GetKmlBegin((Materials.KmlMapHolder*)((byte*)a + 280), b);
            return b;
        }
    }

    /// <summary>
    /// Parent link at offset 4. On the head this slot holds the root.
    /// </summary>
    internal static NativeStd.KmlTreeNodeBase._Node** GetKmlHeadLink(NativeStd.KmlTreeNodeBase._Node* _Pnode)
    {
        {
            NativeStd.KmlTreeNodeBase._Node** link = (NativeStd.KmlTreeNodeBase._Node**)((byte*)_Pnode + 4);
            return link;
        }
    }

    /// <summary>
    /// Reads the head stored at offset 24 of the map and returns its root slot.
    /// </summary>
    internal static NativeStd.KmlTreeNodeBase._Node** GetKmlRootLink(NativeStd.KmlMap* a)
    {
        {
            NativeStd.KmlTreeNodeBase._Node** link = GetKmlHeadLink(*(NativeStd.KmlTreeNodeBase._Node**)((byte*)a + 24));
            return link;
        }
    }

    /// <summary>
    /// In these nodes the nil flag is the byte at offset 173, and the lower-bound walk stops on
    /// nonzero.
    /// </summary>
    internal static sbyte* GetKmlFlag(NativeStd.KmlTreeNodeBase._Node* _Pnode)
    {
        {
            sbyte* isNil = (sbyte*)((byte*)_Pnode + 173);
            return isNil;
        }
    }

    /// <summary>
    /// Right child link at offset 8.
    /// </summary>
    internal static NativeStd.KmlTreeNodeBase._Node** GetKmlRightLink(NativeStd.KmlTreeNodeBase._Node* _Pnode)
    {
        {
            NativeStd.KmlTreeNodeBase._Node** link = (NativeStd.KmlTreeNodeBase._Node**)((byte*)_Pnode + 8);
            return link;
        }
    }

    /// <summary>
    /// Left child link at offset 0.
    /// </summary>
    internal static NativeStd.KmlTreeNodeBase._Node** GetKmlLeftLink(NativeStd.KmlTreeNodeBase._Node* _Pnode)
    {
        {
            NativeStd.KmlTreeNodeBase._Node** link = (NativeStd.KmlTreeNodeBase._Node**)_Pnode;
            return link;
        }
    }

    /// <summary>
    /// Same lower-bound walk as FindLowerBoundNode, but using this map's node layout and key type.
    /// It returns the head when every key is less than _Keyval.
    /// </summary>
    internal static NativeStd.KmlTreeNodeBase._Node* FindKmlLowerBound(NativeStd.KmlMap* a, Database.KmlOverlayDataId_t* _Keyval)
    {
        {
            NativeStd.KmlTreeNodeBase._Node* node = *GetKmlRootLink(a);
            NativeStd.KmlTreeNodeBase._Node* bound = *(NativeStd.KmlTreeNodeBase._Node**)((byte*)a + 24);
            while (*GetKmlFlag(node) == 0)
            {
                // The comparer at offset 8 of the map is passed in, but CompareKmlKeys does not
                // read it.
                if (CompareKmlKeys((NativeStd.KmlMapCompare*)((byte*)a + 8), GetKmlNodeKey(node), _Keyval))
                {
                    node = *GetKmlRightLink(node);
                }
                else
                {
                    bound = node;
                    node = *GetKmlLeftLink(node);
                }
            }
            // Like the other lower-bound searches, the result may hold a larger key than
            // requested. Equality must be confirmed separately.
            return bound;
        }
    }

    /// <summary>
    /// Wraps the lower-bound node in an iterator bound to map a.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* FindKmlIterator(NativeStd.KmlMap* a, NativeStd.KmlMap.const_iterator* b, Database.KmlOverlayDataId_t* _Keyval)
    {
        {
            SetKmlIteratorNode(b, FindKmlLowerBound(a, _Keyval), a);
            return b;
        }
    }

    /// <summary>
    /// Checks that a has a container and shares its container base with _Right, then compares the
    /// node pointers stored at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSameKmlIterator(NativeStd.KmlMap.const_iterator* a, NativeStd.KmlMap.const_iterator* _Right)
    {
        {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
            {
                _invalid_parameter_noinfo();
            }
            int same = *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0;
            return same != 0;
        }
    }

    /// <summary>
    /// The comparer object is ignored, and order comes from KmlOverlayIdLessThan.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareKmlKeys(NativeStd.KmlMapCompare* a, Database.KmlOverlayDataId_t* _Left, Database.KmlOverlayDataId_t* _Right)
    {
        {
            bool less = KmlOverlayIdLessThan(_Left, _Right);
            return less;
        }
    }

    /// <summary>
    /// The key sits at the start of the stored value.
    /// </summary>
    internal static Database.KmlOverlayDataId_t* GetKmlKeyPointer(NativeStd.KmlMapValue* _Val)
    {
        {
            Database.KmlOverlayDataId_t* key = (Database.KmlOverlayDataId_t*)_Val;
            return key;
        }
    }

    /// <summary>
    /// The stored value begins at offset 12 of the node.
    /// </summary>
    internal static NativeStd.KmlMapValue* GetKmlKeySlot(NativeStd.KmlTreeNodeBase._Node* _Pnode)
    {
        {
            NativeStd.KmlMapValue* value = (NativeStd.KmlMapValue*)((byte*)_Pnode + 12);
            return value;
        }
    }

    /// <summary>
    /// The key address is the node address plus 12.
    /// </summary>
    internal static Database.KmlOverlayDataId_t* GetKmlNodeKey(NativeStd.KmlTreeNodeBase._Node* _Pnode)
    {
        {
            Database.KmlOverlayDataId_t* key = GetKmlKeyPointer(GetKmlKeySlot(_Pnode));
            return key;
        }
    }

    /// <summary>
    /// Returns the raw node pointer from offset 4 of the iterator without any end check.
    /// </summary>
    internal static NativeStd.KmlTreeNodeBase._Node* GetKmlIteratorNode(NativeStd.KmlMap.const_iterator* a)
    {
        {
            NativeStd.KmlTreeNodeBase._Node* node = *(NativeStd.KmlTreeNodeBase._Node**)((byte*)a + 4);
            return node;
        }
    }

    /// <summary>
    /// Resets the shared iterator base and returns the same pointer.
    /// </summary>
    internal static NativeStd.KmlIteratorBase* ResetKmlIteratorBase(NativeStd.KmlIteratorBase* a)
    {
        {
            InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
            return a;
        }
    }

    /// <summary>
    /// Resetting the base resets the core, since the core begins with it.
    /// </summary>
    internal static NativeStd.KmlIteratorCore* ResetKmlIterator(NativeStd.KmlIteratorCore* a)
    {
        {
            ResetKmlIteratorBase((NativeStd.KmlIteratorBase*)a);
            return a;
        }
    }

    /// <summary>
    /// Stores the node, checks the container for null, then registers the iterator with it. This is
    /// the same order as SetIteratorNode.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* SetKmlIteratorNode(NativeStd.KmlMap.const_iterator* a, NativeStd.KmlTreeNodeBase._Node* _Pnode, NativeStd.KmlMap* _Plist)
    {
        {
            ResetKmlIterator((NativeStd.KmlIteratorCore*)a);
            *(NativeStd.KmlTreeNodeBase._Node**)((byte*)a + 4) = _Pnode;
            if (_Plist == null)
            {
                _invalid_parameter_noinfo();
            }
            AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
            return a;
        }
    }

    /// <summary>
    /// The head's left link gives the first element, or the head itself for an empty map.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* GetKmlKeyedBegin(NativeStd.KmlMap* a, NativeStd.KmlMap.const_iterator* b)
    {
        {
            SetKmlIteratorNode(b, *GetKmlLeftLink(*(NativeStd.KmlTreeNodeBase._Node**)((byte*)a + 24)), a);
            return b;
        }
    }

    /// <summary>
    /// Forwards a key lookup to FindKmlEntry on the map that begins the holder.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* GetKmlEntries(Materials.KmlMapHolder* a, NativeStd.KmlMap.const_iterator* b, Database.KmlOverlayDataId_t* aKey)
    {
        {
            FindKmlEntry((NativeStd.KmlMap*)a, b, aKey);
            return b;
        }
    }

    /// <summary>
    /// Uses the holder at offset 280 of the database.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* GetDatabaseKmlEntries(Database.Database_t* a, NativeStd.KmlMap.const_iterator* b, Database.KmlOverlayDataId_t* key)
    {
        {
            GetKmlEntries((Materials.KmlMapHolder*)((byte*)a + 280), b, key);
            return b;
        }
    }

    /// <summary>
    /// Orders only by the Name_t at offset 4 of each id, ignoring the leading 4 bytes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareKmlNameKeys(Database.KmlOverlayDataId_t* a, Database.KmlOverlayDataId_t* rhs)
    {
        {
            bool less = IsNameLessThan((Database.Name_t*)((byte*)a + 4), (Database.Name_t*)((byte*)rhs + 4));
            return less;
        }
    }

    /// <summary>
    /// The ordering used by CompareKmlKeys for every search in this map.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool KmlOverlayIdLessThan(Database.KmlOverlayDataId_t* lhs, Database.KmlOverlayDataId_t* rhs)
    {
        {
            bool less = CompareKmlNameKeys(lhs, rhs);
            return less;
        }
    }

    /// <summary>
    /// Two ids are equal when neither orders before the other under KmlOverlayIdLessThan.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool KmlOverlayIdEquals(Database.KmlOverlayDataId_t* lhs, Database.KmlOverlayDataId_t* rhs)
    {
        {
            int equal = !KmlOverlayIdLessThan(lhs, rhs) && !KmlOverlayIdLessThan(rhs, lhs) ? 1 : 0;
            return equal != 0;
        }
    }

    /// <summary>
    /// Negation of KmlOverlayIdEquals.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool KmlOverlayIdNotEquals(Database.KmlOverlayDataId_t* lhs, Database.KmlOverlayDataId_t* rhs)
    {
        {
            int notEqual = !KmlOverlayIdEquals(lhs, rhs) ? 1 : 0;
            return notEqual != 0;
        }
    }

    /// <summary>
    /// Reads the container pointer stored as the first field of the auxiliary block.
    /// </summary>
    internal static NativeStd._Container_base_aux* GetContainerBase(NativeStd._Aux_cont* a)
    {
        {
            NativeStd._Container_base_aux* container = *(NativeStd._Container_base_aux**)a;
            return container;
        }
    }

    /// <summary>
    /// Returns the address of the value an iterator points at. It first rejects an iterator with no
    /// container, and then rejects the end position, meaning a node equal to the head stored at
    /// offset 24 of the owning tree.
    /// </summary>
    internal static NativeStd.WaypointValue* DereferenceWaypointIterator(NativeStd.EnTree.const_iterator* a)
    {
        {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a))
            {
                _invalid_parameter_noinfo();
            }
            // The head is found through the container the iterator is registered with, not through
            // any tree passed in, so the iterator must already be bound.
            if (*(NativeStd.EnNodeBase._Node**)((byte*)a + 4) == *(NativeStd.EnNodeBase._Node**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)a) + 24))
            {
                _invalid_parameter_noinfo();
            }
            // In this tree the value starts at offset 16 of the node rather than 12.
            NativeStd.WaypointValue* value = GetWaypointValueSlot(*(NativeStd.EnNodeBase._Node**)((byte*)a + 4));
            return value;
        }
    }

    /// <summary>
    /// Checked dereference. It adds nothing beyond DereferenceWaypointIterator.
    /// </summary>
    internal static NativeStd.WaypointValue* GetWaypointValue(NativeStd.EnTree.const_iterator* a)
    {
        {
            NativeStd.WaypointValue* value = DereferenceWaypointIterator(a);
            return value;
        }
    }

    /// <summary>
    /// Produces the end iterator of the tree the holder begins with. That iterator points at the
    /// head sentinel.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* InitListEnd(Materials.WaypointMapHolder* a, NativeStd.EnTree.const_iterator* b)
    {
        {
            GetWaypointEndIterator((NativeStd.EnTree*)a, b);
            return b;
        }
    }

    /// <summary>
    /// The waypoint holder is embedded at offset 24 of the database.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* GetDatabaseWaypointBegin(Database.Database_t* a, NativeStd.EnTree.const_iterator* b)
    {
        {
            InitListIterator((Materials.WaypointMapHolder*)((byte*)a + 24), b);
            return b;
        }
    }

    /// <summary>
    /// Lower-bound search over the waypoint tree. It moves right past smaller keys and records each
    /// node that is not smaller. It returns the head at offset 24 when no key reaches _Keyval.
    /// </summary>
    internal static NativeStd.EnNodeBase._Node* FindWaypointLowerBound(NativeStd.EnTree* a, Database.WaypointId_t* _Keyval)
    {
        {
            NativeStd.EnNodeBase._Node* node = *TreeRoot(a);
            NativeStd.EnNodeBase._Node* bound = *(NativeStd.EnNodeBase._Node**)((byte*)a + 24);
            while (*NodeIsNil(node) == 0)
            {
                // The comparer at offset 8 is passed along, but the comparison depends only on the
                // keys.
                if (CompareWaypointKeys((NativeStd.WaypointMapCompare*)((byte*)a + 8), GetWaypointNodeKey(node), _Keyval))
                {
                    node = *NodeRight(node);
                }
                else
                {
                    bound = node;
                    node = *NodeLeft(node);
                }
            }
            // May be the head, which is the end position and must not be dereferenced.
            // DereferenceWaypointIterator rejects it.
            return bound;
        }
    }

    /// <summary>
    /// Binds the lower-bound node to an iterator on tree a.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* FindWaypointIterator(NativeStd.EnTree* a, NativeStd.EnTree.const_iterator* b, Database.WaypointId_t* _Keyval)
    {
        {
            ConstructConstIterator(b, FindWaypointLowerBound(a, _Keyval), a);
            return b;
        }
    }

    /// <summary>
    /// Orders waypoint ids by the Name_t at offset 4 only.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareWaypointNameKeys(Database.WaypointId_t* a, Database.WaypointId_t* rhs)
    {
        {
            bool less = IsNameLessThan((Database.Name_t*)((byte*)a + 4), (Database.Name_t*)((byte*)rhs + 4));
            return less;
        }
    }

    /// <summary>
    /// The ordering used by CompareWaypointKeys.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WaypointIdLessThan(Database.WaypointId_t* lhs, Database.WaypointId_t* rhs)
    {
        {
            bool less = CompareWaypointNameKeys(lhs, rhs);
            return less;
        }
    }

    /// <summary>
    /// The comparer object is not read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareWaypointKeys(NativeStd.WaypointMapCompare* a, Database.WaypointId_t* _Left, Database.WaypointId_t* _Right)
    {
        {
            bool less = WaypointIdLessThan(_Left, _Right);
            return less;
        }
    }

    /// <summary>
    /// The key is the first member of the value.
    /// </summary>
    internal static Database.WaypointId_t* GetWaypointKeyPointer(NativeStd.WaypointValue* _Val)
    {
        {
            Database.WaypointId_t* key = (Database.WaypointId_t*)_Val;
            return key;
        }
    }

    /// <summary>
    /// Values in waypoint nodes start 16 bytes into the node.
    /// </summary>
    internal static NativeStd.WaypointValue* GetWaypointValueSlot(NativeStd.EnNodeBase._Node* _Pnode)
    {
        {
            NativeStd.WaypointValue* value = (NativeStd.WaypointValue*)((byte*)_Pnode + 16);
            return value;
        }
    }

    /// <summary>
    /// The key address is the node address plus 16.
    /// </summary>
    internal static Database.WaypointId_t* GetWaypointNodeKey(NativeStd.EnNodeBase._Node* _Pnode)
    {
        {
            Database.WaypointId_t* key = GetWaypointKeyPointer(GetWaypointValueSlot(_Pnode));
            return key;
        }
    }

    /// <summary>
    /// The head sentinel at offset 24 is the end position.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* GetWaypointEndIterator(NativeStd.EnTree* a, NativeStd.EnTree.const_iterator* b)
    {
        {
            ConstructConstIterator(b, *(NativeStd.EnNodeBase._Node**)((byte*)a + 24), a);
            return b;
        }
    }

    /// <summary>
    /// Forwards a key lookup to FindWaypointEntry on the tree that begins the holder.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* InitListIteratorByKey(Materials.WaypointMapHolder* a, NativeStd.EnTree.const_iterator* b, Database.WaypointId_t* aKey)
    {
        {
            FindWaypointEntry((NativeStd.EnTree*)a, b, aKey);
            return b;
        }
    }

    /// <summary>
    /// Uses the holder at offset 24 of the database.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* GetDatabaseWaypointEntries(Database.Database_t* a, NativeStd.EnTree.const_iterator* b, Database.WaypointId_t* key)
    {
        {
            InitListIteratorByKey((Materials.WaypointMapHolder*)((byte*)a + 24), b, key);
            return b;
        }
    }

    /// <summary>
    /// A set counts as empty when the int at offset 24 is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsConditionSetEmpty(NativeStd.ConditionSet* a)
    {
        {
            int empty = *(int*)((byte*)a + 24) == 0 ? 1 : 0;
            return empty != 0;
        }
    }

    /// <summary>
    /// Calls ReleaseTrack only when both conditions hold: the int at offset 152 of the track is
    /// nonzero, and the condition set embedded at offset 1136 has no entries. Otherwise the track
    /// is left untouched.
    /// </summary>
    internal static void ReleaseEmptyTrack(Database.Track_t* a)
    {
        {
            if (*(int*)((byte*)a + 152) != 0 && IsConditionSetEmpty((NativeStd.ConditionSet*)((byte*)a + 1136)))
            {
                ReleaseTrack(a);
            }
        }
    }

    /// <summary>
    /// Resets the shared iterator base and returns the same pointer.
    /// </summary>
    internal static NativeStd.SequenceIteratorBase* ResetIteratorBaseTz(NativeStd.SequenceIteratorBase* a)
    {
        {
            InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
            return a;
        }
    }

    /// <summary>
    /// Resetting the base resets the core, since the core begins with it.
    /// </summary>
    internal static NativeStd.SequenceIteratorCore* ResetIteratorTz(NativeStd.SequenceIteratorCore* a)
    {
        {
            ResetIteratorBaseTz((NativeStd.SequenceIteratorBase*)a);
            return a;
        }
    }

    /// <summary>
    /// After the base reset, the field at offset 4 is zeroed, leaving the link with no position.
    /// </summary>
    internal static NativeStd.SequenceNode.SequenceNodeLink* ResetConditionIterator(NativeStd.SequenceNode.SequenceNodeLink* a)
    {
        {
            ResetIteratorTz((NativeStd.SequenceIteratorCore*)a);
            *(int*)((byte*)a + 4) = 0;
            return a;
        }
    }

    /// <summary>
    /// The const link has the same layout as the non-const one, so it is reset through the same
    /// routine.
    /// </summary>
    internal static NativeStd.SequenceNode.SequenceNodeConstLink* ResetConditionIteratorBase(NativeStd.SequenceNode.SequenceNodeConstLink* a)
    {
        {
            ResetConditionIterator((NativeStd.SequenceNode.SequenceNodeLink*)a);
            return a;
        }
    }

    /// <summary>
    /// Resets the iterator base used by the condition set's iterators.
    /// </summary>
    internal static NativeStd.ConditionIteratorBase* ResetIteratorBaseUc(NativeStd.ConditionIteratorBase* a)
    {
        {
            InitIteratorBaseAux((NativeStd._Iterator_base_aux*)a);
            return a;
        }
    }

    /// <summary>
    /// Resetting the base resets the core, since the core begins with it.
    /// </summary>
    internal static NativeStd.ConditionIteratorCore* ResetIteratorUc(NativeStd.ConditionIteratorCore* a)
    {
        {
            ResetIteratorBaseUc((NativeStd.ConditionIteratorBase*)a);
            return a;
        }
    }

    /// <summary>
    /// Stores the node, checks the set for null, then registers the iterator with it. The node is
    /// written even when _Plist is null.
    /// </summary>
    internal static NativeStd.ConditionSet.ConditionSetConstNode* SetConditionIterator(NativeStd.ConditionSet.ConditionSetConstNode* a, NativeStd.ConditionNodeBase._Node* _Pnode, NativeStd.ConditionSet* _Plist)
    {
        {
            ResetIteratorUc((NativeStd.ConditionIteratorCore*)a);
            *(NativeStd.ConditionNodeBase._Node**)((byte*)a + 4) = _Pnode;
            if (_Plist == null)
            {
                _invalid_parameter_noinfo();
            }
            AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
            return a;
        }
    }

    /// <summary>
    /// The non-const iterator shares the const iterator's layout and is built by the same routine.
    /// </summary>
    internal static NativeStd.ConditionSet.ConditionSetNode* MakeConditionIterator(NativeStd.ConditionSet.ConditionSetNode* a, NativeStd.ConditionNodeBase._Node* _Pnode, NativeStd.ConditionSet* _Plist)
    {
        {
            SetConditionIterator((NativeStd.ConditionSet.ConditionSetConstNode*)a, _Pnode, _Plist);
            return a;
        }
    }

    /// <summary>
    /// Uses the node pointer stored at offset 20 of the set as the starting position.
    /// </summary>
    internal static NativeStd.ConditionSet.ConditionSetNode* GetConditionBegin(NativeStd.ConditionSet* a, NativeStd.ConditionSet.ConditionSetNode* b)
    {
        {
            MakeConditionIterator(b, *(NativeStd.ConditionNodeBase._Node**)((byte*)a + 20), a);
            return b;
        }
    }

    /// <summary>
    /// Produces the begin iterator of the track tree by reinterpreting the material map as a
    /// LinkedSet.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* GetTrackBegin(Materials.MaterialMap* a, NativeStd.LinkedSet.const_iterator* b)
    {
        {
            GetTrackKeyedBegin((NativeStd.LinkedSet*)a, b);
            return b;
        }
    }

    /// <summary>
    /// The track map is embedded at offset 216 of the database.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* GetDatabaseTrackBegin(Database.Database_t* a, NativeStd.LinkedSet.const_iterator* b)
    {
        {
            GetTrackBegin((Materials.MaterialMap*)((byte*)a + 216), b);
            return b;
        }
    }

    /// <summary>
    /// Inverse of IsSameTrackIterator, so it inherits that routine's container checks.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsTrackIteratorNotEqual(NativeStd.LinkedSet.const_iterator* a, NativeStd.LinkedSet.const_iterator* _Right)
    {
        {
            int notEqual = !IsSameTrackIterator(a, _Right) ? 1 : 0;
            return notEqual != 0;
        }
    }

    /// <summary>
    /// Parent link at offset 4, which on the head holds the root.
    /// </summary>
    internal static NativeStd.TreeNodes2._Node** GetTrackHeadLink(NativeStd.TreeNodes2._Node* _Pnode)
    {
        {
            NativeStd.TreeNodes2._Node** link = (NativeStd.TreeNodes2._Node**)((byte*)_Pnode + 4);
            return link;
        }
    }

    /// <summary>
    /// Reads the head pointer at offset 24 and returns its root slot.
    /// </summary>
    internal static NativeStd.TreeNodes2._Node** GetTrackRootLink(NativeStd.LinkedSet* a)
    {
        {
            NativeStd.TreeNodes2._Node** link = GetTrackHeadLink(*(NativeStd.TreeNodes2._Node**)((byte*)a + 24));
            return link;
        }
    }

    /// <summary>
    /// Track nodes are large, and their nil flag is the byte at offset 1353.
    /// </summary>
    internal static sbyte* GetTrackNodeFlag(NativeStd.TreeNodes2._Node* _Pnode)
    {
        {
            sbyte* isNil = (sbyte*)((byte*)_Pnode + 1353);
            return isNil;
        }
    }

    /// <summary>
    /// Right child link at offset 8.
    /// </summary>
    internal static NativeStd.TreeNodes2._Node** GetTrackRightLink(NativeStd.TreeNodes2._Node* _Pnode)
    {
        {
            NativeStd.TreeNodes2._Node** link = (NativeStd.TreeNodes2._Node**)((byte*)_Pnode + 8);
            return link;
        }
    }

    /// <summary>
    /// Left child link at offset 0.
    /// </summary>
    internal static NativeStd.TreeNodes2._Node** GetTrackLeftLink(NativeStd.TreeNodes2._Node* _Pnode)
    {
        {
            NativeStd.TreeNodes2._Node** link = (NativeStd.TreeNodes2._Node**)_Pnode;
            return link;
        }
    }

    /// <summary>
    /// Lower-bound search over track ids. It returns the first node whose key is not less than
    /// _Keyval, or the head at offset 24 when all keys are smaller.
    /// </summary>
    internal static NativeStd.TreeNodes2._Node* FindTrackLowerBound(NativeStd.LinkedSet* a, Database.TrackId_t* _Keyval)
    {
        {
            NativeStd.TreeNodes2._Node* node = *GetTrackRootLink(a);
            NativeStd.TreeNodes2._Node* bound = *(NativeStd.TreeNodes2._Node**)((byte*)a + 24);
            while (*GetTrackNodeFlag(node) == 0)
            {
                // The comparer at offset 8 is passed but not read by CompareTrackKeys.
                if (CompareTrackKeys((NativeStd.TrackMapCompare*)((byte*)a + 8), GetTrackNodeKey(node), _Keyval))
                {
                    node = *GetTrackRightLink(node);
                }
                else
                {
                    bound = node;
                    node = *GetTrackLeftLink(node);
                }
            }
            // The caller must still test for an exact key match and for the head.
            return bound;
        }
    }

    /// <summary>
    /// Binds the lower-bound node to an iterator on set a.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* FindTrackIterator(NativeStd.LinkedSet* a, NativeStd.LinkedSet.const_iterator* b, Database.TrackId_t* _Keyval)
    {
        {
            SetTrackIteratorNode(b, FindTrackLowerBound(a, _Keyval), a);
            return b;
        }
    }

    /// <summary>
    /// Requires a to be attached and to share its container base with _Right, then compares the
    /// node pointers at offset 4 as 32-bit ints.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSameTrackIterator(NativeStd.LinkedSet.const_iterator* a, NativeStd.LinkedSet.const_iterator* _Right)
    {
        {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
            {
                _invalid_parameter_noinfo();
            }
            int same = *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0;
            return same != 0;
        }
    }

    /// <summary>
    /// Order comes only from TrackIdLessThan.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareTrackKeys(NativeStd.TrackMapCompare* a, Database.TrackId_t* _Left, Database.TrackId_t* _Right)
    {
        {
            bool less = TrackIdLessThan(_Left, _Right);
            return less;
        }
    }

    /// <summary>
    /// The key is the first member of the value.
    /// </summary>
    internal static Database.TrackId_t* GetTrackKeyPointer(NativeStd.TrackMapValue* _Val)
    {
        {
            Database.TrackId_t* key = (Database.TrackId_t*)_Val;
            return key;
        }
    }

    /// <summary>
    /// Values in track nodes start at offset 16.
    /// </summary>
    internal static NativeStd.TrackMapValue* GetTrackValueSlot(NativeStd.TreeNodes2._Node* _Pnode)
    {
        {
            NativeStd.TrackMapValue* value = (NativeStd.TrackMapValue*)((byte*)_Pnode + 16);
            return value;
        }
    }

    /// <summary>
    /// The key address is the node address plus 16.
    /// </summary>
    internal static Database.TrackId_t* GetTrackNodeKey(NativeStd.TreeNodes2._Node* _Pnode)
    {
        {
            Database.TrackId_t* key = GetTrackKeyPointer(GetTrackValueSlot(_Pnode));
            return key;
        }
    }

    /// <summary>
    /// Returns the node pointer at offset 4 of the iterator without checking for the head.
    /// </summary>
    internal static NativeStd.TreeNodes2._Node* GetTrackIteratorNode(NativeStd.LinkedSet.const_iterator* a)
    {
        {
            NativeStd.TreeNodes2._Node* node = *(NativeStd.TreeNodes2._Node**)((byte*)a + 4);
            return node;
        }
    }

    /// <summary>
    /// Resets through ResetTrackIteratorBase, which the core begins with.
    /// </summary>
    internal static NativeStd.TrackIteratorCore* ResetTrackIterator(NativeStd.TrackIteratorCore* a)
    {
        {
            ResetTrackIteratorBase((NativeStd.TrackIteratorBase*)a);
            return a;
        }
    }

    /// <summary>
    /// Stores the node, checks the set for null, then registers the iterator with it, in the same
    /// order as the other iterator builders.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* SetTrackIteratorNode(NativeStd.LinkedSet.const_iterator* a, NativeStd.TreeNodes2._Node* _Pnode, NativeStd.LinkedSet* _Plist)
    {
        {
            ResetTrackIterator((NativeStd.TrackIteratorCore*)a);
            *(NativeStd.TreeNodes2._Node**)((byte*)a + 4) = _Pnode;
            if (_Plist == null)
            {
                _invalid_parameter_noinfo();
            }
            AdoptContainer((NativeStd._Iterator_base_aux*)a, (NativeStd._Container_base_aux*)_Plist);
            return a;
        }
    }

    /// <summary>
    /// The head's left link is the smallest track, or the head itself when the set is empty.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* GetTrackKeyedBegin(NativeStd.LinkedSet* a, NativeStd.LinkedSet.const_iterator* b)
    {
        {
            SetTrackIteratorNode(b, *GetTrackLeftLink(*(NativeStd.TreeNodes2._Node**)((byte*)a + 24)), a);
            return b;
        }
    }

    /// <summary>
    /// Forwards a key lookup to FindTrackEntry on the set at the start of the material map.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* GetTrackEntries(Materials.MaterialMap* a, NativeStd.LinkedSet.const_iterator* b, Database.TrackId_t* aKey)
    {
        {
            FindTrackEntry((NativeStd.LinkedSet*)a, b, aKey);
            return b;
        }
    }

    /// <summary>
    /// Uses the track map at offset 216 of the database.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* GetDatabaseTrackEntries(Database.Database_t* a, NativeStd.LinkedSet.const_iterator* b, Database.TrackId_t* key)
    {
        {
            GetTrackEntries((Materials.MaterialMap*)((byte*)a + 216), b, key);
            return b;
        }
    }

    /// <summary>
    /// Compares only the Name_t at offset 4 of each track id, ignoring the leading 4 bytes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CompareTrackIdNameKeys(Database.TrackId_t* a, Database.TrackId_t* rhs)
    {
        {
            bool less = IsNameLessThan((Database.Name_t*)((byte*)a + 4), (Database.Name_t*)((byte*)rhs + 4));
            return less;
        }
    }

    /// <summary>
    /// The ordering behind every track lookup. Two ids with equal names sort as equivalent.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TrackIdLessThan(Database.TrackId_t* lhs, Database.TrackId_t* rhs)
    {
        {
            bool less = CompareTrackIdNameKeys(lhs, rhs);
            return less;
        }
    }
}
