/*
 * A wizard page for the create-cache dialog that asks for three confirmations before moving on to
 * data entry, plus an optional geocache code for a cache the user owns on another site. The
 * constructor builds the controls, then loads the warning text and sets up the code box; if either
 * step throws, the page disposes itself and rethrows. Next stays enabled, so HandleNextClicked
 * does the check: all three confirmation boxes must be ticked, or a warning is shown and the page
 * stays. Each edit of the code box is copied into GeocacheCode, and the ownership checkbox enables
 * or disables that box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    internal partial class OpenCachingUserAgreementPage_t : WizardPage_t
    {
        private TableLayoutPanel mMainTableLayout;
        private GroupBox mUserConfirmationsGroupBox;
        private TableLayoutPanel mUserConfirmationsTableLayout;
        private TableLayoutPanel mGuidelinesTableLayout;
        private CheckBox mGuidelinesCheckBox;
        private LinkLabel mGuidelinesLinkLabel;
        private TableLayoutPanel mPermissionTableLayout;
        private CheckBox mPermissionCheckBox;
        private Label mPermissionCheckBoxLabel;
        private CheckBox mAlreadyHiddenCheckBox;
        private GroupBox mOtherSiteGroupBox;
        private TableLayoutPanel mOtherSiteTableLayout;
        private CheckBox mOtherSiteOwnershipCheckBox;
        private TableLayoutPanel mGeocacheCodeTableLayout;
        private Label mGeocacheCodeLabel;
        private TextBox mGeocacheCodeTextBox;

        private IContainer components = null;

        private OpenCachingCreateCacheDialog_t mParentDialog;

        /// <summary>
        /// Empty until InitializeControlTextFromResources loads the localized text;
        /// HandleNextClicked shows it when a confirmation is missing.
        /// </summary>
        private string mIncompleteInfoWarning;

        /// <summary>
        /// Mirrors the code box text and may be empty. Unticking the ownership box only disables
        /// the box, so text typed earlier stays here.
        /// </summary>
        private String mGeocacheCode;

        ////////////////////////////////////////////////////////////////////////
        // public
        ////////////////////////////////////////////////////////////////////////

        public OpenCachingUserAgreementPage_t(OpenCachingCreateCacheDialog_t aParentDialog)
        {
            mParentDialog = aParentDialog;

            mIncompleteInfoWarning = String.Empty;

            mGeocacheCode = String.Empty;

            try
            {
                // Must run first, because Initialize reads controls that are created only here.
                InitializeComponent();
                
                Initialize();
            }
            catch
            {
                // Frees whatever controls were already built before the exception goes on to the
                // caller.
                base.Dispose(true);

                throw;
            }
        }

        public override void SetDefaultState()
        {
            // make the page resize if user maximizes dialog
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // Focus starts on the first confirmation so the user can tick the boxes in order.
            ActiveControl = mGuidelinesCheckBox;
        }

        public override Boolean EnableNext()
        {
            // Next is never disabled here, so a user with missing confirmations gets the warning
            // rather than a grey button.
            Boolean aReturnVal = true;

            return aReturnVal;
        }

        public override Boolean EnableCancel()
        {
            Boolean aReturnVal = true;

            return aReturnVal;
        }

        public override void HandleNextClicked(Object sender, System.EventArgs e)
        {
            if (CanProceedToNextPage())
            {
                // Only reached when all three confirmations are ticked; the geocache code is not
                // checked.
                mParentDialog.ShowPage(OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDataEntryPage);
            }
            else
            {
                MessageBox.Show(this, mIncompleteInfoWarning, Module1.GetResManager2().GetString("Warning"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public OpenCachingCreateCacheDialog_t ParentDialog
        {
            get
            {
                return mParentDialog;
            }
        }

        public String GeocacheCode
        {
            get
            {
                return mGeocacheCode;
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // protected
        ////////////////////////////////////////////////////////////////////////

        protected void Initialize()
        {
            InitializeControlTextFromResources();

            InitializeOtherSiteInfo();
        }

        ////////////////////////////////////////////////////////////////////////
        // private
        ////////////////////////////////////////////////////////////////////////
        
        /// <summary>
        /// Sets the warning shown while a confirmation is missing; the labels come from the
        /// page's resources.
        /// </summary>
        private void InitializeControlTextFromResources()
        {
            mIncompleteInfoWarning = Module1.GetResManager2().GetString("Please confirm all of the statements before you continue.");
        }

        /// <summary>
        /// The geocache code is asked for only when the user owns the cache on another site, so
        /// the box starts as the checkbox says and empty.
        /// </summary>
        private void InitializeOtherSiteInfo()
        {
            mGeocacheCode = String.Empty;
            // If the box held text, clearing it fires HandleGeocacheCodeChanged, which copies the
            // empty text into mGeocacheCode again.
            mGeocacheCodeTextBox.Text = String.Empty;
            // The checkbox may start ticked from the designer resources, so the box takes its
            // state from it rather than a fixed value.
            mGeocacheCodeTextBox.Enabled = mOtherSiteOwnershipCheckBox.Checked;
        }

        /// <summary>
        /// Handler for checked changed event for this dialog's other site ownership checkbox
        /// </summary>
        private void HandleOtherSiteOwnershipCheckedChanged(Object sender, EventArgs e)
        {
            mGeocacheCodeTextBox.Enabled = mOtherSiteOwnershipCheckBox.Checked;
        }

        private void HandleGeocacheCodeChanged(Object sender, EventArgs e)
        {
            // Runs on every change, so the field always matches the box, including when it is
            // emptied.
            mGeocacheCode = mGeocacheCodeTextBox.Text;
        }

        private void HandleGuidelinesLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            String aLink = null;

            // If the link data is not a string, as yields null and nothing is opened.
            aLink = e.Link.LinkData as String;

            if (!String.IsNullOrEmpty(aLink))
            {
                Module1.OpenUrl(aLink);
            }
        }

        private void HandlePermissionCheckBoxLabelClicked(Object sender, EventArgs e)
        {
            // A plain Label is not tied to the checkbox, so clicking the text toggles it by hand.
            mPermissionCheckBox.Checked = !mPermissionCheckBox.Checked;
        }

        private Boolean CanProceedToNextPage()
        {
            // The ownership box and code are left out. For example, guidelines and permission
            // ticked but already-hidden unticked gives false, and the warning is shown.
            Boolean aReturnVal = mGuidelinesCheckBox.Checked && 
                mPermissionCheckBox.Checked && 
                mAlreadyHiddenCheckBox.Checked;

            return aReturnVal;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(OpenCachingUserAgreementPage_t));
            
            this.mGuidelinesCheckBox = new System.Windows.Forms.CheckBox();
            this.mPermissionCheckBox = new System.Windows.Forms.CheckBox();
            this.mGeocacheCodeTextBox = new System.Windows.Forms.TextBox();
            this.mGeocacheCodeLabel = new System.Windows.Forms.Label();
            this.mOtherSiteOwnershipCheckBox = new System.Windows.Forms.CheckBox();
            this.mMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mUserConfirmationsGroupBox = new System.Windows.Forms.GroupBox();
            this.mUserConfirmationsTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mPermissionTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mPermissionCheckBoxLabel = new System.Windows.Forms.Label();
            this.mGuidelinesTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mGuidelinesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mAlreadyHiddenCheckBox = new System.Windows.Forms.CheckBox();
            this.mOtherSiteGroupBox = new System.Windows.Forms.GroupBox();
            this.mOtherSiteTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mGeocacheCodeTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mMainTableLayout.SuspendLayout();
            this.mUserConfirmationsGroupBox.SuspendLayout();
            this.mUserConfirmationsTableLayout.SuspendLayout();
            this.mPermissionTableLayout.SuspendLayout();
            this.mGuidelinesTableLayout.SuspendLayout();
            this.mOtherSiteGroupBox.SuspendLayout();
            this.mOtherSiteTableLayout.SuspendLayout();
            this.mGeocacheCodeTableLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // mGuidelinesCheckBox
            //
            resources.ApplyResources(this.mGuidelinesCheckBox, "mGuidelinesCheckBox");
            this.mGuidelinesCheckBox.Name = "mGuidelinesCheckBox";
            this.mGuidelinesCheckBox.UseVisualStyleBackColor = true;
            //
            // mPermissionCheckBox
            //
            resources.ApplyResources(this.mPermissionCheckBox, "mPermissionCheckBox");
            this.mPermissionCheckBox.Name = "mPermissionCheckBox";
            this.mPermissionCheckBox.UseVisualStyleBackColor = true;
            //
            // mGeocacheCodeTextBox
            //
            resources.ApplyResources(this.mGeocacheCodeTextBox, "mGeocacheCodeTextBox");
            this.mGeocacheCodeTextBox.Name = "mGeocacheCodeTextBox";
            this.mGeocacheCodeTextBox.TextChanged += HandleGeocacheCodeChanged;
            //
            // mGeocacheCodeLabel
            //
            resources.ApplyResources(this.mGeocacheCodeLabel, "mGeocacheCodeLabel");
            this.mGeocacheCodeLabel.Name = "mGeocacheCodeLabel";
            //
            // mOtherSiteOwnershipCheckBox
            //
            resources.ApplyResources(this.mOtherSiteOwnershipCheckBox, "mOtherSiteOwnershipCheckBox");
            this.mOtherSiteOwnershipCheckBox.Name = "mOtherSiteOwnershipCheckBox";
            this.mOtherSiteOwnershipCheckBox.UseVisualStyleBackColor = true;
            this.mOtherSiteOwnershipCheckBox.CheckedChanged += HandleOtherSiteOwnershipCheckedChanged;
            //
            // mMainTableLayout
            //
            resources.ApplyResources(this.mMainTableLayout, "mMainTableLayout");
            this.mMainTableLayout.Controls.Add(this.mUserConfirmationsGroupBox, 0, 0);
            this.mMainTableLayout.Controls.Add(this.mOtherSiteGroupBox, 0, 1);
            this.mMainTableLayout.Name = "mMainTableLayout";
            //
            // mUserConfirmationsGroupBox
            //
            resources.ApplyResources(this.mUserConfirmationsGroupBox, "mUserConfirmationsGroupBox");
            this.mUserConfirmationsGroupBox.Controls.Add(this.mUserConfirmationsTableLayout);
            this.mUserConfirmationsGroupBox.Name = "mUserConfirmationsGroupBox";
            this.mUserConfirmationsGroupBox.TabStop = false;
            //
            // mUserConfirmationsTableLayout
            //
            resources.ApplyResources(this.mUserConfirmationsTableLayout, "mUserConfirmationsTableLayout");
            this.mUserConfirmationsTableLayout.Controls.Add(this.mGuidelinesTableLayout, 0, 0);
            this.mUserConfirmationsTableLayout.Controls.Add(this.mPermissionTableLayout, 0, 1);
            this.mUserConfirmationsTableLayout.Controls.Add(this.mAlreadyHiddenCheckBox, 0, 2);
            this.mUserConfirmationsTableLayout.Name = "mUserConfirmationsTableLayout";
            //
            // mPermissionTableLayout
            //
            resources.ApplyResources(this.mPermissionTableLayout, "mPermissionTableLayout");
            this.mPermissionTableLayout.Controls.Add(this.mPermissionCheckBox, 0, 0);
            this.mPermissionTableLayout.Controls.Add(this.mPermissionCheckBoxLabel, 1, 0);
            this.mPermissionTableLayout.Name = "mPermissionTableLayout";
            //
            // mPermissionCheckBoxLabel
            //
            resources.ApplyResources(this.mPermissionCheckBoxLabel, "mPermissionCheckBoxLabel");
            this.mPermissionCheckBoxLabel.Name = "mPermissionCheckBoxLabel";
            this.mPermissionCheckBoxLabel.Click += HandlePermissionCheckBoxLabelClicked;
            //
            // mGuidelinesTableLayout
            //
            resources.ApplyResources(this.mGuidelinesTableLayout, "mGuidelinesTableLayout");
            this.mGuidelinesTableLayout.Controls.Add(this.mGuidelinesCheckBox, 0, 0);
            this.mGuidelinesTableLayout.Controls.Add(this.mGuidelinesLinkLabel, 1, 0);
            this.mGuidelinesTableLayout.Name = "mGuidelinesTableLayout";
            //
            // mGuidelinesLinkLabel
            //
            resources.ApplyResources(this.mGuidelinesLinkLabel, "mGuidelinesLinkLabel");
            this.mGuidelinesLinkLabel.Name = "mGuidelinesLinkLabel";
            this.mGuidelinesLinkLabel.LinkClicked += HandleGuidelinesLinkClicked;
            //
            // mAlreadyHiddenCheckBox
            //
            resources.ApplyResources(this.mAlreadyHiddenCheckBox, "mAlreadyHiddenCheckBox");
            this.mAlreadyHiddenCheckBox.Name = "mAlreadyHiddenCheckBox";
            this.mAlreadyHiddenCheckBox.UseVisualStyleBackColor = true;
            //
            // mOtherSiteGroupBox
            //
            resources.ApplyResources(this.mOtherSiteGroupBox, "mOtherSiteGroupBox");
            this.mOtherSiteGroupBox.Controls.Add(this.mOtherSiteTableLayout);
            this.mOtherSiteGroupBox.Name = "mOtherSiteGroupBox";
            this.mOtherSiteGroupBox.TabStop = false;
            //
            // mOtherSiteTableLayout
            //
            this.mOtherSiteTableLayout.AllowDrop = true;
            resources.ApplyResources(this.mOtherSiteTableLayout, "mOtherSiteTableLayout");
            this.mOtherSiteTableLayout.Controls.Add(this.mOtherSiteOwnershipCheckBox, 0, 0);
            this.mOtherSiteTableLayout.Controls.Add(this.mGeocacheCodeTableLayout, 0, 1);
            this.mOtherSiteTableLayout.Name = "mOtherSiteTableLayout";
            //
            // mGeocacheCodeTableLayout
            //
            resources.ApplyResources(this.mGeocacheCodeTableLayout, "mGeocacheCodeTableLayout");
            this.mGeocacheCodeTableLayout.Controls.Add(this.mGeocacheCodeLabel, 0, 0);
            this.mGeocacheCodeTableLayout.Controls.Add(this.mGeocacheCodeTextBox, 1, 0);
            this.mGeocacheCodeTableLayout.Name = "mGeocacheCodeTableLayout";
            //
            // OpenCachingUserAgreementPage_t
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainTableLayout);
            this.Name = "OpenCachingUserAgreementPage_t";
            this.mMainTableLayout.ResumeLayout(false);
            this.mMainTableLayout.PerformLayout();
            this.mUserConfirmationsGroupBox.ResumeLayout(false);
            this.mUserConfirmationsGroupBox.PerformLayout();
            this.mUserConfirmationsTableLayout.ResumeLayout(false);
            this.mUserConfirmationsTableLayout.PerformLayout();
            this.mPermissionTableLayout.ResumeLayout(false);
            this.mPermissionTableLayout.PerformLayout();
            this.mGuidelinesTableLayout.ResumeLayout(false);
            this.mGuidelinesTableLayout.PerformLayout();
            this.mOtherSiteGroupBox.ResumeLayout(false);
            this.mOtherSiteGroupBox.PerformLayout();
            this.mOtherSiteTableLayout.ResumeLayout(false);
            this.mOtherSiteTableLayout.PerformLayout();
            this.mGeocacheCodeTableLayout.ResumeLayout(false);
            this.mGeocacheCodeTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    // Disposal goes through components only when a container was assigned.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    // In finally so the base class still releases its controls even if
                    // components.Dispose throws.
                    base.Dispose(aDisposing);
                }
            }
            else
            {
                base.Dispose(aDisposing);
            }
        }
        #endregion
    }
}
