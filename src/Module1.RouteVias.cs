// Module1.RouteVias.cs: the route's via points (12 bytes each), its iterators, the screen map
// list, and the owning pointers of the tide station, renderer and node iterator.

unsafe internal partial class Module1
{
    const uint ViaSize = 12u;

    internal static gdb.Route_t.via_iterator* AllocateVia(uint aCount, uint aType) => (gdb.Route_t.via_iterator*)AllocateElements(aCount, ViaSize);

    /// <summary>
    /// A via point is a flag and the iterator of its route point: copied word by word.
    /// </summary>
    internal static void ConstructVia(gdb.Route_t.via_iterator* aPlace, gdb.Route_t.via_iterator* aValue) => CopyBlock(aPlace, aValue, ViaSize);

    internal static void UninitializedFill(gdb.Route_t.via_iterator* aPlace, uint aCount, gdb.Route_t.via_iterator* aValue, NativeStd.NativeBuffer* aAllocator)
    {
        FillPlainElements(aPlace, aCount, aValue, ViaSize);
    }

    internal static gdb.Route_t.via_iterator* UncheckedUninitializedCopy(gdb.Route_t.via_iterator* aFirst, gdb.Route_t.via_iterator* aLast, gdb.Route_t.via_iterator* aDest, NativeStd.NativeBuffer* aAllocator)
    {
        return (gdb.Route_t.via_iterator*)CopyPlainElements(aFirst, aLast, aDest, ViaSize);
    }

    internal static gdb.Route_t.via_iterator* UninitializedCopyImpl(gdb.Route_t.via_iterator* aFirst, gdb.Route_t.via_iterator* aLast, gdb.Route_t.via_iterator* aDest, NativeStd.NativeBuffer* aAllocator)
    {
        return (gdb.Route_t.via_iterator*)CopyPlainElements(aFirst, aLast, aDest, ViaSize);
    }

    /// <summary>
    /// A route iterator walks either the route's segments (flag byte at 12 set: the segment
    /// iterator's node at 8) or its points (the point iterator's node at 20); two match when they
    /// walk the same way and stand at the same node.
    /// </summary>
    internal static bool RouteIteratorsMatch(gdb.Route_t.iterator* aLeft, gdb.Route_t.iterator* aRight)
    {
        byte lWay = *((byte*)aLeft + 12);
        if (lWay != *((byte*)aRight + 12))
        {
            return false;
        }
        int lOffset = lWay != 0 ? 8 : 20;
        return *(int*)((byte*)aLeft + lOffset) == *(int*)((byte*)aRight + lOffset);
    }

    /// <summary>
    /// The first element of the route's list (head at 20; a node keeps its value at 8).
    /// </summary>
    internal static void* GetKeyContainerFront(NativeStd.KeyContainer* aList)
    {
        byte* lHead = (byte*)*(int*)((byte*)aList + 20);
        return (byte*)*(int*)lHead + 8;
    }

    /// <summary>
    /// The owning pointer holds a copy of the iterator: made when it holds none, else assigned.
    /// </summary>
    internal static void AssignAmcFromIterator(Globals.OwnedNodePtr* aHolder, NativeStd.EnTree.const_iterator* aIterator)
    {
        if (*(int*)aHolder == 0)
        {
            *(int*)aHolder = (int)@new(8u);
        }
        CopyBlock((void*)*(int*)aHolder, aIterator, 8u);
    }

    /// <summary>
    /// The optional flag (its set byte, then its value byte) is copied.
    /// </summary>
    internal static void AssignNativeFlag(Globals.NativeFlag2* aTarget, Globals.NativeFlag2* aSource)
    {
        *(short*)aTarget = *(short*)aSource;
    }

    internal static void DestroyTideStationPtr(NativeStd.TideStationPtr* aPointer) => @delete(*(void**)aPointer);

    /// <summary>
    /// The route point position interface's own destructor: the interface holds no members.
    /// </summary>
    internal static void DestroyRoutePointPosition(gdb.RoutePointPositionIntf_t* aPosition)
    {
    }

    internal static map.MarineStationInfoRenderer_t* GetStoredRenderer(NativeStd.RendererPtr* aPointer) => *(map.MarineStationInfoRenderer_t**)aPointer;

    // The screen map list: head at 24; a node keeps its next link at 0 and its value at 8.

    internal static void InitScreenMapListIterator(NativeStd.ScreenMapList.const_iterator* aIterator, NativeStd.ScreenMapListBase._Node* aNode, NativeStd._Container_base_aux* aList) => InitNodeIteratorAt(aIterator, aNode, aList);

    internal static void* GetScreenMapNodeValue(NativeStd.ScreenMapListBase._Node* aNode) => (byte*)aNode + 8;

    internal static void IncrementScreenMapListIterator(NativeStd.ScreenMapList.const_iterator* aIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
        {
            _invalid_parameter_noinfo();
        }
        int* lNode = (int*)((byte*)aIterator + 4);
        if (*lNode == *(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 24))
        {
            _invalid_parameter_noinfo();
        }
        *lNode = *(int*)*lNode;
    }

    internal static bool ScreenMapListIteratorsEqual(NativeStd.ScreenMapList.const_iterator* aLeft, NativeStd.ScreenMapList.const_iterator* aRight) => CheckedIteratorsEqual(aLeft, aRight);
}
