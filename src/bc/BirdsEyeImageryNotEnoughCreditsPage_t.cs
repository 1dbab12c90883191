/*
 * Shows a warning that the user lacks enough credits for the requested download. The warning text
 * is built in SetDefaultState from a localized template and the parent dialog's credits-needed
 * string. The Next button reads "Purchase Credits...". Back returns to the download edit page. The
 * page subscribes to nothing, so disposal only releases the component container.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace bc
{
    internal partial class BirdsEyeImageryNotEnoughCreditsPage_t : WizardPage_t
    {
        private Container components;
        private Label mCreditsWarning;
        /// <summary>
        /// Used to fetch the credits-needed text and to navigate back.
        /// </summary>
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

        public BirdsEyeImageryNotEnoughCreditsPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            mParentDialog = aParentDialog;
            // If InitializeComponent throws, the finally block disposes the base control before
            // the exception propagates.
            var itemOk = false;
            try
            {
                InitializeComponent();
                itemOk = true;
            }
            finally
            {
                if (!itemOk)
                {
                    base.Dispose(true);
                }
            }
        }

        public override void SetDefaultState()
        {
            // Runs each time the page is prepared, so the required amount always reflects the
            // parent's current state. string.Format places the parent's string at the template's
            // format placeholder.
            mCreditsWarning.Text = string.Format(Module1.GetResManager2().GetString("You don't have sufficient credits"), mParentDialog.CreditsNeededString());
        }

        public override bool EnableBack()
        {
            var retValue = true;
            return retValue;
        }

        public override bool EnableNext()
        {
            var retValue = true;
            return retValue;
        }

        public override bool EnableCancel()
        {
            var retValue = true;
            return retValue;
        }

        /// <summary>
        /// Only the button caption changes here; no Next handler is defined in this class.
        /// </summary>
        public override string NextText()
        {
            var retValue = Module1.GetResManager2().GetString("Purchase Credits...");
            return retValue;
        }


        public override void HandleBackClicked(object sender, EventArgs e)
        {
            // Sends the user back to change the request, which may lower the credits needed.
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel theMainLayout = default(TableLayoutPanel);
            TableLayoutPanel theWarningLayout = default(TableLayoutPanel);
            PictureBox theWarningPictureBox = default(PictureBox);
            ComponentResourceManager resources = null;
            Label theLaunchBrowserWarning = default(Label);

            theMainLayout = null;
            theWarningLayout = null;
            theWarningPictureBox = null;
            resources = new ComponentResourceManager(typeof(BirdsEyeImageryNotEnoughCreditsPage_t));
            theLaunchBrowserWarning = new Label();
            mCreditsWarning = new Label();
            theMainLayout = new TableLayoutPanel();
            theWarningLayout = new TableLayoutPanel();
            theWarningPictureBox = new PictureBox();
            theMainLayout.SuspendLayout();
            theWarningLayout.SuspendLayout();
            ((ISupportInitialize)theWarningPictureBox).BeginInit();
            SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theWarningLayout, 0, 0);
            theMainLayout.MinimumSize = new System.Drawing.Size(354, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // theWarningLayout
            // 
            resources.ApplyResources(theWarningLayout, "theWarningLayout");
            theWarningLayout.Controls.Add(mCreditsWarning, 1, 0);
            theWarningLayout.Controls.Add(theWarningPictureBox, 0, 0);
            theWarningLayout.Controls.Add(theLaunchBrowserWarning, 1, 1);
            theWarningLayout.MaximumSize = new System.Drawing.Size(300, 0);
            theWarningLayout.Name = "theWarningLayout";
            // 
            // mCreditsWarning
            // 
            resources.ApplyResources(mCreditsWarning, "mCreditsWarning");
            mCreditsWarning.MaximumSize = new System.Drawing.Size(270, 0);
            mCreditsWarning.Name = "mCreditsWarning";
            // 
            // theWarningPictureBox
            // 
            resources.ApplyResources(theWarningPictureBox, "theWarningPictureBox");
            theWarningPictureBox.Name = "theWarningPictureBox";
            theWarningLayout.SetRowSpan(theWarningPictureBox, 2);
            theWarningPictureBox.TabStop = false;
            // 
            // theLaunchBrowserWarning
            // 
            resources.ApplyResources(theLaunchBrowserWarning, "theLaunchBrowserWarning");
            theLaunchBrowserWarning.MaximumSize = new System.Drawing.Size(260, 0);
            theLaunchBrowserWarning.Name = "theLaunchBrowserWarning";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(theMainLayout);
            Name = "BirdsEyeImageryNotEnoughCreditsPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theWarningLayout.ResumeLayout(false);
            theWarningLayout.PerformLayout();
            ((ISupportInitialize)theWarningPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The null check covers a page whose container was never assigned.
        /// </summary>
        private void DisposeComponents()
        {
           if ( components != null )
           {
              components.Dispose();
           }
        }

        /// <summary>
        /// base.Dispose runs in finally even if releasing the container throws. The finalizer path
        /// skips the managed cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
    }
}
