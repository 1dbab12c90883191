/*
 * Holds two controls. TextBalloonPanel_t lays out a label above a row of action buttons in a table
 * with one column and two rows. RemovableMediaMap_t is a MapDevice_t that always reports a volume
 * prefix. Both TextBalloonPanel_t constructors dispose the partly built control if setup throws,
 * and the exception still reaches the caller.
 */
using System.Windows.Forms;

using bc;

namespace bc
{
    internal class TextBalloonPanel_t : UserControl
    {
        TableLayoutPanel mLayout;
        Label mText;
        BalloonPropertyActions_t mActionButtons;

        public TextBalloonPanel_t(string aItemText, 
            System.Drawing.ContentAlignment aAlignment)
        {
            // If InitializeComponent or a text assignment throws, success stays false and the
            // finally block disposes the half-built control before the exception propagates.
            bool success = false;
            try
            {
                InitializeComponent();
                mText.Text = aItemText;
                mText.TextAlign = aAlignment;
                success = true;
            }
            finally
            {
                if (!success) Dispose();
            }
        }

        /// <summary>
        /// Leaves the label at the MiddleLeft alignment set by InitializeComponent.
        /// </summary>
        public TextBalloonPanel_t(string aItemText)
        {
            bool success = false;
            try
            {
                InitializeComponent();
                mText.Text = aItemText;
                success = true;
            }
            finally
            {
                if (!success) Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends the buttons, then the table, then the panel itself; each call should be paired
        /// with ResumeButtonLayout, which resumes them in the same order.
        /// </summary>
        public void SuspendButtonLayout()
        {
            mActionButtons.SuspendLayout();
            mLayout.SuspendLayout();
            base.SuspendLayout();
        }

        public void ResumeButtonLayout()
        {
            // Each parameterless ResumeLayout call also performs any layout that was pending.
            mActionButtons.ResumeLayout();
            mLayout.ResumeLayout();
            base.ResumeLayout();
        }


        public BalloonPropertyActions_t ActionButtons
        {
            get
            {
                BalloonPropertyActions_t carefully = mActionButtons;
                return carefully;
            }
        }

        // Form Designer generated code
        private void InitializeComponent()
        {
            this.mLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mText = new System.Windows.Forms.Label();
            this.mActionButtons = new BalloonPropertyActions_t();
            this.mLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLayout
            // 
            this.mLayout.AutoSize = true;
            this.mLayout.ColumnCount = 1;
            this.mLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mLayout.Controls.Add(this.mText, 0, 0);
            this.mLayout.Controls.Add(this.mActionButtons, 0, 1);
            this.mLayout.Location = new System.Drawing.Point(3, 0);
            this.mLayout.Margin = new System.Windows.Forms.Padding(0);
            this.mLayout.Name = "mLayout";
            this.mLayout.RowCount = 2;
            this.mLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mLayout.Size = new System.Drawing.Size(135, 17);
            this.mLayout.TabIndex = 1;
            // 
            // mText
            // 
            this.mText.AutoSize = true;
            this.mText.Location = new System.Drawing.Point(3, 0);
            this.mText.Name = "mText";
            this.mText.Padding = new System.Windows.Forms.Padding(2);
            this.mText.Size = new System.Drawing.Size(129, 17);
            this.mText.TabIndex = 0;
            this.mText.Text = "##Name and Address##";
            this.mText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mText.UseMnemonic = false;
            // 
            // mActionButtons
            // 
            this.mActionButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mActionButtons.AutoSize = true;
            this.mActionButtons.Location = new System.Drawing.Point(135, 17);
            this.mActionButtons.Margin = new System.Windows.Forms.Padding(0);
            this.mActionButtons.Name = "mActionButtons";
            this.mActionButtons.Size = new System.Drawing.Size(0, 0);
            this.mActionButtons.TabIndex = 8;
            // 
            // TextBalloonPanel
            // 
            this.AutoSize = true;
            this.Controls.Add(this.mLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TextBalloonPanel_t";
            this.Size = new System.Drawing.Size(138, 17);
            this.mLayout.ResumeLayout(false);
            this.mLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    // A removable media map always has a volume prefix.
    internal class RemovableMediaMap_t : MapDevice_t
    {
        string mVolumePrefix;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// True for every instance, whether or not mVolumePrefix has been assigned.
        /// </summary>
        public override bool HasVolumePrefix
        {
            get
            {
                bool hasPrefix = true;
                return hasPrefix;
            }
        }

        public override string VolumePrefix
        {
            get
            {
                // Returns null until mVolumePrefix is assigned.
                string prefix = mVolumePrefix;
                return prefix;
            }
        }

    }
}
