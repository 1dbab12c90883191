// Module1.Marquee.cs: the point vectors of the marquee and rubber-band tools (gdi.Point_t, two
// floats), the clickable list, the double vectors, the container bases of the line sections and
// the swap of two containers' proxies.

using System.IO;
// The native types are named as the calling Module1 part names them.
using NativeStd;

unsafe internal partial class Module1
{
    internal static void InitPointVectorIteratorAt(NativeStd.GdiPointConstIterator* aIterator, gdi.Point_t* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    /// <summary>
    /// Copies the points between two vector iterators into raw storage at aDest; returns the end of
    /// the copy.
    /// </summary>
    internal static gdi.Point_t* UninitializedCopyPointIteratorRange(NativeStd.GdiPointConstIterator aFirst, NativeStd.GdiPointConstIterator aLast, gdi.Point_t* aDest, NativeStd.NativeStructA* aAllocator)
    {
        void* lFirst = (void*)*(int*)((byte*)&aFirst + 4);
        void* lLast = (void*)*(int*)((byte*)&aLast + 4);
        return (gdi.Point_t*)CopyPlainElements(lFirst, lLast, aDest, 8u);
    }

    /// <summary>
    /// Point vector assignment (points own nothing).
    /// </summary>
    internal static void AssignPointVectorContents(NativeStd.GdiPointVector* aTarget, NativeStd.GdiPointVector* aSource) => AssignPlainVector(aTarget, aSource);

    /// <summary>
    /// The clickable list's destructor: its nodes (next link at 0) and its head (at 20) are freed,
    /// then its proxy. The clickables it lists belong to their layers.
    /// </summary>
    internal static void DestructClickableList(NativeStd.ClickableListBase* aList)
    {
        byte* lHead = (byte*)*(int*)((byte*)aList + 20);
        if (lHead != null)
        {
            byte* lNode = (byte*)*(int*)lHead;
            while (lNode != lHead)
            {
                byte* lNext = (byte*)*(int*)lNode;
                @delete(lNode);
                lNode = lNext;
            }
            @delete(lHead);
            *(int*)((byte*)aList + 20) = 0;
            *(int*)((byte*)aList + 24) = 0;
        }
        FreeContainerProxy(aList);
    }

    internal static void FillDoubles(double* aDest, uint aCount, double* aValue, NativeStd.DoubleAllocator* aAllocator) => FillPlainElements(aDest, aCount, aValue, 8u);

    /// <summary>
    /// After two containers swapped their proxies, each proxy takes the other's owner, so that it
    /// names the container that now holds it.
    /// </summary>
    internal static void SwapProxyOwners(NativeStd._Aux_cont* aLeft, NativeStd._Aux_cont* aRight)
    {
        if (aLeft == null || aRight == null || aLeft == aRight)
        {
            return;
        }
        int lSaved = *(int*)aLeft;
        *(int*)aLeft = *(int*)aRight;
        *(int*)aRight = lSaved;
    }

    /// <summary>
    /// A device communications error, raised to the caller.
    /// </summary>
    internal static void ThrowCommunicationsErrorCore(Globals.CommunicationsError_t* aError)
    {
        throw new IOException("The communication with the device failed.");
    }

    // The container bases' destructors free the containers' proxies.
    internal static void ReleasePrimaryStore(Globals.PrimaryStore* aStore) => FreeContainerProxy(aStore);

    internal static void ReleaseSecondaryStore(SecondaryStore* aStore) => FreeContainerProxy(aStore);

    internal static void ReleaseTertiaryStore(TertiaryStore* aStore) => FreeContainerProxy(aStore);

    internal static void ReleaseCwoBase(SortedTreePtr* aTree) => FreeContainerProxy(aTree);

    /// <summary>
    /// The marquee's referenced member (its pointer in the first word of the slot) is released.
    /// </summary>
    internal static void ReleaseMarqueeMemberReference(bc.PersistentMarqueeImpl_t* aSlot)
    {
        if (*(int*)aSlot != 0)
        {
            ReleaseReference(*(int*)aSlot);
        }
    }

    /// <summary>
    /// The line section adapter's vector base: the vector's proxy is freed.
    /// </summary>
    internal static void DestroyLineSectionAdapterBase(LineSectionAdapterBase* aAdapter) => FreeContainerProxy(aAdapter);
}
