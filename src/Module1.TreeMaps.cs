// Module1.TreeMaps.cs: the five maps of Module1.WorkerThreads.cs (TreeMapA to TreeMapE), their message
// stack of bytes, and the overlay change vector.

using System;

unsafe internal partial class Module1
{
    internal static NativeStd.TreeTraitsA._Node** LeftmostA(NativeStd.TreeMapA* aTree) => (NativeStd.TreeTraitsA._Node**)TreeHead(aTree);
    internal static NativeStd.TreeMapA.iterator* InitIteratorA(NativeStd.TreeMapA.iterator* aIterator, NativeStd.TreeTraitsA._Node* aNode, NativeStd.TreeMapA* aTree)
    {
        TreeIteratorAt(aIterator, aNode, aTree);
        return aIterator;
    }
    /// <summary>
    /// The map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyTreeMapA(NativeStd.TreeMapA* aTree) => TreeDestroy(aTree, null);

    /// <summary>
    /// The map's base destructor: the base owns nothing of its own.
    /// </summary>
    internal static void DestroyTreeBaseA5(NativeStd.TreeBaseA5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static NativeStd.TreeTraitsB._Node** LeftmostB(NativeStd.TreeMapB* aTree) => (NativeStd.TreeTraitsB._Node**)TreeHead(aTree);
    internal static NativeStd.TreeMapB.iterator* InitIteratorB(NativeStd.TreeMapB.iterator* aIterator, NativeStd.TreeTraitsB._Node* aNode, NativeStd.TreeMapB* aTree)
    {
        TreeIteratorAt(aIterator, aNode, aTree);
        return aIterator;
    }
    /// <summary>
    /// The map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyTreeMapB(NativeStd.TreeMapB* aTree) => TreeDestroy(aTree, null);

    /// <summary>
    /// The map's base destructor: the base owns nothing of its own.
    /// </summary>
    internal static void DestroyTreeBaseB5(NativeStd.TreeBaseB5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static NativeStd.TreeTraitsC._Node** LeftmostC(NativeStd.TreeMapC* aTree) => (NativeStd.TreeTraitsC._Node**)TreeHead(aTree);
    internal static NativeStd.TreeMapC.iterator* InitIteratorC(NativeStd.TreeMapC.iterator* aIterator, NativeStd.TreeTraitsC._Node* aNode, NativeStd.TreeMapC* aTree)
    {
        TreeIteratorAt(aIterator, aNode, aTree);
        return aIterator;
    }
    /// <summary>
    /// The map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyTreeMapC(NativeStd.TreeMapC* aTree) => TreeDestroy(aTree, null);

    /// <summary>
    /// The map's base destructor: the base owns nothing of its own.
    /// </summary>
    internal static void DestroyTreeBaseC5(NativeStd.TreeBaseC5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static NativeStd.TreeTraitsD._Node** LeftmostD(NativeStd.TreeMapD* aTree) => (NativeStd.TreeTraitsD._Node**)TreeHead(aTree);
    internal static NativeStd.TreeMapD.iterator* InitIteratorD(NativeStd.TreeMapD.iterator* aIterator, NativeStd.TreeTraitsD._Node* aNode, NativeStd.TreeMapD* aTree)
    {
        TreeIteratorAt(aIterator, aNode, aTree);
        return aIterator;
    }
    /// <summary>
    /// The map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyTreeMapD(NativeStd.TreeMapD* aTree) => TreeDestroy(aTree, null);

    /// <summary>
    /// The map's base destructor: the base owns nothing of its own.
    /// </summary>
    internal static void DestroyTreeBaseD5(NativeStd.TreeBaseD5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static NativeStd.TreeTraitsE._Node** LeftmostE(NativeStd.TreeMapE* aTree) => (NativeStd.TreeTraitsE._Node**)TreeHead(aTree);
    internal static NativeStd.TreeMapE.iterator* InitIteratorE(NativeStd.TreeMapE.iterator* aIterator, NativeStd.TreeTraitsE._Node* aNode, NativeStd.TreeMapE* aTree)
    {
        TreeIteratorAt(aIterator, aNode, aTree);
        return aIterator;
    }
    /// <summary>
    /// The map's destructor: every node, then the head.
    /// </summary>
    internal static void DestroyTreeMapE(NativeStd.TreeMapE* aTree) => TreeDestroy(aTree, null);

    /// <summary>
    /// The map's base destructor: the base owns nothing of its own.
    /// </summary>
    internal static void DestroyTreeBaseE5(NativeStd.TreeBaseE5* aTree) => ReleaseContainerBase((NativeStd._Container_base_aux*)aTree);

    internal static NativeStd.TreeTraitsA._Node** RootA(NativeStd.TreeMapA* aTree) => (NativeStd.TreeTraitsA._Node**)(TreeHead(aTree) + 4);

    internal static NativeStd.TreeTraitsA._Node** RightmostA(NativeStd.TreeMapA* aTree) => (NativeStd.TreeTraitsA._Node**)(TreeHead(aTree) + 8);

    /// <summary>
    /// Frees every node of the subtree at aRoot.
    /// </summary>
    internal static void EraseSubtreeA(NativeStd.TreeMapA* aTree, NativeStd.TreeTraitsA._Node* aRoot)
    {
        TreeEraseSubtree((byte*)aRoot, TreeHead(aTree), null);
    }

    /// <summary>
    /// The overlay change vector's destructor: its elements and storage are released.
    /// </summary>
    internal static void DestroyOverlayVector(NativeStd.ChangeAllocator* aChanges)
    {
        ClearMapOverlays(aChanges);
    }

    /// <summary>
    /// The base of the overlay change vector owns nothing of its own.
    /// </summary>
    internal static void DestroyOverlayVectorStorage(NativeStd.OverlayVectorStorage* aVector)
    {
        ReleaseContainerBase((NativeStd._Container_base_aux*)aVector);
    }

    // A message stack is a vector of bytes: first at +12, last at +16, end of storage at +20.

    static void ReserveByteVector(NativeStd.ArrayBuffer* aBuffer, uint aCapacity)
    {
        byte* lFirst = (byte*)*(uint*)((byte*)aBuffer + 12);
        uint lSize = (uint)((byte*)*(uint*)((byte*)aBuffer + 16) - lFirst);
        byte* lNew = (byte*)@new(aCapacity);
        if (lSize > 0)
        {
            Buffer.MemoryCopy(lFirst, lNew, aCapacity, lSize);
        }
        if (lFirst != null)
        {
            @delete(lFirst);
        }
        *(uint*)((byte*)aBuffer + 12) = (uint)lNew;
        *(uint*)((byte*)aBuffer + 16) = (uint)(lNew + lSize);
        *(uint*)((byte*)aBuffer + 20) = (uint)(lNew + aCapacity);
    }

    /// <summary>
    /// Pushes aCount bytes at aValue onto the stack.
    /// </summary>
    internal static thr.Stack_t* PushBytes(thr.Stack_t* aStack, void* aValue, uint aCount)
    {
        NativeStd.ArrayBuffer* lBuffer = (NativeStd.ArrayBuffer*)aStack;
        uint lSize = GetSizeBytes(lBuffer);
        uint lCapacity = GetVectorCapacity(lBuffer);
        if (lSize + aCount > lCapacity)
        {
            ReserveByteVector(lBuffer, Math.Max(lSize + aCount, lCapacity * 2));
        }
        byte* lLast = (byte*)*(uint*)((byte*)lBuffer + 16);
        Buffer.MemoryCopy(aValue, lLast, aCount, aCount);
        *(uint*)((byte*)lBuffer + 16) = (uint)(lLast + aCount);
        return aStack;
    }

    /// <summary>
    /// Pops the last aCount bytes of the stack into aValue; popping more than the stack holds is
    /// reported.
    /// </summary>
    internal static thr.Stack_t* PopBytes(thr.Stack_t* aStack, void* aValue, uint aCount)
    {
        NativeStd.ArrayBuffer* lBuffer = (NativeStd.ArrayBuffer*)aStack;
        if (GetSizeBytes(lBuffer) < aCount)
        {
            _invalid_parameter_noinfo();
        }
        byte* lLast = (byte*)*(uint*)((byte*)lBuffer + 16) - aCount;
        Buffer.MemoryCopy(lLast, aValue, aCount, aCount);
        *(uint*)((byte*)lBuffer + 16) = (uint)lLast;
        return aStack;
    }

    /// <summary>
    /// Ends the filling of a stack: its storage shrinks to the bytes it holds.
    /// </summary>
    internal static void FinishBuffer(NativeStd.ArrayBuffer* aBuffer)
    {
        uint lSize = GetSizeBytes(aBuffer);
        if (lSize > 0 && lSize < GetVectorCapacity(aBuffer))
        {
            ReserveByteVector(aBuffer, lSize);
        }
    }

    /// <summary>
    /// Copies [aFirst, aLast) into raw storage at aDest; returns the end of the copy.
    /// </summary>
    internal static byte* UninitializedCopyBytes(byte* aFirst, byte* aLast, byte* aDest, NativeStd.BufferAllocator3* aAllocator)
    {
        long lCount = aLast - aFirst;
        if (lCount > 0)
        {
            Buffer.MemoryCopy(aFirst, aDest, lCount, lCount);
        }
        return aDest + lCount;
    }

    internal static byte* UninitializedMoveBytes(byte* aFirst, byte* aLast, byte* aDest, NativeStd.BufferAllocator3* aAllocator) =>
        UninitializedCopyBytes(aFirst, aLast, aDest, aAllocator);

    internal static byte* MoveBytesWithAllocator(byte* aFirst, byte* aLast, byte* aDest, NativeStd.BufferAllocator3* aAllocator) =>
        UninitializedCopyBytes(aFirst, aLast, aDest, aAllocator);
}
