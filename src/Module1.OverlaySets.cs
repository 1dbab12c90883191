// Module1.OverlaySets.cs: the sets of KML and JNX overlay ids, the set of 32-bit keys and the
// block list of Module1.OverlayMaps.cs. Module1.OverlayMaps.cs walks these trees through IntPtr values, so the
// accessors it calls take IntPtr and use the low 32 bits, the pointer the slot holds.

using System;

unsafe internal partial class Module1
{
    // An overlay id (60 bytes: key at +0, two-string name at +4) is the value of the KML and JNX
    // overlay sets: 76-byte nodes, id at +12, colour at +72, nil flag at +73.
    const uint OverlayIdNodeSize = 76;
    const int OverlayIdNodeColor = 72;
    const int OverlayIdNodeNil = 73;

    // The block list: 244-byte nodes, entry at +16, nil flag at +241.
    const int BlockNodeSize = 244;
    const int BlockNodeNil = 241;

    static byte* Low32(IntPtr aPointer) => (byte*)(uint)(ulong)aPointer;

    static void ConstructOverlayIdCopy(byte* aTarget, byte* aSource)
    {
        *(int*)aTarget = *(int*)aSource;
        InitEmptyNativeString((NativeStd.NativeString*)(aTarget + 4));
        CopyNativeStringValue((NativeStd.NativeString*)(aTarget + 4), (NativeStd.NativeString*)(aSource + 4));
        InitEmptyNativeString((NativeStd.NativeString*)(aTarget + 32));
        CopyNativeStringValue((NativeStd.NativeString*)(aTarget + 32), (NativeStd.NativeString*)(aSource + 32));
    }

    // KML overlay set.

    internal static IntPtr BuyKmlOverlayHead(NativeStd.KmlOverlayMap* aMap) => (IntPtr)BuyTreeHeadNode((int)OverlayIdNodeSize, OverlayIdNodeNil);

    internal static sbyte* KmlNodeIsNilFlag(IntPtr aNode) => (sbyte*)(Low32(aNode) + OverlayIdNodeNil);

    internal static uint* KmlNodeLeftLink(IntPtr aNode) => (uint*)Low32(aNode);

    internal static uint* KmlNodeParentLink(IntPtr aNode) => (uint*)(Low32(aNode) + 4);

    internal static uint* KmlNodeRightLink(IntPtr aNode) => (uint*)(Low32(aNode) + 8);

    internal static sbyte* KmlNodeIsNilFlag(NativeStd.KmlTreeNodes._Node* aNode) => KmlNodeIsNilFlag((IntPtr)aNode);

    internal static uint* KmlNodeLeftLink(NativeStd.KmlTreeNodes._Node* aNode) => KmlNodeLeftLink((IntPtr)aNode);

    internal static uint* KmlNodeParentLink(NativeStd.KmlTreeNodes._Node* aNode) => KmlNodeParentLink((IntPtr)aNode);

    internal static uint* KmlNodeRightLink(NativeStd.KmlTreeNodes._Node* aNode) => KmlNodeRightLink((IntPtr)aNode);

    internal static uint* KmlOverlayRootLink(NativeStd.KmlOverlayMap* aMap) => (uint*)(TreeHead(aMap) + 4);

    internal static uint* KmlOverlayLeftmostLink(NativeStd.KmlOverlayMap* aMap) => (uint*)TreeHead(aMap);

    internal static uint* KmlOverlayRightmostLink(NativeStd.KmlOverlayMap* aMap) => (uint*)(TreeHead(aMap) + 8);

    /// <summary>
    /// The rightmost node of the subtree at aNode (a real node).
    /// </summary>
    internal static IntPtr KmlRightmostNode(IntPtr aNode)
    {
        byte* lNode = Low32(aNode);
        while (((byte*)*(uint*)(lNode + 8))[OverlayIdNodeNil] == 0)
        {
            lNode = (byte*)*(uint*)(lNode + 8);
        }
        return (IntPtr)lNode;
    }

    internal static NativeStd.KmlOverlayMap.const_iterator* SetKmlOverlayIteratorNode(NativeStd.KmlOverlayMap.const_iterator* aIterator, NativeStd.KmlTreeNodes._Node* aNode, NativeStd.KmlOverlayMap* aMap)
    {
        TreeIteratorAt(aIterator, aNode, aMap);
        return aIterator;
    }

