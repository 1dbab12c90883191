// Module1.MultiIndexErase.cs: the five boost::multi_index containers of ids (waypoints, routes,
// tracks, KML and JNX overlays): an ordered unique index and a sequenced index over nodes that
// hold the id first, then the ordered link block (parent with the colour in bit 0, left, right;
// null for no child) and the sequenced link block (prior, next). The ordered links sit at +64 and
// the sequenced links at +76 in the waypoint, route and track nodes, at +60 and +72 in the
// overlay nodes. Links point at link blocks, not at nodes. Each container keeps its node count at
// +12, and its index 9 bytes in. Inserting goes through OrderedUniqueInsert of
// Module1.MultiIndexInsert.cs; erasing is here.

using System;
using boost.multi_index.detail;
using NativeStd;

unsafe internal partial class Module1
{
    // boost's colours: red 0, black 1, in bit 0 of the parent word.
    const uint OrderedRed = 0u;
    const uint OrderedBlack = 1u;

    static byte* OrdParent(byte* aLink) => (byte*)(*(uint*)aLink & ~1u);

    static uint OrdColor(byte* aLink) => *(uint*)aLink & 1u;

    static void OrdSetParent(byte* aLink, byte* aParent) => *(uint*)aLink = (uint)aParent | (*(uint*)aLink & 1u);

    static void OrdSetColor(byte* aLink, uint aColor) => *(uint*)aLink = (*(uint*)aLink & ~1u) | aColor;

    static byte* OrdLeft(byte* aLink) => (byte*)*(uint*)(aLink + 4);

    static byte* OrdRight(byte* aLink) => (byte*)*(uint*)(aLink + 8);

    static void OrdSetLeft(byte* aLink, byte* aChild) => *(uint*)(aLink + 4) = (uint)aChild;

    static void OrdSetRight(byte* aLink, byte* aChild) => *(uint*)(aLink + 8) = (uint)aChild;

    static byte* OrdMinimum(byte* aLink)
    {
        while (OrdLeft(aLink) != null)
        {
            aLink = OrdLeft(aLink);
        }
        return aLink;
    }

    static byte* OrdMaximum(byte* aLink)
    {
        while (OrdRight(aLink) != null)
        {
            aLink = OrdRight(aLink);
        }
        return aLink;
    }

    // The root is the header's parent; the header keeps its own colour.
    static void OrdRotateLeft(byte* aLink, byte* aHeader)
    {
        byte* lPivot = OrdRight(aLink);
        OrdSetRight(aLink, OrdLeft(lPivot));
        if (OrdLeft(lPivot) != null)
        {
            OrdSetParent(OrdLeft(lPivot), aLink);
        }
        OrdSetParent(lPivot, OrdParent(aLink));
        if (aLink == OrdParent(aHeader))
        {
            OrdSetParent(aHeader, lPivot);
        }
        else if (aLink == OrdLeft(OrdParent(aLink)))
        {
            OrdSetLeft(OrdParent(aLink), lPivot);
        }
        else
        {
            OrdSetRight(OrdParent(aLink), lPivot);
        }
        OrdSetLeft(lPivot, aLink);
        OrdSetParent(aLink, lPivot);
    }

    static void OrdRotateRight(byte* aLink, byte* aHeader)
    {
        byte* lPivot = OrdLeft(aLink);
        OrdSetLeft(aLink, OrdRight(lPivot));
        if (OrdRight(lPivot) != null)
        {
            OrdSetParent(OrdRight(lPivot), aLink);
        }
        OrdSetParent(lPivot, OrdParent(aLink));
        if (aLink == OrdParent(aHeader))
        {
            OrdSetParent(aHeader, lPivot);
        }
        else if (aLink == OrdRight(OrdParent(aLink)))
        {
            OrdSetRight(OrdParent(aLink), lPivot);
        }
        else
        {
            OrdSetLeft(OrdParent(aLink), lPivot);
        }
        OrdSetRight(lPivot, aLink);
        OrdSetParent(aLink, lPivot);
    }

