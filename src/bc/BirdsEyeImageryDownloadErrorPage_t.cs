/*
 * A wizard page that shows the error message reported by the parent dialog. The constructor
 * subscribes to the dialog's ErrorOccurred event, and each message replaces the text in the status
 * label. Back restarts the whole dialog rather than returning to one page, and the Cancel button
 * is relabeled as Close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#pragma warning disable 1591

namespace bc 
{
  internal class BirdsEyeImageryDownloadErrorPage_t : WizardPage_t
  {
    private System.ComponentModel.Container components = null;
        private Label mStatusLabel;
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

    public BirdsEyeImageryDownloadErrorPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
    {
        mParentDialog = aParentDialog;

            // If setup throws, base.Dispose(true) releases the partly built control before the
            // exception propagates.
            bool completed = false;
            try
            {
                this.InitializeComponent();
                mParentDialog.Events().ErrorOccurred += new ErrorOccurred_t(this.HandleErrorOccurred);
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    base.Dispose(true);
                }
            }
        }

        public override bool EnableBack()
        {
            return true;
        }

        public override bool EnableCancel()
        {
            return true;
        }

    /// <summary>
    /// The label is looked up in the resource manager using the key "Close".
    /// </summary>
    public override string CancelText()
    {
        return Module1.GetResManager2().GetString("Close");
    }

        /// <summary>
        /// Calls the parent dialog's RestartDialog instead of showing a single earlier page.
        /// </summary>
        public override void HandleBackClicked(object sender, EventArgs e)
        {
            mParentDialog.RestartDialog();
        }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
            TableLayoutPanel tableLayoutPanel1;
            ComponentResourceManager componentResourceManager;
            tableLayoutPanel1 = null;
            componentResourceManager = new ComponentResourceManager(typeof(BirdsEyeImageryDownloadErrorPage_t));
            this.mStatusLabel = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            componentResourceManager.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(this.mStatusLabel, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mStatusLabel
            // 
            componentResourceManager.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // $this
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.Name = "BirdsEyeImageryDownloadErrorPage_t";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
    }
    #endregion

        #region Event Handlers
        /// <summary>
        /// Each reported error replaces the previous message in full, and nothing is appended.
        /// </summary>
        private void HandleErrorOccurred(string aErrorMessage)
        {
            mStatusLabel.Text = aErrorMessage;
        }
        #endregion

        #region Memory Management
        /// <summary>
        /// The finally ensures base.Dispose runs even if disposing the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
  }
}
