/*
 * A confirmation form with a question icon, a message whose links are opened through
 * Module1.OpenUrl, a pre-checked "don't show again" box, and Yes and No buttons that set
 * DialogResult. Escape closes it with Cancel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class BetaAnalyticsConfirmationDialog_t : Form
    {
        private IContainer components;
        private System.Windows.Forms.PictureBox mIcon;
        private System.Windows.Forms.LinkLabel mLinkMessage;
        private System.Windows.Forms.CheckBox mDoNotShow;
        private System.Windows.Forms.Button mYesButton;
        private System.Windows.Forms.Button mNoButton;

        public BetaAnalyticsConfirmationDialog_t()
        {
            InitializeComponent();
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs aArgs)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches this handler even when a
            // button or the link has focus. Cancel is set before closing so callers can tell it
            // apart from Yes and No.
            if (aArgs.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                base.OnKeyDown(aArgs);
                Close();
            }
            else
            {
                base.OnKeyDown(aArgs);
            }
        }

        private unsafe void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theMainLayout = null;
            System.Windows.Forms.TableLayoutPanel theButtonsLayout = null;
            System.Windows.Forms.TableLayoutPanel theInnerLayout = null;
            System.ComponentModel.ComponentResourceManager resources = null;

            theMainLayout = null;
            theButtonsLayout = null;
            theInnerLayout = null;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(BetaAnalyticsConfirmationDialog_t));
            this.mDoNotShow = new System.Windows.Forms.CheckBox();
            this.mYesButton = new System.Windows.Forms.Button();
            this.mNoButton = new System.Windows.Forms.Button();
            this.mIcon = new System.Windows.Forms.PictureBox();
            this.mLinkMessage = new System.Windows.Forms.LinkLabel();

            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonsLayout = new System.Windows.Forms.TableLayoutPanel();
            theInnerLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            theButtonsLayout.SuspendLayout();
            theInnerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIcon)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.BackColor = System.Drawing.SystemColors.Window;
            theMainLayout.Controls.Add(theButtonsLayout, 0, 1);
            theMainLayout.Controls.Add(theInnerLayout, 0, 0);

            theMainLayout.Name = "theMainLayout";
            resources.ApplyResources(theButtonsLayout, "theButtonsLayout");
            theButtonsLayout.BackColor = System.Drawing.SystemColors.Control;
            theButtonsLayout.Controls.Add(this.mDoNotShow, 0, 0);
            theButtonsLayout.Controls.Add(this.mYesButton, 2, 0);
            theButtonsLayout.Controls.Add(this.mNoButton, 3, 0);

            theButtonsLayout.Name = "theButtonsLayout";
            resources.ApplyResources(this.mDoNotShow, "mDoNotShow");
            this.mDoNotShow.Checked = true;
            this.mDoNotShow.Name = "mDoNotShow";
            this.mDoNotShow.UseVisualStyleBackColor = true;

            this.mDoNotShow.Text = Module1.GetResManager2().GetString("Don't show this message again");

            resources.ApplyResources(this.mYesButton, "mYesButton");
            this.mYesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.mYesButton.Name = "mYesButton";
            this.mYesButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.mNoButton, "mNoButton");
            this.mNoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.mNoButton.Name = "mNoButton";
            this.mNoButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(theInnerLayout, "theInnerLayout");
            theInnerLayout.Controls.Add(this.mIcon, 0, 0);
            theInnerLayout.Controls.Add(this.mLinkMessage, 1, 1);

            theInnerLayout.Name = "theInnerLayout";
            resources.ApplyResources(this.mIcon, "mIcon");
            this.mIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            this.mIcon.Name = "mIcon";
            theInnerLayout.SetRowSpan(this.mIcon, 2);
            this.mIcon.TabStop = false;
            resources.ApplyResources(this.mLinkMessage, "mLinkMessage");

            this.mLinkMessage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLinkMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLinkClicked);
            this.mLinkMessage.MaximumSize = new System.Drawing.Size(360, 0);
            this.mLinkMessage.Name = "mLinkMessage";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Icon = Module1.GetResManager().Icon("Application");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BetaAnalyticsConfirmationDialog_t";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = string.Concat(Module1.ToManagedString(Module1.GetProductName(Module1.GetAppMetaData())), " Beta");
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theButtonsLayout.ResumeLayout(false);
            theButtonsLayout.PerformLayout();
            theInnerLayout.ResumeLayout(false);
            theInnerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string lLink = null;

            lLink = e.Link.LinkData as string;
            // A link whose LinkData is not a string, or is an empty string, is ignored.
            if (!string.IsNullOrEmpty(lLink))
            {
                Module1.OpenUrl(lLink);
            }
        }

        /// <summary>
        /// Releases the designer's components.
        /// </summary>
        private void Cleanup()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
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
