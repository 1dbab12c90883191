/*
 * Manages three circular, doubly linked native lists (resolution options, provider metadata and
 * providers) that live in raw memory and are reached only through fixed byte offsets. Each list
 * keeps a sentinel node pointer at +20 and an element count at +24, and each node holds its value
 * at +8. Iterators store their current node at +4 and are checked against their owning container
 * with _invalid_parameter_noinfo before they are read or moved. Teardown always clears and frees
 * the element nodes before it releases the sentinel. The rest writes Database.GeocacheData_t
 * fields at fixed offsets, formats dates, ratings, type names and string lists, copies and frees
 * GC handles, and computes static doubles in pairs where the second value reads the first one's
 * result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the 16-bit value stored 28 bytes into the provider record. The read uses the raw
    /// byte offset and no typed field, so the offset must match the native layout of
    /// gcs.Provider_t.
    /// </summary>
    internal static unsafe ushort ReadProviderFlags(gcs.Provider_t* provider)
    {
        ushort flags = *(ushort*)((nint)provider + 28);
        return flags;
    }
    /// <summary>
    /// The result is exactly what IsFqLess returns when the provider is viewed as a
    /// NativeStd.NativeString and rhs goes through ToProviderBase, so its meaning follows IsFqLess.
    /// The U1 marshalling makes the bool a single byte for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameProvider(gcs.Provider_t* provider, gcs.Provider_t* rhs)
    {
        bool result = IsFqLess((NativeStd.NativeString*)provider, ToProviderBase(rhs));
        return result;
    }
    /// <summary>
    /// Produces the text shown for an expiration date: a short date when IsQmFlagSet reports the
    /// slot as set, otherwise the "--" resource string.
    /// </summary>
    internal static unsafe string FormatExpirationDate2(Globals.Vector2* aExpirationDate)
    {
        string text;
        if (IsQmFlagSet((Globals.NativeSlotBase*)aExpirationDate))
        {
            // The slot's raw time goes through GetSlotTime and then TimeToDateTime.
            // ToShortDateString then applies the current culture's short date pattern, so the same
            // date can print differently on different machines.
            System.DateTime date = TimeToDateTime(GetSlotTime((Globals.NativeSlotBase*)aExpirationDate));
            text = date.ToShortDateString();
        }
        else
        {
            // An unset slot never reaches the time conversion. This branch only looks up the
            // resource manager's string for the "--" key.
            text = GetResManager2().GetString("--");
        }
        return text;
    }
    /// <summary>
    /// Despite the name, nothing is inserted. The result iterator is placed on the node that the
    /// sentinel (list+20) links to through GetNodeHandle, which is the first element, or the
    /// sentinel itself when the list is empty. The caller owns the result storage, and the method
    /// returns that same pointer.
    /// </summary>
    internal static unsafe NativeStd.ProviderResolutionList.ResolutionOptionIterator* InsertListNode(NativeStd.ProviderResolutionList* list, NativeStd.ProviderResolutionList.ResolutionOptionIterator* result)
    {
        InitResolutionOptionNode(result, (NativeStd.ResolutionOptionListNodes._Node*)*(int*)GetNodeHandle((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20)), list);
        NativeStd.ProviderResolutionList.ResolutionOptionIterator* node = result;
        return node;
    }
    /// <summary>
    /// Removes every element but keeps the sentinel, so the list stays usable afterwards. For a
    /// list sentinel→A→B→sentinel, node starts at A. The sentinel's two links are then pointed back
    /// at itself and the count at +24 is zeroed, and the loop frees A, then B, and stops when node
    /// equals the sentinel.
    /// </summary>
    internal static unsafe void ClearList(NativeStd.ProviderResolutionList* list)
    {
        // The first element is captured before the sentinel's links are overwritten on the next
        // two lines, because after the reset the sentinel no longer leads to the old chain.
        // Detaching first also means the list already reads as empty while its nodes are being
        // released.
        NativeStd.ResolutionOptionListNodes._Node* node = (NativeStd.ResolutionOptionListNodes._Node*)*(int*)GetNodeHandle((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20));
        *(int*)GetNodeHandle((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20)) = *(int*)((nint)list + 20);
        *(int*)GetResolutionOptionNodePrevLink((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20)) = *(int*)((nint)list + 20);
        *(int*)((nint)list + 24) = 0;
        // The loop ends by comparing against the sentinel address and does not use the count, so
        // an empty list (first element == sentinel) frees nothing.
        while (!((nint)node == *(int*)((nint)list + 20)))
        {
            // The next link is read before the node is destroyed and freed, because the node's
            // memory is gone after FreeResolutionOptionNode.
            NativeStd.ResolutionOptionListNodes._Node* next = (NativeStd.ResolutionOptionListNodes._Node*)*(int*)GetNodeHandle(node);
            // Destroying the value and freeing the memory are two separate calls.
            // DestroyResolutionOptionNodeValue ends in FreeResolutionOptionNodeAndValue with flags
            // 0, which only destroys contents, so the node is deleted exactly once, here by
            // FreeResolutionOptionNode.
            DestroyResolutionOptionNodeValue((NativeStd.ResolutionOptionNodeAllocator*)((nint)list + 8), node);
            FreeResolutionOptionNode((NativeStd.ResolutionOptionNodeAllocator*)((nint)list + 8), node, 1u);
            node = next;
        }
    }
    /// <summary>
    /// Places the result iterator on the first metadata node (the one the sentinel's +0 link points
    /// to), which is the sentinel itself when the map is empty. Nothing is inserted, and the
    /// caller's result pointer is returned.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataIterator* InsertMetadataNode(NativeStd.ProviderMetadataList* map, NativeStd.ProviderMetadataList.ProviderMetadataIterator* result)
    {
        InitMetadataNode(result, (NativeStd.ProviderMetadataListNodes._Node*)*(int*)GetMetadataNodeHead((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20)), map);
        NativeStd.ProviderMetadataList.ProviderMetadataIterator* node = result;
        return node;
    }
    /// <summary>
    /// Follows the same detach-then-free pattern as ClearList. The map's sentinel at +20 keeps
    /// existing with both links pointing to itself, and the count at +24 ends at 0.
    /// </summary>
    internal static unsafe void ClearMetadataMap(NativeStd.ProviderMetadataList* map)
    {
        // The first element must be captured before the sentinel's +0 and +4 links are reset on
        // the following lines, because the sentinel no longer leads to the chain once those links
        // are rewritten.
        NativeStd.ProviderMetadataListNodes._Node* node = (NativeStd.ProviderMetadataListNodes._Node*)*(int*)GetMetadataNodeHead((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20));
        *(int*)GetMetadataNodeHead((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20)) = *(int*)((nint)map + 20);
        *(int*)GetMetadataNodeNext((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20)) = *(int*)((nint)map + 20);
        *(int*)((nint)map + 24) = 0;
        // The walk follows the +0 link of each old node until it comes back to the sentinel, so an
        // empty map skips the loop.
        while (!((nint)node == *(int*)((nint)map + 20)))
        {
            // As in ClearList, the next pointer is read before the node's memory is released.
            NativeStd.ProviderMetadataListNodes._Node* next = (NativeStd.ProviderMetadataListNodes._Node*)*(int*)GetMetadataNodeHead(node);
            // The value is destroyed (contents only, flags 0 further down) and then the node is
            // freed. The two calls must stay in this order, and neither may also delete the node.
            DestroyMetadataNodeValue((NativeStd.ProviderMetadataNodeAllocator*)((nint)map + 8), node);
            FreeMetadataNode((NativeStd.ProviderMetadataNodeAllocator*)((nint)map + 8), node, 1u);
            node = next;
        }
    }
    /// <summary>
    /// Returns a pointer to the metadata value stored 8 bytes into the iterator's current node.
    /// Both checks go to _invalid_parameter_noinfo: an iterator with no container, and an iterator
    /// sitting on the sentinel (the container's +20 field), which has no value.
    /// </summary>
    internal static unsafe gcs.ProviderMetadata_t* GetMetadataValue(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The sentinel check compares the node at iterator+4 with the owning container's sentinel,
        // so an end iterator such as one from AppendMetadataIterator fails here.
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        gcs.ProviderMetadata_t* value = GetMetadataValuePointer((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)iterator + 4));
        return value;
    }
    /// <summary>
    /// Moves the iterator forward in place by following the current node's +0 link, and returns the
    /// same iterator. Stepping from the sentinel is rejected first, so incrementing an end iterator
    /// fails before any link is read.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* MoveNextMetadata(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)GetMetadataNodeHead((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)iterator + 4));
        NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// This is the negation of AreMetadataIteratorsEqual, so it inherits that method's container
    /// checks. Iterators from different containers go through _invalid_parameter_noinfo instead of
    /// simply comparing as unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualMetadataIterator(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator, NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* _Right)
    {
        int flag;
        if (!AreMetadataIteratorsEqual(iterator, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool notEqual = flag != 0;
        return notEqual;
    }
    /// <summary>
    /// Places the result iterator on the first provider node, read from the sentinel's +0 link. On
    /// an empty list this lands on the sentinel, so the result then equals AppendProviderNode's
    /// result.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderIterator* InsertProviderNode(NativeStd.ProviderList* list, NativeStd.ProviderList.ProviderIterator* result)
    {
        InitProviderNode(result, (NativeStd.ProviderListNodes._Node*)*(int*)GetProviderNodeHead((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20)), list);
        NativeStd.ProviderList.ProviderIterator* node = result;
        return node;
    }
    /// <summary>
    /// Places the result iterator on the sentinel itself (list+20), the position past the last
    /// element. Such an iterator cannot be read or incremented, but AdvanceProviderIteratorBackward
    /// can step it back.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderIterator* AppendProviderNode(NativeStd.ProviderList* list, NativeStd.ProviderList.ProviderIterator* result)
    {
        InitProviderNode(result, (NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20), list);
        NativeStd.ProviderList.ProviderIterator* node = result;
        return node;
    }
    /// <summary>
    /// Emptiness is decided only by the count at +24 and does not look at the sentinel links. It
    /// therefore depends on every insert and clear keeping that count current.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsProviderListEmpty(NativeStd.ProviderList* list)
    {
        int flag;
        if (*(int*)((nint)list + 24) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool empty = flag != 0;
        return empty;
    }
    /// <summary>
    /// Moves the provider iterator forward in place through the current node's +0 link. It fails
    /// through _invalid_parameter_noinfo when the iterator has no container or already sits on the
    /// sentinel, and returns the same iterator.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderConstIterator* IncrementProviderIterator(NativeStd.ProviderList.ProviderConstIterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)GetProviderNodeHead((NativeStd.ProviderListNodes._Node*)*(int*)((nint)iterator + 4));
        NativeStd.ProviderList.ProviderConstIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// Returns the inverse of AreProviderIteratorsEqual. An iterator without a container, or a pair
    /// from different containers, goes through _invalid_parameter_noinfo rather than returning
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsProviderIteratorNotEqual(NativeStd.ProviderList.ProviderConstIterator* iterator, NativeStd.ProviderList.ProviderConstIterator* _Right)
    {
        int flag;
        if (!AreProviderIteratorsEqual(iterator, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool notEqual = flag != 0;
        return notEqual;
    }
    /// <summary>
    /// Forwards through FreeResolutionOptionNodes and FreeResolutionOptionNodeLinks to
    /// ReleaseResolutionOptionListProxy. Each step only reinterprets the same pointer as a
    /// different base type.
    /// </summary>
    internal static unsafe void FreeResolutionOptionList(NativeStd.ResolutionOptionListVal* list)
    {
        FreeResolutionOptionNodes((NativeStd.ResolutionOptionListPtr*)list);
    }
    /// <summary>
    /// The metadata list follows the same cast chain down to ReleaseProviderMetadataListProxy, with
    /// no work at any intermediate level.
    /// </summary>
    internal static unsafe void FreeMetadataList(NativeStd.ProviderMetadataListVal* list)
    {
        FreeMetadataNodes((NativeStd.ProviderMetadataListPtr*)list);
    }
    /// <summary>
    /// The provider list is passed down by cast through FreeProviderNodes and FreeProviderNodeLinks
    /// to ReleaseProviderListProxy.
    /// </summary>
    internal static unsafe void FreeProviderList(NativeStd.ProviderListBase1* list)
    {
        FreeProviderNodes((NativeStd.ProviderListBase2*)list);
    }
    internal static unsafe void FreeResolutionOptionNodes(NativeStd.ResolutionOptionListPtr* nodes)
    {
        FreeResolutionOptionNodeLinks((NativeStd.ResolutionOptionListNodes*)nodes);
    }
    internal static unsafe void FreeMetadataNodes(NativeStd.ProviderMetadataListPtr* nodes)
    {
        FreeMetadataNodeLinks((NativeStd.ProviderMetadataListNodes*)nodes);
    }
    internal static unsafe void FreeProviderNodes(NativeStd.ProviderListBase2* nodes)
    {
        FreeProviderNodeLinks((NativeStd.ProviderListNodes*)nodes);
    }
    internal static unsafe void FreeResolutionOptionNodeLinks(NativeStd.ResolutionOptionListNodes* links)
    {
        ReleaseResolutionOptionListProxy((NativeStd.ResolutionOptionListContainerBase*)links);
    }
    internal static unsafe void FreeMetadataNodeLinks(NativeStd.ProviderMetadataListNodes* links)
    {
        ReleaseProviderMetadataListProxy((NativeStd.ProviderMetadataListContainerBase*)links);
    }
    internal static unsafe void FreeProviderNodeLinks(NativeStd.ProviderListNodes* links)
    {
        ReleaseProviderListProxy((NativeStd.ProviderListBase4*)links);
    }
    /// <summary>
    /// The link slot 4 bytes into a resolution option node. ClearList resets it on the sentinel,
    /// and AdvanceResolutionOptionIteratorBackward follows it to step backwards.
    /// </summary>
    internal static unsafe NativeStd.ResolutionOptionListNodes._Node** GetResolutionOptionNodePrevLink(NativeStd.ResolutionOptionListNodes._Node* _Pnode)
    {
        NativeStd.ResolutionOptionListNodes._Node** link = (NativeStd.ResolutionOptionListNodes._Node**)((nint)_Pnode + 4);
        return link;
    }
    /// <summary>
    /// Full teardown. ClearList must run first, because once the sentinel at +20 is freed and the
    /// field is zeroed, no path to the element nodes is left. The list cannot be used after this
    /// call.
    /// </summary>
    internal static unsafe void DestroyResolutionOptionList(NativeStd.ProviderResolutionList* list)
    {
        ClearList(list);
        // The two slot destructions call DestroyResolutionOptionNodeSlot, whose body is empty, so
        // in practice the sentinel is released only by the FreeResolutionOptionNode call below.
        DestroyResolutionOptionNodePointer((NativeStd.ResolutionOptionNodePtrAllocator*)((nint)list + 12), GetNodeHandle((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20)));
        DestroyResolutionOptionNodePointer((NativeStd.ResolutionOptionNodePtrAllocator*)((nint)list + 12), GetResolutionOptionNodePrevLink((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20)));
        // The sentinel is freed with a count of 1, and the field is then set to 0 so that the
        // freed address is not left in the list.
        FreeResolutionOptionNode((NativeStd.ResolutionOptionNodeAllocator*)((nint)list + 8), (NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)list + 20), 1u);
        *(int*)((nint)list + 20) = 0;
    }
    /// <summary>
    /// The allocator and count arguments are ignored: every call deletes the single block at _Ptr.
    /// </summary>
    internal static unsafe void FreeResolutionOptionNode(NativeStd.ResolutionOptionNodeAllocator* allocator, NativeStd.ResolutionOptionListNodes._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Destroys the element value inside the node but does not free the node, because the chain
    /// below passes flags 0 to FreeResolutionOptionNodeAndValue.
    /// </summary>
    internal static unsafe void DestroyResolutionOptionNodeValue(NativeStd.ResolutionOptionNodeAllocator* allocator, NativeStd.ResolutionOptionListNodes._Node* _Ptr)
    {
        DestroyResolutionOptionNode(_Ptr);
    }
    /// <summary>
    /// A metadata node's +0 slot, which every forward step, the begin position and
    /// ClearMetadataMap's walk go through.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataListNodes._Node** GetMetadataNodeHead(NativeStd.ProviderMetadataListNodes._Node* _Pnode)
    {
        NativeStd.ProviderMetadataListNodes._Node** link = (NativeStd.ProviderMetadataListNodes._Node**)_Pnode;
        return link;
    }
    /// <summary>
    /// The metadata node's +4 slot. It is reset on the sentinel during clearing, and
    /// AdvanceMetadataIteratorBackward follows it to step backwards.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataListNodes._Node** GetMetadataNodeNext(NativeStd.ProviderMetadataListNodes._Node* _Pnode)
    {
        NativeStd.ProviderMetadataListNodes._Node** link = (NativeStd.ProviderMetadataListNodes._Node**)((nint)_Pnode + 4);
        return link;
    }
    /// <summary>
    /// The element value starts 8 bytes into the node, after the two link slots, and the same
    /// offset is used when the value is destroyed.
    /// </summary>
    internal static unsafe gcs.ProviderMetadata_t* GetMetadataValuePointer(NativeStd.ProviderMetadataListNodes._Node* _Pnode)
    {
        gcs.ProviderMetadata_t* value = (gcs.ProviderMetadata_t*)((nint)_Pnode + 8);
        return value;
    }
    /// <summary>
    /// The same teardown order as DestroyResolutionOptionList: clear the entries, drop the sentinel's link
    /// slots, free the sentinel, then null the sentinel field.
    /// </summary>
    internal static unsafe void DestroyMetadataMap(NativeStd.ProviderMetadataList* map)
    {
        ClearMetadataMap(map);
        // Both slot destructions reach DestroyMetadataNodeSlot, which has an empty body, so these
        // two calls change no memory.
        DestroyMetadataNodePointer((NativeStd.ProviderMetadataNodePtrAllocator*)((nint)map + 12), GetMetadataNodeHead((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20)));
        DestroyMetadataNodePointer((NativeStd.ProviderMetadataNodePtrAllocator*)((nint)map + 12), GetMetadataNodeNext((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20)));
        FreeMetadataNode((NativeStd.ProviderMetadataNodeAllocator*)((nint)map + 8), (NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20), 1u);
        *(int*)((nint)map + 20) = 0;
    }
    /// <summary>
    /// Deletes one node block whatever the count is. The allocator argument is unused.
    /// </summary>
    internal static unsafe void FreeMetadataNode(NativeStd.ProviderMetadataNodeAllocator* allocator, NativeStd.ProviderMetadataListNodes._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Runs the value's destroy path with flags 0, so the node's memory remains for
    /// FreeMetadataNode to release.
    /// </summary>
    internal static unsafe void DestroyMetadataNodeValue(NativeStd.ProviderMetadataNodeAllocator* allocator, NativeStd.ProviderMetadataListNodes._Node* _Ptr)
    {
        DestroyMetadataNode(_Ptr);
    }
    /// <summary>
    /// Sets up the iterator on _Pnode through InitProviderIterator, viewing it as a
    /// ProviderResolution, and returns the same pointer so calls can be chained.
    /// </summary>
    internal static unsafe NativeStd.ProviderResolutionList.ResolutionOptionIterator* InitResolutionOptionNode(NativeStd.ProviderResolutionList.ResolutionOptionIterator* node, NativeStd.ResolutionOptionListNodes._Node* _Pnode, NativeStd.ProviderResolutionList* _Plist)
    {
        InitProviderIterator((NativeStd.ProviderResolutionList.ProviderResolution*)node, _Pnode, _Plist);
        return node;
    }
    /// <summary>
    /// Two iterators are equal when they point at the same node (their +4 fields). Before that, the
    /// left iterator must have a container and both must pass AreIteratorBasesEqual, otherwise
    /// _invalid_parameter_noinfo is called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreMetadataIteratorsEqual(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator, NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int flag;
        // The comparison uses only node addresses, so two end iterators of the same map compare
        // equal, since both hold the sentinel address.
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool equal = flag != 0;
        return equal;
    }
    /// <summary>
    /// Treats the mutable iterator as a const iterator and fills it through
    /// SetMetadataIteratorNode, which also attaches it to _Plist.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataIterator* InitMetadataNode(NativeStd.ProviderMetadataList.ProviderMetadataIterator* node, NativeStd.ProviderMetadataListNodes._Node* _Pnode, NativeStd.ProviderMetadataList* _Plist)
    {
        SetMetadataIteratorNode((NativeStd.ProviderMetadataList.ProviderMetadataConstIterator*)node, _Pnode, _Plist);
        return node;
    }
    /// <summary>
    /// A provider node's +0 link, used for begin, forward steps and the clearing walk.
    /// </summary>
    internal static unsafe NativeStd.ProviderListNodes._Node** GetProviderNodeHead(NativeStd.ProviderListNodes._Node* _Pnode)
    {
        NativeStd.ProviderListNodes._Node** link = (NativeStd.ProviderListNodes._Node**)_Pnode;
        return link;
    }
    /// <summary>
    /// Creates a const iterator on the first provider node, the sentinel's +0 link, for read-only
    /// traversal. On an empty list it lands on the sentinel.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderConstIterator* InsertProviderIteratorNode(NativeStd.ProviderList* list, NativeStd.ProviderList.ProviderConstIterator* result)
    {
        SetProviderIteratorNode(result, (NativeStd.ProviderListNodes._Node*)*(int*)GetProviderNodeHead((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20)), list);
        NativeStd.ProviderList.ProviderConstIterator* iterator = result;
        return iterator;
    }
    /// <summary>
    /// Creates a const iterator on the sentinel, the end position. Dereferencing or incrementing it
    /// fails the sentinel checks.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderConstIterator* AppendProviderIteratorNode(NativeStd.ProviderList* list, NativeStd.ProviderList.ProviderConstIterator* result)
    {
        SetProviderIteratorNode(result, (NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20), list);
        NativeStd.ProviderList.ProviderConstIterator* iterator = result;
        return iterator;
    }
    /// <summary>
    /// Same teardown order as the other lists: ClearProviderList releases every element, the
    /// sentinel's two slots go through the empty DestroyProviderNodeSlot, the sentinel is freed,
    /// and +20 is zeroed.
    /// </summary>
    internal static unsafe void DestroyProviderList(NativeStd.ProviderList* list)
    {
        ClearProviderList(list);
        DestroyProviderNodePointer((NativeStd.ProviderNodePointerAllocator*)((nint)list + 12), GetProviderNodeHead((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20)));
        DestroyProviderNodePointer((NativeStd.ProviderNodePointerAllocator*)((nint)list + 12), GetProviderNodeNextLink((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20)));
        FreeProviderNode((NativeStd.ProviderNodeAllocator*)((nint)list + 8), (NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20), 1u);
        *(int*)((nint)list + 20) = 0;
    }
    /// <summary>
    /// Returns target unchanged and copies nothing from source. Assigning this allocator has no
    /// effect.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.NativePairOps* AssignAllocator(NativeStd.NativePairOps* target, NativeStd.NativePairOps* source)
    {
        return target;
    }
    /// <summary>
    /// Fills the iterator as a const iterator through SetProviderIteratorNode, which stores _Pnode
    /// and attaches the list.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderIterator* InitProviderNode(NativeStd.ProviderList.ProviderIterator* node, NativeStd.ProviderListNodes._Node* _Pnode, NativeStd.ProviderList* _Plist)
    {
        SetProviderIteratorNode((NativeStd.ProviderList.ProviderConstIterator*)node, _Pnode, _Plist);
        return node;
    }
    /// <summary>
    /// The mutable version of IncrementProviderIterator, with the same container and sentinel
    /// checks. It returns the same iterator after advancing it in place.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderIterator* AdvanceProviderIterator(NativeStd.ProviderList.ProviderIterator* iterator)
    {
        IncrementProviderIterator((NativeStd.ProviderList.ProviderConstIterator*)iterator);
        NativeStd.ProviderList.ProviderIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// Compares the node pointers at +4 after checking that the left iterator has a container and
    /// that both share a container base. A mismatch calls _invalid_parameter_noinfo before the
    /// comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreProviderIteratorsEqual(NativeStd.ProviderList.ProviderConstIterator* iterator, NativeStd.ProviderList.ProviderConstIterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int flag;
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool equal = flag != 0;
        return equal;
    }
    /// <summary>
    /// The allocator argument is unused. The typed null only chooses which AllocateArray overload
    /// runs, and _Count is passed through unchanged.
    /// </summary>
    internal static unsafe NativeStd.ResolutionOptionListNodes._Node* AllocateResolutionOptionNodes(NativeStd.ResolutionOptionNodeAllocator* allocator, uint _Count)
    {
        NativeStd.ResolutionOptionListNodes._Node* nodes = AllocateArray(_Count, (NativeStd.ResolutionOptionListNodes._Node*)null);
        return nodes;
    }
    /// <summary>
    /// Places the pointer value _Val into the raw slot _Ptr through
    /// ConstructResolutionOptionNodeSlot.
    /// </summary>
    internal static unsafe void ConstructResolutionOptionNodePointer(NativeStd.ResolutionOptionNodePtrAllocator* allocator, NativeStd.ResolutionOptionListNodes._Node** _Ptr, NativeStd.ResolutionOptionListNodes._Node** _Val)
    {
        ConstructResolutionOptionNodeSlot(_Ptr, _Val);
    }
    /// <summary>
    /// This calls DestroyResolutionOptionNodeSlot, whose body is empty, so the slot keeps its
    /// contents.
    /// </summary>
    internal static unsafe void DestroyResolutionOptionNodePointer(NativeStd.ResolutionOptionNodePtrAllocator* allocator, NativeStd.ResolutionOptionListNodes._Node** _Ptr)
    {
        DestroyResolutionOptionNodeSlot(_Ptr);
    }
    /// <summary>
    /// Allocates _Count metadata nodes through AllocateArray. The null argument only selects the
    /// element type.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataListNodes._Node* AllocateMetadataNodes(NativeStd.ProviderMetadataNodeAllocator* allocator, uint _Count)
    {
        NativeStd.ProviderMetadataListNodes._Node* nodes = AllocateArray(_Count, (NativeStd.ProviderMetadataListNodes._Node*)null);
        return nodes;
    }
    internal static unsafe void ConstructMetadataNodePointer(NativeStd.ProviderMetadataNodePtrAllocator* allocator, NativeStd.ProviderMetadataListNodes._Node** _Ptr, NativeStd.ProviderMetadataListNodes._Node** _Val)
    {
        ConstructMetadataNodeSlot(_Ptr, _Val);
    }
    internal static unsafe void DestroyMetadataNodePointer(NativeStd.ProviderMetadataNodePtrAllocator* allocator, NativeStd.ProviderMetadataListNodes._Node** _Ptr)
    {
        DestroyMetadataNodeSlot(_Ptr);
    }
    /// <summary>
    /// Reads the raw node pointer stored at iterator+4 without any container or sentinel check.
    /// </summary>
    internal static unsafe NativeStd.ResolutionOptionListNodes._Node* GetResolutionOptionIteratorNode(NativeStd.ProviderResolutionList.ProviderResolution* iterator)
    {
        NativeStd.ResolutionOptionListNodes._Node* node = (NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)iterator + 4);
        return node;
    }
    /// <summary>
    /// The base is reset first, and only after that are the node and container set. The node
    /// address is written before the null-list check, so a null _Plist still leaves the node stored
    /// when _invalid_parameter_noinfo is reached.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* SetMetadataIteratorNode(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator, NativeStd.ProviderMetadataListNodes._Node* _Pnode, NativeStd.ProviderMetadataList* _Plist)
    {
        InitMetadataIteratorBase((NativeStd.ProviderMetadataIteratorBase*)iterator);
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        // AdoptContainer attaches the iterator to _Plist. This gives the later
        // IteratorHasContainer and GetIteratorContainer checks something to test against, so
        // skipping it would make those checks fail.
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }
    /// <summary>
    /// Returns the node at +4 without validation. Callers that need the sentinel check should use
    /// GetMetadataValue.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataListNodes._Node* GetMetadataIteratorNode(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator)
    {
        NativeStd.ProviderMetadataListNodes._Node* node = (NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)iterator + 4);
        return node;
    }
    /// <summary>
    /// The provider node's +4 link, which is reset on the sentinel during clearing and followed by
    /// AdvanceProviderIteratorBackward.
    /// </summary>
    internal static unsafe NativeStd.ProviderListNodes._Node** GetProviderNodeNextLink(NativeStd.ProviderListNodes._Node* _Pnode)
    {
        NativeStd.ProviderListNodes._Node** link = (NativeStd.ProviderListNodes._Node**)((nint)_Pnode + 4);
        return link;
    }
    /// <summary>
    /// Provider version of the clear: the first element is saved, the sentinel's +0 and +4 links
    /// are pointed back at the sentinel, the count at +24 is zeroed, and the old chain is walked
    /// until it reaches the sentinel again.
    /// </summary>
    internal static unsafe void ClearProviderList(NativeStd.ProviderList* list)
    {
        NativeStd.ProviderListNodes._Node* node = (NativeStd.ProviderListNodes._Node*)*(int*)GetProviderNodeHead((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20));
        *(int*)GetProviderNodeHead((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20)) = *(int*)((nint)list + 20);
        *(int*)GetProviderNodeNextLink((NativeStd.ProviderListNodes._Node*)*(int*)((nint)list + 20)) = *(int*)((nint)list + 20);
        *(int*)((nint)list + 24) = 0;
        while (!((nint)node == *(int*)((nint)list + 20)))
        {
            // Read before the node is destroyed and freed, because the link is unreadable after
            // FreeProviderNode.
            NativeStd.ProviderListNodes._Node* next = (NativeStd.ProviderListNodes._Node*)*(int*)GetProviderNodeHead(node);
            // DestroyProviderNode only destroys the Provider_t at node+8 (flags 0), so the
            // separate FreeProviderNode is what releases the memory, exactly once.
            DestroyProviderNode((NativeStd.ProviderNodeAllocator*)((nint)list + 8), node);
            FreeProviderNode((NativeStd.ProviderNodeAllocator*)((nint)list + 8), node, 1u);
            node = next;
        }
    }
    /// <summary>
    /// The identity function: the allocator passed in is returned as is.
    /// </summary>
    internal static unsafe NativeStd.NativePairOps* GetAllocatorSelf(NativeStd.NativePairOps* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Deletes the single node at _Ptr. The allocator and count arguments are not used.
    /// </summary>
    internal static unsafe void FreeProviderNode(NativeStd.ProviderNodeAllocator* allocator, NativeStd.ProviderListNodes._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Forwards the count to AllocateArray for provider nodes. The allocator argument has no
    /// effect.
    /// </summary>
    internal static unsafe NativeStd.ProviderListNodes._Node* AllocateProviderNodes(NativeStd.ProviderNodeAllocator* allocator, uint _Count)
    {
        NativeStd.ProviderListNodes._Node* nodes = AllocateArray(_Count, (NativeStd.ProviderListNodes._Node*)null);
        return nodes;
    }
    internal static unsafe void ConstructProviderNodePointer(NativeStd.ProviderNodePointerAllocator* allocator, NativeStd.ProviderListNodes._Node** _Ptr, NativeStd.ProviderListNodes._Node** _Val)
    {
        ConstructProviderNodeSlot(_Ptr, _Val);
    }
    internal static unsafe void DestroyProviderNodePointer(NativeStd.ProviderNodePointerAllocator* allocator, NativeStd.ProviderListNodes._Node** _Ptr)
    {
        DestroyProviderNodeSlot(_Ptr);
    }
    /// <summary>
    /// Returns the provider value through the const-iterator path (GetProviderAtIterator), viewing
    /// the mutable iterator as a const one.
    /// </summary>
    internal static unsafe gcs.Provider_t* GetProviderFromIterator(NativeStd.ProviderList.ProviderIterator* iterator)
    {
        gcs.Provider_t* provider = GetProviderAtIterator((NativeStd.ProviderList.ProviderConstIterator*)iterator);
        return provider;
    }
    /// <summary>
    /// Resets the iterator base, stores the node address at +4, rejects a null list with
    /// _invalid_parameter_noinfo, and then attaches the list as the container. The container must
    /// be attached for the later increment and equality checks to pass.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderConstIterator* SetProviderIteratorNode(NativeStd.ProviderList.ProviderConstIterator* iterator, NativeStd.ProviderListNodes._Node* _Pnode, NativeStd.ProviderList* _Plist)
    {
        InitProviderIteratorBase((NativeStd.ProviderIteratorAux*)iterator);
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }
    /// <summary>
    /// Returns the raw +4 node pointer with no validation, so the result can be the sentinel.
    /// </summary>
    internal static unsafe NativeStd.ProviderListNodes._Node* GetProviderIteratorNode(NativeStd.ProviderList.ProviderConstIterator* iterator)
    {
        NativeStd.ProviderListNodes._Node* node = (NativeStd.ProviderListNodes._Node*)*(int*)((nint)iterator + 4);
        return node;
    }
    /// <summary>
    /// Each level of this base chain only forwards to the next, and the metadata path ends in
    /// InitIteratorBaseAux.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataIteratorBase* InitMetadataIteratorBase(NativeStd.ProviderMetadataIteratorBase* iterator)
    {
        InitIteratorBase((NativeStd.ProviderMetadataIteratorRoot*)iterator);
        return iterator;
    }
    /// <summary>
    /// The provider iterator's base chain goes through InitContainerBase down to the same
    /// InitIteratorBaseAux.
    /// </summary>
    internal static unsafe NativeStd.ProviderIteratorAux* InitProviderIteratorBase(NativeStd.ProviderIteratorAux* iterator)
    {
        InitContainerBase((NativeStd.ProviderIteratorAuxBase*)iterator);
        return iterator;
    }
    internal static unsafe NativeStd.ProviderMetadataIteratorRoot* InitIteratorBase(NativeStd.ProviderMetadataIteratorRoot* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }
    internal static unsafe NativeStd.ProviderIteratorAuxBase* InitContainerBase(NativeStd.ProviderIteratorAuxBase* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }
    /// <summary>
    /// The list's maximum size comes from the allocator at +16, but GetResolutionOptionMaxCount
    /// ignores that argument and returns a fixed constant.
    /// </summary>
    internal static unsafe uint GetResolutionOptionListMaxSize(NativeStd.ProviderResolutionList* list)
    {
        uint maxSize = GetResolutionOptionMaxCount((NativeStd.NativeMoveAssigner*)((nint)list + 16));
        return maxSize;
    }
    /// <summary>
    /// Builds the option at _Ptr from _Val through ConstructProviderResolutionOption. The allocator
    /// is not consulted.
    /// </summary>
    internal static unsafe void ConstructResolutionOptionPointer(NativeStd.NativeMoveAssigner* allocator, gcs.ProviderResolutionOption_t* _Ptr, gcs.ProviderResolutionOption_t* _Val)
    {
        ConstructProviderResolutionOption(_Ptr, _Val);
    }
    /// <summary>
    /// Returns the fixed limit from GetMetadataMaxCount. The allocator at map+16 is passed in but
    /// never read.
    /// </summary>
    internal static unsafe uint GetMetadataMaxSize(NativeStd.ProviderMetadataList* map)
    {
        uint maxSize = GetMetadataMaxCount((NativeStd.NativeSwapper*)((nint)map + 16));
        return maxSize;
    }
    /// <summary>
    /// Forwards to ConstructProviderMetadata to build *_Ptr from _Val. The allocator argument is
    /// unused.
    /// </summary>
    internal static unsafe void ConstructMetadataPointer(NativeStd.NativeSwapper* allocator, gcs.ProviderMetadata_t* _Ptr, gcs.ProviderMetadata_t* _Val)
    {
        ConstructProviderMetadata(_Ptr, _Val);
    }
    /// <summary>
    /// The provider limit is read through the allocator at +16, but the count function ignores it,
    /// so every list reports the same maximum.
    /// </summary>
    internal static unsafe uint GetProviderMaxSize(NativeStd.ProviderList* list)
    {
        uint maxSize = GetProviderMaxCount((NativeStd.NativePairOps*)((nint)list + 16));
        return maxSize;
    }
    /// <summary>
    /// Destroys only the provider value through DestroyProviderNodeValue, which passes flags 0, so
    /// the node memory stays allocated.
    /// </summary>
    internal static unsafe void DestroyProviderNode(NativeStd.ProviderNodeAllocator* allocator, NativeStd.ProviderListNodes._Node* _Ptr)
    {
        DestroyProviderNodeValue(_Ptr);
    }
    /// <summary>
    /// The constant is nonzero, so the 0u &lt; maxCount test always takes the first branch. The
    /// floor of 1 would matter only if the constant were 0.
    /// </summary>
    internal static unsafe uint GetResolutionOptionMaxCount(NativeStd.NativeMoveAssigner* allocator)
    {
        uint maxCount = 119304647u;
        uint count;
        if (0u < maxCount)
        {
            count = maxCount;
        }
        else
        {
            count = 1u;
        }
        uint result = count;
        return result;
    }
    /// <summary>
    /// Same shape as GetResolutionOptionMaxCount, with a different constant. The else branch cannot
    /// run while the constant is positive.
    /// </summary>
    internal static unsafe uint GetMetadataMaxCount(NativeStd.NativeSwapper* allocator)
    {
        uint maxCount = 35791394u;
        uint count;
        if (0u < maxCount)
        {
            count = maxCount;
        }
        else
        {
            count = 1u;
        }
        uint result = count;
        return result;
    }
    /// <summary>
    /// Returns its nonzero constant unchanged. The fallback to 1 is never reached with this value.
    /// </summary>
    internal static unsafe uint GetProviderMaxCount(NativeStd.NativePairOps* allocator)
    {
        uint maxCount = 18199013u;
        uint count;
        if (0u < maxCount)
        {
            count = maxCount;
        }
        else
        {
            count = 1u;
        }
        uint result = count;
        return result;
    }
    /// <summary>
    /// Passes flags 0, so FreeResolutionOptionNodeAndValue destroys the contents and skips the
    /// delete.
    /// </summary>
    internal static unsafe void DestroyResolutionOptionNode(NativeStd.ResolutionOptionListNodes._Node* _Ptr)
    {
        FreeResolutionOptionNodeAndValue(_Ptr, 0u);
    }
    /// <summary>
    /// Passes flags 0, so only the metadata contents are destroyed and the node memory is left for
    /// FreeMetadataNode.
    /// </summary>
    internal static unsafe void DestroyMetadataNode(NativeStd.ProviderMetadataListNodes._Node* _Ptr)
    {
        FreeMetadataNodeAndValue(_Ptr, 0u);
    }
    /// <summary>
    /// Always true, so any two of these allocators compare equal, whatever they point at.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocatorEquals(NativeStd.NativePairOps* left, NativeStd.NativePairOps* right)
    {
        bool equal = true;
        return equal;
    }
    /// <summary>
    /// Exchanges the two node pointers through a temporary. When both arguments are the same
    /// address nothing is written, so the value cannot be lost.
    /// </summary>
    internal static unsafe void SwapProviderNodePointers(NativeStd.ProviderListNodes._Node** _Left, NativeStd.ProviderListNodes._Node** _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            NativeStd.ProviderListNodes._Node* temp = (NativeStd.ProviderListNodes._Node*)*(int*)_Left;
            *(int*)_Left = *(int*)_Right;
            *(int*)_Right = (int)temp;
        }
    }
    /// <summary>
    /// Same swap pattern for two uint cells. The values move through int casts, which keep all 32
    /// bits, so for example 0xFFFFFFFF survives the swap.
    /// </summary>
    internal static unsafe void SwapUintValues(uint* _Left, uint* _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            uint temp = (uint)(*(int*)_Left);
            *(int*)_Left = *(int*)_Right;
            *(int*)_Right = (int)temp;
        }
    }
    /// <summary>
    /// Returns its first argument. The source is ignored, so nothing is converted.
    /// </summary>
    internal static unsafe NativeStd.ResolutionOptionNodePtrAllocator* GetResolutionOptionNodePtrAllocator(NativeStd.ResolutionOptionNodePtrAllocator* allocator, NativeStd.NativeMoveAssigner* source)
    {
        return allocator;
    }
    /// <summary>
    /// PlacementAllocate returns an address for a 4-byte slot at _Ptr, and the stored pointer value
    /// is written only when that address is non-null.
    /// </summary>
    internal static unsafe void ConstructResolutionOptionNodeSlot(NativeStd.ResolutionOptionListNodes._Node** _Ptr, NativeStd.ResolutionOptionListNodes._Node** _Val)
    {
        void* place = (void*)_Ptr;
        NativeStd.ResolutionOptionListNodes._Node** slot = (NativeStd.ResolutionOptionListNodes._Node**)PlacementAllocate(4u, place);
        if (slot != null)
        {
            *(int*)slot = *(int*)_Val;
        }
    }
    /// <summary>
    /// The body is empty: destroying a pointer slot leaves its memory unchanged.
    /// </summary>
    internal static unsafe void DestroyResolutionOptionNodeSlot(NativeStd.ResolutionOptionListNodes._Node** _Ptr)
    {
    }
    /// <summary>
    /// Returns the allocator unchanged and never reads source.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataNodePtrAllocator* GetMetadataNodeAllocator(NativeStd.ProviderMetadataNodePtrAllocator* allocator, NativeStd.NativeSwapper* source)
    {
        return allocator;
    }
    /// <summary>
    /// Writes the pointer held in *_Val into the 4-byte slot obtained at _Ptr, skipping the write
    /// if PlacementAllocate returns null.
    /// </summary>
    internal static unsafe void ConstructMetadataNodeSlot(NativeStd.ProviderMetadataListNodes._Node** _Ptr, NativeStd.ProviderMetadataListNodes._Node** _Val)
    {
        void* place = (void*)_Ptr;
        NativeStd.ProviderMetadataListNodes._Node** slot = (NativeStd.ProviderMetadataListNodes._Node**)PlacementAllocate(4u, place);
        if (slot != null)
        {
            *(int*)slot = *(int*)_Val;
        }
    }
    /// <summary>
    /// Has no effect, like the other slot destroy methods.
    /// </summary>
    internal static unsafe void DestroyMetadataNodeSlot(NativeStd.ProviderMetadataListNodes._Node** _Ptr)
    {
    }
    /// <summary>
    /// The identity function on the allocator pointer. The source is unused.
    /// </summary>
    internal static unsafe NativeStd.ProviderNodePointerAllocator* GetProviderNodeAllocator(NativeStd.ProviderNodePointerAllocator* allocator, NativeStd.NativePairOps* source)
    {
        return allocator;
    }
    /// <summary>
    /// Places the provider node pointer from _Val into the slot at _Ptr. A null result from
    /// PlacementAllocate leaves the slot unwritten.
    /// </summary>
    internal static unsafe void ConstructProviderNodeSlot(NativeStd.ProviderListNodes._Node** _Ptr, NativeStd.ProviderListNodes._Node** _Val)
    {
        void* place = (void*)_Ptr;
        NativeStd.ProviderListNodes._Node** slot = (NativeStd.ProviderListNodes._Node**)PlacementAllocate(4u, place);
        if (slot != null)
        {
            *(int*)slot = *(int*)_Val;
        }
    }
    /// <summary>
    /// Empty body: the provider sentinel's link slots are left as they are during teardown.
    /// </summary>
    internal static unsafe void DestroyProviderNodeSlot(NativeStd.ProviderListNodes._Node** _Ptr)
    {
    }
    /// <summary>
    /// These three Self methods each return the allocator pointer they receive and ignore the
    /// source.
    /// </summary>
    internal static unsafe NativeStd.ResolutionOptionNodeAllocator* GetResolutionOptionNodeAllocatorSelf(NativeStd.ResolutionOptionNodeAllocator* allocator, NativeStd.NativeMoveAssigner* source)
    {
        return allocator;
    }
    internal static unsafe NativeStd.ProviderMetadataNodeAllocator* GetMetadataAllocatorSelf(NativeStd.ProviderMetadataNodeAllocator* allocator, NativeStd.NativeSwapper* source)
    {
        return allocator;
    }
    internal static unsafe NativeStd.ProviderNodeAllocator* GetProviderAllocatorSelf(NativeStd.ProviderNodeAllocator* allocator, NativeStd.NativePairOps* source)
    {
        return allocator;
    }
    /// <summary>
    /// Calls FreeProviderNodeAndValue with flags 0: the Provider_t is destroyed and the node is not
    /// deleted.
    /// </summary>
    internal static unsafe void DestroyProviderNodeValue(NativeStd.ProviderListNodes._Node* _Ptr)
    {
        FreeProviderNodeAndValue(_Ptr, 0u);
    }
    /// <summary>
    /// Returns holder unchanged. The metadata and provider versions below behave the same way.
    /// </summary>
    internal static unsafe NativeStd.AllocatorHolder* GetResolutionOptionAllocatorSelf(NativeStd.AllocatorHolder* holder, NativeStd.NativeMoveAssigner* source)
    {
        return holder;
    }
    internal static unsafe NativeStd.AllocatorHolder* GetMetadataAllocatorHandle(NativeStd.AllocatorHolder* holder, NativeStd.NativeSwapper* source)
    {
        return holder;
    }
    internal static unsafe NativeStd.AllocatorHolder* GetProviderAllocatorHandle(NativeStd.AllocatorHolder* holder, NativeStd.NativePairOps* source)
    {
        return holder;
    }
    /// <summary>
    /// Always destroys the option held in the node. Bit 0 of flags decides whether the node is also
    /// deleted: flags 1 deletes it, while the flags 0 used by DestroyResolutionOptionNode does not.
    /// The node address is returned either way, and once deleted it points to released memory.
    /// </summary>
    internal static unsafe void* FreeResolutionOptionNodeAndValue(NativeStd.ResolutionOptionListNodes._Node* node, uint flags)
    {
        DestroyResolutionOptionNodeContents(node);
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        void* result = (void*)node;
        return result;
    }
    /// <summary>
    /// The metadata contents are destroyed first, and the node itself is deleted only when bit 0 of
    /// flags is set. Both callers in this code pass 0.
    /// </summary>
    internal static unsafe void* FreeMetadataNodeAndValue(NativeStd.ProviderMetadataListNodes._Node* node, uint flags)
    {
        DestroyMetadataNodeContents(node);
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        void* result = (void*)node;
        return result;
    }
    /// <summary>
    /// After the provider record is destroyed, the node is deleted only if bit 0 of flags is set,
    /// so with flags 0 it stays allocated for FreeProviderNode.
    /// </summary>
    internal static unsafe void* FreeProviderNodeAndValue(NativeStd.ProviderListNodes._Node* node, uint flags)
    {
        DestroyProviderNodeContents(node);
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        void* result = (void*)node;
        return result;
    }
    /// <summary>
    /// The value at node+8 is destroyed in place through DestroyResolutionOption.
    /// </summary>
    internal static unsafe void DestroyResolutionOptionNodeContents(NativeStd.ResolutionOptionListNodes._Node* node)
    {
        DestroyResolutionOption((gcs.ProviderResolutionOption_t*)((nint)node + 8));
    }
    /// <summary>
    /// Runs DestroyProviderMetadata on the value at node+8. The links at +0 and +4 are left as they
    /// are.
    /// </summary>
    internal static unsafe void DestroyMetadataNodeContents(NativeStd.ProviderMetadataListNodes._Node* node)
    {
        DestroyProviderMetadata((gcs.ProviderMetadata_t*)((nint)node + 8));
    }
    /// <summary>
    /// Destroys the Provider_t stored at node+8 and nothing else in the node.
    /// </summary>
    internal static unsafe void DestroyProviderNodeContents(NativeStd.ProviderListNodes._Node* node)
    {
        DestroyProviderRecord((gcs.Provider_t*)((nint)node + 8));
    }
    /// <summary>
    /// Calls urs on the field 4 bytes into the option. No other part of the option is touched here.
    /// </summary>
    internal static unsafe void DestroyResolutionOption(gcs.ProviderResolutionOption_t* option)
    {
        urs((NativeStd.StdObjectXj*)((nint)option + 4));
    }
    /// <summary>
    /// Returns tag unchanged and never reads the iterator. The metadata and resolution option
    /// versions below behave the same way.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag* GetBidirectionalTagFromProvider(NativeStd.bidirectional_iterator_tag* tag, NativeStd.ProviderList.ProviderConstIterator* iterator)
    {
        NativeStd.bidirectional_iterator_tag* result = tag;
        return result;
    }
    /// <summary>
    /// Moves the iterator to the node behind its +4 link, then fails if it landed on the sentinel.
    /// Stepping back from the end position reaches the last element, while stepping back from the
    /// first element, or from an empty list's sentinel, calls _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe NativeStd.ProviderList.ProviderConstIterator* AdvanceProviderIteratorBackward(NativeStd.ProviderList.ProviderConstIterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)GetProviderNodeNextLink((NativeStd.ProviderListNodes._Node*)*(int*)((nint)iterator + 4));
        // The check runs after the move, so it tests the new position, not the starting one.
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.ProviderList.ProviderConstIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// Builds the Provider_t at _Ptr from _Val through ConstructProviderRecord. The allocator is
    /// ignored.
    /// </summary>
    internal static unsafe void ConstructProviderPointer(NativeStd.NativePairOps* allocator, gcs.Provider_t* _Ptr, gcs.Provider_t* _Val)
    {
        ConstructProviderRecord(_Ptr, _Val);
    }
    /// <summary>
    /// Places a const iterator on the first metadata node (the sentinel's +0 link), or on the
    /// sentinel when the map is empty.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* InsertMetadataIterator(NativeStd.ProviderMetadataList* map, NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* result)
    {
        SetMetadataIteratorNode(result, (NativeStd.ProviderMetadataListNodes._Node*)*(int*)GetMetadataNodeHead((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20)), map);
        NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator = result;
        return iterator;
    }
    /// <summary>
    /// Places a const iterator on the map's sentinel, which is the position one past the last
    /// entry.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* AppendMetadataIterator(NativeStd.ProviderMetadataList* map, NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* result)
    {
        SetMetadataIteratorNode(result, (NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)map + 20), map);
        NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator = result;
        return iterator;
    }
    internal static unsafe NativeStd.bidirectional_iterator_tag* GetBidirectionalTagFromResolutionOption(NativeStd.bidirectional_iterator_tag* tag, NativeStd.ProviderResolutionList.ProviderResolution* iterator)
    {
        NativeStd.bidirectional_iterator_tag* result = tag;
        return result;
    }
    internal static unsafe NativeStd.bidirectional_iterator_tag* GetBidirectionalTagFromMetadata(NativeStd.bidirectional_iterator_tag* tag, NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator)
    {
        NativeStd.bidirectional_iterator_tag* result = tag;
        return result;
    }
    /// <summary>
    /// Steps back along the option node's +4 link and then rejects the move if the new node is the
    /// list's sentinel, so only the first element cannot be stepped back from.
    /// </summary>
    internal static unsafe NativeStd.ProviderResolutionList.ProviderResolution* AdvanceResolutionOptionIteratorBackward(NativeStd.ProviderResolutionList.ProviderResolution* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)GetResolutionOptionNodePrevLink((NativeStd.ResolutionOptionListNodes._Node*)*(int*)((nint)iterator + 4));
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.ProviderResolutionList.ProviderResolution* result = iterator;
        return result;
    }
    /// <summary>
    /// Follows the metadata node's +4 link, then calls _invalid_parameter_noinfo if that reached
    /// the sentinel at container+20.
    /// </summary>
    internal static unsafe NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* AdvanceMetadataIteratorBackward(NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)GetMetadataNodeNext((NativeStd.ProviderMetadataListNodes._Node*)*(int*)((nint)iterator + 4));
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        NativeStd.ProviderMetadataList.ProviderMetadataConstIterator* result = iterator;
        return result;
    }
    /// <summary>
    /// Stores 2 × rvz × rwa in rwb. For example, rvz=3 and rwa=4 give rwb=24.
    /// </summary>
    internal static void ComputeRwbValue()
    {
        rwb = 2d * rvz * rwa;
    }
    /// <summary>
    /// Reads rwb, so ComputeRwbValue must run first for rwe to reflect the current inputs. With
    /// rwb=24 and rwd=8, rwe=3. A zero rwd gives an infinity or NaN, not an exception, because
    /// these are doubles.
    /// </summary>
    internal static void ComputeRweRatio()
    {
        rwe = rwb / rwd;
    }
    /// <summary>
    /// rwn = 2 × rwl × rwm, the value that ComputeRwqRatio then divides.
    /// </summary>
    internal static void ComputeRwnValue()
    {
        rwn = 2d * rwl * rwm;
    }
    /// <summary>
    /// Depends on rwn being computed first. For example, rwn=10 and rwp=4 give rwq=2.5.
    /// </summary>
    internal static void ComputeRwqRatio()
    {
        rwq = rwn / rwp;
    }
    /// <summary>
    /// rwz becomes twice the product of rwx and rwy, and ComputeRxcRatio reads it.
    /// </summary>
    internal static void ComputeRwzValue()
    {
        rwz = 2d * rwx * rwy;
    }
    /// <summary>
    /// Uses the rwz from ComputeRwzValue, so these two must be called in that order.
    /// </summary>
    internal static void ComputeRxcRatio()
    {
        rxc = rwz / rxb;
    }
    /// <summary>
    /// Sets rxk to 2 × rxi × rxj, ready for ComputeRxnRatio.
    /// </summary>
    internal static void ComputeRxkValue()
    {
        rxk = 2d * rxi * rxj;
    }
    /// <summary>
    /// Divides the stored rxk by rxm. A stale rxk carries into rxn if ComputeRxkValue has not been
    /// called first.
    /// </summary>
    internal static void ComputeRxnRatio()
    {
        rxn = rxk / rxm;
    }
    /// <summary>
    /// rxv = 2 × rxt × rxu, the numerator for ComputeRxyRatio.
    /// </summary>
    internal static void ComputeRxvValue()
    {
        rxv = 2d * rxt * rxu;
    }
    /// <summary>
    /// Relies on rxv from ComputeRxvValue. With rxv=9 and rxx=3, rxy=3.
    /// </summary>
    internal static void ComputeRxyRatio()
    {
        rxy = rxv / rxx;
    }
    /// <summary>
    /// ryg = 2 × rye × ryf, which ComputeRyjRatio then reads.
    /// </summary>
    internal static void ComputeRygValue()
    {
        ryg = 2d * rye * ryf;
    }
    /// <summary>
    /// Divides ryg by ryi, so ComputeRygValue should run first.
    /// </summary>
    internal static void ComputeRyjRatio()
    {
        ryj = ryg / ryi;
    }
    /// <summary>
    /// The "0.0" format rounds to one decimal and always prints that digit, so 4 gives "4.0" and
    /// 3.14 gives "3.1". The decimal separator follows the current culture.
    /// </summary>
    internal static string FormatRatingOneDecimal(float aRating)
    {
        string text;
        float rating = aRating;
        text = rating.ToString("0.0");
        return text;
    }
    /// <summary>
    /// Traditional, MultiCache and Virtual each get their own name. Every other value, including
    /// ones with no named member, falls to the default and yields "Puzzle".
    /// </summary>
    internal static string GetGeocacheTypeName(occ.GeocacheType_t aType)
    {
        string name;
        switch (aType)
        {
            case occ.GeocacheType_t.Traditional:
                name = "Traditional";
                break;
            case occ.GeocacheType_t.MultiCache:
                name = "Multi-Cache";
                break;
            case occ.GeocacheType_t.Virtual:
                name = "Virtual";
                break;
            default:
                name = "Puzzle";
                break;
        }
        return name;
    }
    /// <summary>
    /// rys = 180 / sat. For example, sat=3 gives 60, and sat=0 gives positive infinity.
    /// </summary>
    internal static void ComputeRysAngle()
    {
        rys = 180d / sat;
    }
    /// <summary>
    /// The divisor is 2 × sat, so sas=6 and sat=1.5 give sau=2.
    /// </summary>
    internal static void ComputeSauRatio()
    {
        sau = sas / (2d * sat);
    }
    /// <summary>
    /// Joins the items with ", " only between entries: {"a","b","c"} gives "a, b, c", a single item
    /// comes back unchanged, and an empty collection gives "". Null items are appended as nothing.
    /// </summary>
    internal static string JoinStrings(System.Collections.Generic.IEnumerable<string> aStringCollection)
    {
        StringBuilder builder = new StringBuilder();
        bool isFirst = true;
        foreach (string item in aStringCollection)
        {
            if (!isFirst)
            {
                builder.Append(", ");
            }
            builder.Append(item);
            isFirst = false;
        }
        return builder.ToString();
    }
    /// <summary>
    /// Reads the GCHandle stored in source and allocates a second, independent handle to the same
    /// target object, storing it in target. Both slots then own separate handles, and each must be
    /// freed on its own with FreeGcHandle.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe UntypedGcRoot* CopyGcHandle(UntypedGcRoot* target, UntypedGcRoot* source)
    {
        IntPtr sourcePointer = new IntPtr(*(int*)source);
        GCHandle sourceHandle = (GCHandle)sourcePointer;
        // GCHandle.Alloc with one argument creates a normal handle, which keeps the target alive
        // until that handle is freed.
        IntPtr copy = (IntPtr)GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = (int)copy.ToPointer();
        return target;
    }
    /// <summary>
    /// Frees the handle stored in the slot and then writes 0 into the slot, so the slot no longer
    /// holds the freed handle's value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(UntypedGcRoot* handleSlot)
    {
        IntPtr pointer = new IntPtr(*(int*)handleSlot);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)handleSlot = 0;
    }
    /// <summary>
    /// Writes aValue as a one-byte bool 440 bytes into the geocache record. The parameter's U1
    /// marshalling matches that one-byte size.
    /// </summary>
    internal static unsafe void SetGeocacheFlag(Database.GeocacheData_t* geocache, [MarshalAs(UnmanagedType.U1)] bool aValue)
    {
        *(bool*)((nint)geocache + 440) = aValue;
    }
    /// <summary>
    /// Copies aArchived into the string field at +412 through CopyNativeStringValue.
    /// </summary>
    internal static unsafe void SetArchived(Database.GeocacheData_t* geocache, NativeStd.NativeString* aArchived)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)geocache + 412), aArchived);
    }
    /// <summary>
    /// The string field at +384 receives a copy of aAvailable.
    /// </summary>
    internal static unsafe void SetAvailable(Database.GeocacheData_t* geocache, NativeStd.NativeString* aAvailable)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)geocache + 384), aAvailable);
    }
    /// <summary>
    /// Copies aId into the native string at +356.
    /// </summary>
    internal static unsafe void SetId(Database.GeocacheData_t* geocache, NativeStd.NativeString* aId)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)geocache + 356), aId);
    }
    /// <summary>
    /// Stores the float directly at +144, with no range check.
    /// </summary>
    internal static unsafe void SetAwesomeness(Database.GeocacheData_t* geocache, float aAwesomeness)
    {
        *(float*)((nint)geocache + 144) = aAwesomeness;
    }
    /// <summary>
    /// Copies aContainer into the string field at +108.
    /// </summary>
    internal static unsafe void SetContainer(Database.GeocacheData_t* geocache, NativeStd.NativeString* aContainer)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)geocache + 108), aContainer);
    }
    /// <summary>
    /// The string at +28 receives a copy of aPlacedBy.
    /// </summary>
    internal static unsafe void SetPlacedBy(Database.GeocacheData_t* geocache, NativeStd.NativeString* aPlacedBy)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)geocache + 28), aPlacedBy);
    }
    /// <summary>
    /// Copies aEncodedHints into the string field at +256. The text is stored as given, not
    /// transformed.
    /// </summary>
    internal static unsafe void SetEncodedHints(Database.GeocacheData_t* geocache, NativeStd.NativeString* aEncodedHints)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)geocache + 256), aEncodedHints);
    }
    /// <summary>
    /// Appends the one description to the description vector at +208 (PushBackDatabaseGeocacheDescription).
    /// </summary>
    internal static unsafe void SetDescription(Database.GeocacheData_t* geocache, Database.GeocacheData_t.Description_t* aDescription)
    {
        PushBackDatabaseGeocacheDescription((NativeStd.DescriptionVector*)((nint)geocache + 208), aDescription);
    }
    /// <summary>
    /// Difference of the two element addresses at +4, divided by 32 bytes through &gt;&gt; 5.
    /// Subtraction binds tighter than the shift, so 96 bytes apart gives 3, and -64 gives -2. The
    /// iterators must share a container, or _invalid_parameter_noinfo is called.
    /// </summary>
    internal static unsafe int ComputeIteratorDistance(NativeStd.dw* iterator, NativeStd.dw* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int distance = *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 5;
        return distance;
    }
    internal static unsafe uint GetVectorCapacity(NativeStd.DescriptionVector* vector)
    {
        int capacity;
        if (*(int*)((nint)vector + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            // The capacity is (end of storage at +20 minus begin at +12) >> 5, which means 32
            // bytes per element; for example, a 96-byte span has room for 3 elements. A null begin
            // pointer means no storage, and the capacity is 0.
            capacity = *(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 5;
        }
        uint result = (uint)capacity;
        return result;
    }
    /// <summary>
    /// The constant is positive, so the fallback to 1 never applies. The allocator argument is not
    /// read.
    /// </summary>
    internal static unsafe uint GetMaxVectorSize(NativeStd.GeocacheDescriptionAllocator* allocator)
    {
        uint maxCount = 134217727u;
        uint count;
        if (0u < maxCount)
        {
            count = maxCount;
        }
        else
        {
            count = 1u;
        }
        uint result = count;
        return result;
    }
    /// <summary>
    /// The vector's limit comes from its allocator at +8, which GetMaxVectorSize ignores.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(NativeStd.DescriptionVector* vector)
    {
        uint maxSize = GetMaxVectorSize((NativeStd.GeocacheDescriptionAllocator*)((nint)vector + 8));
        return maxSize;
    }
    /// <summary>
    /// Allocates _Count descriptions through AllocateArray. The allocator argument is unused.
    /// </summary>
    internal static unsafe Database.GeocacheData_t.Description_t* AllocateDescriptions(NativeStd.GeocacheDescriptionAllocator* allocator, uint _Count)
    {
        Database.GeocacheData_t.Description_t* descriptions = AllocateArray(_Count, (Database.GeocacheData_t.Description_t*)null);
        return descriptions;
    }
    /// <summary>
    /// Deletes the block at _Ptr whatever the count, so it must be the pointer that
    /// AllocateDescriptions returned.
    /// </summary>
    internal static unsafe void FreeDescriptions(NativeStd.GeocacheDescriptionAllocator* allocator, Database.GeocacheData_t.Description_t* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
}
