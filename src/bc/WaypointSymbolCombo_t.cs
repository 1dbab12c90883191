using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Drop-down list of the waypoint symbols, each drawn as its image followed by its name.
    /// The item at index i is symbol i of the shared waypoint image list.
    /// </summary>
    internal unsafe class WaypointSymbolCombo_t : ComboBox
    {
        /// <summary>
        /// The native list the images came from. Initialize compares against it so a second call
        /// with the same list does not refill the items.
        /// </summary>
        private gdi.DynamicImageList_t* mImageList;
        private ImageList mImages;

        /// <summary>
        /// Raised when the user picks a symbol. Setting Symbol from code does not raise it, so a
        /// properties tab can show a waypoint's symbol without writing it back.
        /// </summary>
        public event EventHandler SymbolChanged;

        public WaypointSymbolCombo_t()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Fills the list with one item per image. Must run after InitializeComponent, because the
        /// designer code sets DrawMode and sizes afterwards.
        /// </summary>
        public void Initialize(gdi.DynamicImageList_t* aImageList, ImageList aImages)
        {
            if (aImageList == mImageList && aImages == mImages && Items.Count > 0)
                return;

            mImageList = aImageList;
            mImages = aImages;

            BeginUpdate();
            try
            {
                Items.Clear();
                if (mImages != null)
                {
                    ItemHeight = Math.Max(ItemHeight, mImages.ImageSize.Height + 2);
                    for (int i = 0; i < mImages.Images.Count; ++i)
                        Items.Add((Database.Symbol_t)i);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The selected symbol. A symbol the list does not hold shows as no selection.
        /// </summary>
        public Database.Symbol_t Symbol
        {
            get { return SelectedItem is Database.Symbol_t ? (Database.Symbol_t)SelectedItem : default(Database.Symbol_t); }
            set
            {
                int index = Items.IndexOf(value);
                SelectedIndex = index;
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            EventHandler handler = SymbolChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();

            if (e.Index >= 0 && e.Index < Items.Count)
            {
                int left = e.Bounds.Left + 2;
                int symbol = (int)(Database.Symbol_t)Items[e.Index];

                if (mImages != null && symbol < mImages.Images.Count)
                {
                    Image image = mImages.Images[symbol];
                    int top = e.Bounds.Top + (e.Bounds.Height - image.Height) / 2;
                    e.Graphics.DrawImage(image, left, top, image.Width, image.Height);
                    left += image.Width + 4;

                    string name = mImages.Images.Keys[symbol];
                    if (!string.IsNullOrEmpty(name))
                    {
                        Rectangle textBounds = new Rectangle(left, e.Bounds.Top, Math.Max(0, e.Bounds.Right - left), e.Bounds.Height);
                        TextRenderer.DrawText(e.Graphics, name, e.Font, textBounds, e.ForeColor,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    }
                }
            }

            e.DrawFocusRectangle();
        }
    }
}