    /// <summary>
    /// Takes the node aNode (ordered links at aOffset) out of the ordered index whose header node
    /// is aHeader, rebalancing the tree.
    /// </summary>
    internal static void OrderedErase(byte* aHeader, int aOffset, byte* aNode)
    {
        byte* lHeader = aHeader + aOffset;
        byte* z = aNode + aOffset;
        byte* y = z;
        byte* x;
        byte* xParent;
        if (OrdLeft(y) == null)
        {
            x = OrdRight(y);
        }
        else if (OrdRight(y) == null)
        {
            x = OrdLeft(y);
        }
        else
        {
            y = OrdMinimum(OrdRight(y));
            x = OrdRight(y);
        }
        if (y != z)
        {
            OrdSetParent(OrdLeft(z), y);
            OrdSetLeft(y, OrdLeft(z));
            if (y != OrdRight(z))
            {
                xParent = OrdParent(y);
                if (x != null)
                {
                    OrdSetParent(x, OrdParent(y));
                }
                OrdSetLeft(OrdParent(y), x);
                OrdSetRight(y, OrdRight(z));
                OrdSetParent(OrdRight(z), y);
            }
            else
            {
                xParent = y;
            }
            if (OrdParent(lHeader) == z)
            {
                OrdSetParent(lHeader, y);
            }
            else if (OrdLeft(OrdParent(z)) == z)
            {
                OrdSetLeft(OrdParent(z), y);
            }
            else
            {
                OrdSetRight(OrdParent(z), y);
            }
            OrdSetParent(y, OrdParent(z));
            uint lColor = OrdColor(y);
            OrdSetColor(y, OrdColor(z));
            OrdSetColor(z, lColor);
            y = z;
        }
        else
        {
            xParent = OrdParent(y);
            if (x != null)
            {
                OrdSetParent(x, OrdParent(y));
            }
            if (OrdParent(lHeader) == z)
            {
                OrdSetParent(lHeader, x);
            }
            else if (OrdLeft(OrdParent(z)) == z)
            {
                OrdSetLeft(OrdParent(z), x);
            }
            else
            {
                OrdSetRight(OrdParent(z), x);
            }
            if (OrdLeft(lHeader) == z)
            {
                OrdSetLeft(lHeader, OrdRight(z) == null ? OrdParent(z) : OrdMinimum(x));
            }
            if (OrdRight(lHeader) == z)
            {
                OrdSetRight(lHeader, OrdLeft(z) == null ? OrdParent(z) : OrdMaximum(x));
            }
        }
        if (OrdColor(y) != OrderedRed)
        {
            while (x != OrdParent(lHeader) && (x == null || OrdColor(x) == OrderedBlack))
            {
                if (x == OrdLeft(xParent))
                {
                    byte* w = OrdRight(xParent);
                    if (OrdColor(w) == OrderedRed)
                    {
                        OrdSetColor(w, OrderedBlack);
                        OrdSetColor(xParent, OrderedRed);
                        OrdRotateLeft(xParent, lHeader);
                        w = OrdRight(xParent);
                    }
                    if ((OrdLeft(w) == null || OrdColor(OrdLeft(w)) == OrderedBlack) && (OrdRight(w) == null || OrdColor(OrdRight(w)) == OrderedBlack))
                    {
                        OrdSetColor(w, OrderedRed);
                        x = xParent;
                        xParent = OrdParent(xParent);
                    }
                    else
                    {
                        if (OrdRight(w) == null || OrdColor(OrdRight(w)) == OrderedBlack)
                        {
                            if (OrdLeft(w) != null)
                            {
                                OrdSetColor(OrdLeft(w), OrderedBlack);
                            }
                            OrdSetColor(w, OrderedRed);
                            OrdRotateRight(w, lHeader);
                            w = OrdRight(xParent);
                        }
                        OrdSetColor(w, OrdColor(xParent));
                        OrdSetColor(xParent, OrderedBlack);
                        if (OrdRight(w) != null)
                        {
                            OrdSetColor(OrdRight(w), OrderedBlack);
                        }
                        OrdRotateLeft(xParent, lHeader);
                        break;
                    }
                }
                else
                {
                    byte* w = OrdLeft(xParent);
                    if (OrdColor(w) == OrderedRed)
                    {
                        OrdSetColor(w, OrderedBlack);
                        OrdSetColor(xParent, OrderedRed);
                        OrdRotateRight(xParent, lHeader);
                        w = OrdLeft(xParent);
                    }
                    if ((OrdRight(w) == null || OrdColor(OrdRight(w)) == OrderedBlack) && (OrdLeft(w) == null || OrdColor(OrdLeft(w)) == OrderedBlack))
                    {
                        OrdSetColor(w, OrderedRed);
                        x = xParent;
                        xParent = OrdParent(xParent);
                    }
                    else
                    {
                        if (OrdLeft(w) == null || OrdColor(OrdLeft(w)) == OrderedBlack)
                        {
                            if (OrdRight(w) != null)
                            {
                                OrdSetColor(OrdRight(w), OrderedBlack);
                            }
                            OrdSetColor(w, OrderedRed);
                            OrdRotateLeft(w, lHeader);
                            w = OrdLeft(xParent);
                        }
                        OrdSetColor(w, OrdColor(xParent));
                        OrdSetColor(xParent, OrderedBlack);
                        if (OrdLeft(w) != null)
                        {
                            OrdSetColor(OrdLeft(w), OrderedBlack);
                        }
                        OrdRotateRight(xParent, lHeader);
                        break;
                    }
                }
            }
            if (x != null)
            {
                OrdSetColor(x, OrderedBlack);
            }
        }
    }

