/*
 * Shows a read-only block of text in a modal-style form with one OK button, which serves as both
 * the accept and the cancel button, so Enter, Escape and a click all close it with
 * DialogResult.OK. The caller sets the title and icon through the constructor and the text through
 * DisplayText before showing it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Native
{
    public class TextWindow_t : Form
    {
        public TextWindow_t(string aTitle, Icon aIcon)
        {
            InitializeComponent();

            Text = aTitle;
            Icon = aIcon;
        }
        
        /// <summary>
        /// Reads and writes the read-only rich text box directly; the box's MaxLength is 64000, but
        /// that limit applies to typing, not to text set here.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return mText.Text;
            }
            set
            {
                mText.Text = value;
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The designer container is disposed first, and the finally block makes sure the base form
        /// is still disposed if that throws.
        /// </summary>
        protected override void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                try
                {
                    DisposeComponents();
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

        protected void InitializeComponent()
        {
            this.mOK = new System.Windows.Forms.Button();
            this.mText = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();

            this.mOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK.Location = new System.Drawing.Point(138, 229);
            this.mOK.Name = "mOK";
            this.mOK.Size = new System.Drawing.Size(75, 23);
            this.mOK.TabIndex = 0;
            this.mOK.Text = "OK";
            this.mOK.UseVisualStyleBackColor = true;

            this.mText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mText.BackColor = System.Drawing.SystemColors.Window;
            this.mText.Location = new System.Drawing.Point(12, 12);
            this.mText.MaxLength = 64000;
            this.mText.Name = "mText";
            this.mText.ReadOnly = true;
            this.mText.Size = new System.Drawing.Size(326, 200);
            this.mText.TabIndex = 1;
            this.mText.Text = "";

            this.AcceptButton = this.mOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mOK;
            this.ClientSize = new System.Drawing.Size(350, 264);
            this.Controls.Add(this.mText);
            this.Controls.Add(this.mOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextWindow_t";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "TextWindow_t";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button mOK;
        private System.Windows.Forms.RichTextBox mText;
        private System.ComponentModel.Container components;
    }
}
