// Module1.Layers.cs: the set of display layers (nodes of 20 bytes: the layer at 12, the colour
// at 16 and the nil flag at 17), the track point blocks and double vectors of the track plots, and
// the print canvas's holders.

using gdi;
using Gdiplus;
using Globals;
using NativeStd;
// The native types are named as the calling Module1 part names them.
using gdb;
using map;
using geo;
using bc;
using ioa;

unsafe internal partial class Module1
{
    const uint LayerNodeSize = 20u;
    const int LayerNodeNil = 17;

    internal static LayerTreeNodes._Node** GetLayerLeftLink(LayerTreeNodes._Node* aNode) => (LayerTreeNodes._Node**)aNode;

    internal static LayerTreeNodes._Node** GetLayerParentLink(LayerTreeNodes._Node* aNode) => (LayerTreeNodes._Node**)((byte*)aNode + 4);

    internal static LayerTreeNodes._Node** GetLayerRightLink(LayerTreeNodes._Node* aNode) => (LayerTreeNodes._Node**)((byte*)aNode + 8);

    internal static sbyte* GetLayerIsNilFlag(LayerTreeNodes._Node* aNode) => (sbyte*)((byte*)aNode + LayerNodeNil);

    internal static map.DisplayLayerIntf_t** GetLayerNodeValue(LayerTreeNodes._Node* aNode) => (map.DisplayLayerIntf_t**)((byte*)aNode + 12);

    /// <summary>
    /// The head's left link, which holds the leftmost node.
    /// </summary>
    internal static LayerTreeNodes._Node** GetLeftmostLayerSlot(LayerTree* aTree) => (LayerTreeNodes._Node**)*(int*)((byte*)aTree + 24);

    internal static LayerTreeNodes._Node* CreateLayerHeadNode(LayerTree* aTree) => (LayerTreeNodes._Node*)NewTreeHead(LayerNodeSize, LayerNodeNil);

    internal static LayerTreeNodes._Node* AllocateLayerNodeArray(uint aCount, int aType) => (LayerTreeNodes._Node*)AllocateElements(aCount, LayerNodeSize);

    /// <summary>
    /// The layer a checked iterator of the set stands at; the end (the head) is rejected.
    /// </summary>
    internal static map.DisplayLayerIntf_t** GetLayerIteratorValue(LayerTree.iterator* aIterator)
    {
        CheckTreeDereference(aIterator);
        return GetLayerNodeValue(*(LayerTreeNodes._Node**)((byte*)aIterator + 4));
    }

    /// <summary>
    /// A map iterator is the set's iterator (proxy and node) and a word more: copied whole.
    /// </summary>
    internal static void CopyLayerIterator(LayerMap.iterator* aTarget, LayerMap.iterator* aSource) => CopyBlock(aTarget, aSource, 12u);

    internal static void DestroyLayerStorage(LayerTreeStorage* aTree) => FreeContainerProxy(aTree);

    // Track point blocks and doubles: plain values.

    internal static TrackLinePointBlock_t* AllocateTrackPointBlocks(uint aCount, int aType) => AllocateArray(aCount, (TrackLinePointBlock_t*)null);

    internal static void ConstructTrackBlock(TrackLinePointBlock_t* aPlace, TrackLinePointBlock_t* aValue) => CopyBlock(aPlace, aValue, (uint)sizeof(TrackLinePointBlock_t));

    internal static TrackLinePointBlock_t* MoveTrackBlocksUnchecked(PointBlockIterator aFirst, PointBlockIterator aLast, TrackLinePointBlock_t* aDest, BlockAllocator3* aAllocator)
    {
        return (TrackLinePointBlock_t*)CopyPlainElements((void*)*(int*)((byte*)&aFirst + 4), (void*)*(int*)((byte*)&aLast + 4), aDest, (uint)sizeof(TrackLinePointBlock_t));
    }

    internal static void AssignBlockVector(BlockVector* aTarget, BlockVector* aSource) => AssignPlainVector(aTarget, aSource);

    internal static double* AllocateDoubleArray(uint aCount, int aType) => (double*)AllocateElements(aCount, 8u);

    internal static double* CopyDoublesUnchecked(StandardUnitCore aFirst, StandardUnitCore aLast, double* aDest, DoubleAllocator* aAllocator)
    {
        return (double*)CopyPlainElements((void*)*(int*)((byte*)&aFirst + 4), (void*)*(int*)((byte*)&aLast + 4), aDest, 8u);
    }

    internal static double* MoveDoublesUnchecked(double* aFirst, double* aLast, double* aDest, DoubleAllocator* aAllocator) => (double*)CopyPlainElements(aFirst, aLast, aDest, 8u);

    internal static double* CopyDoublesWithAllocator(double* aFirst, double* aLast, double* aDest, DoubleAllocator* aAllocator) => (double*)CopyPlainElements(aFirst, aLast, aDest, 8u);

    internal static void FillDoublesUnchecked(double* aDest, uint aCount, double* aValue) => FillPlainElements(aDest, aCount, aValue, 8u);

    // The print canvas keeps its renderer and bitmap in owning pointers (the object in the first
    // word).

    internal static GdiPlusRenderer_t* GetHeldRenderer(Globals.RendererHolder* aHolder) => *(GdiPlusRenderer_t**)aHolder;

    internal static Gdiplus.Bitmap* GetHeldBitmap(BitmapHolder* aHolder) => *(Gdiplus.Bitmap**)aHolder;

    internal static void ResetRendererPointer(RendererPointer* aPointer, GdiPlusRenderer_t* aRenderer)
    {
        if (*(GdiPlusRenderer_t**)aPointer != aRenderer)
        {
            @delete(*(void**)aPointer);
        }
        *(GdiPlusRenderer_t**)aPointer = aRenderer;
    }

    internal static void ZeroSize(gdi.Size_t* aSize)
    {
        *(int*)aSize = 0;
        *(int*)((byte*)aSize + 4) = 0;
    }
}
