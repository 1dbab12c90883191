/*
 * Lets the user pick one entry of an ArrayList by its tick position, with increase and decrease
 * buttons at the ends of the track. OnLayout places the buttons and computes mTickArea, which
 * OnPaint, OnMouseDown and IndexFromPosition all read, so drawing and hit-testing match only after
 * a layout. A left-button drag moves only the drawn thumb (mRenderIndex). Releasing the button
 * commits it through SelectedIndex, which raises SelectedIndexChanged and repaints. Hovering with
 * no button pressed shows the item's ToString text in a tooltip. Vertical tracks count indices
 * upward from the bottom, and horizontal tracks count rightward from the left.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Native
{
  internal class SliderBar_t : UserControl
  {
    private EventHandler mSelectedIndexChanged;
    /// <summary>
    /// Rectangle between the two buttons where ticks are drawn and where mouse positions map to
    /// indices; it is empty until the first OnLayout, so IndexFromPosition returns -1 before then.
    /// </summary>
    private RectangleF mTickArea;
    private ToolTip mToolTip;
    private Image mThumbImage;
    private Button mIncreaseButton;
    private Button mDecreaseButton;
    private Orientation mOrientation;
    private ArrayList mList;
    /// <summary>
    /// Index where the thumb is drawn; it follows the cursor during a left-button drag and is
    /// brought back in step by every SelectedIndex change.
    /// </summary>
    private int mRenderIndex;
    /// <summary>
    /// Tick under the idle cursor whose tooltip is showing, or -1; OnMouseMove compares against it
    /// so the tooltip is re-shown only when the cursor crosses to another tick.
    /// </summary>
    private int mHoverIndex;
    /// <summary>
    /// -1 until an index is set; the SelectedIndex setter only accepts values from 0 to Count-1 of
    /// the list at that moment.
    /// </summary>
    private int mSelectionIndex;
    private int mSmallChange;
    private int mLargeChange;

    public event EventHandler SelectedIndexChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.mSelectedIndexChanged = (EventHandler) Delegate.Combine((Delegate) this.mSelectedIndexChanged, (Delegate) value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.mSelectedIndexChanged = (EventHandler) Delegate.Remove((Delegate) this.mSelectedIndexChanged, (Delegate) value);
      }
    }

    [SpecialName]
    protected void raise_SelectedIndexChanged(object value0, EventArgs value1)
    {
      EventHandler handler;
      // Reading the field once into a local means a handler removed on another thread between the
      // null check and the call cannot make the call hit null.
      handler = this.mSelectedIndexChanged;
      if (handler == null)
        return;
      handler.Invoke(value0, value1);
    }

    public SliderBar_t()
    {
      this.mOrientation = Orientation.Vertical;
      this.mRenderIndex = -1;
      this.mHoverIndex = -1;
      this.mSelectionIndex = -1;
      this.mSmallChange = 1;
      this.mLargeChange = 10;
      // Records whether every construction step finished; if one throws, the finally block
      // disposes the half-built control before the exception leaves the constructor.
      bool constructed = false;
      try
      {
        this.mToolTip = new ToolTip();
        this.mIncreaseButton = new Button();
        this.mDecreaseButton = new Button();
        this.mList = new ArrayList();
        Color hoverColor = Color.FromArgb(100, 80, 80, 80);
        this.mIncreaseButton.BackColor = Color.Transparent;
        this.mIncreaseButton.FlatAppearance.BorderSize = 0;
        this.mIncreaseButton.FlatAppearance.MouseOverBackColor = hoverColor;
        this.mIncreaseButton.FlatStyle = FlatStyle.Flat;
        this.mIncreaseButton.Name = "mIncreaseButton";
        this.mIncreaseButton.TabIndex = 0;
        this.mIncreaseButton.UseVisualStyleBackColor = false;
        this.mIncreaseButton.Click += new EventHandler(this.HandleIncreaseClick);
        this.mDecreaseButton.BackColor = Color.Transparent;
        this.mDecreaseButton.FlatAppearance.BorderSize = 0;
        this.mDecreaseButton.FlatAppearance.MouseOverBackColor = hoverColor;
        this.mDecreaseButton.FlatStyle = FlatStyle.Flat;
        this.mDecreaseButton.Name = "mDecreaseButton";
        this.mDecreaseButton.TabIndex = 1;
        this.mDecreaseButton.UseVisualStyleBackColor = false;
        this.mDecreaseButton.Click += new EventHandler(this.HandleDecreaseClick);
        this.Controls.Add((Control) this.mIncreaseButton);
        this.Controls.Add((Control) this.mDecreaseButton);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          base.Dispose(true);
      }
    }

    private void ReleaseResources()
    {
    }

    public Orientation Orientation
    {
      get
      {
        return this.mOrientation;
      }
      set
      {
        this.mOrientation = value;
      }
    }

    public Image DecreaseImage
    {
      get
      {
        return this.mDecreaseButton.Image;
      }
      set
      {
        this.mDecreaseButton.Image = value;
      }
    }

    public string DecreaseToolTip
    {
      get
      {
        return this.mToolTip.GetToolTip((Control) this.mDecreaseButton);
      }
      set
      {
        this.mToolTip.SetToolTip((Control) this.mDecreaseButton, value);
      }
    }

    public Image IncreaseImage
    {
      get
      {
        return this.mIncreaseButton.Image;
      }
      set
      {
        this.mIncreaseButton.Image = value;
      }
    }

    public string IncreaseToolTip
    {
      get
      {
        return this.mToolTip.GetToolTip((Control) this.mIncreaseButton);
      }
      set
      {
        this.mToolTip.SetToolTip((Control) this.mIncreaseButton, value);
      }
    }

    public Image ThumbImage
    {
      get
      {
        return this.mThumbImage;
      }
      set
      {
        this.mThumbImage = value;
      }
    }

    /// <summary>
    /// Live list that callers fill directly; the control neither repaints nor re-checks the
    /// selection when its contents change.
    /// </summary>
    public ArrayList List
    {
      get
      {
        return this.mList;
      }
    }

    public object Value
    {
      get
      {
        // Requires a selection: with SelectedIndex at -1 the ArrayList indexer throws
        // ArgumentOutOfRangeException.
        return this.mList[this.mSelectionIndex];
      }
    }

    public int SelectedIndex
    {
      get
      {
        return this.mSelectionIndex;
      }
      set
      {
        // Out-of-range values, -1 included, and the current index are ignored without raising the
        // event; with 5 items, setting 5 or -1 does nothing.
        if (value < 0 || value >= this.mList.Count || value == this.mSelectionIndex)
          return;
        this.mSelectionIndex = value;
        this.mRenderIndex = value;
        this.raise_SelectedIndexChanged((object) this, new EventArgs());
        this.Invalidate();
      }
    }

    public int SmallChange
    {
      get
      {
        return this.mSmallChange;
      }
      set
      {
        this.mSmallChange = value;
      }
    }

    public int LargeChange
    {
      get
      {
        return this.mLargeChange;
      }
      set
      {
        this.mLargeChange = value;
      }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      this.mHoverIndex = -1;
      this.mToolTip.Hide((IWin32Window) this);
      base.OnMouseLeave(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // During a drag, hover state and tooltip are cleared and only the drawn thumb moves; the
        // selection changes on mouse up.
        this.mHoverIndex = -1;
        this.mToolTip.Hide((IWin32Window) this);
        int index = this.IndexFromPosition(e.Location);
        if (index != -1 && this.mRenderIndex != index)
        {
          this.mRenderIndex = index;
          this.Invalidate();
        }
      }
      else if (e.Button == MouseButtons.None)
      {
        int index = this.IndexFromPosition(e.Location);
        if (index != -1)
        {
          if (index != this.mHoverIndex)
          {
            this.mHoverIndex = index;
            Point location = e.Location;
            if (this.mOrientation == Orientation.Vertical)
              location = location + new Size(15, 0);
            else
              location = location + new Size(0, 15);
            this.mToolTip.Hide((IWin32Window) this);
            this.mToolTip.Show(this.mList[index].ToString(), (IWin32Window) this, location, 4000);
          }
        }
        else
        {
          this.mHoverIndex = -1;
          this.mToolTip.Hide((IWin32Window) this);
        }
      }
      base.OnMouseMove(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        PointF location = (PointF) e.Location;
        // Capture is taken only for presses inside the tick area, so mouse messages keep arriving
        // after the drag leaves the control and OnMouseUp still runs.
        if (this.mTickArea.Contains(location))
          this.Capture = true;
      }
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        this.Capture = false;
        // A release over a tick selects that tick; a release outside the tick area commits the
        // last dragged-to index instead, if it differs from the selection.
        int num = this.IndexFromPosition(e.Location);
        if (num != -1)
          this.SelectedIndex = num;
        else if (this.mRenderIndex != this.mSelectionIndex)
          this.SelectedIndex = this.mRenderIndex;
      }
      base.OnMouseUp(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Pen pen = new Pen(this.ForeColor);
      bool painted = false;
      try
      {
        if (this.mOrientation == Orientation.Vertical)
        {
          // Ticks run from center+5 to Right-6, spaced so the first sits at Bottom and the last at
          // Top; height 140 with 8 items gives spacing 140/7 = 20.
          float center = (float) ((double) this.mTickArea.Width / 2.0);
          float spacing = (float) ((double) this.mTickArea.Height / (double) ((float) this.mList.Count - 1));
          float position = this.mTickArea.Bottom;
          int index = 0;
          while (index < this.mList.Count)
          {
            e.Graphics.DrawLine(pen, center + 5f, position, this.mTickArea.Right - 6f, position);
            position -= spacing;
            index = index + 1;
          }
          // The thumb centre sits on the tick of mRenderIndex counted up from Bottom; half the
          // image size, rounded down by integer division, is subtracted to centre it.
          float thumbPosition = this.mTickArea.Bottom - spacing * (float) this.mRenderIndex;
          if (this.mThumbImage != null)
            e.Graphics.DrawImage(this.mThumbImage, center - (float) (this.mThumbImage.Width / 2), thumbPosition - (float) (this.mThumbImage.Height / 2));
          painted = true;
        }
        else
        {
          float center = (float) ((double) this.mTickArea.Height / 2.0);
          float spacing = (float) ((double) this.mTickArea.Width / (double) ((float) this.mList.Count - 1));
          float position = this.mTickArea.Left;
          int index = 0;
          while (index < this.mList.Count)
          {
            e.Graphics.DrawLine(pen, position, center + 5f, position, this.mTickArea.Bottom - 6f);
            position += spacing;
            index = index + 1;
          }
          e.Graphics.DrawLine(pen, this.mTickArea.Right, center + 5f, this.mTickArea.Right, this.mTickArea.Bottom - 6f);
          float thumbPosition = this.mTickArea.Left + spacing * (float) this.mRenderIndex;
          if (this.mThumbImage != null)
            e.Graphics.DrawImage(this.mThumbImage, thumbPosition - (float) (this.mThumbImage.Width / 2), center - (float) (this.mThumbImage.Height / 2));
          painted = true;
        }
      }
      finally
      {
        // The pen is disposed here only when drawing threw; on success, painted is true and the
        // dispose after the finally block runs instead.
        if (!painted)
          ((IDisposable) pen).Dispose();
      }
      ((IDisposable) pen).Dispose();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // Base background painting is never called, so without a BackgroundImage nothing is drawn
      // behind the ticks; with one, it is drawn unscaled at the top-left corner.
      if (this.BackgroundImage == null)
        return;
      e.Graphics.DrawImage(this.BackgroundImage, 0, 0);
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
      if (this.BackgroundImage != null)
      {
        this.Size = this.BackgroundImage.Size;
      }
      if (this.mDecreaseButton.Image != null)
      {
        Size padding = new Size(3, 3);
        // Each button becomes its image size plus 3 pixels each way; without an image it keeps its
        // current size.
        this.mDecreaseButton.Size = this.mDecreaseButton.Image.Size + padding;
      }
      if (this.mIncreaseButton.Image != null)
      {
        Size padding = new Size(3, 3);
        this.mIncreaseButton.Size = this.mIncreaseButton.Image.Size + padding;
      }
      if (this.mOrientation == Orientation.Vertical)
      {
        // The increase button sits 5 px from the top and the decrease button 5 px from the bottom,
        // with the tick area between them and a 5 px gap on each side; height 200 with 20 px
        // buttons gives Y 30 and Height 175-25-10 = 140.
        this.mIncreaseButton.Location = new Point((this.Width - this.mIncreaseButton.Width) / 2, 5);
        this.mDecreaseButton.Location = new Point((this.Width - this.mDecreaseButton.Width) / 2, this.Height - this.mDecreaseButton.Height - 5);
        this.mTickArea = (RectangleF) this.ClientRectangle;
        this.mTickArea.Y = (float) (this.mIncreaseButton.Bottom + 5);
        this.mTickArea.Height = (float) (this.mDecreaseButton.Top - this.mIncreaseButton.Bottom - 10);
      }
      else
      {
        this.mDecreaseButton.Location = new Point(5, (this.Height - this.mDecreaseButton.Height) / 2);
        this.mIncreaseButton.Location = new Point(this.Width - this.mIncreaseButton.Width - 5, (this.Height - this.mIncreaseButton.Height) / 2);
        this.mTickArea = (RectangleF) this.ClientRectangle;
        this.mTickArea.X = (float) (this.mDecreaseButton.Right + 5);
        this.mTickArea.Width = (float) (this.mIncreaseButton.Left - this.mDecreaseButton.Right - 10);
      }
      base.OnLayout(e);
    }

    private void HandleDecreaseClick(object sender, EventArgs e)
    {
      // Does nothing at index 0 or with no selection (-1); otherwise it steps down one through
      // SelectedIndex, which raises the event.
      if (this.mSelectionIndex <= 0)
        return;
      int num;
      int num1;
      num = this.SelectedIndex;
      num1 = num - 1;
      this.SelectedIndex = num1;
    }

    private void HandleIncreaseClick(object sender, EventArgs e)
    {
      // Does nothing at the last index; with no selection (-1) and a non-empty list, it selects
      // index 0.
      if (this.mSelectionIndex >= this.mList.Count - 1)
        return;
      int num;
      int num1;
      num = this.SelectedIndex;
      num1 = num + 1;
      this.SelectedIndex = num1;
    }

    private int IndexFromPosition(Point aPosition)
    {
      PointF location;
      location = (PointF) aPosition;
      if (!this.mTickArea.Contains(location))
        return -1;
      // With fewer than two items, the spacing would divide by zero, so a single item maps to 0
      // and an empty list to -1.
      if (this.mList.Count < 2)
        return this.mList.Count - 1;
      if (this.mOrientation == Orientation.Vertical)
      {
        float num1 = (float) ((double) this.mTickArea.Height / (double) ((float) this.mList.Count - 1));
        // Adding half a spacing to the distance from Bottom and truncating rounds to the nearest
        // tick; spacing 25 and a point 30 px above Bottom give (30+12.5)/25 = 1.7, which is index
        // 1.
        return (int) (((double) this.mTickArea.Bottom - (double) aPosition.Y + (double) num1 / 2.0) / (double) num1);
      }
      float num2 = (float) ((double) this.mTickArea.Width / (double) ((float) this.mList.Count - 1));
      return (int) (((double) aPosition.X - (double) this.mTickArea.Left + (double) num2 / 2.0) / (double) num2);
    }

    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.ReleaseResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
