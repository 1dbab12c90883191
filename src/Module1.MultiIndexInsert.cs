// Module1.MultiIndexInsert.cs: the database's multi-index containers of route, track and overlay
// ids: the ordered unique index (its red-black links after the id: route and track ids 64 bytes,
// overlay ids 60) and the sequenced index (its prior and next links after the ordered ones).

// The index types are named as Module1.LinkNodes.cs names them.
using boost.multi_index.detail;
using NativeStd;

unsafe internal partial class Module1
{
    // An ordered link block: the parent and colour word at 0 (colour in bit 0: 0 red, 1 black),
    // the left link at 4 and the right link at 8. Links point at link blocks, not at nodes; a null
    // link is an empty subtree. The header's parent is the root, its left link the leftmost node
    // and its right link the rightmost node; the header is red.

    static byte* OiParent(byte* aLink) => (byte*)(*(uint*)aLink & ~1u);

    static void OiSetParent(byte* aLink, byte* aParent) => *(uint*)aLink = (uint)aParent | (*(uint*)aLink & 1u);

    static bool OiIsRed(byte* aLink) => (*(uint*)aLink & 1u) == 0u;

    static void OiSetBlack(byte* aLink, bool aBlack) => *(uint*)aLink = (*(uint*)aLink & ~1u) | (aBlack ? 1u : 0u);

    static byte* OiLeft(byte* aLink) => (byte*)*(uint*)(aLink + 4);

    static byte* OiRight(byte* aLink) => (byte*)*(uint*)(aLink + 8);

    static void OiSetLeft(byte* aLink, byte* aChild) => *(uint*)(aLink + 4) = (uint)aChild;

    static void OiSetRight(byte* aLink, byte* aChild) => *(uint*)(aLink + 8) = (uint)aChild;

    static void OiRotateLeft(byte* aLink, byte* aHeader)
    {
        byte* lPivot = OiRight(aLink);
        OiSetRight(aLink, OiLeft(lPivot));
        if (OiLeft(lPivot) != null)
        {
            OiSetParent(OiLeft(lPivot), aLink);
        }
        OiSetParent(lPivot, OiParent(aLink));
        if (aLink == OiParent(aHeader))
        {
            OiSetParent(aHeader, lPivot);
        }
        else if (aLink == OiLeft(OiParent(aLink)))
        {
            OiSetLeft(OiParent(aLink), lPivot);
        }
        else
        {
            OiSetRight(OiParent(aLink), lPivot);
        }
        OiSetLeft(lPivot, aLink);
        OiSetParent(aLink, lPivot);
    }

    static void OiRotateRight(byte* aLink, byte* aHeader)
    {
        byte* lPivot = OiLeft(aLink);
        OiSetLeft(aLink, OiRight(lPivot));
        if (OiRight(lPivot) != null)
        {
            OiSetParent(OiRight(lPivot), aLink);
        }
        OiSetParent(lPivot, OiParent(aLink));
        if (aLink == OiParent(aHeader))
        {
            OiSetParent(aHeader, lPivot);
        }
        else if (aLink == OiRight(OiParent(aLink)))
        {
            OiSetRight(OiParent(aLink), lPivot);
        }
        else
        {
            OiSetLeft(OiParent(aLink), lPivot);
        }
        OiSetRight(lPivot, aLink);
        OiSetParent(aLink, lPivot);
    }

