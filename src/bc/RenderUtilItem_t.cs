/*
 * Supplies list items that work out their own look for owner drawing from selection, focus,
 * editing and grey-out flags plus the owning ListView's state, instead of relying on
 * ListViewItem.BackColor. Layout properties (GlyphBounds, TextBounds) shift the item's Bounds
 * right by a fixed indent plus, for each item in the Parent chain, its drop-down arrow width and a
 * branch indent. The virtual tree members (Parent, Glyph, BranchStyle, Collapsed, IsLastChild)
 * describe a flat, uncollapsible item here and are overridden to build a tree. DrawGlyph fills in
 * mGlyphSize before reading GlyphBounds, which depends on that cached size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

///////////////////////////
//
//  RenderUtilItem_t.cs
//
///////////////////////////
//
//  Primary purpose: Users should not use ListViewItem.BackColor  simply because its use is dependent upon
//                   the current theme.  It can also be null.  So use this instead.
//
//                   To use, you must change all occurences of "ListViewItem" in your original class
//                   with "RenderUtilItem_t".
//
//                   Example 1:
//
//                       public class HMContactListViewItem_t : System.Windows.Forms.ListViewItem
//                       {
//                       }
//
//                   becomes:
//
//                       public class HMContactListViewItem_t : RenderUtilItem_t
//                       {
//                       }

#region Using Directives

#endregion Using Directives

namespace bc
{
internal class RenderUtilItem_t : ListViewItem
{
  //---------------------
  //
  //  Public Enums
  //
  //---------------------

  #region Public Enums

  public enum BranchStyle_t
  {
    eNone,
    eTopToMiddle,
    eTopToBottom,
    eMiddleToBottom,
    eMiddleOnly
  }

  public enum Glyph_t
  {
    eNone,
    eExpanded,
    eCollapsed
  }

  #endregion Public Enums


  //---------------------
  //
  //  Protected
  //
  //---------------------

  #region Protected

  protected HorizontalAlignment mTextAlign;
  protected Native.ProgressControl_t mProgressControl = null;
  protected DropDownArrow_t mDropDownArrow = null;
  protected bool mHasFocus;
  protected bool mIsSelected;
  protected bool mIsEditing;
  protected bool mIsGrayedOut;
  protected bool mIsMouseHover;
  protected System.Drawing.Image InfoImageStore = null;
  protected BranchStyle_t mBranchStyle = BranchStyle_t.eNone;
  /// <summary>
  /// Empty until the first DrawGlyph call stores the themed part size or 8x8; until then
  /// GlyphBounds gives a zero-size rectangle when there is no drop-down arrow.
  /// </summary>
  protected Size mGlyphSize;

  #endregion Protected


  //---------------------
  //
  //  Public - Methods
  //
  //---------------------

  #region Public - Methods

  public RenderUtilItem_t()
  {
  }

  /// <summary>
  /// An item to draw in place of aItem: its text, image, sub-items, colours, font and tag.
  /// </summary>
  public RenderUtilItem_t(ListViewItem aItem)
    : base(aItem.Text, aItem.ImageIndex)
  {
    // A negative index means the source item identifies its image by key, so the key is copied
    // instead.
    if (aItem.ImageIndex < 0)
    {
      ImageKey = aItem.ImageKey;
    }
    // Starts at 1 because sub-item 0 stands for the item's own text, which the base constructor
    // already set.
    for (int i = 1; i < aItem.SubItems.Count; i++)
    {
      SubItems.Add(aItem.SubItems[i].Text);
    }
    ForeColor = aItem.ForeColor;
    Font = aItem.Font;
    Tag = aItem.Tag;
  }

public virtual Boolean CanBeSelected
  {
    get
    {
      return (true);
    }
  }

public virtual Boolean CanCollapse
  {
    get
    {
      return (false);
    }
    set
    {
      //  DO NOTHING
    }
  }

public virtual Boolean Collapsed
  {
    get
    {
      return false;
    }
    set
    {
      //  DO NOTHING
    }
  }

public virtual Glyph_t Glyph {
    get
    {
      return (Glyph_t.eNone);
    }
  }


/// <summary>
/// Both the closed and the opened glyph must be defined, because DrawGlyph may ask for either one
/// depending on Glyph.
/// </summary>
private Boolean RenderGlyphWithVisualStyles()
  {
  return Application.RenderWithVisualStyles && VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Closed) && VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Opened);
  }

public void      DrawGlyph           (Graphics      aGraphics
  )
  {
  if (this.RenderGlyphWithVisualStyles())
    {
    VisualStyleElement style;
    if ((this.Glyph == Glyph_t.eCollapsed))
      {
      style = VisualStyleElement.TreeView.Glyph.Closed;
      }
    else
      {
      style = VisualStyleElement.TreeView.Glyph.Opened;
      }
    VisualStyleRenderer visualStyleRenderer = new VisualStyleRenderer(style);
    // The size is measured once and then reused, so a later theme change keeps the first size.
    if (this.mGlyphSize.IsEmpty)
      {
      Size glyphSize = visualStyleRenderer.GetPartSize(aGraphics, ThemeSizeType.True);
      this.mGlyphSize = glyphSize;
      }
    Rectangle glyphBounds = this.GlyphBounds;
    visualStyleRenderer.DrawBackground(aGraphics, glyphBounds);
    }
  else
    {
    if (this.mGlyphSize.IsEmpty)
      {
      Size glyphSize2 = new Size(8, 8);
      this.mGlyphSize = glyphSize2;
      }
    Rectangle glyphBounds2 = this.GlyphBounds;
    aGraphics.FillRectangle(SystemBrushes.Window, glyphBounds2);
    aGraphics.DrawRectangle(SystemPens.ControlDark, glyphBounds2);
    // Inset of the minus and plus strokes from the box edges; with the 8x8 default the horizontal
    // stroke runs from X+2 to X+6 at Y+4.
    Int32 value = 2;
    aGraphics.DrawLine(SystemPens.ControlDark, glyphBounds2.X + value, glyphBounds2.Y + mGlyphSize.Height / 2, glyphBounds2.X + mGlyphSize.Width - value, glyphBounds2.Y + mGlyphSize.Height / 2);
    // Collapsed items get the vertical stroke as well, turning the minus into a plus; any other
    // Glyph value draws a minus.
    if (this.Glyph == Glyph_t.eCollapsed)
      {
      aGraphics.DrawLine(SystemPens.ControlDark, glyphBounds2.X + mGlyphSize.Width / 2, glyphBounds2.Y + value, glyphBounds2.X + mGlyphSize.Width / 2, glyphBounds2.Y + mGlyphSize.Height - value);
      }
    }
  }


public HorizontalAlignment TextAlign
  {
    get
    {
    HorizontalAlignment rValue = this.mTextAlign;
      return (rValue);
    }
  }

public virtual BranchStyle_t BranchStyle {
    get
    {
      return (BranchStyle_t.eNone);
    }
  }

  /// <summary>
  /// This hides the inherited BackColor, so only callers that hold a RenderUtilItem_t reference get
  /// this value.
  /// </summary>
  public Color     BackColor
  {
    get
    {
    Color rValue = new Color();

      if (this.IsSelected)
      {
        // A selected item in a disabled list still gets Highlight; only selected items in an
        // enabled, unfocused list fall back to Control.
        if (this.HasFocus || (!this.Enabled))
        {
          rValue = SystemColors.Highlight;
        }
        else
        {
          // Selected, but not the active list entry.

          rValue = SystemColors.Control;
        }
      }
      else
      {
        if (!Enabled)
        {
          // Calling list is disabled

          rValue = SystemColors.Control;
        }
        else
        {
          rValue = SystemColors.Window;
        }
      }



      return (rValue);
    }
  }

  /// <summary>
  /// Follows the same selection, focus and enabled choices as BackColor, returning a system brush.
  /// </summary>
  public Brush     BackColorBrush
  {
    get
    {
    Brush rValue = null;

      if (this.IsSelected)
      {
        if (this.HasFocus || (!this.Enabled))
        {
          rValue = SystemBrushes.Highlight;
        }
        else
        {
          // Selected, but not the active list entry.

          rValue = SystemBrushes.Control;
        }
      }
      else
      {
        if (!Enabled)
        {
          // Calling list is disabled

          rValue = SystemBrushes.Control;
        }
        else
        {
          rValue = SystemBrushes.Window;
        }
      }

      return (rValue);
    }
  }

  /// <summary>
  /// Follows the same choices as BackColor, returning a system pen.
  /// </summary>
  public Pen       BackColorPen
  {
    get
    {
    Pen rValue = null;

      if (this.IsSelected)
      {
        if (this.HasFocus || (!this.Enabled))
        {
          rValue = SystemPens.Highlight;
        }
        else
        {
          // Selected, but not the active list entry.

          rValue = SystemPens.Control;
        }
      }
      else
      {
        if (!Enabled)
        {
          // Calling list is disabled

          rValue = SystemPens.Control;
        }
        else
        {
          rValue = SystemPens.Window;
        }
      }

      return (rValue);
    }
  }

public Brush     ForeColorBrush
  {
    get
    {
    Brush rValue = null;

      // mIsGrayedOut is read only here; it switches the text to GrayText.
      if (this.mIsGrayedOut)
      {
        rValue = SystemBrushes.GrayText;
      }
      else
      {
        rValue = SystemBrushes.WindowText;
      }


      return (rValue);
    }
  }

  /// <summary>
  /// The walk begins at Parent, so only ancestors add their arrow widths and branch indents; the
  /// item's own arrow is handled afterwards.
  /// </summary>
  public Rectangle GlyphBounds
  {
    get
    {
      Rectangle rValue = Rectangle.Empty;
        RenderUtilItem_t lParent = null;
        Image lDropDownArrowImage = null;
        {
        System.Drawing.PointF point = this.Bounds.Location;

        point.X += Module1.ItemIndent;
        lParent = this.Parent;
        while (lParent != null)
        {
          lDropDownArrowImage = lParent.DropDownArrowImage();
          if (lDropDownArrowImage != null)
          {
            point.X += lDropDownArrowImage.Width;
          }
          if (lParent.BranchStyle != BranchStyle_t.eNone)
          {
            point.X += Module1.BranchIndent;
          }
          lParent = lParent.Parent;
        }
        lDropDownArrowImage = DropDownArrowImage();
        if (lDropDownArrowImage != null)
        {
          // With an arrow, a square as tall as the row is centred on the arrow's midpoint; for
          // example, with Height 16 and arrow width 12, X moves +6 then -8, so the square starts 2
          // px left of the arrow.
          point.X += (float) (lDropDownArrowImage.Width / 2);
          point.X -= (float)(this.Bounds.Height / 2);
          Rectangle result = new Rectangle(Point.Round(point), new Size(this.Bounds.Height, this.Bounds.Height));
          rValue = result;
        }
        else
        {
          // Without an arrow, the glyph is centred inside the branch indent column and vertically
          // in the row, using integer division.
          point.X += (float) (Module1.BranchIndent / 2 - mGlyphSize.Width / 2);
          point.Y += (float)(this.Bounds.Height / 2 - mGlyphSize.Height / 2);
          Rectangle result = new Rectangle(Point.Round(point), mGlyphSize);
          rValue = result;
        }
      }

      return rValue;
    }
  }

  public Image     Image
  {
    get
    {
    Image rValue;

      // Null when no index is set, no ImageList is attached or the index is past its end.
      if ((this.ImageIndex != -1) &&
          (this.ImageList != null) &&
          (ImageIndex < ImageList.Images.Count))
      {
        rValue = this.ImageList.Images[this.ImageIndex];
      }
      else
      {
        rValue = null;
      }

      return rValue;
    }
  }

  public Native.ProgressControl_t ProgressControl
  {
    set { this.mProgressControl = value; }
    get { return this.mProgressControl; }
  }

  public Boolean Enabled
  {
    get
    {
      // An item not yet in a ListView counts as enabled; only a disabled owning list turns this
      // false.
      Boolean rValue = !(this.ListView != null && !ListView.Enabled);
      return (rValue);
    }
  }

  public Boolean IsSelected
  {
    get { return this.mIsSelected; }
    set { this.mIsSelected = value; }
  }

  public Boolean IsEditing
  {
    get { return this.mIsEditing; }
    set { this.mIsEditing = value; }
  }

  public Boolean IsMouseHover
  {
    get
    {
    Boolean rValue;
      rValue = this.mIsMouseHover;
      return rValue;
    }
    set { this.mIsMouseHover = value; }
  }

  public Boolean HasFocus
  {
    get
    {
    Boolean rValue;

      // Editing or a focused owning list also counts as focus, so every item in a focused list
      // reports true here.
      if ((this.mHasFocus == true) || IsEditing || ((this.ListView != null) && this.ListView.Focused))
      {
        rValue = true;
      }
      else
      {
        rValue = false;
      }

      return rValue;
    }
    set { this.mHasFocus = value; }
  }

public DropDownArrow_t DropDownArrow
  {
    set { mDropDownArrow = value; }
  }

  public Rectangle TextBounds
  {
    get
    {
      Rectangle rValue = Bounds;

      // Unlike GlyphBounds, the loop below starts at this item, so its own arrow and branch indent
      // also push the text right, followed by its image width.
      rValue.X += Module1.ItemIndent;
      rValue.Width -= Module1.ItemIndent;

      RenderUtilItem_t parent = this;
      Image image;

      while (parent != null)
      {
        image = parent.DropDownArrowImage();
        if (image != null)
        {
          rValue.X += image.Width;
          rValue.Width -= image.Width;
        }
        if (parent.BranchStyle != BranchStyle_t.eNone)
        {
          rValue.X += Module1.BranchIndent;
          rValue.Width -= Module1.BranchIndent;
        }
        parent = parent.Parent;
      }

      image = this.Image;
      if (image != null)
      {
        rValue.X += image.Width;
        rValue.Width -= image.Width;
      }

      return rValue;
    }
  }

  /// <summary>
  /// Chooses one of four arrow images by Collapsed and IsMouseHover; null when no DropDownArrow was
  /// assigned, in which case the layout adds no arrow width.
  /// </summary>
  public Image DropDownArrowImage()
    {
      Image rValue = null;

      if (mDropDownArrow != null)
      {
        if (Collapsed)
        {
          rValue = mDropDownArrow.Image((this.IsMouseHover) ? (DropDownArrow_t.Type_t.eCollapsedHot) : (DropDownArrow_t.Type_t.eCollapsedNormal));
        }
        else
        {
          rValue = mDropDownArrow.Image((this.IsMouseHover) ? (DropDownArrow_t.Type_t.eExpandedHot) : (DropDownArrow_t.Type_t.eExpandedNormal));
        }
      }

      return rValue;
    }

  public virtual Boolean IsLastChild
  {
    get
    {
      Boolean rValue = true;

      return (rValue);
    }
  }

  public virtual Boolean IsSeparator
  {
    get
    {
      Boolean rValue = false;
      return (rValue);
    }
    set
    {
    }
  }

  public Image InfoImage
  {
    get { return InfoImageStore; }
    set { InfoImageStore = value; }
  }

  public Rectangle InfoImageBounds
  {
    get
    {
      Rectangle rValue;

      if (InfoImageStore != null)
      {
        // The X position is taken from Bounds.Width, not Bounds.Right, then moved left by the
        // image width; Y centres it, for example a 16 px image in a 20 px row starts 2 px down.
        Point point = new Point(this.Bounds.Width, this.Bounds.Y);
        point.X -= InfoImageStore.Width;
        point.Y += (this.Bounds.Height - InfoImageStore.Height) / 2;

        Size size = new Size(InfoImageStore.Width, InfoImageStore.Height);

        Rectangle result = new Rectangle(Point.Round(point), size);

        rValue = result;
      }
      else
      {
        rValue = Rectangle.Empty;
      }

      return rValue;
    }
  }

  /// <summary>
  /// Null here ends the ancestor walks in GlyphBounds and TextBounds at once.
  /// </summary>
  public virtual RenderUtilItem_t Parent {
    get
    {
      RenderUtilItem_t rValue = null;
      return (rValue);
    }
  }

  #endregion Public - Methods
  /// <summary>
  /// Hands the whole drawing of the item's content to the shared routine; subclasses can override
  /// it.
  /// </summary>
  public virtual void Draw(DrawListViewItemEventArgs e)
    {
      Module1.DrawListViewItemContent(e, this);
    }
}
}

// End of file
