// Module1.ContainerElements.cs: element construction, copying and destruction for the native
// containers (std::list, std::vector, std::map) of the 32-bit layout.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// Copy-constructs a tile id, which is a narrow string, in place at _Ptr.
    /// </summary>
    internal static void CopyConstructJnxTileId(gdb.JnxTileId_t* _Ptr, gdb.JnxTileId_t* _Val)
    {
        ConstructIlBuffer((NativeStd.IlBuffer*)_Ptr);
        CopyIlBufferValue((NativeStd.IlBuffer*)_Ptr, (NativeStd.IlBuffer*)_Val);
    }

    /// <summary>
    /// A trackpoint holds plain values only (position, time, altitude, depth, temperature and
    /// flags), so destroying one releases nothing.
    /// </summary>
    internal static void ReleaseTrackpoint(gdb.Trackpoint_t* aPoint)
    {
    }

    /// <summary>
    /// Copies the checked byte range [_First, _Last) into raw storage at _Ptr and returns the end
    /// of the copy.
    /// </summary>
    internal static byte* UninitializedCopyCheckedBytes(NativeStd.IteratorPointer _First, NativeStd.IteratorPointer _Last, byte* _Ptr, NativeStd.BufferAllocator3* _Al)
    {
        byte* lFirst = UncheckedPointerOf(&_First);
        byte* lLast = UncheckedPointerOf(&_Last);
        long lCount = lLast - lFirst;
        if (lCount > 0)
        {
            Buffer.MemoryCopy(lFirst, _Ptr, lCount, lCount);
        }
        return _Ptr + lCount;
    }

    /// <summary>
    /// Constructs a checked byte iterator at _Ptr in the container _Pcont.
    /// </summary>
    internal static NativeStd.IteratorPointer* InitCheckedByteIterator(NativeStd.IteratorPointer* aIterator, byte* _Ptr, NativeStd._Container_base_aux* _Pcont)
    {
        AdoptContainer((NativeStd._Iterator_base_aux*)aIterator, _Pcont);
        *(byte**)((byte*)aIterator + 4) = _Ptr;
        return aIterator;
    }

    /// <summary>
    /// Default-constructs a waypoint tree iterator: no container and no node.
    /// </summary>
    internal static NativeStd.EnTree.const_iterator* InitEmptyWaypointTreeIterator(NativeStd.EnTree.const_iterator* aIterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)aIterator);
        *(int*)((byte*)aIterator + 4) = 0;
        return aIterator;
    }

    /// <summary>
    /// Adds a branch (28 bytes) to an R-tree node, whose count is at +0 and whose eight branch
    /// slots start at +8. Returns false when the branch fitted; the nodes the partition fills
    /// always have room, a full node would need a split.
    /// </summary>
    internal static bool AddWaypointRTreeBranch(NativeStd.WaypointRTree* aThis, od.Branch* a_branch, od.Node* a_node, od.Node** a_newNode)
    {
        int lCount = *(int*)a_node;
        if (lCount >= 8)
        {
            throw new InvalidOperationException("The R-tree node is full.");
        }
        Buffer.MemoryCopy(a_branch, (byte*)a_node + 8 + lCount * 28, 28, 28);
        *(int*)a_node = lCount + 1;
        return false;
    }
}
