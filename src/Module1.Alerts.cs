// Module1.Alerts.cs: the optional int slots, the wide character vector, the alert and
// contact trees, and the sequenced links of Module1.AlertTrees.cs and Module1.TreeHeaders.cs.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// The int an optional int slot holds; the slot must hold one.
    /// </summary>
    internal static int* AccessBufferSlot(Globals.BufferSlot* aSlot)
    {
        if (!HasBufferSlot(aSlot))
        {
            _invalid_parameter_noinfo();
        }
        return (int*)*(uint*)aSlot;
    }

    /// <summary>
    /// Stores aValue in the slot: into the int it holds, or into a new one.
    /// </summary>
    internal static void AccessBufferSlot(Globals.BufferSlot* aSlot, int aValue)
    {
        if (HasBufferSlot(aSlot))
        {
            *(int*)*(uint*)aSlot = aValue;
        }
        else
        {
            AllocateIntSlot(aSlot, &aValue);
        }
    }

    internal static void AccessBufferSlot(Globals.BufferSlot* aSlot, int* aValue)
    {
        AccessBufferSlot(aSlot, *aValue);
    }

    /// <summary>
    /// The forward link of a sequenced link block (its second word).
    /// </summary>
    internal static boost.multi_index.detail.SequencedLink** NextLink(boost.multi_index.detail.SequencedLink* aLink)
    {
        return (boost.multi_index.detail.SequencedLink**)((byte*)aLink + 4);
    }

    /// <summary>
    /// The prior link of a sequenced link block (its first word).
    /// </summary>
    internal static boost.multi_index.detail.SequencedLink** LinkFromNode(boost.multi_index.detail.SequencedLink* aLink)
    {
        return (boost.multi_index.detail.SequencedLink**)aLink;
    }

    /// <summary>
    /// Joins the two neighbours of x to each other, taking x out of its list (x keeps its links).
    /// </summary>
    internal static void SwapLinks(boost.multi_index.detail.SequencedLink* x)
    {
        *NextLink(*LinkFromNode(x)) = *NextLink(x);
        *LinkFromNode(*NextLink(x)) = *LinkFromNode(x);
    }

    internal static boost.multi_index.detail.SequencedNode** NextLinkOf(boost.multi_index.detail.SequencedNode* aLink)
    {
        return (boost.multi_index.detail.SequencedNode**)((byte*)aLink + 4);
    }

    // The alert tree (UserAlertTree): 20-byte nodes holding one alert kind at +12.

    /// <summary>
    /// The alert held by a node.
    /// </summary>
    internal static ioa.BaseStationEvent_t.UserAlert_t* GetAlertNodeValue(NativeStd.UserAlertTree._Node* aNode)
    {
        return (ioa.BaseStationEvent_t.UserAlert_t*)((byte*)aNode + 12);
    }

    internal static void IncrementAlertTreeIterator(NativeStd.UserAlertTree.const_iterator* aIterator)
    {
        TreeIteratorIncrement(aIterator);
    }

    // The vector of wide characters (WideCharVector): allocator at +8, first at +12, last at +16, end at +20.

    /// <summary>
    /// The most characters the allocator can hand out: 4 GiB of two-byte characters.
    /// </summary>
    internal static uint GetWideCharAllocatorMaxSize(NativeStd.jh* aAllocator)
    {
        return 0x7FFFFFFFu;
    }

    internal static char* AllocateWideCharArray(NativeStd.jh* aAllocator, uint aCount)
    {
        return AllocateArray<char>(aCount, null);
    }

    internal static void DeallocateWideCharArray(NativeStd.jh* aAllocator, char* aPointer, uint aCount)
    {
        @delete(aPointer);
    }

    /// <summary>
    /// Destroys a range of characters: characters own nothing.
    /// </summary>
    internal static void DestroyWideCharRange(char* _First, char* _Last, NativeStd.jh* _Al)
    {
    }

    /// <summary>
    /// Fills aCount raw characters at _Ptr with *_Val.
    /// </summary>
    internal static void UninitializedFillWideChars(char* _Ptr, uint _Count, char* _Val, NativeStd.jh* _Al)
    {
        for (uint i = 0; i < _Count; i++)
        {
            _Ptr[i] = *_Val;
        }
    }

    // The map of wide strings (TreeMap, ContactSnapshotTreeNodes nodes): 348-byte nodes, key string at +12, nil flag at
    // +345 (Module1.TreeHeaders.cs NodeIsNilAddress).
    const int NamedNodeSize = 348;
    const int NamedNodeNil = 345;

    internal static NativeStd.ContactSnapshotTreeNodes._Node* BuyWideStringMapHeadNode(NativeStd.TreeMap* aTree)
    {
        return (NativeStd.ContactSnapshotTreeNodes._Node*)BuyTreeHeadNode(NamedNodeSize, NamedNodeNil);
    }

    /// <summary>
    /// The map's key order: wide strings compared character by character.
    /// </summary>
    internal static bool IsWideStringMapKeyLess(NativeStd.ValueHolder* aCompare, NativeStd.NativeString* aLeft, NativeStd.NativeString* aRight)
    {
        return IsNativeStringLess(aLeft, aRight);
    }

    /// <summary>
    /// Destroys a node's value: its key string.
    /// </summary>
    internal static void DestroyWideStringMapNodeValue(NativeStd.ContactSnapshotTreeNodes._Node* aNode)
    {
        TidyNativeString((NativeStd.NativeString*)((byte*)aNode + 12));
    }

    /// <summary>
    /// Destroys a node pointer: pointers own nothing.
    /// </summary>
    internal static void DestroyWideStringMapNodeLink(NativeStd.ContactSnapshotTreeNodes._Node** aLink)
    {
    }

    internal static void DestroyUintSetNodeLink(NativeStd.IntSetTreeNodes._Node** aLink)
    {
    }

    /// <summary>
    /// Copy-constructs a node pointer.
    /// </summary>
    internal static void CopyConstructWideStringMapNodeLink(NativeStd.ContactSnapshotTreeNodes._Node** aLink, NativeStd.ContactSnapshotTreeNodes._Node** aValue)
    {
        *(uint*)aLink = *(uint*)aValue;
    }

    /// <summary>
    /// Destroys a set node's value: a plain value owns nothing.
    /// </summary>
    internal static void DestroyUintSetNodeValue(NativeStd.IntSetTreeNodes._Node* aNode)
    {
    }

    internal static void IncrementUintSetIterator(NativeStd.TreeHeader.const_iterator* aIterator)
    {
        TreeIteratorIncrement(aIterator);
    }

    /// <summary>
    /// The contact snapshot map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyWideStringMapTree(NativeStd.TreeMap* aTree)
    {
        TreeDestroy(aTree, lNode => DestroyWideStringMapNodeValue((NativeStd.ContactSnapshotTreeNodes._Node*)lNode));
    }

    // Base destructors of the containers: a base owns nothing of its own.

    internal static void ReleaseUintSetContainerBase(NativeStd.TreeHeader* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static void ygb(NativeStd.TreeMapBase5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static void yic(NativeStd.ayc* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static void ykl(NativeStd.TreeHeaderBase5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);
}
