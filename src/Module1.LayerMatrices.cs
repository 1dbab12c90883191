// Module1.LayerMatrices.cs: the links of the trees behind the layer matrices (the secondary tree,
// the ordered "hashed" container and the layer tree), their iterators, and the overlay change
// records (32 bytes, plain values).

unsafe internal partial class Module1
{
    // The secondary tree's links: left at 0, parent at 4, right at 8 (nil flag at 88).

    internal static NativeStd.SecondaryTreeNodes._Node** CastAkcNodeLink(NativeStd.SecondaryTreeNodes._Node* aNode) => (NativeStd.SecondaryTreeNodes._Node**)aNode;

    internal static NativeStd.SecondaryTreeNodes._Node** CastAkcNodeRightLink(NativeStd.SecondaryTreeNodes._Node* aNode) => (NativeStd.SecondaryTreeNodes._Node**)((byte*)aNode + 4);

    internal static NativeStd.SecondaryTreeNodes._Node** CastAkcNodeThirdLink(NativeStd.SecondaryTreeNodes._Node* aNode) => (NativeStd.SecondaryTreeNodes._Node**)((byte*)aNode + 8);

    internal static void InitSecondaryTreeConstIterator(NativeStd.SecondaryTreeContainer.const_iterator* aIterator, NativeStd.SecondaryTreeNodes._Node* aNode, NativeStd.SecondaryTreeContainer* aTree) => InitNodeIteratorAt(aIterator, aNode, aTree);

    internal static bool IsSecondaryTreeIteratorEqual(NativeStd.SecondaryTreeContainer.const_iterator* aLeft, NativeStd.SecondaryTreeContainer.const_iterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    // The ordered container of the matrices: links as above, the value from 12, the colour at 24
    // and the nil flag at 25; the head at 24 of the container, the size at 28.

    internal static NativeStd.BaseG._Node** HashedNodeLeftPointer(NativeStd.BaseG._Node* aNode) => (NativeStd.BaseG._Node**)aNode;

    internal static NativeStd.BaseG._Node** HashedNodeParentPointer(NativeStd.BaseG._Node* aNode) => (NativeStd.BaseG._Node**)((byte*)aNode + 4);

    internal static NativeStd.BaseG._Node** HashedNodeRightPointer(NativeStd.BaseG._Node* aNode) => (NativeStd.BaseG._Node**)((byte*)aNode + 8);

    internal static sbyte* GetHashedNodeIsNilPtr(NativeStd.BaseG._Node* aNode) => (sbyte*)((byte*)aNode + 25);

    /// <summary>
    /// The head's left link, which holds the leftmost node.
    /// </summary>
    internal static NativeStd.BaseG._Node** GetHashedLeftmostSlot(NativeStd.HashedContainer* aContainer) => (NativeStd.BaseG._Node**)*(int*)((byte*)aContainer + 24);

    internal static bool IsHashedConstIteratorEqual(NativeStd.HashedContainer.const_iterator* aLeft, NativeStd.HashedContainer.const_iterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);

    /// <summary>
    /// The container's destructor: every node is freed, then the head, then the container bases.
    /// </summary>
    internal static void DestroyHashedContainer(NativeStd.HashedContainer* aContainer)
    {
        ClearHashedContainerStorage(aContainer);
        @delete(*(void**)((byte*)aContainer + 24));
        *(int*)((byte*)aContainer + 24) = 0;
        DestroyBaseE((NativeStd.BaseE*)aContainer);
    }

    internal static void DestroyBaseI(NativeStd.BaseI* aContainer) => FreeContainerProxy(aContainer);

    // The layer tree behind the matrices: left link at 0, right link at 8, nil flag at 88. Its
    // iterator steps backwards (IncrementVectorConstIterator): from a node with a left subtree to
    // that subtree's last node.

    internal static sbyte* GetWordTreeANodeIsNil(NativeStd.WordTreeANodes._Node* aNode) => (sbyte*)((byte*)aNode + 88);

    /// <summary>
    /// The last node (following right links) of the subtree under aNode.
    /// </summary>
    internal static NativeStd.WordTreeANodes._Node* FindWordTreeMaximumA(NativeStd.WordTreeANodes._Node* aNode)
    {
        while (*GetWordTreeANodeIsNil(*(NativeStd.WordTreeANodes._Node**)((byte*)aNode + 8)) == 0)
        {
            aNode = *(NativeStd.WordTreeANodes._Node**)((byte*)aNode + 8);
        }
        return aNode;
    }

    internal static void ConstructOverlayChange(map.OverlayChangeInfo_t* aPlace, map.OverlayChangeInfo_t* aValue) => CopyBlock(aPlace, aValue, 32u);

    internal static map.OverlayChangeInfo_t* UninitializedCopyOverlayChangeRange(map.OverlayChangeInfo_t* aFirst, map.OverlayChangeInfo_t* aLast, map.OverlayChangeInfo_t* aDest, NativeStd.AllocatorRef* aAllocator) => (map.OverlayChangeInfo_t*)CopyPlainElements(aFirst, aLast, aDest, 32u);

    internal static map.OverlayChangeInfo_t* UninitializedCopyOverlayChangesWithAllocator(map.OverlayChangeInfo_t* aFirst, map.OverlayChangeInfo_t* aLast, map.OverlayChangeInfo_t* aDest, NativeStd.AllocatorRef* aAllocator) => (map.OverlayChangeInfo_t*)CopyPlainElements(aFirst, aLast, aDest, 32u);

    /// <summary>
    /// The value of a buffer slot (its first word says whether one is held; the value follows).
    /// </summary>
    internal static int* GetBufferSlotValuePtr(Globals.BufferSlot* aSlot) => (int*)((byte*)aSlot + 4);

    /// <summary>
    /// The matrix container's destructor: its contents (DestroyMatrixContainer), then its ordered
    /// container's head and bases.
    /// </summary>
    internal static void DestroyMatrixContainerBase(mat.MatrixContainer* aContainer)
    {
        DestroyMatrixContainer(aContainer);
        DestroyContainerBaseC((NativeStd.ContainerBaseC*)aContainer);
    }

    // The tile caches' holders keep a referenced tile (or tile info) after their table pointer;
    // their destructors release that reference.

    internal static void DestroyValueHolder(Globals.ValueHolder* aHolder)
    {
        void* lPointee = *(void**)((byte*)aHolder + 4);
        if (lPointee != null)
        {
            ReleaseReference(lPointee);
        }
    }

    internal static void DestroyHashedNodeHolder(Globals.HashedNodeHolder* aHolder)
    {
        void* lPointee = *(void**)((byte*)aHolder + 4);
        if (lPointee != null)
        {
            ReleaseReference(lPointee);
        }
    }
}
