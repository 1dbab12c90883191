// Module1.ActiveContainers.cs: the containers behind the active data (p.hpp): the id references,
// the multi-index headers of the five selection indexes, the route and tile trees and the lists
// and vectors that the active data owns.

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ae;
using bc;
using boost.multi_index.detail;
using gdb;
using Globals;
using msclr.delegate_map.@internal;
using mat;
using NativeStd;

unsafe internal partial class Module1
{
    // ---- id references: a pointer slot at offset 0 that holds a copy of the id, or null. An id is
    // a key (no data), its name (two native strings, at offsets 4 and 32) and, from offset 60,
    // the plain fields of its kind ----

    static void ResetIdRef(void* aRef)
    {
        byte* lId = (byte*)*(uint*)aRef;
        if (lId != null)
        {
            TidyNativeString((NativeString*)(lId + 4));
            TidyNativeString((NativeString*)(lId + 32));
            @delete(lId);
        }
        *(uint*)aRef = 0;
    }

    static void StoreIdCopy(void* aRef, void* aId, uint aSize)
    {
        byte* lId = (byte*)*(uint*)aRef;
        if (lId == null)
        {
            lId = (byte*)NewZeroedBlock(aSize);
            InitEmptyNativeString((NativeString*)(lId + 4));
            InitEmptyNativeString((NativeString*)(lId + 32));
            *(uint*)aRef = (uint)lId;
        }
        CopyNativeStringValue((NativeString*)(lId + 4), (NativeString*)((byte*)aId + 4));
        CopyNativeStringValue((NativeString*)(lId + 32), (NativeString*)((byte*)aId + 32));
        if (aSize > 60)
        {
            CopyBlock(lId + 60, (byte*)aId + 60, aSize - 60);
        }
    }

    internal static void ResetRouteIdRef(RouteIdRef* a) => ResetIdRef(a);

    internal static void ResetWaypointIdRef(WaypointIdRef* a) => ResetIdRef(a);

    internal static void ResetTrackIdRef(TrackIdRef* a) => ResetIdRef(a);

    internal static void ResetKmlOverlayIdRef(KmlOverlayIdRef* a) => ResetIdRef(a);

    internal static void ResetJnxOverlayIdRef(JnxOverlayIdRef* a) => ResetIdRef(a);

    internal static void StoreRouteId(RouteIdRef* a, RouteId_t* rhs) => StoreIdCopy(a, rhs, (uint)sizeof(RouteId_t));

    internal static void StoreWaypointId(WaypointIdRef* a, WaypointId_t* rhs) => StoreIdCopy(a, rhs, (uint)sizeof(WaypointId_t));

    internal static void StoreTrackId(TrackIdRef* a, TrackId_t* rhs) => StoreIdCopy(a, rhs, (uint)sizeof(TrackId_t));

    internal static void StoreKmlOverlayDataId(KmlOverlayIdRef* a, KmlOverlayDataId_t* rhs) => StoreIdCopy(a, rhs, (uint)sizeof(KmlOverlayDataId_t));

    internal static void StoreJnxOverlayDataId(JnxOverlayIdRef* a, JnxOverlayDataId_t* rhs) => StoreIdCopy(a, rhs, (uint)sizeof(JnxOverlayDataId_t));

    // ---- the five multi-index containers of the selection ----
    //
    // Each container keeps a pointer to its header node in its first word, and its index 9 bytes
    // in: the header is read from the index 9 bytes back. The header's link for
    // the ordered index sits 76 bytes into the node (72 for the fourth and fifth indexes), and a
    // link is: parent pointer with the color in bit 0, then the left and the right pointer. The
    // header's left pointer holds the leftmost node (begin); its parent pointer holds the root, so
    // a null parent means the index is empty.

    internal static NodeValueA* GetHeaderValueA(HeaderA* a) => (NodeValueA*)*(uint*)((byte*)a - 9);

    internal static NodeValueB* GetHeaderValueB(HeaderB* a) => (NodeValueB*)*(uint*)((byte*)a - 9);

    internal static NodeValueC* GetHeaderValueC(HeaderC* a) => (NodeValueC*)*(uint*)((byte*)a - 9);

    internal static NodeValueD* GetHeaderValueD(HeaderD* a) => (NodeValueD*)*(uint*)((byte*)a - 9);

