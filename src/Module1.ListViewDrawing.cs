/*
 * Draws owner-drawn list view rows, sub-item images and column headers with sort arrows. It also
 * holds small helpers that read native structures at fixed byte offsets, keep managed objects
 * reachable from native memory through GCHandle values, compare optional native values, and
 * recompute derived static scale and angle values. Item drawing enters through
 * DrawListViewItemContent or DrawSelectedItem and goes through DrawItemContent. DrawItemContent
 * passes one shrinking rectangle to the arrow, branch, image, background and text steps in turn.
 * The GCHandle helpers share one layout: a holder's first 32-bit word is the handle value. A leg
 * list handle must be allocated before it is set or read, and freed afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using bc;

internal partial class Module1
{
  /// <summary>
  /// Implemented in native code. ThrowRouteAborted reinterprets its RouteAborted_t pointer as an
  /// Exception_t pointer and passes it here.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void Exception_constructor(Globals.Exception_t* aException);


  /// <summary>
  /// The one-byte native result is marshalled to bool. AreTimesEqual2 builds equality from two
  /// calls to this strict less-than.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  public static extern unsafe bool IsNativeTimeLess(Globals.Time_t* lhs, Globals.Time_t* rhs);

  /// <summary>
  /// Consumes horizontal space from aDrawingArea, which is passed by reference so the caller can
  /// keep drawing to its right. Each ancestor with an arrow image only indents the area by that
  /// image's width; nothing is drawn for it. The item's own arrow is then drawn and its width
  /// consumed too. Example: area X=10, W=100, H=20, one parent arrow 9 wide, own arrow 9x5: after
  /// the parents X=19, W=91; arrow Y = Y+7.5+1; afterwards X=28, W=82.
  /// </summary>
  internal static void DrawDropDownArrow(Graphics aGraphics, ref RectangleF aDrawingArea, RenderUtilItem_t aItem)
  {
    Image dropArrow;

    RenderUtilItem_t parent = null;
    Image itemArrow = null;

    dropArrow = null;
    parent = aItem.Parent;
    while (parent != null)
    {
      itemArrow = parent.DropDownArrowImage();
      if (itemArrow != null)
      {
        // Indentation comes from every level of the parent chain, so deeper items start further
        // right.
        aDrawingArea.X = aDrawingArea.X + itemArrow.Width;
        aDrawingArea.Width = aDrawingArea.Width - itemArrow.Width;
      }
      parent = parent.Parent;
    }

    dropArrow = aItem.DropDownArrowImage();
    if (dropArrow != null)
    {
      RectangleF drawDest = aDrawingArea;
      drawDest.Width = dropArrow.Width;
      drawDest.Height = dropArrow.Height;
      // Centres the arrow vertically in the row, then moves it one pixel lower.
      drawDest.Y = drawDest.Y + (aDrawingArea.Height - drawDest.Height) / 2;
      drawDest.Y = drawDest.Y + 1;

      aGraphics.DrawImage(dropArrow, drawDest);
      aDrawingArea.X = aDrawingArea.X + drawDest.Width;
      aDrawingArea.Width = aDrawingArea.Width - drawDest.Width;
    }
  }

  /// <summary>
  /// Focused or disabled items get the window colour, a faint tint of BackColor and a one-pixel
  /// border. Other items get a plain BackColorBrush fill.
  /// </summary>
  internal static void DrawItemBackground(Graphics aGraphics, RectangleF aDrawingArea, RenderUtilItem_t aItem)
  {
    if (aItem.HasFocus || !aItem.Enabled)
    {
      aGraphics.FillRectangle(SystemBrushes.Window, aDrawingArea);

      Color color = aItem.BackColor;
      // Alpha 20 out of 255 keeps the tint light over the window fill.
      using (Brush hotBackgroundBrush = new SolidBrush(Color.FromArgb(20, color)))
        aGraphics.FillRectangle(hotBackgroundBrush, aDrawingArea);

      // Width and height shrink by one because DrawRectangle outlines one pixel beyond the given
      // size, which would put the right and bottom edges outside the area.
      Rectangle borderBounds = Rectangle.Round(aDrawingArea);
      borderBounds.Width = borderBounds.Width - 1;
      borderBounds.Height = borderBounds.Height - 1;
      aGraphics.DrawRectangle(aItem.BackColorPen, borderBounds);
    }
    else
    {
      aGraphics.FillRectangle(aItem.BackColorBrush, aDrawingArea);
    }
  }

  /// <summary>
  /// leftHandSide is consumed left to right by each step, so the order of the arrow, branch line,
  /// image, background and text calls decides where each piece lands.
  /// </summary>
  internal static void DrawItemContent(Graphics aGraphics, RectangleF aBounds, RenderUtilItem_t aItem)
  {
    Brush brush = null;
    String text = null;
    StringFormat textStringFormat = null;

    RectangleF leftHandSide = aBounds;
    leftHandSide.X = leftHandSide.X + horizontalTextOffset;
    leftHandSide.Width = leftHandSide.Width - horizontalTextOffset;

    // Needed for drop-down list boxes
    DrawDropDownArrow(aGraphics, ref leftHandSide, aItem);

    if (aItem.BranchStyle != RenderUtilItem_t.BranchStyle_t.eNone)
    {
      // DrawBranchLine also receives the remaining area by reference.
      DrawBranchLine(aGraphics, ref leftHandSide, aItem);
    }

    // The image is drawn at its own size over a window or control colour fill. Only its width is
    // taken from the remaining area.
    if (aItem.Image != null)
    {
      RectangleF imageBounds = leftHandSide;
      imageBounds.Width = aItem.Image.Width;
      imageBounds.Height = aItem.Image.Height;

      Brush bgBrush = null;
      if (aItem.Enabled)
        bgBrush = SystemBrushes.Window;
      else
        bgBrush = SystemBrushes.Control;
      aGraphics.FillRectangle(bgBrush, imageBounds);
      PointF location = imageBounds.Location;
      aGraphics.DrawImage(aItem.Image, location);
      leftHandSide.X = leftHandSide.X + imageBounds.Width;
      leftHandSide.Width = leftHandSide.Width - imageBounds.Width;
    }

    // Only selected items get the focus/disabled background. The info image is drawn at its own
    // bounds, and its width is taken from the right end: Width shrinks while X stays.
    if (aItem.IsSelected)
    {
      DrawItemBackground(aGraphics, leftHandSide, aItem);
      if (aItem.InfoImage != null)
      {
        Rectangle r = aItem.InfoImageBounds;
        aGraphics.DrawImage(aItem.InfoImage, r);
        leftHandSide.Width = leftHandSide.Width - aItem.InfoImage.Width;
      }
    }
    else
    {
      aGraphics.FillRectangle(aItem.BackColorBrush, leftHandSide);
    }

    // Text is skipped while editing, so only the background shows under the edit control.
    if (!aItem.IsEditing)
    {
      text = aItem.Text;
      SizeF textBounds = aGraphics.MeasureString(text, aItem.Font);

      RectangleF textRectangle = leftHandSide;
      // The width is limited to both the remaining space and the measured text width. Ellipsis
      // trimming therefore applies only when the text does not fit.
      textRectangle.Width = Math.Min(textRectangle.Width, textBounds.Width);
      textRectangle.Height = aItem.Font.Height;

      // With an enabled progress control, DrawProgressBar positions both rectangles by reference
      // instead of the centring below.
      if (aItem.ProgressControl != null && aItem.ProgressControl.Enabled)
      {
        DrawProgressBar(aGraphics, ref leftHandSide, ref textRectangle, aItem);
      }
      else
      {
        // Centres one text line in the row. Example: row height 20 and font height 13 give delta
        // 3.5, so Y moves by 3.5 and Height is min(16.5, measured height).
        float delta = (leftHandSide.Height - aItem.Font.Height) / 2;
        textRectangle.Y = textRectangle.Y + delta;
        textRectangle.Height = Math.Min(leftHandSide.Height - delta, textBounds.Height);
      }

      textStringFormat = new StringFormat();
      textStringFormat.Trimming = StringTrimming.EllipsisCharacter;

      // Separator rows use dark blue text followed by a leader line drawn after the text. The
      // temporary brush is disposed right after use.
      if (aItem.IsSeparator)
      {
        brush = new SolidBrush(GetDarkBlueColor());
        aGraphics.DrawString(text, aItem.Font, brush, textRectangle, textStringFormat);
        brush.Dispose();

        DrawLeaderLine(aGraphics, ref leftHandSide, ref textRectangle);
      }
      else
        aGraphics.DrawString(text, aItem.Font, aItem.ForeColorBrush, textRectangle, textStringFormat);
    }
  }

  /// <summary>
  /// Draws either the image or the text, never both. Only the image path is offset by
  /// horizontalTextOffset.
  /// </summary>
  internal static void DrawItemImageOrText(Graphics aGraphics, RectangleF aBounds, RenderUtilItem_t aItem)
  {
    String text = null;
    StringFormat textStringFormat = null;

    RectangleF itemBounds = aBounds;
    if (aItem.Image != null)
    {
      itemBounds.X = itemBounds.X + horizontalTextOffset;
      itemBounds.Width = itemBounds.Width - horizontalTextOffset;
      PointF location = itemBounds.Location;
      aGraphics.DrawImage(aItem.Image, location);
    }
    else
    {
      text = aItem.Text;

      float delta = (itemBounds.Height - aItem.Font.Height) / 2;
      RectangleF textRectangle = itemBounds;
      textRectangle.Y = textRectangle.Y + delta;
      // Two font heights of room with NoWrap keeps the text on one line without clipping its
      // descenders.
      textRectangle.Height = aItem.Font.Height * 2;

      textStringFormat = new StringFormat(StringFormatFlags.NoWrap);

      // Left alignment needs no case because a new StringFormat already aligns Near.
      switch (aItem.TextAlign)
      {
        case HorizontalAlignment.Center:
          textStringFormat.Alignment = StringAlignment.Center;
          break;
        case HorizontalAlignment.Right:
          textStringFormat.Alignment = StringAlignment.Far;
          break;
      }

      aGraphics.DrawString(text, aItem.Font, aItem.ForeColorBrush, textRectangle, textStringFormat);
      textStringFormat.Dispose();
    }
  }

  internal static void DrawSubItemImage(Graphics aGraphics, RectangleF aBounds, ImageSubItem_t aSubItem)
  {
    // The float bounds are rounded to whole pixels before the offset is applied.
    Rectangle targetArea = Rectangle.Round(aBounds);
    targetArea.X = targetArea.X + horizontalTextOffset;
    targetArea.Width = targetArea.Width - horizontalTextOffset;

    Size imageSize;
    if (aSubItem.Image != null)
    {
      Size imgSize = aSubItem.Image.Size;
      // Integer centring, held at the cell top when the image is taller. Example: cell height 20
      // and image height 16 give Y+2; image height 30 gives Y+0.
      targetArea.Y = targetArea.Y + Math.Max(0, (targetArea.Height - imgSize.Height) / 2);
      imgSize = aSubItem.Image.Size;
      // The width and height are clamped to the cell, so a larger image is squeezed into it, not
      // drawn past it.
      targetArea.Width = Math.Min(targetArea.Width, imgSize.Width);
      imgSize = aSubItem.Image.Size;
      targetArea.Height = Math.Min(targetArea.Height, imgSize.Height);

      // A column too narrow to leave any width gets no image.
      if (targetArea.Width != 0)
        aGraphics.DrawImage(aSubItem.Image, targetArea);
    }
    else if (aSubItem.ImageIndex != -1)
    {
      imageSize = aSubItem.ImageList.ImageSize;
      targetArea.Y = targetArea.Y + Math.Max(0, (targetArea.Height - imageSize.Height) / 2);
      imageSize = aSubItem.ImageList.ImageSize;
      targetArea.Width = Math.Min(targetArea.Width, imageSize.Width);
      imageSize = aSubItem.ImageList.ImageSize;
      targetArea.Height = Math.Min(targetArea.Height, imageSize.Height);

      if (targetArea.Width != 0)
        aSubItem.ImageList.Draw(aGraphics, targetArea.X, targetArea.Y, targetArea.Width, targetArea.Height, aSubItem.ImageIndex);
    }
  }

  /// <summary>
  /// Returns the rectangle that sub-item text may occupy.
  /// </summary>
  internal static Rectangle GetSubItemBounds(DrawListViewSubItemEventArgs aArgs)
  {
    ListView lw = null;
    ColumnHeader item = null;
    Rectangle returnValue;
    if (aArgs.ColumnIndex == 0)
    {
      // The first subitem of the first column needs special handling
      lw = aArgs.Item.ListView;
      item = lw.Columns[0];
      // Column 0 has been reordered to a later display position. Its X is moved right by the
      // widths of all columns displayed before it. Example: display order col1 (80 wide), col0: X
      // grows by 80. This path returns before the width clamp below.
      if (item.DisplayIndex != 0)
      {
        // The first column item is not the first physical one
        returnValue = aArgs.Bounds;
        int x = 0;
        foreach (ColumnHeader column in lw.Columns)
        {
          if (column.DisplayIndex < item.DisplayIndex)
            x = x + column.Width;
        }
        returnValue.X = returnValue.X + x;
        return returnValue;
      }
    }

    // Don't allow the item text to be wider than the header
    if (aArgs.Bounds.Width > aArgs.Header.Width)
    {
      returnValue = aArgs.Bounds;
      returnValue.Width = aArgs.Header.Width;
      return returnValue;
    }
    else
    {
      return aArgs.Bounds;
    }
  }

  internal static void DrawListViewItemContent(DrawListViewItemEventArgs aArgs, RenderUtilItem_t aItem)
  {
    RectangleF listViewItemBounds = (RectangleF)(aArgs.Bounds);

    DrawItemContent(aArgs.Graphics, listViewItemBounds, aItem);
  }

  /// <summary>
  /// Wraps the ListViewItem in a new RenderUtilItem_t and draws only its background. HasFocus
  /// follows ListView.Focused, so a selected, enabled item in an unfocused list gets the plain
  /// BackColorBrush fill.
  /// </summary>
  internal static void DrawSelectedItem(DrawListViewItemEventArgs aArgs, bool aIsRenaming)
  {
    RenderUtilItem_t item = null;
    item = new RenderUtilItem_t(aArgs.Item);
    item.HasFocus = aArgs.Item.ListView.Focused;
    item.IsEditing = aIsRenaming;
    item.IsSelected = true;

    RectangleF bounds = (RectangleF)(aArgs.Bounds);
    DrawItemBackground(aArgs.Graphics, bounds, item);
  }

  internal static void DrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
  {
    // Default header background, with the text vertically centred.
    aArgs.DrawBackground();
    aArgs.DrawText(TextFormatFlags.VerticalCenter);
  }

  internal static void DrawColumnHeaderWithSortArrow(DrawListViewColumnHeaderEventArgs aArgs, SortOrder aSortOrder)
  {
    Point[] arrow = null; // list of points that define the arrow

    DrawColumnHeader(aArgs);

    // The hand-drawn triangle is used when visual styles are off or either themed sort arrow
    // element is missing.
    if (!System.Windows.Forms.Application.RenderWithVisualStyles || !VisualStyleRenderer.IsElementDefined(VisualStyleElement.Header.SortArrow.SortedUp) || !VisualStyleRenderer.IsElementDefined(VisualStyleElement.Header.SortArrow.SortedDown))
    {
      Size size = new Size(11, 6);
      Rectangle bounds = aArgs.Bounds;
      Rectangle rect = aArgs.Bounds;
      Rectangle rect2 = aArgs.Bounds;
      // Places an 11x6 box 10 pixels in from the right edge, vertically centred. Example: bounds
      // 0,0,100x24 gives upper left (79, 9).
      Point upperLeft = new Point(rect2.Right - size.Width - 10, bounds.Y + rect.Height / 2 - size.Height / 2);
      arrow = new Point[3];

      if (aSortOrder == SortOrder.Ascending)
      {
        // Ascending points up: (79,15), (84,9), (90,15) for the example above.
        Point pointAscending3 = new Point(upperLeft.X, upperLeft.Y + size.Height);//left
        arrow[0] = pointAscending3;
        Point pointAscending2 = new Point(upperLeft.X + size.Width / 2, upperLeft.Y); //center
        arrow[1] = pointAscending2;
        Point pointAscending1 = new Point(upperLeft.X + size.Width, upperLeft.Y + size.Height); //right
        arrow[2] = pointAscending1;
      }
      else
      {
        // Descending mirrors it, pointing down: (79,9), (84,15), (90,9).
        Point pointDescending3 = new Point(upperLeft.X, upperLeft.Y);//left
        arrow[0] = pointDescending3;
        Point pointDescending2 = new Point(upperLeft.X + size.Width / 2, upperLeft.Y + size.Height); //center
        arrow[1] = pointDescending2;
        Point pointDescending1 = new Point(upperLeft.X + size.Width, upperLeft.Y); //right
        arrow[2] = pointDescending1;
      }

      // Draw poly
      aArgs.Graphics.FillPolygon(SystemBrushes.ControlDark, arrow);
    }
    else
    {
      VisualStyleElement arrowElement;
      if (aSortOrder == SortOrder.Ascending)
        arrowElement = VisualStyleElement.Header.SortArrow.SortedUp;
      else
        arrowElement = VisualStyleElement.Header.SortArrow.SortedDown;

      VisualStyleRenderer renderer = new VisualStyleRenderer(arrowElement);
      // The themed arrow uses its true part size and the theme's Offset point.
      Size partSize = renderer.GetPartSize(aArgs.Graphics, ThemeSizeType.True);
      Point arrowOffset = renderer.GetPoint(PointProperty.Offset);

      // A zero offset is treated as unset. The arrow is then centred horizontally at the top of
      // the header. Example: X=0, width 100, part width 9 gives X=46 (9/2 truncates to 4).
      if (arrowOffset.X == 0 && arrowOffset.Y == 0)
      {
        Rectangle bounds2 = aArgs.Bounds;
        Rectangle rect = aArgs.Bounds;
        Rectangle rect2 = aArgs.Bounds;
        Point point3 = new Point(rect.X + rect2.Width / 2 - partSize.Width / 2, bounds2.Y);
        arrowOffset = point3;
      }

      Rectangle arrowBounds = new Rectangle(arrowOffset, partSize);
      renderer.DrawBackground(aArgs.Graphics, arrowBounds);
    }
  }

  /// <summary>
  /// Returns the shared singleton instance viewed through its base type.
  /// </summary>
  internal static Native.ResManagerBase_t GetResManager()
  {
    return Native.Singleton_t<Native.ResManagerImpl_t>.Instance;
  }

  internal static unsafe void ProcessClipText(Windows2.OWClipText_t* aClipText)
  {
    // The clip text is reinterpreted as OClipData_t and cleared through that type.
    ClearAsDataT((Windows2.OClipData_t*)aClipText);
  }

  internal static unsafe bool IsContainerEmpty(NativeStd.NativeContainer* aContainer)
  {
    // A container counts as empty only when its reported size is exactly zero.
    bool v = (GetContainerSize(aContainer) == 0); return v;
  }

  internal static unsafe Database.RouteWaypoint_t* GetIteratorWaypoint(Database.Route_t.const_via_iterator* aIterator)
  {
    // The base iterator sits 4 bytes into the via iterator. The segment it yields is reinterpreted
    // as a waypoint.
    Database.RouteWaypoint_t* v = (Database.RouteWaypoint_t*)GetSegmentFromIterator((NativeStd.KeyContainer.IteratorBase*)((byte*)aIterator + 4)); return v;
  }

  internal static unsafe bool AreIteratorsEqual(Database.Route_t.const_via_iterator* aIterator, Database.Route_t.const_via_iterator* rhs)
  {
    // Equality compares only the base iterators at offset 4 of each operand.
    bool v = IsIteratorEqual((NativeStd.KeyContainer.IteratorBase*)((byte*)aIterator + 4), (NativeStd.KeyContainer.IteratorBase*)((byte*)rhs + 4)); return v;
  }

  internal static unsafe bool AreIteratorsNotEqual(Database.Route_t.const_via_iterator* lhs, Database.Route_t.const_via_iterator* rhs)
  {
    bool v = !AreIteratorsEqual(lhs, rhs); return v;
  }

  /// <summary>
  /// Stores a derived value. It must be called again whenever scaleLength or scaleDivisor changes.
  /// Example: length 10, divisor 5 gives 1. A zero divisor yields infinity or NaN in double
  /// arithmetic instead of throwing.
  /// </summary>
  internal static void UpdateHalfScale()
  {
    halfScale = scaleLength / (2d * scaleDivisor);
  }

  internal static void UpdateAngleScale()
  {
    // Example: divisor 5 gives 36. Like the other Update methods here, it only refreshes the
    // cached static.
    angleScale = 180d / scaleDivisor;
  }

  internal static unsafe Database.DirectionImages_t* GetDirectionImages(Database.ImageBroadcaster_t* aBroadcaster)
  {
    // Returns the address of the field at byte offset 92. Nothing is copied.
    Database.DirectionImages_t* v = (Database.DirectionImages_t*)((byte*)aBroadcaster + 92); return v;
  }

  internal static void UpdateSecondaryRatio()
  {
    // Same half-over-divisor pattern as UpdateHalfScale, for the secondary values.
    secondaryRatio = secondaryLength / (2d * secondaryDivisor);
  }

  internal static void UpdateSecondaryAngle()
  {
    secondaryAngle = 180d / secondaryDivisor;
  }

  internal static void UpdateTertiaryRatio()
  {
    // Same pattern for the tertiary values. Each ratio and angle pair is refreshed independently.
    tertiaryRatio = tertiaryLength / (2d * tertiaryDivisor);
  }

  internal static void UpdateTertiaryAngle()
  {
    tertiaryAngle = 180d / tertiaryDivisor;
  }

  internal static unsafe void ThrowRouteAborted(art.RouteAborted_t* aException)
  {
    // Runs the native Exception_t constructor on the given memory. No managed exception is thrown
    // here.
    Exception_constructor((Globals.Exception_t*)aException);
  }

  internal static unsafe void SetDisplayProgress(RouteDisplayModal_t* aDisplay, uint aProgress)
  {
    // The display's GC handle holder sits at offset 4. The unsigned progress is passed to
    // SetProgress as int.
    GetHandleTarget((GcHandleHolder*)((byte*)aDisplay + 4)).SetProgress((int)aProgress);
  }

  internal static unsafe void SetDisplayItemText(RouteDisplayModal_t* aDisplay, NativeStd.NativeString* aName)
  {
    // The native string is converted to a managed string before being handed to the item text
    // setter.
    GetHandleTarget((GcHandleHolder*)((byte*)aDisplay + 4)).SetItemText(ToManagedString(aName));
  }

  internal static unsafe void CompleteDisplay(RouteDisplayModal_t* aDisplay)
  {
    // SetComplete runs before Close, both on the target resolved from the same holder.
    GetHandleTarget((GcHandleHolder*)((byte*)aDisplay + 4)).SetComplete();
    GetHandleTarget((GcHandleHolder*)((byte*)aDisplay + 4)).Close();
  }

  /// <summary>
  /// Swaps the dialog held by the host's handle. Passing the dialog already held is a no-op, so it
  /// is never disposed while still stored. The object casts force a reference comparison.
  /// </summary>
  internal static unsafe void SetProgressDialog(Interop.ProgressDialogHost* aHost, ProgressDialog_t aNewDialog)
  {
    if ((object)GetHandleTarget((GcHandleHolder*)aHost) != (object)aNewDialog)
    {
      if (HasHandleTarget(aHost))
      {
        // The previous dialog is disposed before the handle is repointed, so the replaced dialog
        // is disposed here and not left open.
        IDisposable oldDialog = GetHandleTarget((GcHandleHolder*)aHost);
        if (oldDialog != null)
          oldDialog.Dispose();
      }
      SetGcHandleTarget((GcHandleHolder*)aHost, aNewDialog);
    }
  }

  [DebuggerStepThrough]
  internal static unsafe GcHandleHolder* SetGcHandleTarget(GcHandleHolder* aHolder, ProgressDialog_t aDialog)
  {
    // The holder's first 32-bit word must already hold an allocated GCHandle value. Only its
    // Target changes; the handle itself is kept.
    GCHandle handle = (GCHandle)new IntPtr(*(int*)aHolder);
    handle.Target = aDialog;
    return aHolder;
  }

  internal static unsafe geo.Position_t* GetCirclePosition(geo.Circle_t* aCircle)
  {
    // The circle's position lies at its start, so the same address is reinterpreted.
    return (geo.Position_t*)aCircle;
  }

  internal static void ComputeDiameter()
  {
    // Must run before ComputeRatioFromDiameter, which reads the circleDiameter stored here.
    // Example: factors 3 and 4 give 24.
    circleDiameter = 2d * diameterFirstFactor * diameterSecondFactor;
  }

  internal static void ComputeRatioFromDiameter()
  {
    diameterRatio = circleDiameter / diameterDivisor;
  }

  internal static unsafe geo.Semidiff_t* GetSemidiff(geo.Circle_t* aCircle)
  {
    // Address of the field at byte offset 8 of the circle.
    geo.Semidiff_t* v = (geo.Semidiff_t*)((byte*)aCircle + 8); return v;
  }

  internal static unsafe NativeStd.NativeBuffer* ReturnSelf(NativeStd.NativeBuffer* aBuffer)
  {
    // Identity: returns its argument unchanged.
    return aBuffer;
  }

  internal static unsafe NativeStd.NativeBuffer* ReturnFirstArgument(NativeStd.NativeBuffer* aFirst, NativeStd.NativeBuffer* aSecond)
  {
    // The second argument is ignored.
    return aFirst;
  }

  internal static unsafe Database.Route_t.via_iterator* GetViaIterator(NativeStd.NativeRangeView* aRange)
  {
    // Delegates to GetCheckedIterator, so the same checks apply.
    Database.Route_t.via_iterator* v = GetCheckedIterator((NativeStd.NativeIterator*)aRange); return v;
  }

  /// <summary>
  /// Resets the three words at offsets 12, 16 and 20. It then fills them from a new allocation: 12
  /// and 16 get the allocation address, and 20 gets that address plus Capacity*12 bytes. Example:
  /// capacity 4 at address A gives A, A, A+48. Zero capacity returns false with all three left at
  /// zero. A capacity above GetVectorMaxSize goes to ThrowLengthError instead.
  /// </summary>
  internal static unsafe bool ReserveCapacity(NativeStd.NativeVector* aVector, uint _Capacity)
  {
    *(int*)((byte*)aVector + 12) = 0;
    *(int*)((byte*)aVector + 16) = 0;
    *(int*)((byte*)aVector + 20) = 0;

    if (_Capacity == 0)
      return false;

    if (GetVectorMaxSize(aVector) < _Capacity)
      ThrowLengthError();
    else
    {
      *(int*)((byte*)aVector + 12) = (int)AllocateViaElements((NativeStd.NativeBuffer*)((byte*)aVector + 8), _Capacity);
      *(int*)((byte*)aVector + 16) = *(int*)((byte*)aVector + 12);
      *(int*)((byte*)aVector + 20) = *(int*)((byte*)aVector + 12) + (int)_Capacity * 12;
    }

    return true;
  }

  internal static unsafe Database.Route_t.via_iterator* GetCheckedIterator(NativeStd.NativeIterator* aIterator)
  {
    // Reports an invalid parameter when the iterator has no container.
    if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)aIterator))
    {
      _invalid_parameter_noinfo();
    }

    // Unsigned comparison of the iterator's pointer at offset 4 against the container's word at
    // offset 16. An equal or greater pointer is reported through _invalid_parameter_noinfo.
    if ((uint)(*(int*)((byte*)aIterator + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)aIterator) + 16)))
    {
      _invalid_parameter_noinfo();
    }

    // The pointer at offset 4 is returned whether or not a check reported.
    return (Database.Route_t.via_iterator*)(*(int*)((byte*)aIterator + 4));
  }

  internal static unsafe NativeStd.AllocatorHolder* ReturnFirstPointer(NativeStd.AllocatorHolder* aHolder, NativeStd.NativeBuffer* aBuffer)
  {
    // The buffer argument is ignored; the holder is returned unchanged.
    return aHolder;
  }

  internal static unsafe bool IsRouteIdFlagSet(Database.RouteId_t* aRouteId)
  {
    // Any non-zero byte at offset 60 counts as set.
    bool v = (*((byte*)aRouteId + 60) != 0); return v;
  }

  /// <summary>
  /// aToIndex is an insertion position in the list before removal and may equal Count to append.
  /// Removing first shifts later items down, hence the decrement. Example: [A,B,C,D] from 0 to 3
  /// gives [B,C,A,D]; from 0 to 4 gives [B,C,D,A]; from 3 to 1 gives [A,D,B,C]. Equal or
  /// out-of-range indices leave the list untouched, and from i to i+1 reinserts at i.
  /// </summary>
  internal static void MoveViaPoint(List<RouteWaypointTag_t> aViaPoints, int aFromIndex, int aToIndex)
  {
    int nrOfItems = aViaPoints.Count;

    if (aFromIndex != aToIndex &&
        aFromIndex >= 0 && aFromIndex < nrOfItems &&
        aToIndex >= 0 && aToIndex <= nrOfItems)
    {
      RouteWaypointTag_t tag = aViaPoints[aFromIndex];
      aViaPoints.RemoveAt(aFromIndex);
      int Reduce = 0;
      if (aFromIndex<aToIndex) Reduce = 1;
      aToIndex -= Reduce;
      aViaPoints.Insert(aToIndex, tag);
    }
  }

  internal static unsafe bool MatchesStoredValue(Globals.FlaggedValue* aValue, long* rhs)
  {
    // An unset value never matches, whatever rhs holds.
    if (IsFlagSet(aValue))
      return *GetStoredValue(aValue) == *rhs;
    return false;
  }

  internal static unsafe Globals.LayoverDuration* AddTimeSpanTo(Globals.LayoverDuration* aDuration, Globals.TimeSpan_t* rhs)
  {
    // Adds in place and returns the same pointer so calls can be chained.
    AddTimeSpan((Globals.FlagHolder*)aDuration, rhs); Globals.LayoverDuration* v = aDuration; return v;
  }

  internal static void UpdateEllipseRatio()
  {
    ellipseRatio = ellipseLength / (2d * ellipseDivisor);
  }

  internal static void UpdateEllipseAngle()
  {
    ellipseAngle = 180d / ellipseDivisor;
  }

  internal static unsafe void ResetPlanLine(RoutePlanLine_t* aLine)
  {
    *(int*)((byte*)aLine + 8) = 0;
    RestartPlanLine(aLine);
  }

  internal static unsafe double* GetPlanLineCoordinateX(RoutePlanLine_t* aLine)
  {
    // The X, Z and Y coordinates lie at offsets 16, 24 and 32. Each getter returns an address into
    // the line, not a copy.
    double* v = (double*)((byte*)aLine + 16); return v;
  }

  internal static unsafe bool IsPlanLineSynced(RoutePlanLine_t* aLine)
  {
    // Synced means the counter at offset 8 equals the leg count of the list held through the
    // handle at offset 4.
    bool v = (*(int*)((byte*)aLine + 8) == GetLegList((LegListHolder*)((byte*)aLine + 4)).Count); return v;
  }

  internal static unsafe geo.Position_t* GetPlanLinePosition(RoutePlanLine_t* aLine)
  {
    // Address of the position at offset 40.
    geo.Position_t* v = (geo.Position_t*)((byte*)aLine + 40); return v;
  }

  internal static unsafe double* GetPlanLineCoordinateY(RoutePlanLine_t* aLine)
  {
    double* v = (double*)((byte*)aLine + 32); return v;
  }

  internal static unsafe double GetPlanLineDistance(RoutePlanLine_t* aLine)
  {
    // Unlike the coordinate getters, this reads the double at offset 48 by value.
    double v = *(double*)((byte*)aLine + 48); return v;
  }

  internal static unsafe double* GetPlanLineCoordinateZ(RoutePlanLine_t* aLine)
  {
    double* v = (double*)((byte*)aLine + 24); return v;
  }

  [DebuggerStepThrough]
  internal static unsafe LegListHolder* AllocateLegListHandle(LegListHolder* aHolder)
  {
    // Allocates a handle with a null target and stores its value in the holder's first word.
    // SetLegList and GetLegList need this to have run, and FreeLegListHandle must release it.
    IntPtr handle = (IntPtr)GCHandle.Alloc(null);
    *(int*)aHolder = (int)handle.ToPointer();
    return aHolder;
  }

  [DebuggerStepThrough]
  internal static unsafe void FreeLegListHandle(LegListHolder* aHolder)
  {
    // After freeing, the slot is zeroed so it no longer holds the freed handle value.
    GCHandle handle = (GCHandle)new IntPtr(*(int*)aHolder);
    handle.Free();
    *(int*)aHolder = 0;
  }

  [DebuggerStepThrough]
  internal static unsafe LegListHolder* SetLegList(LegListHolder* aHolder, BindingList<RoutePlanningLeg_t> aLegs)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)aHolder);
    handle.Target = aLegs;
    return aHolder;
  }

  internal static unsafe BindingList<RoutePlanningLeg_t> GetLegList(LegListHolder* aHolder)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)aHolder);
    // Returns null until SetLegList has stored a list.
    BindingList<RoutePlanningLeg_t> legs = (BindingList<RoutePlanningLeg_t>)handle.Target;
    return legs;
  }

  internal static void UpdateHalfSpanScale()
  {
    halfSpanScale = halfSpanLength / (2d * halfSpanDivisor);
  }

  internal static void UpdateHalfSpanAngle()
  {
    halfSpanAngle = 180d / halfSpanDivisor;
  }

  internal static unsafe bool IsFlagNotEqual(Globals.NativeFlag2* lhs, Globals.NativeFlag2* rhs)
  {
    // The four NotEqual methods are plain negations of the matching Equal methods.
    bool v = !IsFlagEqual(lhs, rhs); return v;
  }

  internal static unsafe bool IsMarkerNotEqual(Globals.CoordinateSlot* lhs, Globals.CoordinateSlot* rhs)
  {
    bool v = !IsMarkerEqual(lhs, rhs); return v;
  }

  internal static unsafe bool IsSlotNotEqual(Globals.Vector2* lhs, Globals.Vector2* rhs)
  {
    bool v = !IsSlotEqual(lhs, rhs); return v;
  }

  internal static unsafe bool IsDurationNotEqual(Globals.LayoverDuration* lhs, Globals.LayoverDuration* rhs)
  {
    bool v = !IsDurationEqual(lhs, rhs); return v;
  }

  internal static unsafe bool IsFlagEqual(Globals.NativeFlag2* lhs, Globals.NativeFlag2* rhs)
  {
    bool v = IsFlagValueEqual(lhs, rhs); return v;
  }

  internal static unsafe bool IsMarkerEqual(Globals.CoordinateSlot* lhs, Globals.CoordinateSlot* rhs)
  {
    // The marker pointer is read through its DepthSource view, shared with the base comparison.
    bool v = IsMarkerBaseEqualToMarker((Globals.DepthSource*)lhs, rhs); return v;
  }

  internal static unsafe bool IsSlotEqual(Globals.Vector2* lhs, Globals.Vector2* rhs)
  {
    bool v = IsSlotBaseEqualToSlot((Globals.NativeSlotBase*)lhs, rhs); return v;
  }

  internal static unsafe bool IsDurationEqual(Globals.LayoverDuration* lhs, Globals.LayoverDuration* rhs)
  {
    bool v = IsDurationBaseEqualToDuration((Globals.FlagHolder*)lhs, rhs); return v;
  }

  /// <summary>
  /// Optional equality: two present values compare as doubles, where NaN never equals NaN.
  /// Otherwise both sides are equal only when both lack a value. The duration, slot and flag
  /// comparisons below follow the same rule.
  /// </summary>
  internal static unsafe bool IsMarkerBaseEqualToMarker(Globals.DepthSource* aSource, Globals.CoordinateSlot* rhs)
  {
    if (HasDoubleValue(aSource) && HasDoubleValue((Globals.DepthSource*)rhs))
      return *GetDoubleValue(aSource) == *GetDoubleValue((Globals.DepthSource*)rhs);
    return HasDoubleValue(aSource) == HasDoubleValue((Globals.DepthSource*)rhs);
  }

  internal static unsafe bool IsDurationBaseEqualToDuration(Globals.FlagHolder* aHolder, Globals.LayoverDuration* rhs)
  {
    if (IsFlagSet(aHolder) && IsFlagSet((Globals.FlagHolder*)rhs))
      return AreTimesEqual2(GetTimeValue(aHolder), GetTimeValue((Globals.FlagHolder*)rhs));
    return IsFlagSet(aHolder) == IsFlagSet((Globals.FlagHolder*)rhs);
  }

  internal static unsafe bool IsSlotBaseEqualToSlot(Globals.NativeSlotBase* aSlot, Globals.Vector2* rhs)
  {
    // Slots compare by time only when both have the flag tested by IsQmFlagSet.
    if (IsQmFlagSet(aSlot) && IsQmFlagSet((Globals.NativeSlotBase*)rhs))
      return AreTimesEqual2(GetSlotTime(aSlot), GetSlotTime((Globals.NativeSlotBase*)rhs));
    return IsQmFlagSet(aSlot) == IsQmFlagSet((Globals.NativeSlotBase*)rhs);
  }

  internal static unsafe bool IsFlagValueEqual(Globals.NativeFlag2* aFlag, Globals.NativeFlag2* rhs)
  {
    if (HasOwnedPointer(aFlag) && HasOwnedPointer(rhs))
      return *(byte*)GetOwnedPointer((Globals.RegionAutoPtr*)aFlag) == *(byte*)GetOwnedPointer((Globals.RegionAutoPtr*)rhs);
    return HasOwnedPointer(aFlag) == HasOwnedPointer(rhs);
  }

  internal static unsafe bool AreTimesEqual2(Globals.Time_t* lhs, Globals.Time_t* rhs)
  {
    // Two times are equal when neither is less than the other.
    bool v = (!IsNativeTimeLess(lhs, rhs) && !IsNativeTimeLess(rhs, lhs)); return v;
  }

  internal static void UpdateSpanAngle()
  {
    // Same 180-over-divisor pattern. Call it again after spanDivisor changes.
    spanAngle = 180d / spanDivisor;
  }

  internal static void UpdateOuterRatio()
  {
    // Example: length 8, divisor 2 gives 2.
    outerRatio = outerLength / (2d * outerDivisor);
  }

  internal static void UpdateOuterAngle()
  {
    outerAngle = 180d / outerDivisor;
  }

  internal static unsafe double* GetMapPointCoordinates(map.Point_t* aPoint)
  {
    // The point's coordinates start at its first byte, so the same address is reinterpreted as
    // doubles.
    return (double*)aPoint;
  }
}
