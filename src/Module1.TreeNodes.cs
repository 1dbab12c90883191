// Module1.TreeNodes.cs: the trees behind the native std::map and std::set containers, over the
// walks of Module1.TreeWalk.cs. Each node has its links at 0, 4 and 8, its value from 12, then
// a color byte and a nil byte; the node types differ only in where that nil byte lies.

using NativeStd;

unsafe internal partial class Module1
{
    // Nil-byte offsets (the color byte is just before) and node sizes of the trees used here.
    const int JnxNodeNil = 73, JnxNodeSize = 76;         // set of JNX overlay ids (60-byte ids)
    const int UintNodeNil = 17, UintNodeSize = 20;       // set of 32-bit keys
    const int TrackIdNodeNil = 77, TrackIdNodeSize = 80; // set of track ids (64-byte ids)
    const int MapNodeNil = 49, MapNodeSize = 52;
    const int SetNodeNil = 81, SetNodeSize = 84;
    const int MapNodeBaseNil = 93, MapNodeBaseSize = 96;
    const int TreeNodesNil = 69, TreeNodesSize = 72;
    const int RequestNodeNil = 21, RequestNodeSize = 24;
    const int ListenerNodeNil = 17, ListenerNodeSize = 20;
    const int BrowserNodeNil = 17, BrowserNodeSize = 20;
    const int OverlayDataNodeNil = 49, OverlayDataNodeSize = 52;

    /// <summary>
    /// _Buynode for a head sentinel: one zeroed node colored black (1) and not yet flagged nil;
    /// the caller flags it.
    /// </summary>
    static byte* BuyTreeHeadNode(int aNodeSize, int aNil)
    {
        byte* lNode = (byte*)NewZeroedBlock((uint)aNodeSize);
        *(sbyte*)(lNode + aNil - 1) = 1;
        return lNode;
    }

    /// <summary>
    /// _Copy: a copy of the subtree under aRoot (a root's parent is its tree's head) hung below
    /// aWhere of aTree, values copied byte by byte. Returns the copy's root, or aTree's head when
    /// the subtree is empty.
    /// </summary>
    static byte* CopyTreeSubtree(void* aTree, byte* aRoot, byte* aWhere, int aNodeSize, int aNil)
    {
        uint lValueSize = (uint)(aNil - 1 - 12);
        return TreeCopySubtree(aRoot, (byte*)*(uint*)(aRoot + 4), aWhere, TreeHead(aTree), (uint)aNodeSize, aNil - 1,
            (aTarget, aSource) => CopyBlock(aTarget + 12, aSource + 12, lValueSize));
    }

    /// <summary>Whole-tree copy into an empty tree: root, count, leftmost and rightmost.</summary>
    static void CopyWholeTree(void* aTree, void* aRight, int aNodeSize, int aNil)
    {
        uint lValueSize = (uint)(aNil - 1 - 12);
        TreeAssign(aTree, aRight, (uint)aNodeSize, aNil - 1, null, (aTarget, aSource) => CopyBlock(aTarget + 12, aSource + 12, lValueSize));
    }

    // The set of JNX overlay ids.
    internal static int* GetJnxOverlayTreeRootSlot(NativeStd.JnxOverlayMap* _Tree) => (int*)(TreeHead(_Tree) + 4);
    internal static int* GetJnxOverlayTreeLeftmostSlot(NativeStd.JnxOverlayMap* _Tree) => (int*)TreeHead(_Tree);
    internal static int* GetJnxOverlayTreeRightmostSlot(NativeStd.JnxOverlayMap* _Tree) => (int*)(TreeHead(_Tree) + 8);
    internal static uint GetJnxOverlayTreeSize(NativeStd.JnxOverlayMap* _Tree) => *(uint*)((byte*)_Tree + 28);
    internal static sbyte* JnxOverlayNodeIsNil(int _Pnode) => (sbyte*)((byte*)_Pnode + JnxNodeNil);
    internal static int JnxOverlaySubtreeMin(int _Pnode) => (int)TreeMinNode((byte*)_Pnode, (byte*)*(uint*)((byte*)_Pnode + 4));
    internal static int JnxOverlaySubtreeMax(int _Pnode) => (int)TreeMaxNode((byte*)_Pnode, (byte*)*(uint*)((byte*)_Pnode + 4));
    internal static int CopyJnxOverlaySubtree(NativeStd.JnxOverlayMap* _Tree, int _Rootnode, int _Wherenode) =>
        (int)TreeCopySubtree((byte*)_Rootnode, (byte*)*(uint*)((byte*)_Rootnode + 4), (byte*)_Wherenode, TreeHead(_Tree), JnxNodeSize, JnxNodeNil - 1,
            (aTarget, aSource) => ConstructJnxOverlayId(aTarget + 12, aSource + 12));