    internal static NodeValueE* GetHeaderValueE(HeaderE* a) => (NodeValueE*)*(uint*)((byte*)a - 9);

    internal static LinkNode* GetHeaderTreeA(HeaderA* a) => (LinkNode*)((byte*)GetHeaderValueA(a) + 76);

    internal static LinkNode* GetHeaderTreeB(HeaderB* a) => (LinkNode*)((byte*)GetHeaderValueB(a) + 76);

    internal static LinkNode* GetHeaderTreeC(HeaderC* a) => (LinkNode*)((byte*)GetHeaderValueC(a) + 76);

    internal static LinkNode* GetHeaderTreeD(HeaderD* a) => (LinkNode*)((byte*)GetHeaderValueD(a) + 72);

    internal static LinkNode* GetHeaderTreeE(HeaderE* a) => (LinkNode*)((byte*)GetHeaderValueE(a) + 72);

    static bool IsHeaderLinkEmpty(LinkNode* aHeaderLink)
    {
        return (*(uint*)aHeaderLink & ~1u) == 0;
    }

    internal static bool IsTreeEmptyA(LinkNode* a) => IsHeaderLinkEmpty(a);

    internal static bool IsTreeEmptyB(LinkNode* a) => IsHeaderLinkEmpty(a);

    internal static bool IsTreeEmptyC(LinkNode* a) => IsHeaderLinkEmpty(a);

    internal static bool IsTreeEmptyD(LinkNode* a) => IsHeaderLinkEmpty(a);

    internal static bool IsTreeEmptyE(LinkNode* a) => IsHeaderLinkEmpty(a);

    /// <summary>
    /// The slot of the header link that points at the leftmost node: its left pointer at offset 4.
    /// Its callers read it on the header to build begin().
    /// </summary>
    internal static LinkNode** GetParentLinkSlot(LinkNode* a) => (LinkNode**)((byte*)a + 4);

    // An index iterator is the node pointer alone.

    internal static void InitIndexAIterator(IndexAIterator* b, NodeValueA* node) => *(NodeValueA**)b = node;

    internal static void InitIndexBIterator(IndexBIterator* b, NodeValueB* node) => *(NodeValueB**)b = node;

    internal static void InitIndexCIterator(MultiIndexNodeRm* b, NodeValueC* node) => *(NodeValueC**)b = node;

    internal static void InitIndexDIterator(MultiIndexNodeRo* b, NodeValueD* node) => *(NodeValueD**)b = node;

    internal static void InitIndexEIterator(MultiIndexNodeRq* b, NodeValueE* node) => *(NodeValueE**)b = node;

    // ---- the route tree: links at 0 (left), 4 (parent) and 8 (right), the KML ground overlay id
    // (a narrow string) at 12, the color at 40 and the nil flag at 41; the head node at offset 24
    // of the tree and the size at 28 ----

    const uint RouteTreeNodeSize = 44;

    /// <summary>
    /// operator=: the old nodes are erased, then _Right's nodes are copied.
    /// </summary>
    internal static void AssignRouteTree(RouteTree* a, RouteTree* b)
    {
        if (a != b)
        {
            ClearRouteTree(a);
            CopyAssignEkTree(a, b);
        }
    }

    /// <summary>
    /// Copies the subtree under aRoot, hanging the copy below aWhere; returns the copied root, or
    /// the head node when aRoot is nil.
    /// </summary>
    internal static RouteTreeNodeBase._Node* CopyRouteSubtree(RouteTree* a, RouteTreeNodeBase._Node* aRoot, RouteTreeNodeBase._Node* aWhere)
    {
        RouteTreeNodeBase._Node* lHead = *(RouteTreeNodeBase._Node**)((byte*)a + 24);
        RouteTreeNodeBase._Node* lNewRoot = lHead;
        if (*GetNodeIsNilFlag6(aRoot) == 0)
        {
            RouteTreeNodeBase._Node* lNode = (RouteTreeNodeBase._Node*)NewZeroedBlock(RouteTreeNodeSize);
            *GetNodeLeftTreeLink(lNode) = lHead;
            *GetNodeRightTreeLink(lNode) = aWhere;
            *GetNodeParentLink5(lNode) = lHead;
            ConstructIlBuffer((IlBuffer*)((byte*)lNode + 12));
            CopyIlBufferValue((IlBuffer*)((byte*)lNode + 12), (IlBuffer*)((byte*)aRoot + 12));
            *GetNodeColorFlag6(lNode) = *GetNodeColorFlag6(aRoot);
            lNewRoot = lNode;
            *GetNodeLeftTreeLink(lNode) = CopyRouteSubtree(a, *GetNodeLeftTreeLink(aRoot), lNode);
            *GetNodeParentLink5(lNode) = CopyRouteSubtree(a, *GetNodeParentLink5(aRoot), lNode);
        }
        return lNewRoot;
    }