    static void OiRebalance(byte* aLink, byte* aHeader)
    {
        OiSetBlack(aLink, false);
        while (aLink != OiParent(aHeader) && OiIsRed(OiParent(aLink)))
        {
            byte* lParent = OiParent(aLink);
            byte* lGrandparent = OiParent(lParent);
            if (lParent == OiLeft(lGrandparent))
            {
                byte* lUncle = OiRight(lGrandparent);
                if (lUncle != null && OiIsRed(lUncle))
                {
                    OiSetBlack(lParent, true);
                    OiSetBlack(lUncle, true);
                    OiSetBlack(lGrandparent, false);
                    aLink = lGrandparent;
                }
                else
                {
                    if (aLink == OiRight(lParent))
                    {
                        aLink = lParent;
                        OiRotateLeft(aLink, aHeader);
                    }
                    OiSetBlack(OiParent(aLink), true);
                    OiSetBlack(OiParent(OiParent(aLink)), false);
                    OiRotateRight(OiParent(OiParent(aLink)), aHeader);
                }
            }
            else
            {
                byte* lUncle = OiLeft(lGrandparent);
                if (lUncle != null && OiIsRed(lUncle))
                {
                    OiSetBlack(lParent, true);
                    OiSetBlack(lUncle, true);
                    OiSetBlack(lGrandparent, false);
                    aLink = lGrandparent;
                }
                else
                {
                    if (aLink == OiLeft(lParent))
                    {
                        aLink = lParent;
                        OiRotateRight(aLink, aHeader);
                    }
                    OiSetBlack(OiParent(aLink), true);
                    OiSetBlack(OiParent(OiParent(aLink)), false);
                    OiRotateLeft(OiParent(OiParent(aLink)), aHeader);
                }
            }
        }
        OiSetBlack(OiParent(aHeader), true);
    }

    /// <summary>
    /// The in-order predecessor of a link block; from the header, the rightmost block.
    /// </summary>
    static byte* OiDecrement(byte* aLink)
    {
        if (OiIsRed(aLink) && OiParent(OiParent(aLink)) == aLink)
        {
            return OiRight(aLink);
        }
        if (OiLeft(aLink) != null)
        {
            byte* lNode = OiLeft(aLink);
            while (OiRight(lNode) != null)
            {
                lNode = OiRight(lNode);
            }
            return lNode;
        }
        byte* lParent = OiParent(aLink);
        while (aLink == OiLeft(lParent))
        {
            aLink = lParent;
            lParent = OiParent(lParent);
        }
        return lParent;
    }

    /// <summary>
    /// Inserts node aNode holding the key aKey into the ordered unique index whose header node is
    /// aHeader (link blocks aLinkOffset bytes into the nodes, keys at the nodes' start, ordered by
    /// aLess). When a node with an equal key is there already, that node is returned and aNode is
    /// left alone; otherwise aConstruct builds the key into aNode, aNode is linked and rebalanced,
    /// and aNode is returned.
    /// </summary>
    static byte* OrderedUniqueInsert(byte* aHeader, int aLinkOffset, void* aKey, byte* aNode, delegate*<void*, void*, bool> aLess, delegate*<void*, void*, byte*, void> aConstruct, void* aIndex)
    {
        byte* lHeader = aHeader + aLinkOffset;
        byte* lParent = lHeader;
        byte* lCurrent = OiParent(lHeader);
        bool lLess = true;
        while (lCurrent != null)
        {
            lParent = lCurrent;
            lLess = aLess(aKey, lCurrent - aLinkOffset);
            lCurrent = lLess ? OiLeft(lCurrent) : OiRight(lCurrent);
        }
        byte* lPrevious = lParent;
        bool lToLeft;
        if (lLess)
        {
            if (lPrevious == OiLeft(lHeader))
            {
                lToLeft = true;
                goto Link;
            }
            lPrevious = OiDecrement(lPrevious);
        }
        if (aLess(lPrevious - aLinkOffset, aKey))
        {
            lToLeft = lLess;
        }
        else
        {
            return lPrevious - aLinkOffset;
        }
    Link:
        aConstruct(aIndex, aKey, aNode);
        byte* lLink = aNode + aLinkOffset;
        if (lToLeft)
        {
            OiSetLeft(lParent, lLink);
            if (lParent == lHeader)
            {
                OiSetParent(lHeader, lLink);
                OiSetRight(lHeader, lLink);
            }
            else if (lParent == OiLeft(lHeader))
            {
                OiSetLeft(lHeader, lLink);
            }
        }
        else
        {
            OiSetRight(lParent, lLink);
            if (lParent == OiRight(lHeader))
            {
                OiSetRight(lHeader, lLink);
            }
        }
        *(uint*)lLink = 0u;
        OiSetParent(lLink, lParent);
        OiSetLeft(lLink, null);
        OiSetRight(lLink, null);
        OiRebalance(lLink, lHeader);
        return aNode;
    }

    static bool RouteKeyLess(void* aLeft, void* aRight) => IsRouteLessThan((Database.RouteId_t*)aLeft, (Database.RouteId_t*)aRight);

