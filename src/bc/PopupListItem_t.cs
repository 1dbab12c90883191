/*
 * Builds one entry of a popup list as a two-column TableLayoutPanel. Row 0 holds a 16 × 16 picture
 * box in column 0 and the name in column 1; row 1 holds a description under the name. When the
 * result has properties, the picture box and the name, plus the description if it is non-empty,
 * get a hand cursor and open properties on click. Hovering the name or the description underlines
 * the name. Both two-argument initializers pass an empty description, so their entries never show
 * the description row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Native;

namespace bc
{
    internal partial class PopupListItem_t : TableLayoutPanel
    {
        private void Initialize(string aName, string aDescription, [MarshalAs(UnmanagedType.I1)] bool aResultHasProperties)
        {
            mImageBox = new PictureBox();
            mName = new Label();
            mDescription = new Label();

            ((System.ComponentModel.ISupportInitialize)(this.mImageBox)).BeginInit();

            // 
            // mImageBox
            // 
            this.mImageBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mImageBox.Margin = new System.Windows.Forms.Padding(0);
            this.mImageBox.Name = "mImageBox";
            this.mImageBox.Size = new System.Drawing.Size(16, 16);
            this.mImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mImageBox.TabIndex = 0;
            this.mImageBox.TabStop = false;

            // Only entries with properties are clickable, and the image gets a click handler but
            // no hover effect.
            if (aResultHasProperties == true)
            {
                this.mImageBox.Cursor = Cursors.Hand;
                this.mImageBox.Click += new EventHandler(HandlePropertiesClick);
            }

            // 
            // mName
            // 
            this.mName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mName.AutoSize = true;
            this.mName.Name = "mName";
            this.mName.Size = new System.Drawing.Size(162, 14);
            this.mName.Text = aName;
            this.mName.TabIndex = 1;
            this.mName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // With UseMnemonic off, an & in the name is shown as itself rather than as an
            // access-key underline.
            this.mName.UseMnemonic = false;

            if (aResultHasProperties == true)
            {
                this.mName.Cursor = Cursors.Hand;
                this.mName.Click += new EventHandler(HandlePropertiesClick);
                this.mName.MouseEnter += new EventHandler(HandleMouseEnter);
                this.mName.MouseLeave += new EventHandler(HandleMouseLeave);
            }

            // 
            // mDescription
            // 
            this.mDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mDescription.AutoSize = true;
            this.mDescription.Name = "mDescription";
            this.mDescription.Size = new System.Drawing.Size(162, 14);
            this.mDescription.Text = aDescription;
            this.mDescription.TabIndex = 2;
            this.mDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mDescription.UseMnemonic = false;
            // The description starts hidden and is shown only in the branch below. An empty or
            // null description, or a result without properties, leaves only the name row visible.
            this.mDescription.Visible = false;
            this.mDescription.ForeColor = SystemColors.ControlDarkDark;

            if (aResultHasProperties == true && string.IsNullOrEmpty(aDescription) == false)
            {
                this.mDescription.Cursor = Cursors.Hand;
                this.mDescription.Click += new EventHandler(HandlePropertiesClick);
                // Hovering the description changes the name's font, not its own, so the name is
                // the label that gets underlined.
                this.mDescription.MouseEnter += new EventHandler(HandleMouseEnter);
                this.mDescription.MouseLeave += new EventHandler(HandleMouseLeave);
                this.mDescription.Visible = true;
            }

            // 
            // PopupListItem_t
            // 
            AutoSize = true;
            // With AutoSize, GrowAndShrink makes the panel follow the size of its contents in both
            // directions.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BorderStyle = BorderStyle.None;
            this.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            this.ColumnCount = 2;
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.RowCount = 2;
            this.RowStyles.Add(new RowStyle());
            // The cells are: column 0, row 0 for the image; column 1, row 0 for the name; column
            // 1, row 1 for the description. Column 0 of row 1 stays empty.
            this.Controls.Add(mImageBox, 0, 0);
            this.Controls.Add(mName, 1, 0);
            this.Controls.Add(mDescription, 1, 1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.TabIndex = 0;
            this.Name = "PopupListItem_t";

            ((System.ComponentModel.ISupportInitialize)(this.mImageBox)).EndInit();
        }

        private void Initialize(string aName, [MarshalAs(UnmanagedType.I1)] bool aResultHasProperties)
        {
            Initialize(aName, string.Empty, aResultHasProperties);
        }

        /// <summary>
        /// Behaves exactly like the two-argument Initialize: the description is empty.
        /// </summary>
        private void InitializeWithResult(string aName, [MarshalAs(UnmanagedType.I1)] bool aResultHasProperties)
        {
            Initialize(aName, string.Empty, aResultHasProperties);
        }

        private void HandleMouseEnter(object aSender, EventArgs aArgs)
        {
            // A new Font with only Underline replaces the label's font. Leaving sets Regular,
            // which also drops any bold or italic the name had.
            mName.Font = new Font(mName.Font, FontStyle.Underline);
        }

        private void HandleMouseLeave(object aSender, EventArgs aArgs)
        {
            mName.Font = new Font(mName.Font, FontStyle.Regular);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // mResult is disposed in the last finally, after the base control, even if
                        // Destroy or the base dispose throws.
                        mResult.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private PictureBox mImageBox;
        private Label mName;
        private Label mDescription;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A native NearestResultIntf_t held by this entry; its handle deletes it when the entry is
        /// disposed.
        /// </summary>
        private readonly NearestResultHandle mResult;
    }
}
