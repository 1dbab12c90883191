// Module1.SetIterators.cs: the iterators of the id sets (routes, waypoints, tracks) and of the
// multi-index containers, over the tree walks of Module1.TreeWalk.cs.

unsafe internal partial class Module1
{
    // Route ids (NativeContainer): begin is the head's left link, end the head itself.
    internal static void SetEsIteratorToHead(NativeStd.NativeContainer* _Cont, NativeStd.NativeContainer.const_iterator* _This) =>
        TreeIteratorAt(_This, (void*)*(uint*)TreeHead(_Cont), _Cont);
    internal static void SetEsIteratorToRoot(NativeStd.NativeContainer* _Cont, NativeStd.NativeContainer.const_iterator* _This) =>
        TreeIteratorAt(_This, TreeHead(_Cont), _Cont);
    internal static void SetRouteIdIteratorToBegin(NativeStd.NativeContainer* _Cont, NativeStd.NativeContainer.iterator* _This) =>
        TreeIteratorAt(_This, (void*)*(uint*)TreeHead(_Cont), _Cont);
    internal static void SetRouteIdIteratorToEnd(NativeStd.NativeContainer* _Cont, NativeStd.NativeContainer.iterator* _This) =>
        TreeIteratorAt(_This, TreeHead(_Cont), _Cont);
    internal static gdb.RouteId_t* GetRouteIdAtConstIterator(NativeStd.NativeContainer.const_iterator* _This) => (gdb.RouteId_t*)TreeIteratorValue(_This, 12);
    internal static void IncrementRouteIdConstIterator(NativeStd.NativeContainer.const_iterator* _This) => TreeIteratorIncrement(_This);
    internal static bool RouteIdConstIteratorsEqual(NativeStd.NativeContainer.const_iterator* _This, NativeStd.NativeContainer.const_iterator* _Right) => TreeIteratorsEqual(_This, _Right);
    internal static void ClearRouteIdIteratorProxy(NativeStd.ListHeadBase* _This) => ClearIteratorProxy((NativeStd._Iterator_base_aux*)_This);

    /// <summary>
    /// insert_iterator(_Cont, _Where): the container's address, then the position to insert at.
    /// </summary>
    internal static void ConstructRouteIdInsertIterator(NativeStd.ForeachCursor* _This, NativeStd.ForeachSource* _Cont, NativeStd.NativeContainer.iterator _Where)
    {
        *(int*)_This = (int)_Cont;
        CopyBlock((byte*)_This + 4, &_Where, 8);
    }

    // Waypoint ids (SetContainerE) and track ids (TrackIdSortedSet).
    internal static void IncrementWaypointIdConstIterator(NativeStd.SetContainerE.const_iterator* _This) => TreeIteratorIncrement(_This);
    internal static void IncrementTrackIdConstIterator(NativeStd.TrackIdSortedSet.const_iterator* _This) => TreeIteratorIncrement(_This);

    // Assigning an unchecked iterator to a checked one copies it: the node of a multi-index
    // iterator, the container and node of a standard one.
    internal static void CopyUncheckedIndexIteratorNode(boost.multi_index.detail.IndexIteratorNode* _This, boost.multi_index.detail.IndexIteratorNode* _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed002) =>
        *(int*)_This = *(int*)_It;
    internal static void CopyUncheckedIndexNodeIterator(boost.multi_index.detail.IndexNode* _This, boost.multi_index.detail.IndexNode* _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed002) =>
        *(int*)_This = *(int*)_It;
    internal static void CopyUncheckedOrderedIndexIterator(boost.multi_index.detail.NodeRefA* _This, boost.multi_index.detail.NodeRefA* _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed002) =>
        *(int*)_This = *(int*)_It;
    internal static void CopyUncheckedRouteIdIterator(NativeStd.NativeContainer.iterator* _This, NativeStd.NativeContainer.iterator* _It, NativeStd._Unchanged_checked_iterator_base_type_tag __unnamed002) =>
        CopyBlock(_This, _It, 8);

    /// <summary>The key extractor of the waypoint index returns the id it is given.</summary>
    internal static Database.WaypointId_t* ReturnWaypointId(boost.multi_index.detail.WaypointKeyBase* _This, Database.WaypointId_t* _Key) => _Key;
}
