/*
 * Collects the username and password needed before a download and then hands them to the parent
 * dialog for validation. The constructor fills the username from user settings and subscribes to
 * the parent dialog's LoginFailed event. The event handler stays attached for the page's lifetime
 * and is detached in DisposeComponents. On Next, an empty field shows an error tooltip next to the
 * box that needs input. Otherwise the username is stored in settings, the credentials go to the
 * parent and validation starts. Back returns to the download edit page.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace bc
{
    internal partial class BirdsEyeImageryDownloadReviewPage_t : WizardPage_t
    {
        private IContainer components;
        private PictureBox mLoadingSubscription;
        private Label mSubscription;
        private PictureBox mLearnMore;
        private PictureBox mOKIcon;
        private PictureBox mLoadingExpiration;
        private Label mExpirationDate;
        private TextBox mUsername;
        private TextBox mPassword;
        private Label mDevice;
        private Label mProvider;
        private Label mArea;
        private Label mAvailableCredits;
        private Label mCreditsToBeCharged;
        private ToolTip mToolTip;
        /// <summary>
        /// Owning wizard dialog: the target for page navigation and credentials, and the source of
        /// the LoginFailed event.
        /// </summary>
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

        public BirdsEyeImageryDownloadReviewPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            // One tooltip is shared by the empty-field warnings in HandleNextClicked and the
            // message in HandleLoginFailed.
            mToolTip = new ToolTip();
            mParentDialog = aParentDialog;
            // If InitializeComponent, the settings read or the event subscription throws, the
            // finally block disposes the base control so partly built controls are released; the
            // exception still propagates.
            var itemOk = false;
            try
            {
                InitializeComponent();
                mUsername.Text = Module1.GetUserSettings().ApplicationOptions.BirdsEyeUsername;
                // The event holds a reference to this page, so DisposeComponents must remove the
                // handler or the dialog keeps calling into disposed controls.
                mParentDialog.Events().LoginFailed += HandleLoginFailed;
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

        public override void HandleBackClicked(object sender, EventArgs e)
        {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
        }

        public override void HandleNextClicked(object sender, EventArgs e)
        {
            // IsNullOrEmpty treats whitespace as input, so a username of " " passes this check.
            var emptyName = string.IsNullOrEmpty(mUsername.Text);
            var emptyPassword = string.IsNullOrEmpty(mPassword.Text);
            if (emptyName || emptyPassword)
            {
                mToolTip.ToolTipIcon = ToolTipIcon.Error;
                mToolTip.ToolTipTitle = Module1.GetResManager2().GetString("Invalid input");
                // Trace: an empty name with a password set anchors the tooltip at mUsername, and
                // the reverse anchors it at mPassword. When both are empty the else branch shows a
                // combined message at mUsername. Each tooltip lasts 6000 ms.
                if (emptyName && !emptyPassword)
                {
                    mToolTip.Show(Module1.GetResManager2().GetString("Please enter a username."), mUsername, 6000);
                }
                else if (!emptyName && emptyPassword)
                {
                    mToolTip.Show(Module1.GetResManager2().GetString("Please enter a password."), mPassword, 6000);
                }
                else
                {
                    mToolTip.Show(Module1.GetResManager2().GetString("Please enter a username and password."), mUsername, 6000);
                }
            }
            else
            {
                // The username is saved before validation runs, so it stays stored even if
                // LoginFailed fires afterwards.
                Module1.GetUserSettings().ApplicationOptions.BirdsEyeUsername = mUsername.Text;
                mParentDialog.SaveCreditials(mUsername.Text, mPassword.Text);
                // A failed login comes back through the LoginFailed event to HandleLoginFailed.
                mParentDialog.StartValidation();
            }
        }

        public override string NextText()
        {
            var retValue = Module1.GetResManager2().GetString("Download");
            return retValue;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;
            TableLayoutPanel theLoginLayout = default(TableLayoutPanel);
            GroupBox theLoginGroupBox = default(GroupBox);
            TableLayoutPanel theWarningLayout = default(TableLayoutPanel);
            Label theIntroLabel = default(Label);
            Label thePasswordLabel = default(Label);
            Label theUserNameLabel = default(Label);
            GroupBox theDownloadInfoGroupBox = default(GroupBox);
            TableLayoutPanel theInformationLayout = default(TableLayoutPanel);
            TableLayoutPanel theCreditsChargedLayout = default(TableLayoutPanel);
            Label theCreditsToBeCharged = default(Label);
            TableLayoutPanel theCreditsAvailableLayout = default(TableLayoutPanel);
            Label theAvailableCredits = default(Label);
            TableLayoutPanel theProviderLayout = default(TableLayoutPanel);
            Label theProviderLabel = default(Label);
            TableLayoutPanel theDeviceLayout = default(TableLayoutPanel);
            Label theDeviceLabel = default(Label);
            PictureBox theCreditsChargedPictureBox = default(PictureBox);
            PictureBox theProviderPictureBox = default(PictureBox);
            PictureBox theDevicePicture = default(PictureBox);
            PictureBox theAvailableCreditsPictureBox = default(PictureBox);

            theLoginLayout = null;
            theLoginGroupBox = null;
            theWarningLayout = null;
            theIntroLabel = null;
            thePasswordLabel = null;
            theUserNameLabel = null;
            theDownloadInfoGroupBox = null;
            theInformationLayout = null;
            theCreditsChargedLayout = null;
            theCreditsToBeCharged = null;
            theCreditsAvailableLayout = null;
            theAvailableCredits = null;
            theProviderLayout = null;
            theProviderLabel = null;
            theDeviceLayout = null;
            theDeviceLabel = null;
            theCreditsChargedPictureBox = null;
            theProviderPictureBox = null;
            theDevicePicture = null;
            theAvailableCreditsPictureBox = null;
            resources = new ComponentResourceManager(typeof(BirdsEyeImageryDownloadReviewPage_t));
            mUsername = new TextBox();
            mPassword = new TextBox();
            mCreditsToBeCharged = new Label();
            mAvailableCredits = new Label();
            mProvider = new Label();
            mDevice = new Label();
            theWarningLayout = new TableLayoutPanel();
            theIntroLabel = new Label();
            theLoginGroupBox = new GroupBox();
            theLoginLayout = new TableLayoutPanel();
            theUserNameLabel = new Label();
            thePasswordLabel = new Label();
            theDownloadInfoGroupBox = new GroupBox();
            theInformationLayout = new TableLayoutPanel();
            theCreditsChargedLayout = new TableLayoutPanel();
            theCreditsToBeCharged = new Label();
            theCreditsAvailableLayout = new TableLayoutPanel();
            theAvailableCredits = new Label();
            theProviderLayout = new TableLayoutPanel();
            theProviderLabel = new Label();
            theDeviceLayout = new TableLayoutPanel();
            theDeviceLabel = new Label();
            theCreditsChargedPictureBox = new PictureBox();
            theProviderPictureBox = new PictureBox();
            theDevicePicture = new PictureBox();
            theAvailableCreditsPictureBox = new PictureBox();
            theWarningLayout.SuspendLayout();
            theLoginGroupBox.SuspendLayout();
            theLoginLayout.SuspendLayout();
            theDownloadInfoGroupBox.SuspendLayout();
            theInformationLayout.SuspendLayout();
            theCreditsChargedLayout.SuspendLayout();
            theCreditsAvailableLayout.SuspendLayout();
            theProviderLayout.SuspendLayout();
            theDeviceLayout.SuspendLayout();
            ((ISupportInitialize)theCreditsChargedPictureBox).BeginInit();
            ((ISupportInitialize)theProviderPictureBox).BeginInit();
            ((ISupportInitialize)theDevicePicture).BeginInit();
            ((ISupportInitialize)theAvailableCreditsPictureBox).BeginInit();
            SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theWarningLayout, "theMainLayout");
            theWarningLayout.Controls.Add(theIntroLabel, 0, 0);
            theWarningLayout.Controls.Add(theLoginGroupBox, 0, 1);
            theWarningLayout.Controls.Add(theDownloadInfoGroupBox, 0, 2);
            theWarningLayout.Name = "theMainLayout";
            // 
            // theIntroLabel
            // 
            resources.ApplyResources(theIntroLabel, "theIntroLabel");
            theIntroLabel.MaximumSize = new Size(344, 0);
            theIntroLabel.Name = "theIntroLabel";
            // 
            // theLoginGroupBox
            // 
            resources.ApplyResources(theLoginGroupBox, "theLoginGroupBox");
            theLoginGroupBox.Controls.Add(theLoginLayout);
            theLoginGroupBox.MinimumSize = new Size(348, 0);
            theLoginGroupBox.Name = "theLoginGroupBox";
            theLoginGroupBox.TabStop = false;
            // 
            // theLoginLayout
            // 
            resources.ApplyResources(theLoginLayout, "theLoginLayout");
            theLoginLayout.Controls.Add(theUserNameLabel, 1, 0);
            theLoginLayout.Controls.Add(thePasswordLabel, 1, 1);
            theLoginLayout.Controls.Add(mUsername, 2, 0);
            theLoginLayout.Controls.Add(mPassword, 2, 1);
            theLoginLayout.Name = "theLoginLayout";
            // 
            // theUserNameLabel
            // 
            resources.ApplyResources(theUserNameLabel, "theUserNameLabel");
            theUserNameLabel.Name = "theUserNameLabel";
            // 
            // thePasswordLabel
            // 
            resources.ApplyResources(thePasswordLabel, "thePasswordLabel");
            thePasswordLabel.Name = "thePasswordLabel";
            // 
            // mUsername
            // 
            resources.ApplyResources(mUsername, "mUsername");
            mUsername.Name = "mUsername";
            // 
            // mPassword
            // 
            resources.ApplyResources(mPassword, "mPassword");
            mPassword.Name = "mPassword";
            mPassword.UseSystemPasswordChar = true;
            // 
            // theDownloadInfoGroupBox
            // 
            resources.ApplyResources(theDownloadInfoGroupBox, "theDownloadInfoGroupBox");
            theDownloadInfoGroupBox.Controls.Add(theInformationLayout);
            theDownloadInfoGroupBox.Name = "theDownloadInfoGroupBox";
            theDownloadInfoGroupBox.TabStop = false;
            // 
            // theInformationLayout
            // 
            resources.ApplyResources(theInformationLayout, "theInformationLayout");
            theInformationLayout.Controls.Add(theCreditsChargedLayout, 1, 3);
            theInformationLayout.Controls.Add(theCreditsAvailableLayout, 1, 2);
            theInformationLayout.Controls.Add(theProviderLayout, 1, 1);
            theInformationLayout.Controls.Add(theDeviceLayout, 1, 0);
            theInformationLayout.Controls.Add(theCreditsChargedPictureBox, 0, 3);
            theInformationLayout.Controls.Add(theProviderPictureBox, 0, 1);
            theInformationLayout.Controls.Add(theDevicePicture, 0, 0);
            theInformationLayout.Controls.Add(theAvailableCreditsPictureBox, 0, 2);
            theInformationLayout.Name = "theInformationLayout";
            // 
            // theCreditsChargedLayout
            // 
            resources.ApplyResources(theCreditsChargedLayout, "theCreditsChargedLayout");
            theCreditsChargedLayout.Controls.Add(theCreditsToBeCharged, 0, 0);
            theCreditsChargedLayout.Controls.Add(mCreditsToBeCharged, 1, 0);
            theCreditsChargedLayout.Name = "theCreditsChargedLayout";
            // 
            // theCreditsToBeCharged
            // 
            resources.ApplyResources(theCreditsToBeCharged, "theCreditsToBeCharged");
            theCreditsToBeCharged.MaximumSize = new Size(161, 0);
            theCreditsToBeCharged.Name = "theCreditsToBeCharged";
            // 
            // mCreditsToBeCharged
            // 
            resources.ApplyResources(mCreditsToBeCharged, "mCreditsToBeCharged");
            mCreditsToBeCharged.ForeColor = SystemColors.ControlText;
            mCreditsToBeCharged.Name = "mCreditsToBeCharged";
            // 
            // theCreditsAvailableLayout
            // 
            resources.ApplyResources(theCreditsAvailableLayout, "theCreditsAvailableLayout");
            theCreditsAvailableLayout.Controls.Add(theAvailableCredits, 0, 0);
            theCreditsAvailableLayout.Controls.Add(mAvailableCredits, 1, 0);
            theCreditsAvailableLayout.Name = "theCreditsAvailableLayout";
            // 
            // theAvailableCredits
            // 
            resources.ApplyResources(theAvailableCredits, "theAvailableCredits");
            theAvailableCredits.MaximumSize = new Size(161, 0);
            theAvailableCredits.Name = "theAvailableCredits";
            // 
            // mAvailableCredits
            // 
            resources.ApplyResources(mAvailableCredits, "mAvailableCredits");
            mAvailableCredits.Name = "mAvailableCredits";
            // 
            // theProviderLayout
            // 
            resources.ApplyResources(theProviderLayout, "theProviderLayout");
            theProviderLayout.Controls.Add(theProviderLabel, 0, 0);
            theProviderLayout.Controls.Add(mProvider, 1, 0);
            theProviderLayout.Name = "theProviderLayout";
            // 
            // theProviderLabel
            // 
            resources.ApplyResources(theProviderLabel, "theProviderLabel");
            theProviderLabel.MaximumSize = new Size(161, 0);
            theProviderLabel.Name = "theProviderLabel";
            // 
            // mProvider
            // 
            resources.ApplyResources(mProvider, "mProvider");
            mProvider.Name = "mProvider";
            // 
            // theDeviceLayout
            // 
            resources.ApplyResources(theDeviceLayout, "theDeviceLayout");
            theDeviceLayout.Controls.Add(theDeviceLabel, 0, 0);
            theDeviceLayout.Controls.Add(mDevice, 1, 0);
            theDeviceLayout.Name = "theDeviceLayout";
            // 
            // theDeviceLabel
            // 
            resources.ApplyResources(theDeviceLabel, "theDeviceLabel");
            theDeviceLabel.MaximumSize = new Size(161, 0);
            theDeviceLabel.Name = "theDeviceLabel";
            // 
            // mDevice
            // 
            resources.ApplyResources(mDevice, "mDevice");
            mDevice.Name = "mDevice";
            // 
            // theCreditsChargedPictureBox
            // 
            resources.ApplyResources(theCreditsChargedPictureBox, "theCreditsChargedPictureBox");
            theCreditsChargedPictureBox.Name = "theCreditsChargedPictureBox";
            theCreditsChargedPictureBox.TabStop = false;
            // 
            // theProviderPictureBox
            // 
            resources.ApplyResources(theProviderPictureBox, "theProviderPictureBox");
            theProviderPictureBox.Name = "theProviderPictureBox";
            theProviderPictureBox.TabStop = false;
            // 
            // theDevicePicture
            // 
            resources.ApplyResources(theDevicePicture, "theDevicePicture");
            theDevicePicture.Name = "theDevicePicture";
            theDevicePicture.TabStop = false;
            // 
            // theAvailableCreditsPictureBox
            // 
            resources.ApplyResources(theAvailableCreditsPictureBox, "theAvailableCreditsPictureBox");
            theAvailableCreditsPictureBox.Name = "theAvailableCreditsPictureBox";
            theAvailableCreditsPictureBox.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(theWarningLayout);
            Name = "BirdsEyeImageryDownloadReviewPage_t";
            theWarningLayout.ResumeLayout(false);
            theWarningLayout.PerformLayout();
            theLoginGroupBox.ResumeLayout(false);
            theLoginGroupBox.PerformLayout();
            theLoginLayout.ResumeLayout(false);
            theLoginLayout.PerformLayout();
            theDownloadInfoGroupBox.ResumeLayout(false);
            theDownloadInfoGroupBox.PerformLayout();
            theInformationLayout.ResumeLayout(false);
            theInformationLayout.PerformLayout();
            theCreditsChargedLayout.ResumeLayout(false);
            theCreditsChargedLayout.PerformLayout();
            theCreditsAvailableLayout.ResumeLayout(false);
            theCreditsAvailableLayout.PerformLayout();
            theProviderLayout.ResumeLayout(false);
            theProviderLayout.PerformLayout();
            theDeviceLayout.ResumeLayout(false);
            theDeviceLayout.PerformLayout();
            ((ISupportInitialize)theCreditsChargedPictureBox).EndInit();
            ((ISupportInitialize)theProviderPictureBox).EndInit();
            ((ISupportInitialize)theDevicePicture).EndInit();
            ((ISupportInitialize)theAvailableCreditsPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only the password is cleared, so the user can retry with the same username, which gets
        /// focus and the error tooltip.
        /// </summary>
        private void HandleLoginFailed()
        {
            mPassword.Text = string.Empty;
            mUsername.Focus();
            mToolTip.ToolTipIcon = ToolTipIcon.Error;
            mToolTip.ToolTipTitle = Module1.GetResManager2().GetString("Invalid input");
            mToolTip.Show(Module1.GetResManager2().GetString("Login failed."), mUsername, 6000);
        }

        /// <summary>
        /// Detaches from the parent dialog, then releases the components.
        /// </summary>
        private void DisposeComponents()
        {
            // Mirrors the subscription made in the constructor.
            mParentDialog.Events().LoginFailed -= HandleLoginFailed;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// With disposing true, base.Dispose sits in finally so it runs even if detaching or
        /// releasing components throws. The finalizer path skips the managed cleanup.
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
