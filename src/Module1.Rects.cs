// Module1.Rects.cs: the vectors of rectangles (gdi.Rect_t, four floats), the layer set's nil
// flag as the print layers read it, points and the image holder.

unsafe internal partial class Module1
{
    const uint RectSize = 16u;

    internal static gdi.Rect_t* AllocateRectArray(uint aCount, gdi.Rect_t* aType) => (gdi.Rect_t*)AllocateElements(aCount, RectSize);

    internal static void ConstructRectAt(gdi.Rect_t* aPlace, gdi.Rect_t* aValue) => CopyBlock(aPlace, aValue, RectSize);

    internal static void FillRects(gdi.Rect_t* aDest, uint aCount, gdi.Rect_t* aValue, NativeStd.NativeSlot3* aAllocator) => FillPlainElements(aDest, aCount, aValue, RectSize);

    internal static gdi.Rect_t* CopyRectsChecked(NativeStd.Cyt aFirst, NativeStd.Cyt aLast, gdi.Rect_t* aDest, NativeStd.NativeSlot3* aAllocator)
    {
        return (gdi.Rect_t*)CopyPlainElements((void*)*(int*)((byte*)&aFirst + 4), (void*)*(int*)((byte*)&aLast + 4), aDest, RectSize);
    }

    internal static gdi.Rect_t* UncheckedCopyRects(gdi.Rect_t* aFirst, gdi.Rect_t* aLast, gdi.Rect_t* aDest, NativeStd.NativeSlot3* aAllocator) => (gdi.Rect_t*)CopyPlainElements(aFirst, aLast, aDest, RectSize);

    internal static gdi.Rect_t* UncheckedMoveRects(gdi.Rect_t* aFirst, gdi.Rect_t* aLast, gdi.Rect_t* aDest, NativeStd.NativeSlot3* aAllocator) => (gdi.Rect_t*)CopyPlainElements(aFirst, aLast, aDest, RectSize);

    /// <summary>
    /// The rectangle vector's buffer is freed and the vector left empty (rectangles own nothing).
    /// </summary>
    internal static void TidyVectorValues(NativeStd.VectorVal* aVector) => FreePlainVector(aVector);

    internal static void SetPointCoordinates(gdi.Point_t* aPoint, float aX, float aY)
    {
        *(float*)aPoint = aX;
        *(float*)((byte*)aPoint + 4) = aY;
    }

    /// <summary>
    /// The nil flag of a node of the layer set.
    /// </summary>
    internal static sbyte* IsNodeNil(NativeStd.LayerTreeVal._Node* aNode) => (sbyte*)((byte*)aNode + 17);

    internal static void ResetGdiImagePointer(NativeStd.ImageAutoPtr* aPointer, gdi.GdiPlusImage_t* aImage)
    {
        if (*(gdi.GdiPlusImage_t**)aPointer != aImage)
        {
            @delete(*(void**)aPointer);
        }
        *(gdi.GdiPlusImage_t**)aPointer = aImage;
    }

    internal static void SetGdiRectComponents(gdi.Rect_t* aRect, float aX, float aY, float aWidth, float aHeight)
    {
        float* lRect = (float*)aRect;
        lRect[0] = aX;
        lRect[1] = aY;
        lRect[2] = aWidth;
        lRect[3] = aHeight;
    }

    internal static gdi.Rect_t* UninitializedCopyRectRange(NativeStd.RectIterator aFirst, NativeStd.RectIterator aLast, gdi.Rect_t* aDest, NativeStd.NativeSlot3* aAllocator)
    {
        return (gdi.Rect_t*)CopyPlainElements((void*)*(int*)((byte*)&aFirst + 4), (void*)*(int*)((byte*)&aLast + 4), aDest, RectSize);
    }
}