    static bool TrackKeyLess(void* aLeft, void* aRight) => TrackIdLessThan((Database.TrackId_t*)aLeft, (Database.TrackId_t*)aRight);

    static bool KmlKeyLess(void* aLeft, void* aRight) => KmlOverlayIdLessThan((Database.KmlOverlayDataId_t*)aLeft, (Database.KmlOverlayDataId_t*)aRight);

    static bool JnxKeyLess(void* aLeft, void* aRight) => JnxOverlayIdLessThan((Database.JnxOverlayDataId_t*)aLeft, (Database.JnxOverlayDataId_t*)aRight);

    static void ConstructRouteKey(void* aIndex, void* aKey, byte* aNode) => StoreRouteIdValue((HeaderB*)aIndex, (Database.RouteId_t*)aKey, (NodeHandlerB*)aNode);

    static void ConstructTrackKey(void* aIndex, void* aKey, byte* aNode) => StoreTrackIdValue((HeaderC*)aIndex, (Database.TrackId_t*)aKey, (NodeHandlerC*)aNode);

    static void ConstructKmlKey(void* aIndex, void* aKey, byte* aNode) => StoreKmlIdValue((HeaderD*)aIndex, (Database.KmlOverlayDataId_t*)aKey, (NodeHandlerD*)aNode);

    static void ConstructJnxKey(void* aIndex, void* aKey, byte* aNode) => StoreJnxIdValue((HeaderE*)aIndex, (Database.JnxOverlayDataId_t*)aKey, (NodeHandlerE*)aNode);

    internal static NodeA* InsertRouteNodeKey(IndexHeadB* aIndex, Database.RouteId_t* aKey, NodeA* aNode)
    {
        return (NodeA*)OrderedUniqueInsert((byte*)FindSecondaryHeader(aIndex), 64, aKey, (byte*)aNode, &RouteKeyLess, &ConstructRouteKey, aIndex);
    }

    internal static NodeB* InsertTrackNodeKey(IndexHeadC* aIndex, Database.TrackId_t* aKey, NodeB* aNode)
    {
        return (NodeB*)OrderedUniqueInsert((byte*)FindTertiaryHeader(aIndex), 64, aKey, (byte*)aNode, &TrackKeyLess, &ConstructTrackKey, aIndex);
    }

    internal static LinkNode* InsertKmlNodeKey(IndexBase* aIndex, Database.KmlOverlayDataId_t* aKey, LinkNode* aNode)
    {
        return (LinkNode*)OrderedUniqueInsert((byte*)FindQuaternaryHeader(aIndex), 60, aKey, (byte*)aNode, &KmlKeyLess, &ConstructKmlKey, aIndex);
    }

    internal static NodeE* InsertJnxNodeKey(IndexHeadE* aIndex, Database.JnxOverlayDataId_t* aKey, NodeE* aNode)
    {
        return (NodeE*)OrderedUniqueInsert((byte*)FindQuinaryHeader(aIndex), 60, aKey, (byte*)aNode, &JnxKeyLess, &ConstructJnxKey, aIndex);
    }

    // The sequenced links (prior at 0, next at 4) follow the ordered link block: at 76 in route
    // and track nodes, at 72 in overlay nodes.

    internal static SequencedNode* WaypointLinkOf(NodeValueB* aNode) => (SequencedNode*)((byte*)aNode + 76);

    internal static SequencedNode* TrackLinkOf(NodeValueC* aNode) => (SequencedNode*)((byte*)aNode + 76);

    internal static SequencedNode* KmlLinkOf(NodeValueD* aNode) => (SequencedNode*)((byte*)aNode + 72);

    internal static SequencedNode* JnxLinkOf(NodeValueE* aNode) => (SequencedNode*)((byte*)aNode + 72);

