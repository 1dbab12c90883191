// Module1.Gdiplus.cs: the flat GDI+ functions the drawing helpers call, from libgdiplus.

using System.Runtime.InteropServices;
using Gdiplus;

unsafe internal partial class Module1
{
    /// <summary>
    /// Every import below shares this library name, and the runtime resolves it only when one of
    /// them is first called, so a missing library shows up then rather than at startup.
    /// </summary>
    const string GdiPlusLibrary = "gdiplus";

    /// <summary>
    /// Each flat call reports through its Status return value instead of throwing; handles go in as
    /// raw pointers, and these declarations take no ownership of them.
    /// </summary>
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipBitmapSetResolution(void* bitmap, float xdpi, float ydpi);
    /// <summary>
    /// The name is a pointer to UTF-16 characters that GDI+ reads up to a terminating zero, so the
    /// caller must supply that terminator and keep the buffer fixed for the call; the created
    /// family belongs to the caller and is freed with GdipDeleteFontFamily.
    /// </summary>
    [DllImport(GdiPlusLibrary, CharSet = CharSet.Unicode)] internal static extern Status GdipCreateFontFamilyFromName(char* name, void* fontCollection, GpFontFamily** fontFamily);
    /// <summary>
    /// The new pen is written through the out pointer and belongs to the caller until it is passed
    /// to GdipDeletePen.
    /// </summary>
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipCreatePen1(uint color, float width, Unit unit, GpPen** pen);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipCreateStringFormat(int formatAttributes, ushort language, GpStringFormat** format);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDeleteFont(void* font);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDeleteFontFamily(void* fontFamily);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDeleteGraphics(void* graphics);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDeletePen(void* pen);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDeleteStringFormat(void* format);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDrawImageI(void* graphics, void* image, int x, int y);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDrawImageRect(void* graphics, void* image, float x, float y, float width, float height);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDrawImageRectI(void* graphics, void* image, int x, int y, int width, int height);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDrawLine(void* graphics, void* pen, float x1, float y1, float x2, float y2);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDrawRectangle(void* graphics, void* pen, float x, float y, float width, float height);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipFillRectangle(void* graphics, void* brush, float x, float y, float width, float height);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipGetClipBounds(void* graphics, RectF* rect);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipGetFamily(void* font, GpFontFamily** family);
    /// <summary>
    /// GDI+ writes the matrix's six elements here, so matrixOut must have room for six floats.
    /// </summary>
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipGetMatrixElements(void* matrix, float* matrixOut);
    /// <summary>
    /// This fills a matrix object the caller has already created; it does not allocate one.
    /// </summary>
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipGetWorldTransform(void* graphics, void* matrix);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipResetClip(void* graphics);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipResetWorldTransform(void* graphics);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipRestoreGraphics(void* graphics, uint state);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipScaleWorldTransform(void* graphics, float sx, float sy, MatrixOrder order);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetClipRect(void* graphics, float x, float y, float width, float height, CombineMode combineMode);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetCompositingQuality(void* graphics, CompositingQuality compositingQuality);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetInterpolationMode(void* graphics, InterpolationMode interpolationMode);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetPageScale(void* graphics, float scale);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetPageUnit(void* graphics, Unit unit);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetPixelOffsetMode(void* graphics, PixelOffsetMode pixelOffsetMode);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetSmoothingMode(void* graphics, SmoothingMode smoothingMode);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetStringFormatAlign(void* format, StringAlignment align);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipSetTextRenderingHint(void* graphics, TextRenderingHint mode);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipTranslateWorldTransform(void* graphics, float dx, float dy, MatrixOrder order);
    [DllImport(GdiPlusLibrary)] internal static extern Status GdipDisposeImage(void* image);
    /// <summary>
    /// These two keep private names through EntryPoint so that the int-taking wrappers below can
    /// use the native names.
    /// </summary>
    [DllImport(GdiPlusLibrary, EntryPoint = "GdipFlattenPath")] static extern Status GdipFlattenPathNative(void* path, void* matrix, float flatness);
    [DllImport(GdiPlusLibrary, EntryPoint = "GdipGetPathPoints")] static extern Status GdipGetPathPointsNative(void* path, PointF* points, int count);

