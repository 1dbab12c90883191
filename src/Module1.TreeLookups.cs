// Module1.TreeLookups.cs: lookups, assignment and node links of the native ordered maps and sets
// (std::map / std::set red-black trees: head node at +24, count at +28, comparator at +8).

unsafe internal partial class Module1
{
    /// <summary>
    /// std::map::find over the JNX overlay map: the lower bound when its key equals aKey,
    /// otherwise end() (the head node).
    /// </summary>
    internal static NativeStd.KeyedMap.const_iterator* FindKeyedEntry(NativeStd.KeyedMap* a, NativeStd.KeyedMap.const_iterator* b, Database.JnxOverlayDataId_t* aKey)
    {
        NativeStd.TreeNodeBase2._Node* lHead = *(NativeStd.TreeNodeBase2._Node**)((byte*)a + 24);
        NativeStd.TreeNodeBase2._Node* lNode = FindLowerBoundNode(a, aKey);
        if (lNode == lHead || CompareKeys((NativeStd.KeyedMapCompare*)((byte*)a + 8), aKey, GetNodeKey2(lNode)))
        {
            lNode = lHead;
        }
        return SetIteratorNode(b, lNode, a);
    }

    /// <summary>
    /// std::map::find over the KML overlay map.
    /// </summary>
    internal static NativeStd.KmlMap.const_iterator* FindKmlEntry(NativeStd.KmlMap* a, NativeStd.KmlMap.const_iterator* b, Database.KmlOverlayDataId_t* aKey)
    {
        NativeStd.KmlTreeNodeBase._Node* lHead = *(NativeStd.KmlTreeNodeBase._Node**)((byte*)a + 24);
        NativeStd.KmlTreeNodeBase._Node* lNode = FindKmlLowerBound(a, aKey);
        if (lNode == lHead || CompareKmlKeys((NativeStd.KmlMapCompare*)((byte*)a + 8), aKey, GetKmlNodeKey(lNode)))
        {
            lNode = lHead;
        }
        return SetKmlIteratorNode(b, lNode, a);
    }

    /// <summary>
    /// std::map::find over the track map.
    /// </summary>
    internal static NativeStd.LinkedSet.const_iterator* FindTrackEntry(NativeStd.LinkedSet* a, NativeStd.LinkedSet.const_iterator* b, Database.TrackId_t* aKey)
    {
        NativeStd.TreeNodes2._Node* lHead = *(NativeStd.TreeNodes2._Node**)((byte*)a + 24);
        NativeStd.TreeNodes2._Node* lNode = FindTrackLowerBound(a, aKey);
        if (lNode == lHead || CompareTrackKeys((NativeStd.TrackMapCompare*)((byte*)a + 8), aKey, GetTrackNodeKey(lNode)))
        {
            lNode = lHead;
        }
        return SetTrackIteratorNode(b, lNode, a);
    }

    /// <summary>
    /// std::map::find over the waypoint map.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* FindWaypointEntry(NativeStd.EnTree* a, NativeStd.EnTree.const_iterator* b, Database.WaypointId_t* aKey)
    {
        NativeStd.EnNodeBase._Node* lHead = *(NativeStd.EnNodeBase._Node**)((byte*)a + 24);
        NativeStd.EnNodeBase._Node* lNode = FindWaypointLowerBound(a, aKey);
        if (lNode == lHead || CompareWaypointKeys((NativeStd.WaypointMapCompare*)((byte*)a + 8), aKey, GetWaypointNodeKey(lNode)))
        {
            lNode = lHead;
        }
        return ConstructConstIterator(b, lNode, a);
    }

    /// <summary>
    /// The map's operator=: its own nodes are freed, then _Right's are copied in.
    /// </summary>
    internal static NativeStd.MapContainer2* AssignMapContainer(NativeStd.MapContainer2* a, NativeStd.MapContainer2* _Right)
    {
        if (a != _Right)
        {
            ClearTreeMap(a);
            CopyTreeFrom(a, _Right);
        }
        return a;
    }

    /// <summary>
    /// Copy assignment of a device unlock: 52 bytes of plain values, then the byte buffer at +52,
    /// the only member that owns storage.
    /// </summary>
    internal static Database.JnxOverlayData_t.JnxDeviceUnlock_t* CopyDeviceUnlock(Database.JnxOverlayData_t.JnxDeviceUnlock_t* a, Database.JnxOverlayData_t.JnxDeviceUnlock_t* b)
    {
        if (a != b)
        {
            System.Buffer.MemoryCopy(b, a, 52, 52);
            AssignArrayBuffer((NativeStd.ArrayBuffer*)((byte*)a + 52), (NativeStd.ArrayBuffer*)((byte*)b + 52));
        }
        return a;
    }

    /// <summary>
    /// std::map::find over the route list: the lower bound when its key equals aKey, otherwise
    /// end() (the head node at +24).
    /// </summary>
    internal static NativeStd.RouteList.const_iterator* EraseRouteFromList(NativeStd.RouteList* aList, NativeStd.RouteList.const_iterator* aIterator, Database.RouteId_t* aKey)
    {
        NativeStd.RouteListNodes._Node* lHead = *(NativeStd.RouteListNodes._Node**)((byte*)aList + 24);
        NativeStd.RouteListNodes._Node* lNode = FindLowerBoundNode(aList, aKey);
        if (lNode == lHead || IsRouteIdLess((NativeStd.RouteComparer*)((byte*)aList + 8), aKey, GetNodeRouteKey(lNode)))
        {
            lNode = lHead;
        }
        return InitRouteIterator(aIterator, lNode, aList);
    }

    /// <summary>
    /// The route tree's destructor: every node is freed, then the head node itself.
    /// </summary>
    internal static void DestroyRouteTree(NativeStd.RouteTree* aTree)
    {
        ClearRouteTree(aTree);
        DeallocateTreeNode((NativeStd.TreeNodeAllocator3*)((byte*)aTree + 12), *(NativeStd.RouteTreeNodeBase._Node**)((byte*)aTree + 24), 1u);
        *(int*)((byte*)aTree + 24) = 0;
    }
}
