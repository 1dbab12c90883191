// Module1.Overloads.cs: the forms in which some native parts call helpers that the
// sources write for other element types.

unsafe internal partial class Module1
{
    /// <summary>
    /// The key order of the set of 32-bit keys.
    /// </summary>
    internal static bool CompareKeys(NativeStd.MapComparer* aCompare, uint* aLeft, uint* aRight) => *aLeft < *aRight;

    /// <summary>
    /// The map of nodes' destructor: every node, then the head (its values hold plain data).
    /// </summary>
    internal static void DestroyNodeMap(NativeStd.NodeMap* aMap) => TreeDestroy(aMap, null);

    /// <summary>
    /// Destroys the value of a node of the map of nodes: it holds plain data.
    /// </summary>
    internal static void DestroyNode(NativeStd.MapTreeCore._Node* aNode)
    {
    }

    /// <summary>
    /// Destroys the value of a node list node: it holds plain data.
    /// </summary>
    internal static void DestroyNode(NativeStd.NodeAllocator* aAllocator, NativeStd.TreeNodes._Node* aNode)
    {
    }

    /// <summary>
    /// The waypoint id a waypoint id set node holds (at +12).
    /// </summary>
    internal static gdb.WaypointId_t* GetWaypointNodeKey(NativeStd.WaypointIdTree._Node* aNode) => (gdb.WaypointId_t*)((byte*)aNode + 12);

    /// <summary>
    /// Copy-constructs a waypoint id (key, two-string name, flag) in a multi-index node.
    /// </summary>
    internal static void ConstructWaypointNode(void* aPlace, gdb.WaypointId_t* aValue) => ConstructKeyedIdCopy((byte*)aPlace, (byte*)aValue);

    /// <summary>
    /// Destroys the waypoint id a multi-index node holds (its strings).
    /// </summary>
    internal static void FreeNodeMemory(gdb.WaypointId_t* aId) => DestroyKeyedIdValue((byte*)aId);

    /// <summary>
    /// Saves the application options to the user's settings store.
    /// </summary>
    internal static void SaveApplicationOptions(System.Configuration.ApplicationSettingsBase aSettings) => aSettings.Save();

    /// <summary>
    /// Assigns the checked iterator _It to it: its container word and its node.
    /// </summary>
    internal static NativeStd.KmlOverlayMap.const_iterator* CheckedKmlConstIterator(NativeStd.KmlOverlayMap.const_iterator* it, NativeStd.KmlOverlayMap.const_iterator* _It, NativeStd._Unchanged_checked_iterator_base_type_tag aTag)
    {
        *(ulong*)it = *(ulong*)_It;
        return it;
    }

    /// <summary>
    /// Assigns the checked iterator _It to it: its container word and its node.
    /// </summary>
    internal static NativeStd.KmlOverlayMap.iterator* CheckedKmlIterator(NativeStd.KmlOverlayMap.iterator* it, NativeStd.KmlOverlayMap.iterator* _It, NativeStd._Unchanged_checked_iterator_base_type_tag aTag)
    {
        *(ulong*)it = *(ulong*)_It;
        return it;
    }

    /// <summary>
    /// Assigns the checked iterator _It to it: its container word and its node.
    /// </summary>
    internal static NativeStd.JnxOverlayMap.const_iterator* CheckedJnxConstIterator(NativeStd.JnxOverlayMap.const_iterator* it, NativeStd.JnxOverlayMap.const_iterator* _It, NativeStd._Unchanged_checked_iterator_base_type_tag aTag)
    {
        *(ulong*)it = *(ulong*)_It;
        return it;
    }

    /// <summary>
    /// Assigns the checked iterator _It to it: its container word and its node.
    /// </summary>
    internal static NativeStd.JnxOverlayMap.iterator* CheckedJnxIterator(NativeStd.JnxOverlayMap.iterator* it, NativeStd.JnxOverlayMap.iterator* _It, NativeStd._Unchanged_checked_iterator_base_type_tag aTag)
    {
        *(ulong*)it = *(ulong*)_It;
        return it;
    }
}