    // The path helpers keep the native path in a 32-bit slot and pass it on as a number.
    internal static Status GdipFlattenPath(int path, Matrix* matrix, float flatness) => GdipFlattenPathNative((void*)path, matrix, flatness);

    /// <summary>
    /// The points buffer must hold at least count entries; the count is passed through unchanged.
    /// </summary>
    internal static Status GdipGetPathPoints(int path, PointF* points, int count) => GdipGetPathPointsNative((void*)path, points, count);

    /// <summary>
    /// Records a failed status as the image's last status (Gdiplus::Image::SetStatus); returns it.
    /// </summary>
    internal static Status RecordImageStatus(Image* aImage, Status aStatus)
    {
        // A success leaves an earlier recorded failure in place, so the stored status is the most
        // recent failure rather than the result of the last call.
        if (aStatus != Status.Ok)
        {
            *(Status*)((byte*)aImage + 8) = aStatus;
        }
        // The status is returned unchanged so that a caller can both record it and test it in one
        // expression.
        return aStatus;
    }

    /// <summary>
    /// The image's destructor: its native image (at offset 4) is disposed.
    /// </summary>
    internal static void DestructGdiplusImage(Image* aImage)
    {
        // Offset 4 holds the same native image that the size and resolution getters below read;
        // the status of the dispose call is discarded.
        GdipDisposeImage(*(void**)((byte*)aImage + 4));
    }

    /// <summary>
    /// These imports stay private and are reached through the brush destructor and the image
    /// getters below.
    /// </summary>
    [DllImport(GdiPlusLibrary)] static extern Status GdipDeleteBrush(void* brush);
    [DllImport(GdiPlusLibrary)] static extern Status GdipGetImageWidth(void* image, uint* width);
    [DllImport(GdiPlusLibrary)] static extern Status GdipGetImageHeight(void* image, uint* height);
    [DllImport(GdiPlusLibrary)] static extern Status GdipGetImageHorizontalResolution(void* image, float* resolution);
    [DllImport(GdiPlusLibrary)] static extern Status GdipGetImageVerticalResolution(void* image, float* resolution);

    /// <summary>
    /// The brush's destructor: its native brush (at offset 4) is deleted.
    /// </summary>
    internal static void DestructGdiplusBrush(Brush* aBrush)
    {
        // Offset 4 holds the native brush, as it holds the native image in an image; the status of
        // the delete call is ignored.
        GdipDeleteBrush(*(void**)((byte*)aBrush + 4));
    }

    // Image::GetWidth, GetHeight, GetHorizontalResolution and GetVerticalResolution: a failure is
    // recorded as the image's last status and gives 0.

    internal static uint GetImageWidth(Image* aImage)
    {
        // The width starts at 0 so that it has a defined value even when the native call writes
        // nothing.
        uint lWidth = 0;
        // The native image at offset 4 is queried, and any failing status is stored at offset 8 by
        // RecordImageStatus; the width itself is returned whatever the status was.
        RecordImageStatus(aImage, GdipGetImageWidth(*(void**)((byte*)aImage + 4), &lWidth));
        return lWidth;
    }

    internal static uint GetImageHeight(Image* aImage)
    {
        uint lHeight = 0;
        // The height follows the same path as the width: a failing status goes to offset 8 and the
        // height, possibly still 0, is returned.
        RecordImageStatus(aImage, GdipGetImageHeight(*(void**)((byte*)aImage + 4), &lHeight));
        return lHeight;
    }

    internal static float GetImageHorizontalResolution(Image* aImage)
    {
        // The resolution starts at 0f so that a failed query yields 0 rather than an undefined
        // value.
        float lResolution = 0f;
        // A bitmap whose resolution was never set may report 0 here even when the call succeeds,
        // so a 0 result alone does not mean the query failed.
        RecordImageStatus(aImage, GdipGetImageHorizontalResolution(*(void**)((byte*)aImage + 4), &lResolution));
        return lResolution;
    }

    internal static float GetImageVerticalResolution(Image* aImage)
    {
        float lResolution = 0f;
        // The vertical resolution is read separately from the horizontal one; the two can differ,
        // and a failure of either is recorded the same way at offset 8.
        RecordImageStatus(aImage, GdipGetImageVerticalResolution(*(void**)((byte*)aImage + 4), &lResolution));
        return lResolution;
    }
}