    /// <summary>
    /// Takes a node out of the sequenced list (prior at +0 of its link block, next at +4).
    /// </summary>
    static void SequencedUnlink(byte* aLink)
    {
        byte* lPrior = (byte*)*(uint*)aLink;
        byte* lNext = (byte*)*(uint*)(aLink + 4);
        *(uint*)(lPrior + 4) = (uint)lNext;
        *(uint*)lNext = (uint)lPrior;
    }

    // erase: out of both indexes, one node fewer, the node's memory freed (its value has been
    // destroyed by the caller).
    static void ExtractEntry(void* aContainer, byte* aHeader, byte* aNode, int aOrderedOffset, int aSequencedOffset)
    {
        OrderedErase(aHeader, aOrderedOffset, aNode);
        SequencedUnlink(aNode + aSequencedOffset);
        *(int*)((byte*)aContainer + 12) -= 1;
        @delete(aNode);
    }

    internal static void ExtractEntryA(boost.multi_index.ContainerA* aContainer, NodeValueA* aNode) =>
        ExtractEntry(aContainer, (byte*)GetHeaderValueA((HeaderA*)((byte*)aContainer + 9)), (byte*)aNode, 64, 76);

    internal static void ExtractEntryB(boost.multi_index.ContainerB* aContainer, NodeValueB* aNode) =>
        ExtractEntry(aContainer, (byte*)GetHeaderValueB((HeaderB*)((byte*)aContainer + 9)), (byte*)aNode, 64, 76);

    internal static void ExtractEntryC(boost.multi_index.ContainerC* aContainer, NodeValueC* aNode) =>
        ExtractEntry(aContainer, (byte*)GetHeaderValueC((HeaderC*)((byte*)aContainer + 9)), (byte*)aNode, 64, 76);

    internal static void ExtractEntryD(boost.multi_index.ContainerD* aContainer, NodeValueD* aNode) =>
        ExtractEntry(aContainer, (byte*)GetHeaderValueD((HeaderD*)((byte*)aContainer + 9)), (byte*)aNode, 60, 72);

    internal static void ExtractEntryE(boost.multi_index.ContainerE* aContainer, NodeValueE* aNode) =>
        ExtractEntry(aContainer, (byte*)GetHeaderValueE((HeaderE*)((byte*)aContainer + 9)), (byte*)aNode, 60, 72);

    static bool WaypointKeyLess(void* aLeft, void* aRight) => WaypointIdLessThan((gdb.WaypointId_t*)aLeft, (gdb.WaypointId_t*)aRight);

    // The waypoint node holds its id already (InsertIntoContainer builds it first).
    static void KeepWaypointKey(void* aIndex, void* aKey, byte* aNode)
    {
    }

