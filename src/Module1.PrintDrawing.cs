/*
 * Wraps the GDI+ flat API on raw wrapper structs, and adds print-layout and printing helpers built
 * on System.Drawing and Windows Forms. Each wrapper keeps its native handle and a last-status
 * field at fixed byte offsets, and the Record*Status helpers write only failing statuses into that
 * field. Other helpers read or return addresses of fields at fixed offsets inside native track,
 * route-statistics, iterator and container structs. The managed helpers convert margins to and
 * from hundredths, widen margins to cap the print area, fit sizes to a ratio, copy a map image
 * onto a page and draw text one page-sized piece per call. The Init* methods fill static fields
 * with values derived from other static fields.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Casts the solid brush to its base brush and lets DestructGdiplusBrush release it.
    /// </summary>
    internal static unsafe void ReleaseSolidBrush(Gdiplus.SolidBrush* brush)
    {
        DestructGdiplusBrush((Gdiplus.Brush*)brush);
    }

    /// <summary>
    /// A Brush wrapper keeps its native handle at offset 4 and its last status at offset 8, so its
    /// fields sit one slot later than in the pen, font, family and string-format wrappers. Only a
    /// non-zero status is stored, so an earlier error stays recorded until a later error replaces
    /// it, and a success never clears it. The status is returned unchanged in every case.
    /// </summary>
    internal static unsafe Gdiplus.Status RecordBrushStatus(Gdiplus.Brush* brush, Gdiplus.Status status)
    {
        if ((int)status != 0)
        {
            *(Gdiplus.Status*)((byte*)brush + 8) = status;
            return status;
        }

        return status;
    }

    /// <summary>
    /// Stores the native brush pointer at offset 4 of the wrapper, where the brush handle is kept.
    /// </summary>
    internal static unsafe void SetBrushNativeHandle(Gdiplus.Brush* brush, Gdiplus.GpBrush* nativeBrush)
    {
        *(Gdiplus.GpBrush**)((byte*)brush + 4) = nativeBrush;
    }

    /// <summary>
    /// A string-format wrapper keeps its native handle at offset 0 and its last status at offset 4.
    /// A zero status returns Ok without a write, so a recorded error survives later successful
    /// calls.
    /// </summary>
    internal static unsafe Gdiplus.Status RecordStringFormatStatus(Gdiplus.StringFormat* format, Gdiplus.Status newStatus)
    {
        if ((int)newStatus == 0)
        {
            return Gdiplus.Status.Ok;
        }

        *(Gdiplus.Status*)((byte*)format + 4) = newStatus;
        return newStatus;
    }

    internal static unsafe Gdiplus.Status SetStringFormatAlignment(Gdiplus.StringFormat* format, Gdiplus.StringAlignment align)
    {
        // The native handle is read from offset 0, and the call's result goes through
        // RecordStringFormatStatus so that a failure is kept on the wrapper.
        Gdiplus.Status result = RecordStringFormatStatus(format, GdipSetStringFormatAlign(*(Gdiplus.GpStringFormat**)format, align));
        return result;
    }

    internal static unsafe Gdiplus.Status DrawLineCoordinates(Gdiplus.Graphics* graphics, Gdiplus.Pen* pen, float x1, float y1, float x2, float y2)
    {
        // Every Graphics wrapper call in this class reads the native handle from offset 0 and
        // passes the raw result through CheckGdiStatus together with the wrapper.
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipDrawLine(*(Gdiplus.GpGraphics**)graphics, *(Gdiplus.GpPen**)pen, x1, y1, x2, y2));
        return result;
    }

    internal static unsafe Gdiplus.Status DrawLinePoints(Gdiplus.Graphics* graphics, Gdiplus.Pen* pen, Gdiplus.PointF* pt1, Gdiplus.PointF* pt2)
    {
        // A PointF is read as two consecutive floats, X then Y, so pt1 and pt2 are unpacked into
        // the four-coordinate overload.
        Gdiplus.Status result = DrawLineCoordinates(graphics, pen, *(float*)pt1, *((float*)pt1 + 1), *(float*)pt2, *((float*)pt2 + 1));
        return result;
    }

    internal static unsafe Gdiplus.Status SetPageScale(Gdiplus.Graphics* graphics, float scale)
    {
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipSetPageScale(*(Gdiplus.GpGraphics**)graphics, scale));
        return result;
    }

    internal static unsafe Gdiplus.Status TranslateWorldTransform(Gdiplus.Graphics* graphics, float dx, float dy, Gdiplus.MatrixOrder order)
    {
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipTranslateWorldTransform(*(Gdiplus.GpGraphics**)graphics, dx, dy, order));
        return result;
    }

    internal static void InitRadianConversionFactor()
    {
        // Divides mir by 180 and stores the result in mis. Nothing here orders this call relative
        // to other code, so callers must run it before mis is read.
        mis = mir / 180d;
    }

    internal static unsafe void DeleteStringFormat(Gdiplus.StringFormat* format)
    {
        GdipDeleteStringFormat(*(Gdiplus.GpStringFormat**)format);
    }

    internal static unsafe Gdiplus.StringFormat* CreateStringFormat(Gdiplus.StringFormat* format, int formatFlags, ushort language)
    {
        *(Gdiplus.GpStringFormat**)format = null;
        *(Gdiplus.Status*)((byte*)format + 4) = GdipCreateStringFormat(formatFlags, language, (Gdiplus.GpStringFormat**)format);
        return format;
    }

    internal static unsafe void DeletePen(Gdiplus.Pen* pen)
    {
        GdipDeletePen(*(Gdiplus.GpPen**)pen);
    }

    internal static unsafe uint GetColorArgb(Gdiplus.Color* color)
    {
        // The first 32 bits of the Color struct are returned reinterpreted as unsigned, and GDI+
        // reads them as the ARGB value.
        uint argb = (uint)(*(int*)color);
        return argb;
    }

    internal static unsafe Gdiplus.Pen* CreatePen(Gdiplus.Pen* pen, Gdiplus.Color* color, float width)
    {
        // The pen width is interpreted in world units, so it scales with the page transform of
        // whatever Graphics draws with it.
        Gdiplus.Unit unit = Gdiplus.Unit.UnitWorld;
        *(Gdiplus.GpPen**)pen = null;
        *(Gdiplus.Status*)((byte*)pen + 4) = GdipCreatePen1(GetColorArgb(color), width, unit, (Gdiplus.GpPen**)pen);
        return pen;
    }

    internal static unsafe Gdiplus.Status GetClipBounds(Gdiplus.Graphics* graphics, Gdiplus.RectF* rect)
    {
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipGetClipBounds(*(Gdiplus.GpGraphics**)graphics, rect));
        return result;
    }

    internal static unsafe Gdiplus.Status ResetWorldTransform(Gdiplus.Graphics* graphics)
    {
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipResetWorldTransform(*(Gdiplus.GpGraphics**)graphics));
        return result;
    }

    internal static unsafe Gdiplus.Status SetClipRect(Gdiplus.Graphics* graphics, Gdiplus.RectF* rect, Gdiplus.CombineMode combineMode)
    {
        // A RectF is read as four consecutive floats, X, Y, Width and Height, which the flat call
        // takes separately.
        float* bounds = (float*)rect;
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipSetClipRect(*(Gdiplus.GpGraphics**)graphics, bounds[0], bounds[1], bounds[2], bounds[3], combineMode));
        return result;
    }

    internal static unsafe void DeleteFont(Gdiplus.Font* font)
    {
        GdipDeleteFont(*(Gdiplus.GpFont**)font);
    }

    internal static unsafe void SetFontHandle(Gdiplus.Font* font, Gdiplus.GpFont* Font)
    {
        *(Gdiplus.GpFont**)font = Font;
    }

    /// <summary>
    /// Overwrites both fields of the family wrapper, so the previous status is replaced even when
    /// the new one is Ok.
    /// </summary>
    internal static unsafe Gdiplus.FontFamily* SetFontFamilyHandle(Gdiplus.FontFamily* family, Gdiplus.GpFontFamily* nativeFamily, Gdiplus.Status status)
    {
        *(Gdiplus.Status*)((byte*)family + 4) = status;
        *(Gdiplus.GpFontFamily**)family = nativeFamily;
        return family;
    }

    internal static unsafe Gdiplus.Status RecordFontFamilyStatus(Gdiplus.FontFamily* family, Gdiplus.Status status)
    {
        if ((int)status != 0)
        {
            *(Gdiplus.Status*)((byte*)family + 4) = status;
            return status;
        }

        return status;
    }

    internal static unsafe Gdiplus.Status RecordFontStatus(Gdiplus.Font* font, Gdiplus.Status status)
    {
        if ((int)status != 0)
        {
            *(Gdiplus.Status*)((byte*)font + 4) = status;
            return status;
        }

        return status;
    }

    /// <summary>
    /// A null family records InvalidParameter on the font wrapper and makes no native call.
    /// Otherwise the native call writes the family handle straight into offset 0 of the family
    /// wrapper, and a failing status is recorded on both the family and the font.
    /// </summary>
    internal static unsafe Gdiplus.Status GetFontFamily(Gdiplus.Font* font, Gdiplus.FontFamily* family)
    {
        if (family == null)
        {
            return RecordFontStatus(font, Gdiplus.Status.InvalidParameter);
        }
        else
        {
            Gdiplus.Status status = GdipGetFamily(*(Gdiplus.GpFont**)font, (Gdiplus.GpFontFamily**)family);
            RecordFontFamilyStatus(family, status);
            return RecordFontStatus(font, status);
        }
    }

    internal static unsafe void DeleteFontFamily(Gdiplus.FontFamily* family)
    {
        GdipDeleteFontFamily(*(Gdiplus.GpFontFamily**)family);
    }

    /// <summary>
    /// Resets the handle to null and the status to Ok, which leaves the wrapper in the same state
    /// as a successful create that produced no handle.
    /// </summary>
    internal static unsafe Gdiplus.FontFamily* ClearFontFamily(Gdiplus.FontFamily* family)
    {
        *(Gdiplus.GpFontFamily**)family = null;
        *(Gdiplus.Status*)((byte*)family + 4) = Gdiplus.Status.Ok;
        return family;
    }

    internal static unsafe Gdiplus.FontFamily* CreateFontFamily(Gdiplus.FontFamily* family, char* name, Gdiplus.FontCollection* fontCollection)
    {
        *(Gdiplus.GpFontFamily**)family = null;
        // A font-collection wrapper keeps its native pointer at offset 4. A null collection passes
        // null to the native call.
        Gdiplus.GpFontCollection* nativeCollection = fontCollection != null ? *(Gdiplus.GpFontCollection**)((byte*)fontCollection + 4) : null;
        *(Gdiplus.Status*)((byte*)family + 4) = GdipCreateFontFamilyFromName(name, nativeCollection, (Gdiplus.GpFontFamily**)family);
        return family;
    }

    /// <summary>
    /// gstate is the value returned by an earlier save of the same Graphics, and the call hands it
    /// back to GDI+.
    /// </summary>
    internal static unsafe Gdiplus.Status RestoreGraphics(Gdiplus.Graphics* graphics, uint gstate)
    {
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipRestoreGraphics(*(Gdiplus.GpGraphics**)graphics, gstate));
        return result;
    }

    internal static unsafe void ClearDisplayLayerFlag(map.GdbDisplayLayer_t* layer)
    {
        *(sbyte*)((byte*)layer + 151) = 0;
    }

    /// <summary>
    /// Returns a fixed value that does not depend on the layer passed in. The grid layer returns 2
    /// and the page legend returns 8.
    /// </summary>
    internal static unsafe int GetGdbLayerOrder(bc.PrintLayerGdb_t* layer)
    {
        return 1;
    }

    internal static unsafe int GetGridLayerOrder(bc.PrintLayerGrid_t* layer)
    {
        return 2;
    }

    internal static unsafe void DrawPageLegendItem(bc.PrintLayerPageLegend_t* legend, geo.Position_t* position, Globals.LegendItem* item)
    {
    }

    internal static unsafe void DrawPageLegendCircle(bc.PrintLayerPageLegend_t* legend, geo.Position_t* position, geo.Circle_t* circle, Globals.LegendItem* item)
    {
    }

    internal static unsafe int GetPageLegendOrder(bc.PrintLayerPageLegend_t* legend)
    {
        return 8;
    }

    /// <summary>
    /// The phase is fixed and does not depend on the legend passed in.
    /// </summary>
    internal static unsafe map.RenderPhase_t GetPageLegendPhase(bc.PrintLayerPageLegend_t* legend)
    {
        return map.RenderPhase_t.RENDER_PHASE_FINISH_DISPLAY_LIST;
    }

    internal static unsafe Gdiplus.Status DrawRectangleF(Gdiplus.Graphics* graphics, Gdiplus.Pen* pen, Gdiplus.RectF* rect)
    {
        float* bounds = (float*)rect;
        // Unpacks the RectF into X, Y, Width and Height for DrawRectOutline.
        Gdiplus.Status result = DrawRectOutline(graphics, pen, bounds[0], bounds[1], bounds[2], bounds[3]);
        return result;
    }

    internal static unsafe void SetShowGrid(bc.PrintCanvasMapImage_t* canvas, [MarshalAs(UnmanagedType.U1)] bool aShowGrid)
    {
        *(bool*)((byte*)canvas + 12) = aShowGrid;
    }

    internal static unsafe void SetShowFindResults(bc.PrintCanvasMapImage_t* canvas, [MarshalAs(UnmanagedType.U1)] bool aShowFindResults)
    {
        *(bool*)((byte*)canvas + 13) = aShowFindResults;
    }

    internal static unsafe gdi.Point_t* SubtractSizeFromPoint(gdi.Point_t* aResult, gdi.Point_t* aPoint, gdi.Size_t* aSize)
    {
        float* point = (float*)aPoint;
        float* size = (float*)aSize;
        // Subtracts in double and narrows back to float. For example, point (10, 5) minus size (3,
        // 2) gives (7, 3).
        SetPointCoordinates(aResult, (float)((double)point[0] - (double)size[0]), (float)((double)point[1] - (double)size[1]));
        return aResult;
    }

    internal static void DrawOutlineRectangle(Graphics aGraphics, RectangleF aRect)
    {
        // In a Graphics whose page unit is the inch, a width of 1/DpiX is one device pixel; at 600
        // dpi it is about 0.00167 inch. The pen is disposed as soon as the rectangle has been
        // drawn.
        using (Pen pen = new Pen(Color.Black, (float)(1d / aGraphics.DpiX)))
        {
            aGraphics.DrawRectangle(pen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
        }
    }

    internal static void DrawMapPageImage(Graphics aGraphics, Bitmap aMapImage, bc.PrintMapLayout_t.MapPage_t aMapPage)
    {
        // The portion rectangle is multiplied by the bitmap's pixels per inch to give a source
        // rectangle in pixels. For example, portion X = 2 on a 300 dpi bitmap starts at pixel 600.
        RectangleF portion = aMapPage.MapPortionRect;
        RectangleF srcRect = new RectangleF(
            (float)((double)portion.X * aMapImage.HorizontalResolution),
            (float)((double)portion.Y * aMapImage.VerticalResolution),
            (float)((double)portion.Width * aMapImage.HorizontalResolution),
            (float)((double)portion.Height * aMapImage.VerticalResolution));
        // The outline is drawn after the image so that it lies on top of the image edges.
        aGraphics.DrawImage(aMapImage, aMapPage.MapRect, srcRect, GraphicsUnit.Pixel);
        DrawOutlineRectangle(aGraphics, aMapPage.MapRect);
    }

    internal static unsafe gdi.Size_t* SetSize(gdi.Size_t* aResult, Size aSize)
    {
        // Passes on the integer width and height of the Size to the component overload.
        SetSize(aResult, aSize.Width, aSize.Height);
        return aResult;
    }

    internal static unsafe gdi.Rect_t* SetRect(gdi.Rect_t* aResult, RectangleF aRectangle)
    {
        SetGdiRectComponents(aResult, aRectangle.X, aRectangle.Y, aRectangle.Width, aRectangle.Height);
        return aResult;
    }

    internal static void ConfigureMarginBounds(Native.NumericTextBox_t aMarginControl, float aMinimumValue)
    {
        // The lower bound comes from the caller, the upper bound from the static mkv, and the
        // control shows two decimals.
        decimal mimimum = new decimal(aMinimumValue);
        aMarginControl.Minimum = mimimum;
        decimal maximum = new decimal(mkv);
        aMarginControl.Maximum = maximum;
        aMarginControl.DecimalPlaces = 2;
    }

    internal static void ScaleMarginValues(Native.NumericTextBox_t aMarginControl, double aAdjustmentFactor)
    {
        // All three values are read before any is written, so each is scaled from its own original
        // value. For example, a factor of 2.54 turns 1.00 into 2.54.
        double margValue = decimal.ToDouble(aMarginControl.Value) * aAdjustmentFactor;
        double margMin = decimal.ToDouble(aMarginControl.Minimum) * aAdjustmentFactor;
        double margMax = decimal.ToDouble(aMarginControl.Maximum) * aAdjustmentFactor;
        aMarginControl.Minimum = new decimal(margMin);
        aMarginControl.Maximum = new decimal(margMax);
        aMarginControl.Value = new decimal(margValue);
    }

    internal static void SetMarginFromHundredths(Native.NumericTextBox_t aMarginControl, int aValue)
    {
        // The value is kept in hundredths, so 125 becomes 1.25. Rounding to two places strips the
        // binary error that multiplying by 0.01 can add before the value is turned into a decimal.
        double intAsDouble = Math.Round(aValue * 0.01, 2);
        decimal margValue = new decimal(intAsDouble);
        aMarginControl.Value = margValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static int GetMarginInHundredths(Native.NumericTextBox_t aMarginControl, [MarshalAs(UnmanagedType.U1)] bool aMarginInInches)
    {
        // In inches the value is multiplied by 100. Otherwise it is multiplied by mkw × 100.
        double value = decimal.ToDouble(aMarginControl.Value);
        if (aMarginInInches)
        {
            value = value * 100d;
        }
        else
        {
            value = value * (mkw * 100d);
        }

        // Ceiling rounds any fraction up, so 1.251 in gives 125.1 and then 126. The stored margin
        // is therefore never smaller than the value shown.
        int margValue = (int)Math.Ceiling(value);
        return margValue;
    }

    internal static void CenterHorizontalMargins(Margins aMargins, int aPrintAreaWidth, int aSizeLimit)
    {
        // A limit of zero or below means no cap. Otherwise each side grows by half the excess,
        // rounded up. For example, width 900 with limit 850 adds 25 to each side, while an excess
        // of 51 adds 26 to each side and leaves an area of 848. Margins is a class, so the caller
        // sees the change.
        if (aSizeLimit > 0 && aPrintAreaWidth > aSizeLimit)
        {
            int overlap = (int)Math.Ceiling((aPrintAreaWidth - aSizeLimit) / 2d);
            aMargins.Left = aMargins.Left + overlap;
            aMargins.Right = aMargins.Right + overlap;
        }
    }

    internal static void CenterVerticalMargins(Margins aMargins, int aPrintAreaHeight, int aSizeLimit)
    {
        // Same rule as CenterHorizontalMargins, applied to the top and bottom margins against the
        // height.
        if (aSizeLimit > 0 && aPrintAreaHeight > aSizeLimit)
        {
            int overlap = (int)Math.Ceiling((aPrintAreaHeight - aSizeLimit) / 2d);
            aMargins.Top = aMargins.Top + overlap;
            aMargins.Bottom = aMargins.Bottom + overlap;
        }
    }

    internal static unsafe uint GetTrackFlags(gdb.Track_t* track)
    {
        // Reads the 32-bit value at offset 152 of the track and reinterprets it as unsigned.
        return (uint)(*(int*)((byte*)track + 152));
    }

    internal static void InitHalfCircleRatio()
    {
        // Stores mle / (2 × mlh) in mlf.
        mlf = mle / (2d * mlh);
    }

    internal static void InitInverseAngleFactor()
    {
        // Stores 180 / mlh in mli.
        mli = 180d / mlh;
    }

    internal static unsafe uint GetRouteStatsPrimary(gdb.RouteStats_t* stats)
    {
        // The route-statistics accessors return the two 32-bit values at offsets 0 and 4, or the
        // addresses of fields at fixed offsets. Each accessor's name gives its offset.
        return (uint)(*(int*)stats);
    }

    internal static unsafe uint GetRouteStatsSecondary(gdb.RouteStats_t* stats)
    {
        return (uint)(*(int*)((byte*)stats + 4));
    }

    internal static unsafe Globals.CoordinateSlot* GetRouteStatsSlotAt8(gdb.RouteStats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 8);
    }

    internal static unsafe Globals.LayoverDuration* GetRouteStatsSlotAt24(gdb.RouteStats_t* stats)
    {
        return (Globals.LayoverDuration*)((byte*)stats + 24);
    }

    internal static unsafe Globals.CoordinateSlot* GetRouteStatsSlotAt40(gdb.RouteStats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 40);
    }

    internal static unsafe Globals.CoordinateSlot* GetRouteStatsSlotAt56(gdb.RouteStats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 56);
    }

    internal static unsafe Globals.CoordinateSlot* GetRouteStatsSlotAt72(gdb.RouteStats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 72);
    }

    internal static unsafe Globals.Counter* GetRouteStatsSlotAt88(gdb.RouteStats_t* stats)
    {
        return (Globals.Counter*)((byte*)stats + 88);
    }

    internal static unsafe Globals.CoordinateSlot* GetRouteStatsSlotAt96(gdb.RouteStats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 96);
    }

    internal static unsafe Globals.CoordinateSlot* GetRouteStatsSlotAt112(gdb.RouteStats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 112);
    }

    internal static unsafe double GetPointDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        // Returns the straight-line planar distance computed by PlanarDistance.
        return PlanarDistance(aPointA, aPointB);
    }

    internal static unsafe void ClearRouteStatsSlot(gdb.RouteStats_t* stats)
    {
        // Releases the counter at offset 88, the same field GetRouteStatsSlotAt88 returns.
        ReleaseHandleSlot((Globals.Counter*)((byte*)stats + 88));
    }

    internal static unsafe Globals.Counter* ClearCounter(Globals.Counter* counter)
    {
        *(int*)counter = 0;
        return counter;
    }

    [SpecialName]
    internal static unsafe NativeStd.NativeStructOne* AssignIteratorState(NativeStd.NativeStructOne* target, NativeStd.NativeStructOne* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe NativeStd.NativeStructTwo* AssignIteratorRange(NativeStd.NativeStructTwo* target, NativeStd.NativeStructTwo* source)
    {
        return target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasMarker(Globals.DaqHandle* handle)
    {
        // True when the first 32-bit value of the handle is non-zero.
        return *(int*)handle != 0;
    }

    internal static unsafe NativeStd.RectIterator* GetContainerFirstIterator(NativeStd.RectContainer* container, NativeStd.RectIterator* iterator)
    {
        // Builds an iterator from the element pointer stored at offset 12 of the container and
        // binds the iterator to that container.
        InitVectorIterator(iterator, *(gdi.Rect_t**)((byte*)container + 12), (NativeStd._Container_base_aux*)container);
        return iterator;
    }

    internal static unsafe NativeStd.RectIterator* GetContainerLastIterator(NativeStd.RectContainer* container, NativeStd.RectIterator* iterator)
    {
        // Same as GetContainerFirstIterator, but starts from the element pointer stored at offset
        // 16.
        InitVectorIterator(iterator, *(gdi.Rect_t**)((byte*)container + 16), (NativeStd._Container_base_aux*)container);
        return iterator;
    }

    [SpecialName]
    internal static unsafe NativeStd.Capacity24* AssignCursor(NativeStd.Capacity24* target, NativeStd.Capacity24* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe NativeStd.NativeStructThree* AssignDataBlock(NativeStd.NativeStructThree* target, NativeStd.NativeStructThree* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe NativeStd.NativeStructFour* AssignByteArray(NativeStd.NativeStructFour* target, NativeStd.NativeStructFour* source)
    {
        return target;
    }

    internal static unsafe gdi.Rect_t* CopyRectRange(NativeStd.RectContainer* container, NativeStd.RectIterator _First, NativeStd.RectIterator _Last, gdi.Rect_t* _Ptr)
    {
        // Copies the elements from _First up to _Last into the storage at _Ptr and passes in the
        // container's member at offset 8. The result comes from UninitializedCopyRectRange.
        return UninitializedCopyRectRange(_First, _Last, _Ptr, (NativeStd.NativeSlot3*)((byte*)container + 8));
    }

    internal static unsafe gdi.Rect_t* UncheckedIteratorToRect(NativeStd.RectIterator* _It)
    {
        // Goes through ToRectFromIterator to GetIteratorRect, so the result is the raw element
        // pointer at offset 4 of the iterator.
        return ToRectFromIterator(_It, default(NativeStd._Different_checked_iterator_base_type_tag));
    }

    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetIteratorTag(NativeStd.RectIterator* iterator, gdi.Rect_t** rect)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe gdi.Rect_t* ToRectFromIterator(NativeStd.RectIterator* _It, NativeStd._Different_checked_iterator_base_type_tag tag)
    {
        return GetIteratorRect(_It);
    }

    internal static unsafe gdi.Rect_t* GetIteratorRect(NativeStd.RectIterator* iterator)
    {
        // An iterator keeps its current element pointer at offset 4.
        return *(gdi.Rect_t**)((byte*)iterator + 4);
    }

    internal static unsafe NativeStd.KeyContainer.IteratorBase* InitKeyGroup(NativeStd.KeyContainer* container, NativeStd.KeyContainer.IteratorBase* iterator)
    {
        // Reads the head node from offset 20 of the container, follows the link that LfHeadLink
        // gives for that node, and starts the iterator at the node found there.
        NativeStd.KeyContainer._Node* head = *(NativeStd.KeyContainer._Node**)((byte*)container + 20);
        InitTrackMapIteratorBase(iterator, (NativeStd.KeyContainerNodes._Node*)(*(NativeStd.KeyContainer._Node**)LfHeadLink((NativeStd.lf._Node*)head)), container);
        return iterator;
    }

    internal static void InitHalfCircleFactor()
    {
        // Stores mnj / (2 × mpi) in mnk.
        mnk = mnj / (2d * mpi);
    }

    internal static void InitAngleFactor()
    {
        // Stores 180 / mpi in mpj.
        mpj = 180d / mpi;
    }

    internal static unsafe double GetPointDistanceSquared(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        // Returns the same value as GetPointDistance, the distance with the square root taken.
        return PlanarDistance(aPointA, aPointB);
    }

    internal static unsafe Size GetImageDisplaySize(Graphics aGraphics, Gdiplus.Image* aMapImage)
    {
        Gdiplus.Image* image = aMapImage;
        // Turns pixel size into display size: pixels ÷ image dpi × Graphics dpi. For example, 600
        // px at 300 dpi drawn on a 96 dpi Graphics gives 192. The result is cut to an int, not
        // rounded.
        return new Size(
            (int)((double)(float)GetImageWidth(image) * aGraphics.DpiX / GetImageHorizontalResolution(image)),
            (int)((double)(float)GetImageHeight(image) * aGraphics.DpiY / GetImageVerticalResolution(image)));
    }

    internal static void StyleImageButton(ToolStripButton aButton, string aImageKey)
    {
        // Puts the image above the text at its own size, with white drawn as transparent.
        aButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        aButton.BackColor = SystemColors.ButtonHighlight;
        aButton.ImageKey = aImageKey;
        aButton.ImageAlign = ContentAlignment.BottomCenter;
        aButton.ImageScaling = ToolStripItemImageScaling.None;
        aButton.ImageTransparentColor = Color.White;
        aButton.TextImageRelation = TextImageRelation.ImageAboveText;
    }

    internal static unsafe Gdiplus.Status DrawImageRect(Gdiplus.Graphics* graphics, Gdiplus.Image* image, int x, int y, int width, int height)
    {
        // An image wrapper keeps its native pointer at offset 4. A null wrapper passes a null
        // image to GDI+, and the resulting status still goes through CheckGdiStatus.
        Gdiplus.GpImage* nativeImage = image != null ? *(Gdiplus.GpImage**)((byte*)image + 4) : null;
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipDrawImageRectI(*(Gdiplus.GpGraphics**)graphics, nativeImage, x, y, width, height));
        return result;
    }

    internal static unsafe Gdiplus.Status DrawImagePoint(Gdiplus.Graphics* graphics, Gdiplus.Image* image, int x, int y)
    {
        // Same image-pointer lookup as DrawImageRect, but draws at the image's own size.
        Gdiplus.GpImage* nativeImage = image != null ? *(Gdiplus.GpImage**)((byte*)image + 4) : null;
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipDrawImageI(*(Gdiplus.GpGraphics**)graphics, nativeImage, x, y));
        return result;
    }

    internal static unsafe Gdiplus.Status SetPixelOffsetMode(Gdiplus.Graphics* graphics, Gdiplus.PixelOffsetMode pixelOffsetMode)
    {
        Gdiplus.Status result = CheckGdiStatus(graphics, GdipSetPixelOffsetMode(*(Gdiplus.GpGraphics**)graphics, pixelOffsetMode));
        return result;
    }

    internal static unsafe void DeleteGraphics(Gdiplus.Graphics* graphics)
    {
        GdipDeleteGraphics(*(Gdiplus.GpGraphics**)graphics);
    }

    internal static unsafe void SetGraphicsHandle(Gdiplus.Graphics* graphics, Gdiplus.GpGraphics* nativeGraphics)
    {
        *(Gdiplus.GpGraphics**)graphics = nativeGraphics;
    }

    internal static unsafe double GetPointDistanceFromPoints(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        // Returns the same distance as GetPointDistance.
        return PlanarDistance(aPointA, aPointB);
    }

    private static unsafe double PlanarDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        float* pointA = (float*)aPointA;
        float* pointB = (float*)aPointB;
        // Each difference is computed in double, narrowed to float and then squared in double. For
        // example, (0,0) and (3,4) give √(9 + 16) = 5.
        float dx = Math.Abs((float)((double)pointA[0] - (double)pointB[0]));
        float dy = Math.Abs((float)((double)pointA[1] - (double)pointB[1]));
        double value = (double)dx * (double)dx;
        double value0 = (double)dy * (double)dy;
        return Math.Sqrt(value + value0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSet(Globals.Flag* flag)
    {
        // Tests the second byte of the flag struct; the first byte is not read.
        return *((byte*)flag + 1) != 0;
    }

    internal static unsafe uint RoundToUInt(double* aValue)
    {
        uint result;
        // Adds 0.5 before truncating, so positive halves round up: 2.5 becomes 3, and 2.4 becomes
        // 2.
        if (*aValue >= 0d)
        {
            result = (uint)(*aValue + 0.5);
        }
        else
        {
            result = (uint)(*aValue - 0.5);
        }

        return result;
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt880(gdb.TrackSegment_t.Stats_t* stats)
    {
        // The segment-statistics accessors return addresses at fixed offsets inside the stats
        // struct, each typed as the field it points to. Each accessor's name gives its offset.
        return (Globals.CoordinateSlot*)((byte*)stats + 880);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt896(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 896);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt824(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 824);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt840(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 840);
    }

    internal static unsafe Globals.FlagPairWrapper* GetSegmentFlagAt208(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.FlagPairWrapper*)((byte*)stats + 208);
    }

    internal static unsafe Globals.FlagPairWrapper* GetSegmentFlagAt210(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.FlagPairWrapper*)((byte*)stats + 210);
    }

    internal static unsafe Globals.FlagPairWrapper* GetSegmentFlagAt176(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.FlagPairWrapper*)((byte*)stats + 176);
    }

    internal static unsafe Globals.FlagPairWrapper* GetSegmentFlagAt178(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.FlagPairWrapper*)((byte*)stats + 178);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt120(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 120);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt136(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 136);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt88(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 88);
    }

    internal static unsafe Globals.CoordinateSlot* GetSegmentStatsAt104(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.CoordinateSlot*)((byte*)stats + 104);
    }

    internal static unsafe Globals.LayoverDuration* GetSegmentVectorAt72(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.LayoverDuration*)((byte*)stats + 72);
    }

    internal static unsafe Globals.LayoverDuration* GetSegmentVectorAt56(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.LayoverDuration*)((byte*)stats + 56);
    }

    internal static unsafe Globals.LayoverDuration* GetSegmentVectorAt40(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (Globals.LayoverDuration*)((byte*)stats + 40);
    }

    internal static unsafe double* GetSegmentDoubleAt24(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (double*)((byte*)stats + 24);
    }

    internal static unsafe uint* GetSegmentUIntAt32(gdb.TrackSegment_t.Stats_t* stats)
    {
        return (uint*)((byte*)stats + 32);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ValidatePrintPermission(ref string aErrorMessage, ref string aCaption)
    {
        // Fails when the selection does not hold the product, or when the current product is
        // flagged. Only a failure fills the caption and message, and both come from the resource
        // manager.
        if (!SelectionHoldsProduct(GetMapDisplayCollection().ProductSelection()) || IsProductFlagged(GetMapDisplayCollection().CurrentProduct()))
        {
            aCaption = GetResManager().GetString("Print Map");
            aErrorMessage = GetResManager().GetString("Map printing is restricted");
            return false;
        }

        return true;
    }

    internal static SizeF FitSizeToRatio(SizeF aBaseSize, float aWidthToHeightRatio)
    {
        float width;
        float height;
        // Starts from the shorter side and keeps width ÷ height equal to the ratio, shrinking the
        // other side if it overflows. For example, base 10×6 with ratio 2 first tries 12×6; 12 is
        // wider than 10, so the result is 10×5.
        if ((double)aBaseSize.Height < (double)aBaseSize.Width)
        {
            height = aBaseSize.Height;
            width = (float)((double)height * aWidthToHeightRatio);
            if ((double)width > (double)aBaseSize.Width)
            {
                width = aBaseSize.Width;
                height = (float)((double)width / aWidthToHeightRatio);
            }
        }
        else
        {
            width = aBaseSize.Width;
            height = (float)((double)width / aWidthToHeightRatio);
            if ((double)height > (double)aBaseSize.Height)
            {
                height = aBaseSize.Height;
                width = (float)((double)height * aWidthToHeightRatio);
            }
        }

        return new SizeF(width, height);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfirmPrintAllowed()
    {
        string errorMessage = string.Empty;
        string caption = string.Empty;
        // The && means alwl runs only after ValidatePrintPermission passes, so the message shown
        // comes from whichever check failed first.
        if (ValidatePrintPermission(ref errorMessage, ref caption) && alwl(ref errorMessage, ref caption))
        {
            return true;
        }

        // Resource strings hold a backslash followed by n as two characters, and these are turned
        // into real line breaks before the box is shown over the main window.
        MessageBox.Show((IWin32Window)GetApplication().MainWindowHandle, errorMessage.Replace("\\n", "\n"), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
    }

    /// <summary>
    /// Draws as much text as fits from aStartIndex and returns where the next call should start, or
    /// -1 when everything was drawn. Callers loop on the return value, and each call moves the
    /// transform down by the height drawn, so the next piece lands below this one.
    /// </summary>
    internal static int DrawWrappedText(Graphics aGraphics, string aText, Font aFont, int aStartIndex)
    {
        int nextIndex = -1;
        string text = aText.Substring(aStartIndex);
        StringFormat format = new StringFormat();
        // LineLimit counts only whole lines, so the last line drawn is never clipped.
        format.FormatFlags = StringFormatFlags.LineLimit;
        RectangleF clip = aGraphics.ClipBounds;
        // Mono measures and draws a text's box on a page in inches in the units it draws text in
        // (see MeasureString): there the box goes in those units, and the height drawn comes back
        // in inches.
        SizeF perInch = aGraphics.PageUnit == GraphicsUnit.Inch ? TextUnitsPerInch(aGraphics, aFont) : new SizeF(1f, 1f);
        SizeF layoutSize = new SizeF(clip.Right * perInch.Width, clip.Bottom * perInch.Height);
        format.Alignment = StringAlignment.Near;
        int charactersFitted;
        int linesFilled;
        SizeF textSize = aGraphics.MeasureString(text, aFont, layoutSize, format, out charactersFitted, out linesFilled);
        RectangleF textRect = new RectangleF(0f, 0f, textSize.Width, textSize.Height);
        // When only part fits, the break goes after the last space or newline in the fitted part.
        // For example, "ab cd ef" with five characters fitted breaks at index 3 and draws "ab",
        // and the next call starts at aStartIndex + 3.
        if (charactersFitted < text.Length)
        {
            string fitted = text.Substring(0, charactersFitted);
            if (fitted.Contains(" ") || fitted.Contains("\n"))
            {
                int afterSpace = fitted.LastIndexOf(" ") + 1;
                int afterNewLine = fitted.LastIndexOf("\n") + 1;
                int breakIndex = afterSpace;
                if (afterNewLine > afterSpace)
                {
                    breakIndex = afterNewLine;
                }

                text = fitted.Substring(0, breakIndex);
                string trimChars = "\n ";
                // Trailing spaces and newlines are trimmed from the drawn text, but the next index
                // still counts them, so the next piece does not start with them.
                text = text.TrimEnd(trimChars.ToCharArray());
                nextIndex = aStartIndex + breakIndex;
            }
            else
            {
                // With no space or newline in the fitted text, the word is split at exactly the
                // number of characters that fit.
                nextIndex = aStartIndex + charactersFitted;
            }
        }
        else
        {
            nextIndex = -1;
        }

        // The box has the height measured before trimming, so the transform moves by the same
        // height that MeasureString reported.
        aGraphics.DrawString(text, aFont, Brushes.Black, textRect, format);
        // Dividing by perInch turns a height measured in text units back into inches. Otherwise
        // perInch is 1 and the height is used as measured.
        aGraphics.TranslateTransform(0f, textRect.Height / perInch.Height);
        return nextIndex;
    }

    internal static SizeF GetSizeForHeight(float aNewHeight, Image aImage)
    {
        // Converts pixels to inches, then scales both sides by the same factor. For example,
        // 300×600 px at 100 dpi is 3×6 in, and a new height of 3 gives a scale of 0.5 and a size
        // of 1.5×3.
        float heightInches = (float)((double)(float)aImage.Height / aImage.VerticalResolution);
        float widthInches = (float)((double)(float)aImage.Width / aImage.HorizontalResolution);
        float scale = (float)((double)aNewHeight / heightInches);
        return new SizeF((float)((double)widthInches * scale), aNewHeight);
    }

    internal static SizeF MeasureWiderString(Graphics aGraphics, Font aFont, string aFirstString, string aSecondString)
    {
        SizeF firstSize = MeasureString(aGraphics, aFirstString, aFont);
        SizeF secondSize = MeasureString(aGraphics, aSecondString, aFont);
        // When the widths are equal, the first string's size is returned.
        if ((double)secondSize.Width > (double)firstSize.Width)
        {
            return secondSize;
        }

        return firstSize;
    }
}
