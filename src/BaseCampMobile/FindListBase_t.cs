using FindResult_t = bc.FindResult_t;
using UnitsEvents_t = bc.UnitsEvents_t;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using std;
using clr;
using mpl;
using wm6;

namespace BaseCampMobile
{
    abstract partial class FindListBase_t : ListView
    {
        /// <summary>
        /// If any step throws, the partly built control is disposed before the exception
        /// propagates. This uses base.Dispose, so this class's dtor is not run.
        /// </summary>
        public FindListBase_t()
        {
            bool succeeded = false;
            try
            {
                // This list holds no images. Its ImageSize alone sets the row height in Details
                // view, which is how rows get taller than the font.
                mDummyImages = new System.Windows.Forms.ImageList();

                Columns.Add(new ColumnHeader());
                Columns.Add(new ColumnHeader());
                DoubleBuffered = true;
                FullRowSelect = true;
                HeaderStyle = ColumnHeaderStyle.None;
                HideSelection = false;
                LabelEdit = false;
                LabelWrap = false;
                OwnerDraw = true;
                View = View.Details;

                InitializeMeasurements();

                // The distance column keeps its measured width. OnResize gives column 0 whatever
                // width remains.
                Columns[1].Width = mMaxDistanceWidth;
                SmallImageList = mDummyImages;

                // We need to remeasure things when the user switches between English and Metric.
                // @see http://msdn.microsoft.com/en-us/library/aa645739.aspx for a similar case
                clr.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// An aFirstNewIndex of 0 rebuilds the whole list. Any other value keeps the earlier rows
        /// and replaces rows from that index on. Items[i] assumes row i matches aList[i], so the
        /// kept rows must already hold aList's first entries.
        /// </summary>
        public void SetList(IList<FindResult_t> aList, int aFirstNewIndex)
        {
            BeginUpdate();

            // We only need to update the row heights if we're loading a new list
            if (aFirstNewIndex == 0)
            {
                // Row height only grows in MeasureItem, so it is reset to one big-font line only
                // when a new list starts.
                ResizeImageList();
            }

            // Save the selected items
            List<FindResult_t> selectedResults = new List<FindResult_t>(SelectedItems.Count);
            foreach (ListViewItem selectedItem in SelectedItems)
            {
                // Selections are restored by result, using Contains on FindResult_t, because the
                // rows themselves are rebuilt.
                selectedResults.Add((FindResult_t)selectedItem.Tag);
            }

            // Clean up the ListView
            if (aFirstNewIndex != 0)
            {
                while (Items.Count > aFirstNewIndex)
                {
                    Items.RemoveAt(aFirstNewIndex);
                }
            }
            else
            {
                Items.Clear();
            }

            // Repopulate the ListView
            for (int i = aFirstNewIndex; i < aList.Count; ++i)
            {
                // Measured before adding, so the shared row height already fits this item.
                MeasureItem(aList[i]);
                Items.Add(new FindListViewItem_t(aList[i]));
                if (selectedResults.Contains(aList[i]))
                {
                    Items[i].Selected = true;
                }
            }

            EndUpdate();
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            if (aArgs.ItemIndex < 0) return;
            
            using (var backBrush = FindListViewItem_t.GetBackBrush(aArgs.Item))
            using (Pen borderPen = new Pen(System.Drawing.Color.DarkGray, 2))
            {
                // Fill the background
                Rectangle rect = aArgs.Bounds;
                aArgs.Graphics.FillRectangle(backBrush.Get(), rect);

                // Put a border line beneath the row
                if (aArgs.Item.Index != (Items.Count - 1))
                {
                    aArgs.Graphics.DrawLine(borderPen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                }
            }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
        {
            if (aArgs.ItemIndex < 0) return;

            using (var foreBrush = FindListViewItem_t.GetForeBrush(aArgs.Item))
            using (var format = new StringFormatSmartPtr())
            {
                // Center its in the middle of the row
                Rectangle subItemRect = aArgs.Bounds;
                RectangleF usableRect = new RectangleF(
                    subItemRect.X + 3, subItemRect.Y, 
                    subItemRect.Width - 6, subItemRect.Height - 6);   // pad it with some space to look better
                // We draw the first column differently from the rest of the columns
                // In the first (text) column, the text is truncated if it doesn't fit
                if (aArgs.ColumnIndex == 0)
                {
                    var result = (FindResult_t)aArgs.Item.Tag;
                    var text = result.HasDescription ? result.Description : result.Comment;
                    var textSize = aArgs.Graphics.MeasureString(text, Font);

                    // The description starts after the rank/icon area, which is mMaxLabelWidth
                    // wide, plus a 3px gap.
                    float textX = (float)(usableRect.X + mMaxLabelWidth + 3);
                    float textY = (float)(usableRect.Y + (usableRect.Height - textSize.Height) / 2);
                    RectangleF textViewR = new RectangleF
                    (
                        textX, textY,
                        usableRect.Width - textX,
                        textSize.Height
                    );

                    aArgs.Graphics.DrawString(text, Font, foreBrush.Get(), textViewR, format.Get());

                    using (var font = new FontSmartPtr(this))
                    {
                        string rank = result.ResultRank.ToString();
                        var rankSize = aArgs.Graphics.MeasureString(rank, font.Get());
                        rankSize.Width = (float)(rankSize.Width + 5);
                        
                        float rectOffsetY = (float)(usableRect.Height - rankSize.Height) / 2;
                        if (result.HasImage && result.IsPoi && result.Image != null)
                        {
                            var image = result.Image;
                            var imageSize = image.Size;
                            // When there is an icon, the rank and the icon are centred together as
                            // one stack. The icon sits below the rank area, offset by
                            // mMaxLabelHeight + 3.
                            rectOffsetY = (float)(usableRect.Height - rankSize.Height - imageSize.Height) / 2;

                            RectangleF imageRect = usableRect;
                            imageRect.Y += rectOffsetY + mMaxLabelHeight + 3;
                            imageRect.Width = imageSize.Width;
                            imageRect.Height = imageSize.Height;
                            aArgs.Graphics.DrawImage(image, imageRect.X, imageRect.Y, imageRect.Width, imageRect.Height);
                        }

                        RectangleF rankRect = usableRect;
                        rankRect.Y += rectOffsetY;
                        rankRect.Width = rankSize.Width;
                        rankRect.Height = rankSize.Height;
                        aArgs.Graphics.DrawString(rank, font.Get(), foreBrush.Get(), rankRect, format.Get());
                    }
                }
                else    // For any column except the first one just do a generic label.
                {
                    var subItemSize = aArgs.Graphics.MeasureString(aArgs.SubItem.Text, Font);
                    RectangleF cellRect = new RectangleF(
                        usableRect.X,
                        usableRect.Y + (usableRect.Height - subItemSize.Height) / 2,
                        subItemSize.Width,
                        subItemSize.Height);
                    aArgs.Graphics.DrawString(aArgs.SubItem.Text, Font, foreBrush.Get(), cellRect, format.Get());
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (Columns.Count > 0)
            {
                Rectangle clientRect = ClientRectangle;
                // Clamped at 0 when the view is narrower than the distance column.
                Columns[0].Width = Math.Max(clientRect.Width - Columns[1].Width, 0);
            }

            Invalidate();
        }

        /// <summary>
        /// Any selection is shown on the map. Properties open only when exactly one item is
        /// selected.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            if (SelectedItems.Count > 0)
            {
                ShowOnMap();
            }

            if (SelectedItems.Count == 1)
            {
                ShowProperties();
            }
        }

        protected void MeasureItem(FindResult_t aResult)
        {
            // This is the wrapping width for the text. Example: Width 400, label 40, distance 60
            // gives 400 - 40 - 60 - 6 = 294; after a 17px scroll bar, 277.
            int maxWidth = Width - mMaxLabelWidth - mMaxDistanceWidth- 6;
			maxWidth	-= SystemInformation.VerticalScrollBarWidth;
            using (var graphics = new GraphicsSmartPtr(CreateGraphics()))
            {
                graphics.op_MemberSelection().TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                int textHeight, imageHeight, rowHeight;
                using (StringFormatSmartPtr format = new StringFormatSmartPtr())
                {
                    string text = aResult.HasDescription ? aResult.Description : aResult.Comment;
                    textHeight = (int)graphics.op_MemberSelection().MeasureString(text, Font, maxWidth, format.Get()).Height;
                }
                imageHeight = mMaxLabelHeight;

                // If it has an icon, that's taller
                if (aResult.HasImage && aResult.IsPoi && aResult.Image != null)
                {
                    imageHeight += aResult.MaxSymbolHeight + 3;
                }

                // Example: text 30, label 15 plus a 20px symbol plus 3 gives 38, so the row height
                // is max(30, 38) + 6 = 44.
                rowHeight = Math.Max(textHeight, imageHeight) + 6;    // Give it 3px top and bottom padding
                
                // All rows share one height, so it only ever grows to fit the tallest item and is
                // capped at 255.
                if (mDummyImages.ImageSize.Height < rowHeight)
                {
                    Size size = mDummyImages.ImageSize;
                    size.Height = Math.Min(rowHeight, 255);    // 255 = Max height ListView seems to accept
                    mDummyImages.ImageSize = size;
                }
            }
        }

        /// <summary>
        /// Measures the fixed parts of a row: the rank label (up to three digits, with the 5px
        /// that OnDrawSubItem adds) and one line of the rank font, and the distance column, wide
        /// enough for a distance of four digits and two decimals in the user's units.
        /// </summary>
        private void InitializeMeasurements()
        {
            using (var graphics = new GraphicsSmartPtr(CreateGraphics()))
            using (var font = new FontSmartPtr(this))
            {
                SizeF labelSize = graphics.op_MemberSelection().MeasureString("999", font.Get());
                mMaxLabelWidth = (int)Math.Ceiling(labelSize.Width) + 5;
                mMaxLabelHeight = (int)Math.Ceiling(labelSize.Height);
                mBigFontHeight = font.Get().Height;

                SizeF distanceSize = graphics.op_MemberSelection().MeasureString(Module1.FormatDistance(9999990.0), Font);
                mMaxDistanceWidth = (int)Math.Ceiling(distanceSize.Width) + 6;
            }
        }

        /// <summary>
        /// The distances are shown in other units now: measure again and redraw.
        /// </summary>
        private void HandleUnitsUpdated()
        {
            InitializeMeasurements();
            if (Columns.Count > 1)
            {
                Columns[1].Width = mMaxDistanceWidth;
            }
            Invalidate();
        }

        /// <summary>
        /// Shows the selected results on the map; the result list and the trail list each do so
        /// through their own controller.
        /// </summary>
        protected abstract void ShowOnMap();

        /// <summary>
        /// Shows the properties of the one selected result.
        /// </summary>
        protected abstract void ShowProperties();

        /// <summary>
        /// The destructor: stops listening for unit changes and frees the row-height image list.
        /// </summary>
        private void dtor()
        {
            clr.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
            mDummyImages.Dispose();
        }

        protected void ResizeImageList()
        {
            Size size = new System.Drawing.Size(1, mBigFontHeight + 6);
            mDummyImages.ImageSize = size;
        }

        /// <summary>
        /// dtor runs only on explicit disposal. base.Dispose always runs, even if dtor throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    dtor();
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

        protected int mMaxLabelWidth;
        protected int mMaxLabelHeight;
        protected int mMaxDistanceWidth;
        protected int mBigFontHeight;
        protected ImageList mDummyImages;
    }

}