    /// <summary>
    /// Links x into the waypoint index under the id v; returns x, or the node holding an equal id.
    /// </summary>
    internal static NodeC* LinkIntoIndex(IndexHeadA* aIndex, gdb.WaypointId_t* aKey, NodeC* aNode)
    {
        return (NodeC*)OrderedUniqueInsert((byte*)GetHeaderValueA((HeaderA*)aIndex), 64, aKey, (byte*)aNode, &WaypointKeyLess, &KeepWaypointKey, aIndex);
    }

    /// <summary>
    /// multi_index_container::insert of a waypoint id: a new node holding a copy of the id is
    /// linked into both indexes unless an equal id is there; the result is that node (or the
    /// existing one) and whether it is new.
    /// </summary>
    internal static void InsertIntoContainer(boost.multi_index.ContainerA* aContainer, NativeStd.InsertResult* aResult, gdb.WaypointId_t* aKey)
    {
        HeaderA* lHeader = (HeaderA*)((byte*)aContainer + 9);
        NodeValueA* lNode = AllocateNodeValueA(aContainer);
        SetNodeValue(lHeader, aKey, (NodeHandlerA*)lNode);
        NodeValueA* lResult = InsertEntry((IndexA*)lHeader, aKey, lNode);
        bool lInserted = lResult == lNode;
        if (lInserted)
        {
            *(int*)((byte*)aContainer + 12) += 1;
        }
        else
        {
            ReleaseNodeSlot(lHeader, (NodeHandlerA*)lNode);
            DeallocateNodeValueA(aContainer, lNode);
        }
        MakePair(aResult, &lResult, &lInserted);
    }

    /// <summary>
    /// An index iterator holds the node it sits on.
    /// </summary>
    internal static IndexIteratorA* MakeIndexIterator(IndexIteratorA* aIterator, NodeValueA* aNode)
    {
        *(uint*)aIterator = (uint)aNode;
        return aIterator;
    }

    // The node values are ids: key at +0, two-string name at +4.

    internal static void DestroyRouteNode(gdb.RouteId_t* aId) => DestroyKeyedIdValue((byte*)aId);

    internal static void DestroyTrackNode(gdb.TrackId_t* aId) => DestroyKeyedIdValue((byte*)aId);

    internal static void DestroyKmlOverlayNode(gdb.KmlOverlayDataId_t* aId) => DestroyKeyedIdValue((byte*)aId);

    internal static void DestroyJnxOverlayNode(gdb.JnxOverlayDataId_t* aId) => DestroyKeyedIdValue((byte*)aId);

    /// <summary>
    /// The sequenced link block of a waypoint node (+76).
    /// </summary>
    internal static SequencedNode* SequencedLinkOf(NodeValueA* aNode) => (SequencedNode*)((byte*)aNode + 76);

    // The parent and colour proxies hold the address of a parent word.

    internal static LinkA* ParentNodeValue(LinkB.parent_ref* aReference) => (LinkA*)(**(uint**)aReference & ~1u);

    /// <summary>
    /// Sets the parent through the proxy, keeping the colour bit.
    /// </summary>
    internal static LinkB.parent_ref* ParentRefOf(LinkB.parent_ref* aReference, LinkA* aParent)
    {
        uint* lWord = *(uint**)aReference;
        *lWord = (uint)aParent | (*lWord & 1u);
        return aReference;
    }

    internal static uint GetColorRefValue(LinkB.color_ref* aReference) => **(uint**)aReference & 1u;

    /// <summary>
    /// Sets the colour through the proxy, keeping the parent.
    /// </summary>
    internal static LinkB.color_ref* AssignColorRef(LinkB.color_ref* aReference, uint aColor)
    {
        uint* lWord = *(uint**)aReference;
        *lWord = (*lWord & ~1u) | (aColor & 1u);
        return aReference;
    }

    // Copying a container: the copy map (+16 its entries of original and copy, +20 their count,
    // +24 the original header, +28 the copied header) finds each node's copy.

    internal static NodeValueA* ToLink(NodeValueA* aNode) => (NodeValueA*)((byte*)aNode + 76);

    internal static NodeValueA** GetPriorLinkSlot(NodeValueA* aNode) => (NodeValueA**)((byte*)aNode + 76);

    internal static void InitLinkSlot(NodeValueA** aSlot) => *(uint*)aSlot = 0;