    internal static NativeStd.KmlOverlayMap.iterator* SetKmlOverlayIteratorNode(NativeStd.KmlOverlayMap.iterator* aIterator, NativeStd.KmlTreeNodes._Node* aNode, NativeStd.KmlOverlayMap* aMap)
    {
        TreeIteratorAt(aIterator, aNode, aMap);
        return aIterator;
    }

    internal static NativeStd.KmlOverlayMap.const_iterator* ResetEqConstIterator(NativeStd.KmlOverlayMap.const_iterator* aIterator, int aNode, NativeStd.KmlOverlayMap* aMap)
    {
        TreeIteratorAt(aIterator, (void*)(uint)aNode, aMap);
        return aIterator;
    }

    internal static void IncrementKmlOverlayIterator(NativeStd.KmlOverlayMap.const_iterator* aIterator) => TreeIteratorIncrement(aIterator);

    internal static bool KmlIteratorsEqual(NativeStd.KmlOverlayMap.const_iterator* aLeft, NativeStd.KmlOverlayMap.const_iterator* aRight) => TreeIteratorsEqual(aLeft, aRight);

    /// <summary>
    /// set::insert of a KML overlay id: the iterator at +0 of the result and, at +8, whether the
    /// id is new.
    /// </summary>
    internal static void InsertKmlOverlayCore(NativeStd.KmlOverlayMap* aMap, NativeStd.KmlOverlayInsertResult* aResult, gdb.KmlOverlayDataId_t* aKey)
    {
        bool lInserted;
        byte* lNode = TreeInsertUnique(aMap, (byte*)aKey, OverlayIdNodeSize, OverlayIdNodeColor,
            (lLeft, lRight) => KmlOverlayIdLessThan((gdb.KmlOverlayDataId_t*)lLeft, (gdb.KmlOverlayDataId_t*)lRight),
            ConstructOverlayIdCopy, out lInserted);
        TreeIteratorAt(aResult, lNode, aMap);
        *((byte*)aResult + 8) = lInserted ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// An insert iterator into the set: the set at +0, the position at +4.
    /// </summary>
    internal static void InitKmlOverlayTag(NativeStd.IteratorTagHolder* aHolder, NativeStd.KmlOverlayDataIdSet* aSet, NativeStd.KmlOverlayMap.iterator aWhere)
    {
        *(uint*)aHolder = (uint)aSet;
        *(ulong*)((byte*)aHolder + 4) = *(ulong*)&aWhere;
    }

    // JNX overlay set.

    internal static sbyte* JnxNodeIsNilFlag(IntPtr aNode) => (sbyte*)(Low32(aNode) + OverlayIdNodeNil);

    internal static uint* JnxNodeLeftLink(IntPtr aNode) => (uint*)Low32(aNode);

    internal static uint* JnxNodeRightLink(IntPtr aNode) => (uint*)(Low32(aNode) + 8);

    internal static uint* JnxOverlayRootLink(NativeStd.JnxOverlayMap* aMap) => (uint*)(TreeHead(aMap) + 4);

    internal static uint* JnxOverlayLeftmostLink(NativeStd.JnxOverlayMap* aMap) => (uint*)TreeHead(aMap);

    internal static gdb.JnxOverlayDataId_t* GetSetNodeValue2(IntPtr aNode) => (gdb.JnxOverlayDataId_t*)(Low32(aNode) + 12);

    internal static NativeStd.JnxOverlayMap.const_iterator* SetJnxOverlayIteratorNode(NativeStd.JnxOverlayMap.iterator* aIterator, NativeStd.JnxTreeNodes._Node* aNode, NativeStd.JnxOverlayMap* aMap)
    {
        TreeIteratorAt(aIterator, aNode, aMap);
        return (NativeStd.JnxOverlayMap.const_iterator*)aIterator;
    }

    internal static NativeStd.JnxOverlayMap.const_iterator* ResetErConstIterator(NativeStd.JnxOverlayMap.const_iterator* aIterator, int aNode, NativeStd.JnxOverlayMap* aMap)
    {
        TreeIteratorAt(aIterator, (void*)(uint)aNode, aMap);
        return aIterator;
    }

    internal static bool JnxIteratorsEqual(NativeStd.JnxOverlayMap.const_iterator* aLeft, NativeStd.JnxOverlayMap.const_iterator* aRight) => TreeIteratorsEqual(aLeft, aRight);

    /// <summary>
    /// The id a set iterator sits on; end() is reported.
    /// </summary>
    internal static gdb.JnxOverlayDataId_t* GetSetValue(NativeStd.JnxOverlayMap.iterator* aIterator) => (gdb.JnxOverlayDataId_t*)TreeIteratorValue(aIterator, 12);

    internal static void StepSetIterator(NativeStd.JnxOverlayMap.iterator* aIterator) => TreeIteratorIncrement(aIterator);

    /// <summary>
    /// set::insert of a JNX overlay id.
    /// </summary>
    internal static void InsertJnxOverlayCore(NativeStd.JnxOverlayMap* aMap, NativeStd.JnxOverlayInsertResult* aResult, gdb.JnxOverlayDataId_t* aKey)
    {
        bool lInserted;
        byte* lNode = TreeInsertUnique(aMap, (byte*)aKey, OverlayIdNodeSize, OverlayIdNodeColor,
            (lLeft, lRight) => JnxOverlayIdLessThan((gdb.JnxOverlayDataId_t*)lLeft, (gdb.JnxOverlayDataId_t*)lRight),
            ConstructOverlayIdCopy, out lInserted);
        TreeIteratorAt(aResult, lNode, aMap);
        *((byte*)aResult + 8) = lInserted ? (byte)1 : (byte)0;
    }

    internal static void InitJnxOverlayTag(NativeStd.IteratorTagHolderAlt* aHolder, NativeStd.JnxOverlayDataIdSet* aSet, NativeStd.JnxOverlayMap.iterator aWhere)
    {
        *(uint*)aHolder = (uint)aSet;
        *(ulong*)((byte*)aHolder + 4) = *(ulong*)&aWhere;
    }

    // The set of 32-bit keys (TreeContainerCompact): 20-byte nodes, key at +12, nil flag at +17.

    internal static uint* UintMapRootLink(NativeStd.TreeContainerCompact* aMap) => (uint*)(TreeHead(aMap) + 4);

    internal static sbyte* UintNodeIsNilFlag(IntPtr aNode) => (sbyte*)(Low32(aNode) + UintNodeNil);

    internal static uint* UintNodeKey(IntPtr aNode) => (uint*)(Low32(aNode) + 12);

    internal static uint* UintNodeLeftLink(IntPtr aNode) => (uint*)Low32(aNode);

    internal static uint* UintNodeRightLink(IntPtr aNode) => (uint*)(Low32(aNode) + 8);

    internal static bool CompareUintKeys(NativeStd.MapComparer* aCompare, uint* aLeft, uint* aRight) => *aLeft < *aRight;

    internal static NativeStd.TreeContainerCompact.iterator* SetUintMapIteratorNode(NativeStd.TreeContainerCompact.iterator* aIterator, NativeStd.UintTreeNodes._Node* aNode, NativeStd.TreeContainerCompact* aMap)
    {
        TreeIteratorAt(aIterator, aNode, aMap);
        return aIterator;
    }

    // The block list.

    internal static IntPtr BuyBlockListHead(NativeStd.BlockList* aList) => (IntPtr)BuyTreeHeadNode(BlockNodeSize, BlockNodeNil);

    /// <summary>
    /// A block entry's destructor: its ground overlay id (a narrow string) at +0; the rest of the
    /// entry is plain values.
    /// </summary>
    internal static void DestroyBlockEntry(NativeStd.BlockEntry* aEntry)
    {
        ReleaseIlBuffer((NativeStd.IlBuffer*)aEntry);
    }

    /// <summary>
    /// Empties the block list: every node's entry is destroyed and the node freed.
    /// </summary>
    internal static void EraseBlockList(NativeStd.BlockList* aList)
    {
        TreeClear(aList, lNode => DestroyBlockEntry((NativeStd.BlockEntry*)(lNode + 16)));
    }

    /// <summary>
    /// The block tree's base owns nothing of its own.
    /// </summary>
    internal static void DestroyBlockStorage(NativeStd.BlockTreeStorage* aStorage) => ReleaseContainerBase((NativeStd._Container_base_aux*)aStorage);
}
