/*
 * Lets the user pick an imagery provider before editing the download. The constructor hides the
 * credit, subscription and provider-picture sections. SetDefaultState then refills the provider
 * list, subscription details and credit text. Finally ResetProviderInfo decides which section to
 * show from whether providers exist and from the parent's subscription type. Next is enabled only
 * when providers exist and one is selected, and it leads to the edit page. Back restarts the whole
 * dialog.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace bc
{
    internal unsafe partial class BirdsEyeImageryProviderPage_t : WizardPage_t
    {
        private IContainer components;
        private ToolTip mToolTip;
        private ComboBox mProvidersComboBox;
        private PictureBox mProviderPictureBox;
        private TableLayoutPanel mSubscriptionInfoLayout;
        private Label mSubscription;
        private PictureBox mOKIcon;
        private Label mExpirationDate;
        private TableLayoutPanel mCreditLayout;
        private Label mCreditLabel;
        /// <summary>
        /// Supplies the provider list, subscription type and credit text, and handles navigation.
        /// </summary>
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

        public BirdsEyeImageryProviderPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            // If InitializeComponent throws, the finally block disposes the base control before
            // the exception propagates.
            var itemOk = false;
            try
            {
                InitializeComponent();
                // These sections start hidden. ResetProviderInfo shows the subscription or credit
                // section once the provider data is known.
                mCreditLayout.Visible = false;
                mSubscriptionInfoLayout.Visible = false;
                mProviderPictureBox.Visible = false;
                mParentDialog = aParentDialog;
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
            // ResetProviderInfo runs after the list and texts are filled, so its visibility choice
            // and any clearing of the combo box take effect last.
            AddBirdsEyeProviders();
            UpdateSubscriptionInformation();
            UpdateCreditInformation();
            ResetProviderInfo();
            mProvidersComboBox.Focus();
        }

        public override bool EnableBack()
        {
            var retValue = true;
            return retValue;
        }

        public override bool EnableNext()
        {
            // Both conditions must hold. For example, providers are loaded but nothing is
            // selected, so Next stays disabled.
            var retValue = !Module1.IsProviderListEmpty(mParentDialog.Providers()) && mProvidersComboBox.SelectedItem != null;
            return retValue;
        }

        public override bool VisibleNext()
        {
            var retValue = true;
            return retValue;
        }

        public override bool EnableCancel()
        {
            var retValue = true;
            return retValue;
        }

        public override void HandleNextClicked(object sender, EventArgs e)
        {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
        }

        public override void HandleBackClicked(object sender, EventArgs e)
        {
            // Back restarts the dialog instead of showing a single earlier page.
            mParentDialog.RestartDialog();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;
            GroupBox theProvidersGroupBox = default(GroupBox);
            TableLayoutPanel theProvidersLayout = default(TableLayoutPanel);
            TableLayoutPanel theComboBoxLayout = default(TableLayoutPanel);
            FlowLayoutPanel theSubscritionLayout = default(FlowLayoutPanel);
            TableLayoutPanel theMainLayout1 = default(TableLayoutPanel);
            Label theIntrolLabel = default(Label);
            theProvidersGroupBox = null;
            theProvidersLayout = null;
            theComboBoxLayout = null;
            theSubscritionLayout = null;
            Label theSubscriptionLabel = default(Label);
            Label theExpirationDateLabel = default(Label);
            theMainLayout1 = null;
            theIntrolLabel = null;
            FlowLayoutPanel theExpirationDateLayout = default(FlowLayoutPanel);
            components = new Container();
            resources = new ComponentResourceManager(typeof(BirdsEyeImageryProviderPage_t));
            mProviderPictureBox = new PictureBox();
            mProvidersComboBox = new ComboBox();
            mSubscriptionInfoLayout = new TableLayoutPanel();
            theSubscriptionLabel = new Label();
            theSubscritionLayout = new FlowLayoutPanel();
            mSubscription = new Label();
            mOKIcon = new PictureBox();
            theExpirationDateLabel = new Label();
            theExpirationDateLayout = new FlowLayoutPanel();
            mExpirationDate = new Label();
            mCreditLayout = new TableLayoutPanel();
            mCreditLabel = new Label();
            mToolTip = new ToolTip(components);
            theMainLayout1 = new TableLayoutPanel();
            theIntrolLabel = new Label();
            theProvidersGroupBox = new GroupBox();
            theProvidersLayout = new TableLayoutPanel();
            theComboBoxLayout = new TableLayoutPanel();
            theMainLayout1.SuspendLayout();
            theProvidersGroupBox.SuspendLayout();
            theProvidersLayout.SuspendLayout();
            theComboBoxLayout.SuspendLayout();
            ((ISupportInitialize)mProviderPictureBox).BeginInit();
            mSubscriptionInfoLayout.SuspendLayout();
            theSubscritionLayout.SuspendLayout();
            ((ISupportInitialize)mOKIcon).BeginInit();
            theExpirationDateLayout.SuspendLayout();
            mCreditLayout.SuspendLayout();
            SuspendLayout();
            // 
            // theMainLayout 
            // 
            resources.ApplyResources(theMainLayout1, "theMainLayout");
            theMainLayout1.Controls.Add(theIntrolLabel, 0, 0);
            theMainLayout1.Controls.Add(theProvidersGroupBox, 0, 1);
            theMainLayout1.Name = "theMainLayout";
            // 
            // theIntrolLabel
            // 
            resources.ApplyResources(theIntrolLabel, "theIntrolLabel");
            theIntrolLabel.MaximumSize = new System.Drawing.Size(344, 0);
            theIntrolLabel.Name = "theIntrolLabel";
            // 
            // theProvidersGroupBox
            // 
            resources.ApplyResources(theProvidersGroupBox, "theProvidersGroupBox");
            theProvidersGroupBox.Controls.Add(theProvidersLayout);
            theProvidersGroupBox.MinimumSize = new System.Drawing.Size(348, 0);
            theProvidersGroupBox.Name = "theProvidersGroupBox";
            theProvidersGroupBox.TabStop = false;
            // 
            // theProvidersLayout
            // 
            resources.ApplyResources(theProvidersLayout, "theProvidersLayout");
            theProvidersLayout.Controls.Add(theComboBoxLayout, 0, 0);
            theProvidersLayout.Controls.Add(mSubscriptionInfoLayout, 0, 1);
            theProvidersLayout.Controls.Add(mCreditLayout, 0, 2);
            theProvidersLayout.Name = "theProvidersLayout";
            // 
            // theComboBoxLayout
            // 
            resources.ApplyResources(theComboBoxLayout, "theComboBoxLayout");
            theComboBoxLayout.Controls.Add(mProviderPictureBox, 1, 0);
            theComboBoxLayout.Controls.Add(mProvidersComboBox, 0, 0);
            theComboBoxLayout.Name = "theComboBoxLayout";
            // 
            // mProviderPictureBox
            // 
            resources.ApplyResources(mProviderPictureBox, "mProviderPictureBox");
            mProviderPictureBox.Cursor = Cursors.Hand;
            mProviderPictureBox.Name = "mProviderPictureBox";
            mProviderPictureBox.TabStop = false;
            mToolTip.SetToolTip(mProviderPictureBox, resources.GetString("mProviderPictureBox.ToolTip"));
            mProviderPictureBox.Click += HandleProviderLinkClicked;
            // 
            // mProvidersComboBox
            // 
            resources.ApplyResources(mProvidersComboBox, "mProvidersComboBox");
            mProvidersComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mProvidersComboBox.FormattingEnabled = true;
            mProvidersComboBox.Name = "mProvidersComboBox";
            mProvidersComboBox.SelectedIndexChanged += HandleProviderIndexChanged;
            // 
            // mSubscriptionInfoLayout
            // 
            resources.ApplyResources(mSubscriptionInfoLayout, "mSubscriptionInfoLayout");
            mSubscriptionInfoLayout.Controls.Add(theSubscriptionLabel, 0, 0);
            mSubscriptionInfoLayout.Controls.Add(theSubscritionLayout, 1, 0);
            mSubscriptionInfoLayout.Controls.Add(theExpirationDateLabel, 0, 1);
            mSubscriptionInfoLayout.Controls.Add(theExpirationDateLayout, 1, 1);
            mSubscriptionInfoLayout.MinimumSize = new System.Drawing.Size(177, 0);
            mSubscriptionInfoLayout.Name = "mSubscriptionInfoLayout";
            // 
            // theSubscriptionLabel
            // 
            resources.ApplyResources(theSubscriptionLabel, "theSubscriptionLabel");
            theSubscriptionLabel.Name = "theSubscriptionLabel";
            // 
            // theSubscritionLayout
            // 
            resources.ApplyResources(theSubscritionLayout, "theSubscritionLayout");
            theSubscritionLayout.Controls.Add(mSubscription);
            theSubscritionLayout.Controls.Add(mOKIcon);
            theSubscritionLayout.Name = "theSubscritionLayout";
            // 
            // mSubscription
            // 
            resources.ApplyResources(mSubscription, "mSubscription");
            mSubscription.Name = "mSubscription";
            // 
            // mOKIcon
            // 
            resources.ApplyResources(mOKIcon, "mOKIcon");
            mOKIcon.Name = "mOKIcon";
            mOKIcon.TabStop = false;
            // 
            // theExpirationDateLabel
            // 
            resources.ApplyResources(theExpirationDateLabel, "theExpirationDateLabel");
            theExpirationDateLabel.Name = "theExpirationDateLabel";
            // 
            // theExpirationDateLayout
            // 
            resources.ApplyResources(theExpirationDateLayout, "theExpirationDateLayout");
            theExpirationDateLayout.Controls.Add(mExpirationDate);
            theExpirationDateLayout.Name = "theExpirationDateLayout";
            // 
            // mExpirationDate
            // 
            resources.ApplyResources(mExpirationDate, "mExpirationDate");
            mExpirationDate.Name = "mExpirationDate";
            // 
            // mCreditLayout
            // 
            resources.ApplyResources(mCreditLayout, "mCreditLayout");
            mCreditLayout.Controls.Add(mCreditLabel, 0, 0);
            mCreditLayout.MaximumSize = new System.Drawing.Size(300, 0);
            mCreditLayout.Name = "mCreditLayout";
            // 
            // mCreditLabel
            // 
            resources.ApplyResources(mCreditLabel, "mCreditLabel");
            mCreditLabel.MaximumSize = new System.Drawing.Size(260, 0);
            mCreditLabel.Name = "mCreditLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(theMainLayout1);
            Name = "BirdsEyeImageryProviderPage_t";
            theMainLayout1.ResumeLayout(false);
            theMainLayout1.PerformLayout();
            theProvidersGroupBox.ResumeLayout(false);
            theProvidersGroupBox.PerformLayout();
            theProvidersLayout.ResumeLayout(false);
            theProvidersLayout.PerformLayout();
            theComboBoxLayout.ResumeLayout(false);
            theComboBoxLayout.PerformLayout();
            ((ISupportInitialize)mProviderPictureBox).EndInit();
            mSubscriptionInfoLayout.ResumeLayout(false);
            mSubscriptionInfoLayout.PerformLayout();
            theSubscritionLayout.ResumeLayout(false);
            theSubscritionLayout.PerformLayout();
            ((ISupportInitialize)mOKIcon).EndInit();
            theExpirationDateLayout.ResumeLayout(false);
            theExpirationDateLayout.PerformLayout();
            mCreditLayout.ResumeLayout(false);
            mCreditLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateCreditInformation()
        {
            // The text comes from the parent dialog as a ready-made string.
            mCreditLabel.Text = mParentDialog.ExpiringALaCarteSqKmString();
        }

        private void ResetProviderInfo()
        {
            // With no providers the combo box is emptied and disabled. That leaves SelectedItem
            // null, so EnableNext also returns false.
            if (Module1.IsProviderListEmpty(mParentDialog.Providers()))
            {
                mProvidersComboBox.Items.Clear();
                mProvidersComboBox.Enabled = false;
                mSubscriptionInfoLayout.Visible = false;
                mCreditLayout.Visible = false;
            }
            else
            {
                mProvidersComboBox.Enabled = true;
                // Subscription types other than the two cases below leave both sections'
                // visibility as it was.
                var dialogState = mParentDialog.SubscriptionType();
                switch (dialogState)
                {
                    case gcs.SubscriptionType_t.eCreditBasedOnlySubscriptions:
                        mSubscriptionInfoLayout.Visible = true;
                        mCreditLayout.Visible = false;
                        break;
                    case gcs.SubscriptionType_t.eALaCarteOnlySubscriptions:
                        mSubscriptionInfoLayout.Visible = false;
                        mCreditLayout.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// base.Dispose runs in finally even if DisposeComponents throws. The finalizer path skips
        /// the managed cleanup.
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