    internal static NativeStd.HeaderLink** ResolveHeaderLink(NativeStd.HeaderLink* aLink) => (NativeStd.HeaderLink**)aLink;

    /// <summary>
    /// The copy of aNode: the copied header for the original header, otherwise the entry whose
    /// original is aNode (the entries are sorted by original).
    /// </summary>
    internal static NodeValueA* FindClonedNode(NativeStd.IndexMap* aMap, NodeValueA* aNode)
    {
        byte* lMap = (byte*)aMap;
        if ((uint)aNode == *(uint*)(lMap + 24))
        {
            return (NodeValueA*)*(uint*)(lMap + 28);
        }
        uint* lEntries = (uint*)*(uint*)(lMap + 16);
        int lLow = 0;
        int lHigh = *(int*)(lMap + 20);
        while (lLow < lHigh)
        {
            int lMiddle = (lLow + lHigh) / 2;
            if (lEntries[lMiddle * 2] < (uint)aNode)
            {
                lLow = lMiddle + 1;
            }
            else
            {
                lHigh = lMiddle;
            }
        }
        return (NodeValueA*)lEntries[lLow * 2 + 1];
    }

    static byte* ClonedLink(NativeStd.IndexMap* aMap, byte* aLink, int aOffset)
    {
        if (aLink == null)
        {
            return null;
        }
        return (byte*)FindClonedNode(aMap, (NodeValueA*)(aLink - aOffset)) + aOffset;
    }

    /// <summary>
    /// Gives the copied waypoint index the shape of x's ordered index: every copied node gets the
    /// copies of its parent and children and its colour; the header gets the copies of the root,
    /// leftmost and rightmost nodes.
    /// </summary>
    internal static void CopyIndexHeader(IndexHeadA* aSelf, IndexHeadA* aOther, NativeStd.IndexMap* aMap)
    {
        const int lOffset = 64;
        byte* lOtherHeader = (byte*)GetHeaderValueA((HeaderA*)aOther) + lOffset;
        byte* lSelfHeader = (byte*)GetHeaderValueA((HeaderA*)aSelf) + lOffset;
        byte* lRoot = OrdParent(lOtherHeader);
        if (lRoot == null)
        {
            *(uint*)lSelfHeader = *(uint*)lOtherHeader & 1u;
            OrdSetLeft(lSelfHeader, lSelfHeader);
            OrdSetRight(lSelfHeader, lSelfHeader);
            return;
        }
        *(uint*)lSelfHeader = (uint)ClonedLink(aMap, lRoot, lOffset) | OrdColor(lOtherHeader);
        OrdSetLeft(lSelfHeader, ClonedLink(aMap, OrdLeft(lOtherHeader), lOffset));
        OrdSetRight(lSelfHeader, ClonedLink(aMap, OrdRight(lOtherHeader), lOffset));
        uint* lEntries = (uint*)*(uint*)((byte*)aMap + 16);
        int lCount = *(int*)((byte*)aMap + 20);
        for (int i = 0; i < lCount; i++)
        {
            byte* lOriginal = (byte*)lEntries[i * 2] + lOffset;
            byte* lCopy = (byte*)lEntries[i * 2 + 1] + lOffset;
            byte* lParent = OrdParent(lOriginal);
            *(uint*)lCopy = (uint)(lParent == lOtherHeader ? lSelfHeader : ClonedLink(aMap, lParent, lOffset)) | OrdColor(lOriginal);
            OrdSetLeft(lCopy, ClonedLink(aMap, OrdLeft(lOriginal), lOffset));
            OrdSetRight(lCopy, ClonedLink(aMap, OrdRight(lOriginal), lOffset));
        }
    }

    internal static void DeallocateIndexNode(NativeStd.MoveAssignOperator* aAllocator, NodeValueA* aNode, uint aCount)
    {
        @delete(aNode);
    }

    internal static void* GetNodeAddress(NodeHolder* aHolder) => (void*)*(uint*)aHolder;

    // Sorting the copy map's entries (8 bytes: original, copy) by original.

    internal static bool IsLess(SortElement* aLeft, SortElement* aRight) => *(uint*)aLeft < *(uint*)aRight;

