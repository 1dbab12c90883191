// Module1.FileTypes.cs: the vector of 40-byte file-type elements (record and database holder),
// the vector of 32-bit values, the colour set, and the device file and transfer holders.

// The native types are named as the calling Module1 part names them.
using adv;
using bc;
using gdb;
using gdx;
using Globals;
using mstorcm1;
using Native;
using NativeStd;
using xml;

unsafe internal partial class Module1
{
    internal static ElementNode* AllocateTrackArray(uint aCount, int aType) => (ElementNode*)AllocateElements(aCount, 40u);

    /// <summary>
    /// Builds copies of [aFirst, aLast) in the raw storage at aDest; returns the end of the copies.
    /// </summary>
    internal static ElementNode* UncheckedCopyTrackRange(ElementNode* aFirst, ElementNode* aLast, ElementNode* aDest, ElementSlot* aAllocator)
    {
        for (; aFirst != aLast; aFirst = (ElementNode*)((byte*)aFirst + 40), aDest = (ElementNode*)((byte*)aDest + 40))
        {
            ConstructFileTypeElementCopy((NativeStd.ElementNode*)aDest, (NativeStd.ElementNode*)aFirst);
        }
        return aDest;
    }

    /// <summary>
    /// Builds aCount copies of aValue in the raw storage at aDest.
    /// </summary>
    internal static void UncheckedFillTrackRange(ElementNode* aDest, uint aCount, ElementNode* aValue, ElementSlot* aAllocator)
    {
        for (uint i = 0; i < aCount; i++)
        {
            ConstructFileTypeElementCopy((NativeStd.ElementNode*)((byte*)aDest + i * 40u), (NativeStd.ElementNode*)aValue);
        }
    }

    // The vector of 32-bit values.

    internal static uint* UncheckedCopyUintRange(UintIterator aFirst, UintIterator aLast, uint* aDest, NativeStd.NativeMoveAdapter* aAllocator)
    {
        return (uint*)CopyPlainElements(GetRawIteratorPointer(&aFirst), GetRawIteratorPointer(&aLast), aDest, 4u);
    }

    internal static uint GetUintAllocatorMaxSize(NativeStd.NativeMoveAdapter* aAllocator) => 1073741823u;

    internal static uint* AllocateUintArray(uint aCount, int aType) => (uint*)AllocateElements(aCount, 4u);

    internal static void InitUintIterator(UintIterator* aIterator, uint* aPtr, NativeStd._Container_base_aux* aVector) => InitVectorIteratorAt(aIterator, aPtr, aVector);

    internal static void DestroyUintVectorStorage(UintVectorStorage* aVector) => FreeContainerProxy(aVector);

    internal static void ReleaseTreeCore(TreeCoreBase* aTree) => FreeContainerProxy(aTree);

    // The tree of 68-byte values: nodes of 84 bytes, nil flag at 81.
    internal static TreeNodeBase._Node* AllocateTreeHeadNode(TreeContainer2* aTree) => (TreeNodeBase._Node*)NewTreeHead(84u, 81);

    /// <summary>
    /// The value holder owns the object in its first word: it is deleted and the holder emptied.
    /// </summary>
    internal static void ResetGloValueHolder(GloValueHolder* aHolder)
    {
        @delete(*(void**)aHolder);
        *(int*)aHolder = 0;
    }

    /// <summary>
    /// The transfer reference starts out holding the transfer it is given.
    /// </summary>
    internal static void InitAsyncXferRef(AsyncXferRef* aReference, AsyncDeviceXferIntf_t* aTransfer)
    {
        *(AsyncDeviceXferIntf_t**)aReference = aTransfer;
    }

    /// <summary>
    /// The id that a node of the set of track ids holds after its three links.
    /// </summary>
    internal static gdb.TrackId_t* GetTrackIdPointer(void* aNode) => (gdb.TrackId_t*)((byte*)aNode + 12);

    // The colour set's nodes: the colour at 12, the colour byte at 16 and the nil flag at 17.
    // The accessors below keep the names their callers use: the "right" link is the head's
    // parent (the root), the "left" link the right child and the "head" link the left child.

    internal static ColorTree._Node** GetColorSetRightLink(ColorTree._Node* aNode) => (ColorTree._Node**)((byte*)aNode + 4);

    internal static ColorTree._Node** GetColorSetLeftLink(ColorTree._Node* aNode) => (ColorTree._Node**)((byte*)aNode + 8);

    internal static ColorTree._Node** GetColorSetHeadLink(ColorTree._Node* aNode) => (ColorTree._Node**)aNode;

    internal static sbyte* GetColorSetColorFlag(ColorTree._Node* aNode) => (sbyte*)((byte*)aNode + 17);

    internal static ColorValue* GetColorSetValueAddress(ColorTree._Node* aNode) => (ColorValue*)((byte*)aNode + 12);

    internal static void InitColorSetIterator(ColorSet.const_iterator* aIterator, ColorTree._Node* aNode, ColorSet* aSet) => InitNodeIteratorAt(aIterator, aNode, aSet);

    /// <summary>
    /// The tree's destructor: every node is erased, then the head freed and the container bases
    /// torn down.
    /// </summary>
    internal static void ReleaseTreeContainer(TreeContainer2* aTree)
    {
        EraseSubtree(aTree, *GetHeadRootSlot(aTree));
        @delete(*(void**)((byte*)aTree + 24));
        *(int*)((byte*)aTree + 24) = 0;
        *(int*)((byte*)aTree + 28) = 0;
        ReleaseTreeRoot((TreeRootBase*)aTree);
    }

    /// <summary>
    /// An XML file type (32 bytes) is its name string and its type word; its destructor frees the
    /// name.
    /// </summary>
    internal static void DestroyXmlFileTypeBase(XmlFileTypeBase* aFileType) => TidyNativeString((NativeStd.NativeString*)aFileType);
}
