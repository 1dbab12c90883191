/*
 * A fixed-width drop-down button that shows the text and image of the chosen item and can draw a
 * toolbar-button background in its hot state. When the text would not fit beside the image, it is
 * shortened with "..." while painting. SelectItem puts back the item's full text, and OnPaint
 * trims it again as needed. The width comes from ItemWidth and is applied again on each selection
 * while ResizeOnSelection holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Windows.Forms.VisualStyles;
namespace Native
{
    internal class ToolStripDropDownButton_t : ToolStripDropDownButton
    {
        public ToolStripDropDownButton_t()
        {
            mImageScaleWidth = 16;
            mWidth = 140;
            mResizeOnSelection = true;

            // With auto-size off, the width stays at ItemWidth, and long text is trimmed in
            // OnPaint instead of widening the button.
            this.AutoSize = false;
            this.Alignment = ToolStripItemAlignment.Left;
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }
        /// <summary>
        /// Width kept for the image when ExpectedTextWidth works out how much room is left for
        /// text.
        /// </summary>
        public Int32 ImageScaleWidth
        {
            get
            {
                return mImageScaleWidth;
            }
            set
            {
                mImageScaleWidth = value;
            }
        }
        public Int32 ItemWidth
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
                this.Width = mWidth;
            }
        }
        public Boolean ResizeOnSelection
        {
            get
            {
                return mResizeOnSelection;
            }
            set
            {
                mResizeOnSelection = value;
            }
        }
        public void ShowBorder(Boolean aValue)
        {
            // The renderer draws the toolbar button element in its hot state, so the border looks
            // as it does when hovered; it is built only if the active visual style defines that
            // element.
            if (aValue && (mVisualStyleRenderer == null) && Application.RenderWithVisualStyles)
            {
                VisualStyleElement element = VisualStyleElement.ToolBar.Button.Normal;
                if (ToolStripManager.VisualStylesEnabled &&
                    VisualStyleRenderer.IsElementDefined(element))
                {
                    mVisualStyleRenderer = new VisualStyleRenderer(element);
                    ToolBarState state = ToolBarState.Hot;
                    mVisualStyleRenderer.SetParameters(element.ClassName, element.Part, (int)state);
                }
            }
            else
            {
                mVisualStyleRenderer = null;
            }
        }
        public void SelectItem(ToolStripItem aItem)
        {
            this.Text = aItem.Text;
            this.Image = aItem.Image;
            if (!this.AutoSize && ResizeOnSelection)
            {
                if (this.Parent != null)
                {
                    // Height follows the preferred size within the parent's size; without a
                    // parent, only the width is set.
                    Size layout = this.Parent.Size;
                    Size newSize = this.GetPreferredSize(layout);
                    this.Height = newSize.Height;
                }
                this.Width = mWidth;
            }
        }

        protected override void Dispose(Boolean isDisposing)
        {
            if (isDisposing)
            {
              try
              {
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
        protected override void OnPaint(PaintEventArgs e)
        {
            if ((Application.RenderWithVisualStyles) && (mVisualStyleRenderer != null))
            {
                Size size = this.Size;
                Rectangle rect = new Rectangle(Point.Empty, size);
                mVisualStyleRenderer.DrawBackground(e.Graphics, rect);
            }

            if (!this.AutoSize)
            {
                SizeF textSize = e.Graphics.MeasureString(this.Text, this.Font);
                // Trimming starts once the full text, measured in whole pixels, is at least as
                // wide as the room left.
                if ((Int32)textSize.Width >= ExpectedTextWidth())
                {
                    TrimText(e.Graphics);
                }
            }

            base.OnPaint(e);
        }
        /// <summary>
        /// Drops one character at a time until the text plus "..." is narrower than the room, then
        /// appends "..."; empty text ends as "..." alone. For example, a width of 140 with an image
        /// width of 16 leaves 112 pixels of room.
        /// </summary>
        protected void TrimText(Graphics aGraphics)
        {
            SizeF textSize = aGraphics.MeasureString(this.Text + "...", this.Font);
            Int32 width = ExpectedTextWidth();
            while ((Int32)textSize.Width >= width && !string.IsNullOrEmpty(this.Text))
            {
                this.Text = this.Text.Substring(0, this.Text.Length - 1);
                textSize = aGraphics.MeasureString(this.Text + "...", this.Font);
            }
            this.Text += "...";
        }
        protected Int32 ExpectedTextWidth()
        {
            // Pixels kept for padding beside the image and text.
            Int32 surroundingSpace = 12;
            return this.Width - mImageScaleWidth - surroundingSpace;
        }

        #region Private Member Data
        private VisualStyleRenderer mVisualStyleRenderer;
        private Int32 mImageScaleWidth;
        private Int32 mWidth;
        private Boolean mResizeOnSelection;
        #endregion Private Member Data
    }
}