    // A JNX overlay id (60 bytes): its key at 0, then its name as two wide strings at 4 and 32.
    static void ConstructJnxOverlayId(byte* aTarget, byte* aSource)
    {
        ZeroBlock(aTarget, 60);
        InitEmptyNativeString((NativeString*)(aTarget + 4));
        InitEmptyNativeString((NativeString*)(aTarget + 32));
        AssignJnxOverlayDataId((gdb.JnxOverlayDataId_t*)aTarget, (gdb.JnxOverlayDataId_t*)aSource);
    }

    static void DestroyJnxOverlayIdNode(byte* aNode)
    {
        TidyNativeString((NativeString*)(aNode + 12 + 4));
        TidyNativeString((NativeString*)(aNode + 12 + 32));
    }

    /// <summary>operator= of the set: a copy of _Right replaces the contents, unless both are one.</summary>
    internal static void AssignJnxOverlayIdSet(NativeStd.JnxOverlayMap* _Tree, NativeStd.JnxOverlayMap* _Right)
    {
        if (_Tree != _Right)
        {
            TreeClear(_Tree, DestroyJnxOverlayIdNode);
            CopyTreeFrom(_Tree, _Right);
        }
    }

    /// <summary>The key comparer holds no state, so assigning it copies nothing.</summary>
    internal static void AssignStatelessKeyComparer(NativeStd.AssignOperator* _This, NativeStd.AssignOperator* _Right)
    {
    }

    internal static gdb.JnxOverlayDataId_t* GetSetConstValue(NativeStd.JnxOverlayMap.const_iterator* _This) =>
        (gdb.JnxOverlayDataId_t*)TreeIteratorValue(_This, 12);
    internal static void IncrementJnxOverlayIterator(NativeStd.JnxOverlayMap.const_iterator* _This) => TreeIteratorIncrement(_This);
    internal static bool JnxOverlayIteratorsEqual(NativeStd.JnxOverlayMap.const_iterator* _This, NativeStd.JnxOverlayMap.const_iterator* _Right) =>
        TreeIteratorsEqual(_This, _Right);
    internal static bool KmlOverlayIteratorsEqual(NativeStd.KmlOverlayMap.const_iterator* _This, NativeStd.KmlOverlayMap.const_iterator* _Right) =>
        TreeIteratorsEqual(_This, _Right);
    internal static bool TrackIdIteratorsEqual(NativeStd.TrackIdTree.const_iterator* _This, NativeStd.TrackIdTree.const_iterator* _Right) =>
        TreeIteratorsEqual(_This, _Right);
    internal static int* GetTrackIdTreeLeftmost(NativeStd.TrackIdTree* _Tree) => (int*)TreeHead(_Tree);
    internal static void InitTrackIdIteratorNode(NativeStd.TrackIdTree.const_iterator* _This, int _Pnode, NativeStd.TrackIdTree* _Plist) =>
        TreeIteratorAt(_This, (void*)_Pnode, _Plist);

    // The set of 32-bit keys.
    internal static uint GetUintKeySetSize(NativeStd.TreeContainerCompact* _Tree) => *(uint*)((byte*)_Tree + 28);
    internal static uint* GetUintKeyNodeValue(int _Pnode) => (uint*)((byte*)_Pnode + 12);

    // The map of 36-byte values (MapContainer) and the set of 68-byte values (SetContainer2).
    internal static sbyte* MapNodeIsNil(NativeStd.MapNode._Node* _Pnode) => (sbyte*)((byte*)_Pnode + MapNodeNil);
    internal static NativeStd.MapNode._Node** MapNodeLeftLink(NativeStd.MapNode._Node* _Pnode) => (NativeStd.MapNode._Node**)_Pnode;
    internal static NativeStd.MapNode._Node** MapNodeParentLink(NativeStd.MapNode._Node* _Pnode) => (NativeStd.MapNode._Node**)((byte*)_Pnode + 4);
    internal static NativeStd.MapNode._Node** MapNodeRightLink(NativeStd.MapNode._Node* _Pnode) => (NativeStd.MapNode._Node**)((byte*)_Pnode + 8);
    internal static NativeStd.MapNode._Node* AllocateMapHeadNode(NativeStd.MapContainer* _Tree) =>
        (NativeStd.MapNode._Node*)BuyTreeHeadNode(MapNodeSize, MapNodeNil);
    internal static NativeStd.SetNode._Node* AllocateSetHeadNode(NativeStd.SetContainer2* _Tree) =>
        (NativeStd.SetNode._Node*)BuyTreeHeadNode(SetNodeSize, SetNodeNil);
    internal static void DestroyMapContainer(NativeStd.MapContainer* _Tree) => TreeDestroy(_Tree, null);
    internal static void DestroySetContainer(NativeStd.SetContainer2* _Tree) => TreeDestroy(_Tree, null);
    internal static void InitMapConstIterator(NativeStd.MapContainer.const_iterator* _This, NativeStd.MapNode._Node* _Pnode, NativeStd.MapContainer* _Plist) =>
        TreeIteratorAt(_This, _Pnode, _Plist);

