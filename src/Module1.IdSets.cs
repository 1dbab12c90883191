// Module1.IdSets.cs: the track id set, capability set, waypoint id set and ground overlay
// block list of Module1.GroundOverlays.cs.

unsafe internal partial class Module1
{
    // A track id (60 bytes: key, two-string name) is the value of the track id set: 76-byte nodes,
    // id at +12, colour at +72.

    /// <summary>
    /// The track id set's operator=.
    /// </summary>
    internal static void AssignTrackIdStorage(NativeStd.TrackIdStorage* aSet, NativeStd.TrackIdStorage* aRight)
    {
        TreeAssign(aSet, aRight, OverlayIdNodeSize, OverlayIdNodeColor,
            lNode => DestroyKeyedIdValue(lNode + 12),
            (lTarget, lSource) => ConstructOverlayIdCopy(lTarget + 12, lSource + 12));
    }

    /// <summary>
    /// The track id set's destructor: every id and node, then the head.
    /// </summary>
    internal static void ClearTrackIdStorage(NativeStd.TrackIdStorage* aSet)
    {
        TreeDestroy(aSet, lNode => DestroyKeyedIdValue(lNode + 12));
    }

    /// <summary>
    /// The set's comparator and allocator hold no state: copying one copies nothing.
    /// </summary>
    internal static NativeStd.SwapOperator* CopySwapOperator(NativeStd.SwapOperator* aTarget, NativeStd.SwapOperator* aSource)
    {
        return aTarget;
    }

    internal static NativeStd.CapabilitySet.const_iterator* BindEtIteratorToNode(NativeStd.CapabilitySet.const_iterator* aIterator, NativeStd.CapabilitySet._Node* aNode, NativeStd.CapabilitySet* aSet)
    {
        TreeIteratorAt(aIterator, aNode, aSet);
        return aIterator;
    }

    /// <summary>
    /// The first capability not ordered before aKey (capabilities are ordered by their value), or
    /// the head.
    /// </summary>
    internal static NativeStd.CapabilitySet._Node* FindCapabilityLowerBound(NativeStd.CapabilitySet* aSet, gdx.Capability_t* aKey)
    {
        return (NativeStd.CapabilitySet._Node*)TreeLowerBound(aSet, (byte*)aKey, (lLeft, lRight) => *(int*)lLeft < *(int*)lRight);
    }

    internal static NativeStd.SetContainerE.const_iterator* BindEeIteratorToNode(NativeStd.SetContainerE.const_iterator* aIterator, NativeStd.WaypointIdTree._Node* aNode, NativeStd.SetContainerE* aSet)
    {
        TreeIteratorAt(aIterator, aNode, aSet);
        return aIterator;
    }

    /// <summary>
    /// The leftmost-node link of the waypoint id set (the head's first link).
    /// </summary>
    internal static NativeStd.WaypointIdTree._Node** GetEeRootLink(NativeStd.SetContainerE* aSet)
    {
        return (NativeStd.WaypointIdTree._Node**)TreeHead(aSet);
    }

    /// <summary>
    /// map::find over the ground overlay blocks: the lower bound when its key equals aKey, end()
    /// otherwise.
    /// </summary>
    internal static NativeStd.BlockList.const_iterator* FindBlockListIterator(NativeStd.BlockList* aList, NativeStd.BlockList.const_iterator* aIterator, gdb.KmlGroundOverlayId_t* aKey)
    {
        NativeStd.GroundOverlayTree._Node* lHead = (NativeStd.GroundOverlayTree._Node*)TreeHead(aList);
        NativeStd.GroundOverlayTree._Node* lNode = FindLowerBoundNode(aList, aKey);
        if (lNode == lHead || CompareKmlGroundOverlayIds((NativeStd.GroundOverlayKeyCompare*)((byte*)aList + 8), aKey, GetNodeKey(lNode)))
        {
            lNode = lHead;
        }
        return BindIteratorToNode(aIterator, lNode, aList);
    }

    /// <summary>
    /// A KML look-at record holds plain values (position, range, heading, tilt).
    /// </summary>
    internal static void DestroyGlobalStateUnit(Globals.GlobalStateUnit* aUnit)
    {
    }

    /// <summary>
    /// A KML icon record's destructor; the sources show no member of it that owns storage.
    /// </summary>
    internal static void DestroyIconType(gdb.KmlGroundOverlay_t.Icon_t* aIcon)
    {
    }
}