    /// <summary>
    /// Exchanges the places of two nodes in their sequences (a node whose prior is itself stands
    /// in none): each takes the other's neighbours, and the neighbours are pointed at it.
    /// </summary>
    internal static void SwapNodeLinks(SequencedNode* aLeft, SequencedNode* aRight)
    {
        uint* lLeft = (uint*)aLeft;
        uint* lRight = (uint*)aRight;
        if (lLeft[0] != (uint)aLeft)
        {
            if (lRight[0] != (uint)aRight)
            {
                uint lSaved = lLeft[0];
                lLeft[0] = lRight[0];
                lRight[0] = lSaved;
                lSaved = lLeft[1];
                lLeft[1] = lRight[1];
                lRight[1] = lSaved;
                ((uint*)lLeft[0])[1] = (uint)aLeft;
                ((uint*)lLeft[1])[0] = (uint)aLeft;
                ((uint*)lRight[0])[1] = (uint)aRight;
                ((uint*)lRight[1])[0] = (uint)aRight;
            }
            else
            {
                lRight[0] = lLeft[0];
                lRight[1] = lLeft[1];
                ((uint*)lRight[0])[1] = (uint)aRight;
                ((uint*)lRight[1])[0] = (uint)aRight;
                lLeft[0] = (uint)aLeft;
                lLeft[1] = (uint)aLeft;
            }
        }
        else if (lRight[0] != (uint)aRight)
        {
            lLeft[0] = lRight[0];
            lLeft[1] = lRight[1];
            ((uint*)lLeft[0])[1] = (uint)aLeft;
            ((uint*)lLeft[1])[0] = (uint)aLeft;
            lRight[0] = (uint)aRight;
            lRight[1] = (uint)aRight;
        }
    }

    // Inserting an id into a container: a node is allocated and handed to the outer (sequenced)
    // index, whose index object lies 9 bytes into the container; a node that was not linked (an
    // equal id is there) is freed again. The container counts its nodes at offset 12. The result
    // is the node holding the id and whether it is new.

    internal static void InsertRouteId(boost.multi_index.ContainerB* aContainer, RouteInsertResult* aResult, Database.RouteId_t* aKey)
    {
        NodeValueB* lNode = AllocateNodeValueB(aContainer);
        NodeValueB* lResult = EraseRouteNode((IndexB*)((byte*)aContainer + 9), aKey, lNode);
        bool lInserted = lResult == lNode;
        if (lInserted)
        {
            *(int*)((byte*)aContainer + 12) += 1;
        }
        else
        {
            DeallocateNodeValueB(aContainer, lNode);
        }
        CopyRouteNodePair(aResult, &lResult, &lInserted);
    }

    internal static void InsertTrackId(boost.multi_index.ContainerC* aContainer, TrackInsertResult* aResult, Database.TrackId_t* aKey)
    {
        NodeValueC* lNode = AllocateNodeValueC(aContainer);
        NodeValueC* lResult = EraseTrackNode((IndexC*)((byte*)aContainer + 9), aKey, lNode);
        bool lInserted = lResult == lNode;
        if (lInserted)
        {
            *(int*)((byte*)aContainer + 12) += 1;
        }
        else
        {
            DeallocateNodeValueC(aContainer, lNode);
        }
        CopyTrackNodePair(aResult, &lResult, &lInserted);
    }

    internal static void InsertKmlId(boost.multi_index.ContainerD* aContainer, KmlInsertResult* aResult, Database.KmlOverlayDataId_t* aKey)
    {
        NodeValueD* lNode = AllocateNodeValueD(aContainer);
        NodeValueD* lResult = EraseKmlNode((IndexD*)((byte*)aContainer + 9), aKey, lNode);
        bool lInserted = lResult == lNode;
        if (lInserted)
        {
            *(int*)((byte*)aContainer + 12) += 1;
        }
        else
        {
            DeallocateNodeValueD(aContainer, lNode);
        }
        CopyKmlNodePair(aResult, &lResult, &lInserted);
    }

    internal static void InsertJnxId(boost.multi_index.ContainerE* aContainer, JnxInsertResult* aResult, Database.JnxOverlayDataId_t* aKey)
    {
        NodeValueE* lNode = AllocateNodeValueE(aContainer);
        NodeValueE* lResult = EraseJnxNode((IndexE*)((byte*)aContainer + 9), aKey, lNode);
        bool lInserted = lResult == lNode;
        if (lInserted)
        {
            *(int*)((byte*)aContainer + 12) += 1;
        }
        else
        {
            DeallocateNodeValueE(aContainer, lNode);
        }
        CopyJnxNodePair(aResult, &lResult, &lInserted);
    }
}
