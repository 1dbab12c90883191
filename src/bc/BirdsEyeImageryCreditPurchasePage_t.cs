/*
 * Wizard page that waits until the remaining credits cover the cost of the chosen area. A click on
 * the check button disables it, shows the progress bar and asks the parent dialog for provider
 * status. Each reply arrives through the parent's SubscriptionStatusRequestReceived event. If the
 * credits suffice, the page moves on to the review page; otherwise a 3000 ms timer asks again
 * until 60000 ms of waiting have added up, after which the button is enabled for another manual
 * check. mPreviousCreditCount is recorded just before each request, so a reply can show that
 * credits have grown.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    internal partial class BirdsEyeImageryCreditPurchasePage_t : WizardPage_t
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox mLoadingSubscription;
        private System.Windows.Forms.Label mSubscription;
        private System.Windows.Forms.PictureBox mLearnMore;
        private System.Windows.Forms.PictureBox mOKIcon;
        private System.Windows.Forms.PictureBox mLoadingExpiration;
        private System.Windows.Forms.Label mExpirationDate;
        private System.Windows.Forms.Label mDevice;
        private System.Windows.Forms.Label mProvider;
        private System.Windows.Forms.Label mArea;
        private System.Windows.Forms.Label mCreditsNeeded;
        private System.Windows.Forms.TableLayoutPanel mWarningLayout;
        private System.Windows.Forms.Label mStatusLabel;
        private System.Windows.Forms.PictureBox mStatusImage;
        private System.Windows.Forms.Button mCheckCreditButton;
        private System.Windows.Forms.ProgressBar mProgressbar;
        private System.Windows.Forms.Timer mTimer;
        private BirdsEyeImageryDownloadDialog_t mParentDialog;
        /// <summary>
        /// Milliseconds of polling counted so far, 3000 per timer tick; at 60000, after 20 ticks,
        /// polling stops.
        /// </summary>
        private uint mTotalTimeRan;
        /// <summary>
        /// Remaining credits recorded just before the latest status request, compared with the
        /// reply to spot newly activated credits.
        /// </summary>
        private uint mPreviousCreditCount;

        public BirdsEyeImageryCreditPurchasePage_t(
            BirdsEyeImageryDownloadDialog_t aParentDialog)
            : base()
        {
            mTimer = new Timer();
            mTotalTimeRan = 0;
            mPreviousCreditCount = 0;

            mParentDialog = aParentDialog;
            try
            {
                InitializeComponent();
                mTimer.Interval = 3000;
                mTimer.Tick += new EventHandler(TimerTick);
                // DisposeComponents undoes this subscription, so the parent dialog stops calling a
                // disposed page.
                mParentDialog.Events().SubscriptionStatusRequestReceived += new MesssageReceived_t(HandleSubscriptionStatusReceived);
            }
            catch
            {
                // If setup fails, the partly built control is disposed before the exception goes
                // on.
                base.Dispose(true);
                throw;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EnableBack()
        {
            // Back is offered only while the check button is enabled, so not while a manual check
            // or the timed polling is running.
            return mCheckCreditButton.Enabled;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool VisibleBack()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool VisibleNext()
        {
            return true;
        }

        public override void HandleBackClicked(
            object sender, 
            EventArgs e)
        {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EnableCancel()
        {
            return true;
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.TableLayoutPanel theWaitingLayout;
            System.Windows.Forms.TableLayoutPanel theButtonLayout;
            System.Windows.Forms.GroupBox theDownloadInfoGroupBox;
            System.Windows.Forms.TableLayoutPanel theInformationLayout;
            System.Windows.Forms.TableLayoutPanel theCreditsNeededLayout;
            System.Windows.Forms.Label theCreditsNeeded;
            System.Windows.Forms.TableLayoutPanel theDownloadAreaLayout;
            System.Windows.Forms.Label theAreaLabel;
            System.Windows.Forms.TableLayoutPanel theProviderLayout;
            System.Windows.Forms.Label theProviderLabel;
            System.Windows.Forms.TableLayoutPanel theDeviceLayout;
            System.Windows.Forms.Label theDeviceLabel;
            System.Windows.Forms.PictureBox theAreaPictureBox;
            System.Windows.Forms.PictureBox theProviderPictureBox;
            System.Windows.Forms.PictureBox theDevicePicture;
            System.Windows.Forms.PictureBox theCreditsNeededPictureBox;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryCreditPurchasePage_t));
            this.mStatusLabel = new System.Windows.Forms.Label();
            this.mProgressbar = new System.Windows.Forms.ProgressBar();
            this.mCheckCreditButton = new System.Windows.Forms.Button();
            this.mCreditsNeeded = new System.Windows.Forms.Label();
            this.mArea = new System.Windows.Forms.Label();
            this.mProvider = new System.Windows.Forms.Label();
            this.mDevice = new System.Windows.Forms.Label();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theWaitingLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            theDownloadInfoGroupBox = new System.Windows.Forms.GroupBox();
            theInformationLayout = new System.Windows.Forms.TableLayoutPanel();
            theCreditsNeededLayout = new System.Windows.Forms.TableLayoutPanel();
            theCreditsNeeded = new System.Windows.Forms.Label();
            theDownloadAreaLayout = new System.Windows.Forms.TableLayoutPanel();
            theAreaLabel = new System.Windows.Forms.Label();
            theProviderLayout = new System.Windows.Forms.TableLayoutPanel();
            theProviderLabel = new System.Windows.Forms.Label();
            theDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
            theDeviceLabel = new System.Windows.Forms.Label();
            theAreaPictureBox = new System.Windows.Forms.PictureBox();
            theProviderPictureBox = new System.Windows.Forms.PictureBox();
            theDevicePicture = new System.Windows.Forms.PictureBox();
            theCreditsNeededPictureBox = new System.Windows.Forms.PictureBox();
            theMainLayout.SuspendLayout();
            theWaitingLayout.SuspendLayout();
            theButtonLayout.SuspendLayout();
            theDownloadInfoGroupBox.SuspendLayout();
            theInformationLayout.SuspendLayout();
            theCreditsNeededLayout.SuspendLayout();
            theDownloadAreaLayout.SuspendLayout();
            theProviderLayout.SuspendLayout();
            theDeviceLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theAreaPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theProviderPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theDevicePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theCreditsNeededPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theWaitingLayout, 0, 0);
            theMainLayout.Controls.Add(theDownloadInfoGroupBox, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // theWaitingLayout
            // 
            resources.ApplyResources(theWaitingLayout, "theWaitingLayout");
            theWaitingLayout.Controls.Add(this.mStatusLabel, 0, 0);
            theWaitingLayout.Controls.Add(theButtonLayout, 0, 1);
            theWaitingLayout.Name = "theWaitingLayout";
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mProgressbar, 0, 0);
            theButtonLayout.Controls.Add(this.mCheckCreditButton, 0, 1);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mProgressbar
            // 
            resources.ApplyResources(this.mProgressbar, "mProgressbar");
            this.mProgressbar.MarqueeAnimationSpeed = 25;
            this.mProgressbar.Name = "mProgressbar";
            this.mProgressbar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // mCheckCreditButton
            // 
            resources.ApplyResources(this.mCheckCreditButton, "mCheckCreditButton");
            this.mCheckCreditButton.Name = "mCheckCreditButton";
            this.mCheckCreditButton.UseVisualStyleBackColor = true;
            this.mCheckCreditButton.Click += new System.EventHandler(this.HandleCheckForCreditsClick);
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
            theInformationLayout.Controls.Add(theCreditsNeededLayout, 1, 3);
            theInformationLayout.Controls.Add(theDownloadAreaLayout, 1, 2);
            theInformationLayout.Controls.Add(theProviderLayout, 1, 1);
            theInformationLayout.Controls.Add(theDeviceLayout, 1, 0);
            theInformationLayout.Controls.Add(theAreaPictureBox, 0, 2);
            theInformationLayout.Controls.Add(theProviderPictureBox, 0, 1);
            theInformationLayout.Controls.Add(theDevicePicture, 0, 0);
            theInformationLayout.Controls.Add(theCreditsNeededPictureBox, 0, 3);
            theInformationLayout.Name = "theInformationLayout";
            // 
            // theCreditsNeededLayout
            // 
            resources.ApplyResources(theCreditsNeededLayout, "theCreditsNeededLayout");
            theCreditsNeededLayout.Controls.Add(theCreditsNeeded, 0, 0);
            theCreditsNeededLayout.Controls.Add(this.mCreditsNeeded, 1, 0);
            theCreditsNeededLayout.Name = "theCreditsNeededLayout";
            // 
            // theCreditsNeeded
            // 
            resources.ApplyResources(theCreditsNeeded, "theCreditsNeeded");
            theCreditsNeeded.MaximumSize = new System.Drawing.Size(161, 0);
            theCreditsNeeded.Name = "theCreditsNeeded";
            // 
            // mCreditsNeeded
            // 
            resources.ApplyResources(this.mCreditsNeeded, "mCreditsNeeded");
            this.mCreditsNeeded.Name = "mCreditsNeeded";
            // 
            // theDownloadAreaLayout
            // 
            resources.ApplyResources(theDownloadAreaLayout, "theDownloadAreaLayout");
            theDownloadAreaLayout.Controls.Add(theAreaLabel, 0, 0);
            theDownloadAreaLayout.Controls.Add(this.mArea, 1, 0);
            theDownloadAreaLayout.Name = "theDownloadAreaLayout";
            // 
            // theAreaLabel
            // 
            resources.ApplyResources(theAreaLabel, "theAreaLabel");
            theAreaLabel.MaximumSize = new System.Drawing.Size(161, 0);
            theAreaLabel.Name = "theAreaLabel";
            // 
            // mArea
            // 
            resources.ApplyResources(this.mArea, "mArea");
            this.mArea.Name = "mArea";
            // 
            // theProviderLayout
            // 
            resources.ApplyResources(theProviderLayout, "theProviderLayout");
            theProviderLayout.Controls.Add(theProviderLabel, 0, 0);
            theProviderLayout.Controls.Add(this.mProvider, 1, 0);
            theProviderLayout.Name = "theProviderLayout";
            // 
            // theProviderLabel
            // 
            resources.ApplyResources(theProviderLabel, "theProviderLabel");
            theProviderLabel.MaximumSize = new System.Drawing.Size(161, 0);
            theProviderLabel.Name = "theProviderLabel";
            // 
            // mProvider
            // 
            resources.ApplyResources(this.mProvider, "mProvider");
            this.mProvider.Name = "mProvider";
            // 
            // theDeviceLayout
            // 
            resources.ApplyResources(theDeviceLayout, "theDeviceLayout");
            theDeviceLayout.Controls.Add(theDeviceLabel, 0, 0);
            theDeviceLayout.Controls.Add(this.mDevice, 1, 0);
            theDeviceLayout.Name = "theDeviceLayout";
            // 
            // theDeviceLabel
            // 
            resources.ApplyResources(theDeviceLabel, "theDeviceLabel");
            theDeviceLabel.MaximumSize = new System.Drawing.Size(161, 0);
            theDeviceLabel.Name = "theDeviceLabel";
            // 
            // mDevice
            // 
            resources.ApplyResources(this.mDevice, "mDevice");
            this.mDevice.Name = "mDevice";
            // 
            // theAreaPictureBox
            // 
            resources.ApplyResources(theAreaPictureBox, "theAreaPictureBox");
            theAreaPictureBox.Name = "theAreaPictureBox";
            theAreaPictureBox.TabStop = false;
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
            // theCreditsNeededPictureBox
            // 
            resources.ApplyResources(theCreditsNeededPictureBox, "theCreditsNeededPictureBox");
            theCreditsNeededPictureBox.Name = "theCreditsNeededPictureBox";
            theCreditsNeededPictureBox.TabStop = false;
            // 
            // BirdsEyeImageryCreditPurchasePage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.MinimumSize = new System.Drawing.Size(341, 242);
            this.Name = "BirdsEyeImageryCreditPurchasePage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theWaitingLayout.ResumeLayout(false);
            theWaitingLayout.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theDownloadInfoGroupBox.ResumeLayout(false);
            theDownloadInfoGroupBox.PerformLayout();
            theInformationLayout.ResumeLayout(false);
            theInformationLayout.PerformLayout();
            theCreditsNeededLayout.ResumeLayout(false);
            theCreditsNeededLayout.PerformLayout();
            theDownloadAreaLayout.ResumeLayout(false);
            theDownloadAreaLayout.PerformLayout();
            theProviderLayout.ResumeLayout(false);
            theProviderLayout.PerformLayout();
            theDeviceLayout.ResumeLayout(false);
            theDeviceLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theAreaPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theProviderPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theDevicePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theCreditsNeededPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void TimerTick(object sender, EventArgs e)
        {
            mTotalTimeRan = mTotalTimeRan + 3000;
            // The timer is stopped before asking again, so only one request is out at a time;
            // HandleSubscriptionStatusReceived restarts it after the reply.
            mTimer.Stop();
            GetProviderStatus();
        }

        private unsafe void HandleSubscriptionStatusReceived()
        {
            // Equal counts as enough. Example: 25 remaining against a cost of 25 moves on to the
            // review page.
            bool lEnough = (mParentDialog.RemainingALaCarteSqKm() >= mParentDialog.AreaCreditCost()) ? true : false;

            if (!lEnough)
            {
                // Example: 5 credits before the request and 12 now, against a cost of 20, is still
                // not enough, but the credits-needed text and status message are refreshed to show
                // the change.
                if (mPreviousCreditCount < mParentDialog.RemainingALaCarteSqKm())
                {
                    mCreditsNeeded.Text = mParentDialog.CreditsNeededString();
                    mStatusLabel.Text = string.Format(Module1.GetResManager2().GetString("{0} detected that you've activated some credits."), Module1.ToManagedString(Module1.GetProductName(Module1.GetAppMetaData())));
                }
                // Past the 60000 ms limit, polling ends and the user can check again by hand.
                if (mTotalTimeRan >= 60000)
                {
                    mProgressbar.Visible = false;
                    mCheckCreditButton.Enabled = true;
                }
                else
                {
                    mTimer.Start();
                }
            }
            else
            {
                mTimer.Stop();
                mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eReviewPage);
            }
        }

        private void HandleCheckForCreditsClick(object sender, EventArgs e)
        {
            mCheckCreditButton.Enabled = false;
            mProgressbar.Visible = true;
            GetProviderStatus();
        }

        private void GetProviderStatus()
        {
            // Recorded before the request starts, so the reply handler compares against the count
            // as it was when asking.
            mPreviousCreditCount = mParentDialog.RemainingALaCarteSqKm();
            mParentDialog.StartGetProviderStatus();
        }

        /// <summary>
        /// Stops the status poll and detaches from the parent dialog, then releases the components.
        /// </summary>
        private void DisposeComponents()
        {
            mTimer.Stop();
            // Removing a new delegate for the same method and target detaches the earlier one,
            // since delegates compare equal by target and method.
            mTimer.Tick -= new EventHandler(TimerTick);
            mParentDialog.Events().SubscriptionStatusRequestReceived -= new MesssageReceived_t(HandleSubscriptionStatusReceived);
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