    // ---- the tile tree: links at 0 (left), 4 (parent) and 8 (right), the tile at 12, the color
    // at 104 and the nil flag at 105; head node at offset 24, size at 28 ----

    const uint TileTreeNodeSize = 108;

    static TileTreeBase._Node** TileLeft(TileTreeBase._Node* aNode) => GetLeftLink(aNode);

    static TileTreeBase._Node** TileParent(TileTreeBase._Node* aNode) => GetParentLink(aNode);

    static TileTreeBase._Node** TileRight(TileTreeBase._Node* aNode) => GetRightLink(aNode);

    internal static void AssignTileTree(TileTree* a, TileTree* b)
    {
        if (a != b)
        {
            ClearRfContainer(a);
            CopyAssignRfTree(a, b);
        }
    }

    /// <summary>
    /// Frees the subtree under aRoot without rebalancing: the right side recursively, the left
    /// side in the loop.
    /// </summary>
    internal static void EraseTileSubtree(TileTree* a, TileTreeBase._Node* aRoot)
    {
        while (*GetNodeColorFlag5(aRoot) == 0)
        {
            EraseTileSubtree(a, *TileRight(aRoot));
            TileTreeBase._Node* lNext = *TileLeft(aRoot);
            @delete(aRoot);
            aRoot = lNext;
        }
    }

    internal static TileTreeBase._Node* CopyTileSubtree(TileTree* a, TileTreeBase._Node* aRoot, TileTreeBase._Node* aWhere)
    {
        TileTreeBase._Node* lHead = *(TileTreeBase._Node**)((byte*)a + 24);
        TileTreeBase._Node* lNewRoot = lHead;
        if (*GetNodeColorFlag5(aRoot) == 0)
        {
            TileTreeBase._Node* lNode = (TileTreeBase._Node*)@new(TileTreeNodeSize);
            CopyBlock(lNode, aRoot, TileTreeNodeSize);
            *TileLeft(lNode) = lHead;
            *TileParent(lNode) = aWhere;
            *TileRight(lNode) = lHead;
            lNewRoot = lNode;
            *TileLeft(lNode) = CopyTileSubtree(a, *TileLeft(aRoot), lNode);
            *TileRight(lNode) = CopyTileSubtree(a, *TileRight(aRoot), lNode);
        }
        return lNewRoot;
    }

    /// <summary>
    /// A tile-tree iterator: the container word, then the node at offset 4.
    /// </summary>
    internal static void InitTileIterator(TileTree.iterator* b, TileTreeBase._Node* aNode, TileTree* aTree)
    {
        if (aTree == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)b = *(int*)aTree;
        *(TileTreeBase._Node**)((byte*)b + 4) = aNode;
    }

    // ---- lists: the sentinel node at offset 20, the count at 24; a node is next, previous and
    // the value from offset 8. The keys, conditions and values are plain values. ----

    internal static void DestroyKeyListStorage(KeyListStorage* a) => ClearKfContainer((KeyContainer*)a);

    internal static void DestroyConditionListStorage(ConditionListStorage* a) => ClearKkContainer((ConditionSet*)a);

    internal static void DestroyValueListStorage(ValueListStorage* a) => ClearPlainList(a);

    internal static void DestroyResourceStorage(ResourceListBase* a) => ClearPlainList(a);

    static void ClearPlainList(void* aList)
    {
        byte* lSentinel = (byte*)*(uint*)((byte*)aList + 20);
        if (lSentinel == null)
        {
            return;
        }
        byte* lNode = (byte*)*(uint*)lSentinel;
        while (lNode != lSentinel)
        {
            byte* lNext = (byte*)*(uint*)lNode;
            @delete(lNode);
            lNode = lNext;
        }
        @delete(lSentinel);
        *(uint*)((byte*)aList + 20) = 0;
        *(int*)((byte*)aList + 24) = 0;
    }

