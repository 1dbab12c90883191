// Module1.DibSectionMaps.cs: the map of ids to maps of ids to DIB sections (node 52 bytes, nil flag at
// 49; the inner map's node 24 bytes, nil flag at 21), the find controller's labels and areas,
// positions and colours.

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    const uint NodeMapNodeSize = 52u;
    const int NodeMapNil = 49;
    const uint EntryMapNodeSize = 24u;
    const int EntryMapNil = 21;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TimeSpanLess(Globals.TimeSpan_t* aLeft, Globals.TimeSpan_t* aRight)
    {
        return *(double*)aLeft < *(double*)aRight;
    }

    /// <summary>
    /// The summary that the smart pointer holds (its pointee sits after its table pointer).
    /// </summary>
    internal static adv.AdventureSummary_t* GetAdventureSummaryPointer(Globals.AdventureSummaryPtr* aPointer)
    {
        return *(adv.AdventureSummary_t**)((byte*)aPointer + 4);
    }

    internal static void DestroyMapHolderBase(NativeStd.MapHolderBase* aHolder) => FreeContainerProxy(aHolder);

    internal static void DestroyLabelVectorHolderBase(NativeStd.LabelVectorHolderBase* aHolder) => FreeContainerProxy(aHolder);

    /// <summary>
    /// Map assignment: the target's nodes are freed, then the source's copied under its head.
    /// </summary>
    internal static void AssignEntryMap(NativeStd.EntryMap* aTarget, NativeStd.EntryMap* aSource)
    {
        if (aTarget == aSource)
        {
            return;
        }
        byte* lHead = (byte*)*(int*)((byte*)aTarget + 24);
        EraseTreeSubtree((byte*)*(int*)(lHead + 4), EntryMapNil, null);
        *(int*)lHead = (int)lHead;
        *(int*)(lHead + 4) = (int)lHead;
        *(int*)(lHead + 8) = (int)lHead;
        *(int*)((byte*)aTarget + 28) = 0;
        CopyEntryMap(aTarget, aSource);
    }

    internal static NativeStd.NodeTree._Node* CreateNodeMapHead(NativeStd.NodeMap* aMap) => (NativeStd.NodeTree._Node*)NewTreeHead(NodeMapNodeSize, NodeMapNil);

    internal static NativeStd.EntryTree._Node* CreateEntryMapHead(NativeStd.EntryMap* aMap) => (NativeStd.EntryTree._Node*)NewTreeHead(EntryMapNodeSize, EntryMapNil);

    internal static NativeStd.EntryTree._Node* CopyEntryMapNodes(NativeStd.EntryMap* aMap, NativeStd.EntryTree._Node* aRoot, NativeStd.EntryTree._Node* aParent)
    {
        byte* lHead = (byte*)*(int*)((byte*)aMap + 24);
        return (NativeStd.EntryTree._Node*)CopyTreeSubtree((byte*)aRoot, (byte*)aParent, lHead, EntryMapNodeSize, EntryMapNil, null);
    }

    internal static NativeStd.NodeTree._Node* AllocateTreeNodeArray(uint aCount, NativeStd.NodeTree._Node* aType) => (NativeStd.NodeTree._Node*)AllocateElements(aCount, NodeMapNodeSize);

    internal static NativeStd.EntryTree._Node* AllocateEntryNodeArray(uint aCount, NativeStd.EntryTree._Node* aType) => (NativeStd.EntryTree._Node*)AllocateElements(aCount, EntryMapNodeSize);

    internal static mpl.ItemLabel_t* AllocateLabelArray(uint aCount, mpl.ItemLabel_t* aType) => (mpl.ItemLabel_t*)AllocateElements(aCount, 36u);

    /// <summary>
    /// Gdiplus::Color from alpha, red, green and blue: the ARGB word.
    /// </summary>
    internal static void InitGdiplusColor(Gdiplus.Color* aColor, byte aAlpha, byte aRed, byte aGreen, byte aBlue)
    {
        *(uint*)aColor = ((uint)aAlpha << 24) | ((uint)aRed << 16) | ((uint)aGreen << 8) | aBlue;
    }

    // Positions (geo.Position_t) are two 32-bit semicircle coordinates, 8 bytes.

    internal static geo.Position_t* CopyPositions(geo.Position_t* aFirst, geo.Position_t* aLast, geo.Position_t* aDest, NativeStd.PositionAllocator* aAllocator)
    {
        return (geo.Position_t*)CopyPlainElements(aFirst, aLast, aDest, 8u);
    }

    internal static geo.Position_t* UninitializedCopyPositions(NativeStd.PositionIterator aFirst, NativeStd.PositionIterator aLast, geo.Position_t* aDest, NativeStd.PositionAllocator* aAllocator)
    {
        return (geo.Position_t*)CopyPlainElements(UnwrapPositionIterator(&aFirst), UnwrapPositionIterator(&aLast), aDest, 8u);
    }

    internal static void ReservePositions(NativeStd.PositionVector* aVector, uint aCount)
    {
        ReservePlainVector(aVector, aCount, 8u, 536870911u);
    }

    /// <summary>
    /// The item filter interface's own destructor: the interface holds no members.
    /// </summary>
    internal static void DestroyItemFilterFunctor(mpl.ItemFilterFunctorIntf_t* aFunctor)
    {
    }
}
