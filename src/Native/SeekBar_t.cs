/*
 * Implements a tool strip item that draws a seek bar: a background image stretched over a value
 * area and a thumb image at a double value between Minimum and Maximum. Holding the left button
 * moves only the drawn position (mRenderValue), and releasing the button commits it through the
 * Value setter, which raises ValueChanged. Moving the mouse with no button pressed shows a tooltip
 * whose text the FormatToolTip handlers supply. The value area is set by OnLayout for a fixed-size
 * item or by GetPreferredSize for an auto-sized one. Both ValueFromPosition and OnPaint use that
 * area to convert between pixels and values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Native
{
    class SeekBar_t : ToolStripItem
    {
        #region Event Handlers
        /// <summary>
        /// Raised only by the Value setter, so it fires after an accepted programmatic set or after
        /// a release that commits a new value.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { mValueChanged += value; }
            remove { mValueChanged -= value; }
        }

        /// <summary>
        /// The delegate is copied to a local first, so the null check and the call use the same
        /// invocation list even if a handler is removed in between.
        /// </summary>
        protected void raise_ValueChanged(object sender, EventArgs e)
        {
            EventHandler handler = mValueChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Handlers get ConvertEventArgs holding the hovered value as a double and String as the
        /// wanted type, and replace Value with text. OnMouseMove shows args.Value.ToString(), so
        /// with no handler the raw number appears.
        /// </summary>
        public event ConvertEventHandler FormatToolTip
        { 
            add { mFormatToolTip += value; }
            remove { mFormatToolTip -= value; }
        }

        protected void raise_FormatToolTip(object sender, ConvertEventArgs e)
        {
            ConvertEventHandler handler = mFormatToolTip;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The range starts at 0 to 1 and the value at 0. The try/finally disposes the base item if
        /// creating the ToolTip or setting AutoToolTip throws.
        /// </summary>
        public SeekBar_t() 
        {
            mLButtonDown = false;
            mRenderValue = 0;
            mHoverValue = 0;
            mValue = 0;
            mMinimum = 0;
            mMaximum = 1;

            bool constructed = false;
            try
            {
                mToolTip = new ToolTip();
                //Hand-off the calls to the Parent
                this.AutoToolTip = false;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Drawn centred on the value position. OnLayout and GetPreferredSize size the item only
        /// when both this and BackgroundImage are set.
        /// </summary>
        public Image ThumbImage
        {
            get { return mThumbImage; }
            set { mThumbImage = value; }
        }

        /// <summary>
        /// Neither range setter clamps the current value or repaints. A changed range shows at the
        /// next paint.
        /// </summary>
        public double Maximum
        { 
	        get { return mMaximum; }
            set { mMaximum = value;}
        }

        public double Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        /// <summary>
        /// A set is ignored while the left button is down, so outside updates cannot move the thumb
        /// during a drag. It is also ignored when the value is outside Minimum..Maximum or equal to
        /// the current value. For example, with range 0..100 a set of 150 does nothing. An accepted
        /// set moves both the committed and drawn value, raises ValueChanged and repaints.
        /// </summary>
        public double Value
        {
            get { return mValue; }
            set 
            {
                if(!mLButtonDown)
                {
                    if(value >= Minimum && value <= Maximum)
                    {
                        if(value != mValue)
                        {
                            mValue = value;
                            mRenderValue = value;
                            raise_ValueChanged(this, new EventArgs());
                            this.Invalidate();
                        }
                    }
                }
            }
        }

        public Rectangle SeekBackgroundArea
        {
            get { return mValueArea; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// -1 is the marker for "no hover value". It makes the next move inside the area compare
        /// against that marker.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            //Mark that we are no longer hovering
            mHoverValue = -1;
            mToolTip.Hide(Parent);
        }

        /// <summary>
        /// During a drag only mRenderValue follows the pointer, and only while the pointer is
        /// inside the value area. mValue keeps its old value until OnMouseUp.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            //Need to track mouse down messages so that
            //we can ignore them
            if(mLButtonDown)
            {
                //Mark that we are no longer hovering
                mHoverValue = -1;
                mToolTip.Hide(Parent);

                double newValue = this.ValueFromPosition(e.Location);
                if(newValue != -1 && mRenderValue != newValue)
                {
                    mRenderValue = newValue;
                    this.Invalidate();
                }
            }
            else if(e.Button == MouseButtons.None)
            {
                Double newValue = this.ValueFromPosition(e.Location);
                if(newValue != -1)
                {
                    // The tooltip is refreshed only after the hover value moves more than a
                    // fiftieth of the range. With a range of 0..500 the threshold is 10, so moving
                    // from 100 to 105 keeps the old tooltip and moving from 100 to 112 replaces
                    // it.
                    if(Math.Abs(newValue - mHoverValue) > ((mMaximum - mMinimum)/50.0))
                    {
                        mHoverValue = newValue;
                        mToolTip.Hide(Parent);
                        Point toolTipLocation;

                        int toolTipOffset = 20;
                        // Bounds is the item's rectangle in the owner, so this converts the
                        // item-relative mouse point to parent coordinates. The tooltip is placed
                        // 20 px below the pointer and is shown for 4000 ms.
                        toolTipLocation = new Point(this.Bounds.X + e.Location.X, this.Bounds.Y + e.Location.Y + toolTipOffset);
                        ConvertEventArgs args = new ConvertEventArgs(mHoverValue, typeof(String));
                        raise_FormatToolTip(this, args);
                        mToolTip.Show(args.Value.ToString(), Parent, toolTipLocation, 4000);
                    }
                }
                else
                {
                    mHoverValue = -1;
                    mToolTip.Hide(Parent);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing only starts the drag state. No value changes until the mouse moves or is
            // released.
            if(e.Button == MouseButtons.Left)
            {
                mLButtonDown = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left && mLButtonDown == true)
            {
                // The flag must be cleared before assigning Value, because the setter ignores
                // every assignment while mLButtonDown is true.
                mLButtonDown = false;
                double newValue = this.ValueFromPosition(e.Location);
                if(newValue != -1 )
                {
                    this.Value = newValue;
                }
                else if(Math.Abs(mRenderValue - mValue) > ((mMaximum - mMinimum)/100.0))
                {
                    this.Value = mRenderValue;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if(BackgroundImage != null) 
            {
                // The background is stretched horizontally to the value area and keeps its natural
                // height, centred vertically in the item.
                e.Graphics.DrawImage(BackgroundImage, mValueArea.Left,
                    (Height - BackgroundImage.Height) / 2,
                    mValueArea.Width, BackgroundImage.Height);
            }

            int posY = Height / 2;

            // These are the standard luma weights. Each output colour channel becomes the same
            // weighted sum of red, green and blue, so the disabled thumb is drawn in grey with
            // unchanged alpha.
            float[][] colorMatrixElements = {
                               new float[] {0.299f, 0.299f, 0.299f, 0, 0},
                               new float[] {0.587f, 0.587f, 0.587f, 0, 0},
                               new float[] {0.114f, 0.114f, 0.114f, 0, 0},
                               new float[] {0, 0, 0, 1, 0},
                               new float[] {0, 0, 0, 0, 1}
            };
            // Pixels per unit of value; with a 200 px area and a range of 0 to 50, each unit is 4
            // px. The thumb position is taken from the value's offset to Minimum.
            double conversion = (double)mValueArea.Width / (mMaximum - mMinimum);
            // Adds the area's left edge to the scaled offset. With the area at left 8 and 200 px
            // wide, a range of 0..50 and a drawn value of 25, the scale is 4 and posX = 100 + 8 =
            // 108.
            int posX = (int)(conversion * (mRenderValue - mMinimum)) + mValueArea.Left;
            if(mThumbImage != null)
            {
                if(this.Enabled)
                {
                    e.Graphics.DrawImage(mThumbImage, posX - (mThumbImage.Width / 2), posY - (mThumbImage.Height / 2),
                        mThumbImage.Width, mThumbImage.Height);
                }
                else
                {
                    ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
                    // DrawImage with three points maps the source rectangle's upper-left,
                    // upper-right and lower-left corners to them. This draws the thumb at the same
                    // centred spot as the enabled branch, through the grey colour matrix.
                    Point[] ptsArray = { 
                                         new Point(posX - (mThumbImage.Width / 2), posY - (mThumbImage.Height / 2)),
                                         new Point(posX + (mThumbImage.Width / 2), posY - (mThumbImage.Height / 2)),
                                         new Point(posX - (mThumbImage.Width / 2), posY + (mThumbImage.Height / 2))
                                     };
                    ImageAttributes imageAtt = new ImageAttributes();
                    imageAtt.SetColorMatrix(colorMatrix);
                    Rectangle rect = new Rectangle(0, 0, mThumbImage.Width, mThumbImage.Height);
                    e.Graphics.DrawImage(mThumbImage, ptsArray, rect, GraphicsUnit.Pixel, imageAtt);
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Only a fixed-size item with both images is sized here. Otherwise the value area
            // comes from GetPreferredSize or stays as it was.
            if(BackgroundImage != null && ThumbImage != null)
            {
                if (!AutoSize)
                {
                    // The width leaves half a thumb on each side so the thumb can centre on both
                    // ends of the background. Set only when it differs: setting it lays the item
                    // out again.
                    if (this.Width != BackgroundImage.Width + ThumbImage.Width)
                    {
                        this.Width = BackgroundImage.Width + ThumbImage.Width;
                    }
                    // The content rectangle supplies the vertical extent. X and Width are then
                    // replaced so that a 200 px background with a 16 px thumb gives an area
                    // starting at 8 and 200 px wide.
                    mValueArea = this.ContentRectangle;
                    mValueArea.X = ThumbImage.Width/2;
                    mValueArea.Width = BackgroundImage.Width;
                }
            }
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            Size defaultSize = base.GetPreferredSize(constrainingSize);
            if (BackgroundImage != null && ThumbImage != null)
            {
                if (Owner != null && AutoSize)
                {
                    // An auto-sized item stretches to the owner's width less a small margin and
                    // recomputes the seek area with half a thumb inset at each end; a fixed one
                    // keeps the width OnLayout gives it.
                    int width = Owner.DisplayRectangle.Width - 3;
                    int hight = BackgroundImage.Height + 3;
                    defaultSize.Width = width;
                    defaultSize.Height = hight;

                    // With the owner's display width at 503 and a 16 px thumb, the item is 500 px
                    // wide and the area runs from x 8 for 484 px. The height is the background
                    // height plus 3.
                    mValueArea = new Rectangle(ThumbImage.Width/2, 0, width - ThumbImage.Width, hight);
                }
            }
            return defaultSize;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns -1 when the point is outside the seek area; callers treat -1 as "no value". The
        /// result is counted from Minimum.
        /// </summary>
        private double ValueFromPosition(Point position)
        {
            double newValue;
            if (mValueArea.Contains(position))
            {
                // Rectangle.Contains includes the left and top edges but excludes the right and
                // bottom edges. With a range of 0..100 and an area at left 8 and 200 px wide, each
                // pixel is 0.5, so x = 108 gives 50.
                double valuePerPixel = (Maximum - Minimum) / mValueArea.Width;
                newValue = Minimum + (position.X - mValueArea.Left) * valuePerPixel;
            }
            else
            {
                newValue = -1;
            }
            return newValue;
        }

        private void InitializeComponent()
        {
           
        }
        #endregion


        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Both branches end in base.Dispose. The finally makes it run even if the step before
            // it throws.
            if (disposing) 
            {
                try 
                {
                   InitializeComponent();
                }
                finally 
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Private members
        private EventHandler mValueChanged;
        private ConvertEventHandler mFormatToolTip;
        /// <summary>
        /// Pixel rectangle of the item used for the value mapping. It is empty until OnLayout or
        /// GetPreferredSize sets it.
        /// </summary>
        private Rectangle mValueArea;
        private ToolTip mToolTip;
        private Image mThumbImage;
        /// <summary>
        /// True from a left-button press until its release. While it is set, the Value setter
        /// ignores every assignment.
        /// </summary>
        private bool mLButtonDown;
        /// <summary>
        /// Position the thumb is drawn at. It equals mValue except during a drag or after a release
        /// whose value was not committed.
        /// </summary>
        private double mRenderValue;
        /// <summary>
        /// Value the current tooltip was shown for, or -1 when none is shown.
        /// </summary>
        private double mHoverValue;
        private double mValue;
        private double mMinimum;
        private double mMaximum;
        #endregion
    }
}