    // The base-class destructors of a tree free the container's iterator proxy.
    internal static void ReleaseNodeHandleG(NativeStd.NodeHandleG* _This) => ReleaseContainerProxy(_This);
    internal static void ReleaseNodeHandleH(NativeStd.NodeHandleH* _This) => ReleaseContainerProxy(_This);

    internal static NativeStd.MapNodeBase._Node* CopySubtree(NativeStd.MapContainer2* _Tree, NativeStd.MapNodeBase._Node* _Rootnode, NativeStd.MapNodeBase._Node* _Wherenode) =>
        (NativeStd.MapNodeBase._Node*)CopyTreeSubtree(_Tree, (byte*)_Rootnode, (byte*)_Wherenode, MapNodeBaseSize, MapNodeBaseNil);
    internal static RequestTreeNodes._Node* CopySubtree(RequestTree* _Tree, RequestTreeNodes._Node* _Rootnode, RequestTreeNodes._Node* _Wherenode) =>
        (RequestTreeNodes._Node*)CopyTreeSubtree(_Tree, (byte*)_Rootnode, (byte*)_Wherenode, RequestNodeSize, RequestNodeNil);
    internal static TreeNodes._Node* CopySubtree(NodeList2* _Tree, TreeNodes._Node* _Rootnode, TreeNodes._Node* _Wherenode) =>
        (TreeNodes._Node*)CopyTreeSubtree(_Tree, (byte*)_Rootnode, (byte*)_Wherenode, TreeNodesSize, TreeNodesNil);

    internal static RequestTreeNodes._Node* BuildHeadNode(RequestTree* _Tree) => (RequestTreeNodes._Node*)BuyTreeHeadNode(RequestNodeSize, RequestNodeNil);
    internal static ListenerTreeNodes._Node* BuyHeadNode(TreeMap2* _Tree) => (ListenerTreeNodes._Node*)BuyTreeHeadNode(ListenerNodeSize, ListenerNodeNil);
    internal static BrowserContainerC._Node* BuyHeadNode(BrowserList* _Tree) => (BrowserContainerC._Node*)BuyTreeHeadNode(BrowserNodeSize, BrowserNodeNil);
    internal static TreeNodes._Node* BuyHeadNode(NodeList2* _Tree) => (TreeNodes._Node*)BuyTreeHeadNode(TreeNodesSize, TreeNodesNil);
    internal static NativeStd.OverlayDataTree._Node* BuyMapHeadNode(NativeStd.OverlayDataMap* _Tree) =>
        (NativeStd.OverlayDataTree._Node*)BuyTreeHeadNode(OverlayDataNodeSize, OverlayDataNodeNil);
    internal static NativeStd.OverlayDataTree._Node** GetMapRootSlot(NativeStd.OverlayDataMap* _Tree) => (NativeStd.OverlayDataTree._Node**)(TreeHead(_Tree) + 4);
    internal static NativeStd.OverlayDataTree._Node** GetMapLeftmostSlot(NativeStd.OverlayDataMap* _Tree) => (NativeStd.OverlayDataTree._Node**)TreeHead(_Tree);
    internal static NativeStd.OverlayDataTree._Node** GetMapRightmostSlot(NativeStd.OverlayDataMap* _Tree) => (NativeStd.OverlayDataTree._Node**)(TreeHead(_Tree) + 8);
    internal static void CopyTree(RequestTree* _Tree, RequestTree* _Right) => CopyWholeTree(_Tree, _Right, RequestNodeSize, RequestNodeNil);
    internal static void DestroyTree(RequestTree* _Tree) => TreeDestroy(_Tree, null);
    internal static void DestroyTree(SortedTree* _Tree) => TreeDestroy(_Tree, null);
    internal static bool IsMapEmpty(NativeStd.MapContainer2* _Tree) => *(int*)((byte*)_Tree + 28) == 0;
}