    internal static void SwapValues(SortElement* aLeft, SortElement* aRight)
    {
        if (aLeft != aRight)
        {
            ulong lSaved = *(ulong*)aLeft;
            *(ulong*)aLeft = *(ulong*)aRight;
            *(ulong*)aRight = lSaved;
        }
    }

    internal static void SwapValues(NativeStd.NativeSwapPair* aLeft, NativeStd.NativeSwapPair* aRight) =>
        SwapValues((SortElement*)aLeft, (SortElement*)aRight);

    static void SiftDown(ulong* aFirst, int aHole, int aCount, ulong aValue)
    {
        while (true)
        {
            int lChild = 2 * aHole + 1;
            if (lChild >= aCount)
            {
                break;
            }
            if (lChild + 1 < aCount && (uint)aFirst[lChild] < (uint)aFirst[lChild + 1])
            {
                lChild++;
            }
            if ((uint)aFirst[lChild] <= (uint)aValue)
            {
                break;
            }
            aFirst[aHole] = aFirst[lChild];
            aHole = lChild;
        }
        aFirst[aHole] = aValue;
    }

    /// <summary>
    /// std::pop_heap: the largest entry of the heap [_First, _Last) moves to the back and the rest
    /// stays a heap.
    /// </summary>
    internal static void PopHeap(SortElement* _First, SortElement* _Last)
    {
        ulong* lFirst = (ulong*)_First;
        int lCount = (int)((ulong*)_Last - lFirst);
        if (lCount < 2)
        {
            return;
        }
        ulong lValue = lFirst[lCount - 1];
        lFirst[lCount - 1] = lFirst[0];
        SiftDown(lFirst, 0, lCount - 1, lValue);
    }

    /// <summary>
    /// std::sort of the entries by original.
    /// </summary>
    internal static void SortRangeImpl(SortElement* _First, SortElement* _Last, SortElement* _Unused)
    {
        ulong* lFirst = (ulong*)_First;
        int lCount = (int)((ulong*)_Last - lFirst);
        for (int i = lCount / 2 - 1; i >= 0; i--)
        {
            SiftDown(lFirst, i, lCount, lFirst[i]);
        }
        for (int lEnd = lCount; lEnd > 1; lEnd--)
        {
            ulong lValue = lFirst[lEnd - 1];
            lFirst[lEnd - 1] = lFirst[0];
            SiftDown(lFirst, 0, lEnd - 1, lValue);
        }
    }

    // The set of product selection listeners (ContainerData): 20-byte nodes holding a pointer.

    /// <summary>
    /// set::insert of a listener pointer: the iterator at +0 of the result and whether it is new
    /// at +8.
    /// </summary>
    internal static void InsertUniqueValue(NativeStd.ContainerData* aSet, NativeStd.InsertResult* aResult, tdb.ProductSelectionListener_t** aKey)
    {
        bool lInserted;
        byte* lNode = TreeInsertUnique(aSet, (byte*)aKey, 20u, 16,
            (lLeft, lRight) => *(uint*)lLeft < *(uint*)lRight,
            (lTarget, lSource) => *(uint*)lTarget = *(uint*)lSource, out lInserted);
        TreeIteratorAt(aResult, lNode, aSet);
        *((byte*)aResult + 8) = lInserted ? (byte)1 : (byte)0;
    }

    internal static void ClearContainerCore(NativeStd.ContainerWrapperCore* aContainer) => ReleaseContainerBase((NativeStd._Container_base_aux*)aContainer);

    internal static void ResetIteratorStorage(NativeStd.StorageIteratorBase* aStorage) => ReleaseContainerBase((NativeStd._Container_base_aux*)aStorage);

    /// <summary>
    /// auto_ptr::reset for a GDI+ bitmap: the bitmap held is disposed unless it is aBitmap, which
    /// is then held.
    /// </summary>
    internal static void AssignBitmapPointer(Globals.BitmapHolder* aHolder, Gdiplus.Bitmap* aBitmap)
    {
        if (*(uint*)aHolder != (uint)aBitmap)
        {
            DeleteGdiImage(aHolder);
        }
        *(uint*)aHolder = (uint)aBitmap;
    }
}