    internal static void DestroyKeyNodeValue(KeyNodeAllocator* a, KeyListBase._Node* aNode)
    {
    }

    internal static void DestroyConditionNodeValue(ConditionNodeAllocator* a, ConditionListBase._Node* aNode)
    {
    }

    internal static void DestroyKeyLink(KeyListBase._Node** aLink)
    {
    }

    internal static void DestroyConditionLink(ConditionListBase._Node** aLink)
    {
    }

    // ---- owned objects and vectors ----

    /// <summary>
    /// A scoped resource owns the object its first word points at.
    /// </summary>
    internal static void DestroyScopedResource(ScopedResource* a)
    {
        void* lObject = (void*)*(uint*)a;
        if (lObject != null)
        {
            @delete(lObject);
        }
        *(uint*)a = 0;
    }

    /// <summary>
    /// The settings storage is a vector of plain setting values.
    /// </summary>
    internal static void DestroySettingsStorage(SettingsStorage* a) => FreePlainVector(a);

    /// <summary>
    /// A track line (24 bytes) is the vector of its segments, which are plain values.
    /// </summary>
    internal static void DestroySegmentVector(SegmentVector* a) => FreePlainVector(a);

    internal static void DestroyTrackLineRange(TrackLineContainer* a, int aFirst, int aLast)
    {
        for (int lLine = aFirst; lLine != aLast; lLine += 24)
        {
            DestroyTrackLine((gdb.TrackLine_t*)(uint)lLine);
        }
    }

    internal static void DeallocateTrackLines(LineAllocator* a, int aLines, uint aCount)
    {
        @delete((void*)(uint)aLines);
    }

    // ---- the fronts of the selection's indexes: the value of the begin node, which starts at the
    // node (the link that the header's left pointer holds sits 76, or 72, bytes into it) ----

    internal static WaypointId_t* GetIndexFrontA(IndexA* a) =>
        (WaypointId_t*)GetNodeFromLinkRy((LinkNode*)*(uint*)GetLinkSlot(GetHeaderNode(a)));

    internal static RouteId_t* GetIndexFrontB(IndexB* a) =>
        (RouteId_t*)GetNodeFromLinkRk((LinkNode*)*(uint*)GetLinkSlotRk(GetHeaderRj(a)));

    internal static TrackId_t* GetIndexFrontC(IndexC* a) =>
        (TrackId_t*)GetNodeFromLinkRm((LinkNode*)*(uint*)GetLinkSlotRm(GetHeaderRl(a)));

    internal static KmlOverlayDataId_t* GetIndexFrontD(IndexD* a) =>
        (KmlOverlayDataId_t*)GetNodeFromLinkRo((LinkNode*)*(uint*)GetLinkSlotRo(GetHeaderRn(a)));

    internal static JnxOverlayDataId_t* GetIndexFrontE(IndexE* a) =>
        (JnxOverlayDataId_t*)GetNodeFromLinkRq((LinkNode*)*(uint*)GetLinkSlotRq(GetHeaderRp(a)));


    // ---- the links of the key, condition and tile nodes: a list node keeps its next link at 0
    // and its previous link at 4 (as lf and lg nodes do); a tile node keeps its left, parent and
    // right links at 0, 4 and 8 (as map nodes do) ----

    internal static KeyListBase._Node** LfHeadLink(KeyListBase._Node* aNode) => (KeyListBase._Node**)aNode;

    internal static KeyListBase._Node** LfNextLink(KeyListBase._Node* aNode) => (KeyListBase._Node**)((byte*)aNode + 4);

    internal static ConditionListBase._Node** LgHeadLink(ConditionListBase._Node* aNode) => (ConditionListBase._Node**)aNode;

    internal static ConditionListBase._Node** LgNextLink(ConditionListBase._Node* aNode) => (ConditionListBase._Node**)((byte*)aNode + 4);

    internal static TileTreeBase._Node** GetLeftLink(TileTreeBase._Node* aNode) => (TileTreeBase._Node**)aNode;

    internal static TileTreeBase._Node** GetParentLink(TileTreeBase._Node* aNode) => (TileTreeBase._Node**)((byte*)aNode + 4);

    internal static TileTreeBase._Node** GetRightLink(TileTreeBase._Node* aNode) => (TileTreeBase._Node**)((byte*)aNode + 8);
}
