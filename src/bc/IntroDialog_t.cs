/*
 * Shows the introductory dialog, with links to tutorials, help and an adventures page, a button
 * that plays a getting-started video in a separate browser window, and an optional
 * do-not-show-again box. ShouldDisplay reads the user setting that decides whether the dialog
 * appears. Closing the dialog writes that setting back and saves it, but only while the checkbox
 * is visible.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    partial class IntroDialog_t : BaseAppForm_t
    {
        private System.ComponentModel.Container components = null;
        private TableLayoutPanel mTutorialHelpControl;
        private TabControl mWhatsNewTab;
        private Label mWelcomeLabel;
        private PictureBox mAppPictureBox;
        private Label mSeeInActionLabel;
        private Label mIntroLabel;
        private Button mPlayButton;
        private Label mHelpLabel;
        private PictureBox mHelpPictureBox;
        private LinkLabel mViewHelpLink;
        private Label mTutorialLabel;
        private PictureBox mTutorialPictureBox;
        private LinkLabel mViewTutorialsLink;
        private TabPage mWhatsNewTabPage;
        private Label mAdventureTitle;
        private LinkLabel mLearnMoreLabel;
        private Label mAdventureDescription;
        private CheckBox mDoNotShowAgainCheckBox;

        public IntroDialog_t()
        {
            InitializeComponent();
        }

        static public Boolean ShouldDisplay()
        {
            Boolean result = Module1.GetUserSettings().ApplicationOptions.ShowIntroDialog;
            return result;
        }

        /// <summary>
        /// Write-only. While the box is hidden, OnFormClosing leaves the stored setting untouched.
        /// </summary>
        public Boolean DisplayDoNotShowAgainCheckBox
        {
            set
            {
                mDoNotShowAgainCheckBox.Visible = value;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The setting is saved as the inverse of the checkbox: checked stores false, so
            // ShouldDisplay then returns false.
            if (mDoNotShowAgainCheckBox.Visible == true)
            {
                // remember whether the dialog should be shown again
                Module1.GetUserSettings().ApplicationOptions.ShowIntroDialog = mDoNotShowAgainCheckBox.Checked ? false : true;
                Module1.SaveApplicationOptions();
            }
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntroDialog_t));
            System.Windows.Forms.TableLayoutPanel theWhatsNewLayout;
            System.Windows.Forms.PictureBox theAdventureIcon;
            System.Windows.Forms.TabControl theGettingStartedTab;
            System.Windows.Forms.TabPage theGettingStartedTabPage;
            System.Windows.Forms.TableLayoutPanel theTutorialHelpLayout;
            System.Windows.Forms.Button theCloseButton;
            System.Windows.Forms.TableLayoutPanel theBottomLayout;
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.TableLayoutPanel theIntroLayout;
            this.mLearnMoreLabel = new System.Windows.Forms.LinkLabel();
            this.mAdventureDescription = new System.Windows.Forms.Label();
            this.mAdventureTitle = new System.Windows.Forms.Label();
            this.mHelpLabel = new System.Windows.Forms.Label();
            this.mHelpPictureBox = new System.Windows.Forms.PictureBox();
            this.mTutorialLabel = new System.Windows.Forms.Label();
            this.mTutorialPictureBox = new System.Windows.Forms.PictureBox();
            this.mViewTutorialsLink = new System.Windows.Forms.LinkLabel();
            this.mViewHelpLink = new System.Windows.Forms.LinkLabel();
            this.mDoNotShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.mPlayButton = new System.Windows.Forms.Button();
            this.mSeeInActionLabel = new System.Windows.Forms.Label();
            this.mIntroLabel = new System.Windows.Forms.Label();
            this.mWelcomeLabel = new System.Windows.Forms.Label();
            this.mTutorialHelpControl = new System.Windows.Forms.TableLayoutPanel();
            this.mWhatsNewTab = new System.Windows.Forms.TabControl();
            this.mWhatsNewTabPage = new System.Windows.Forms.TabPage();
            this.mAppPictureBox = new System.Windows.Forms.PictureBox();
            theWhatsNewLayout = new System.Windows.Forms.TableLayoutPanel();
            theAdventureIcon = new System.Windows.Forms.PictureBox();
            theGettingStartedTab = new System.Windows.Forms.TabControl();
            theGettingStartedTabPage = new System.Windows.Forms.TabPage();
            theTutorialHelpLayout = new System.Windows.Forms.TableLayoutPanel();
            theCloseButton = new System.Windows.Forms.Button();
            theBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theIntroLayout = new System.Windows.Forms.TableLayoutPanel();
            theWhatsNewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theAdventureIcon)).BeginInit();
            theGettingStartedTab.SuspendLayout();
            theGettingStartedTabPage.SuspendLayout();
            theTutorialHelpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHelpPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTutorialPictureBox)).BeginInit();
            theBottomLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            theIntroLayout.SuspendLayout();
            this.mTutorialHelpControl.SuspendLayout();
            this.mWhatsNewTab.SuspendLayout();
            this.mWhatsNewTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAppPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // theWhatsNewLayout
            // 
            resources.ApplyResources(theWhatsNewLayout, "theWhatsNewLayout");
            theWhatsNewLayout.Controls.Add(this.mLearnMoreLabel, 1, 2);
            theWhatsNewLayout.Controls.Add(theAdventureIcon, 0, 0);
            theWhatsNewLayout.Controls.Add(this.mAdventureDescription, 1, 1);
            theWhatsNewLayout.Controls.Add(this.mAdventureTitle, 1, 0);
            theWhatsNewLayout.Name = "theWhatsNewLayout";
            // 
            // mLearnMoreLabel
            // 
            resources.ApplyResources(this.mLearnMoreLabel, "mLearnMoreLabel");
            this.mLearnMoreLabel.Name = "mLearnMoreLabel";
            this.mLearnMoreLabel.TabStop = true;
            this.mLearnMoreLabel.Click += new System.EventHandler(this.HandleAdventureLearnMoreClicked);
            // 
            // theAdventureIcon
            // 
            resources.ApplyResources(theAdventureIcon, "theAdventureIcon");
            theAdventureIcon.Name = "theAdventureIcon";
            theWhatsNewLayout.SetRowSpan(theAdventureIcon, 3);
            theAdventureIcon.TabStop = false;
            // 
            // mAdventureDescription
            // 
            resources.ApplyResources(this.mAdventureDescription, "mAdventureDescription");
            this.mAdventureDescription.MaximumSize = new System.Drawing.Size(470, 0);
            this.mAdventureDescription.Name = "mAdventureDescription";
            // 
            // mAdventureTitle
            // 
            resources.ApplyResources(this.mAdventureTitle, "mAdventureTitle");
            this.mAdventureTitle.Name = "mAdventureTitle";
            // 
            // theGettingStartedTab
            // 
            theGettingStartedTab.Controls.Add(theGettingStartedTabPage);
            resources.ApplyResources(theGettingStartedTab, "theGettingStartedTab");
            theGettingStartedTab.Name = "theGettingStartedTab";
            theGettingStartedTab.SelectedIndex = 0;
            // 
            // theGettingStartedTabPage
            // 
            resources.ApplyResources(theGettingStartedTabPage, "Page1");
            theGettingStartedTabPage.Controls.Add(theTutorialHelpLayout);
            theGettingStartedTabPage.Name = "Page1";
            theGettingStartedTabPage.UseVisualStyleBackColor = true;
            // 
            // theTutorialHelpLayout
            // 
            resources.ApplyResources(theTutorialHelpLayout, "theTutorialHelpLayout");
            theTutorialHelpLayout.BackColor = System.Drawing.SystemColors.Window;
            theTutorialHelpLayout.Controls.Add(this.mHelpLabel, 3, 0);
            theTutorialHelpLayout.Controls.Add(this.mHelpPictureBox, 2, 0);
            theTutorialHelpLayout.Controls.Add(this.mTutorialLabel, 1, 0);
            theTutorialHelpLayout.Controls.Add(this.mTutorialPictureBox, 0, 0);
            theTutorialHelpLayout.Controls.Add(this.mViewTutorialsLink, 1, 1);
            theTutorialHelpLayout.Controls.Add(this.mViewHelpLink, 3, 1);
            theTutorialHelpLayout.Name = "theTutorialHelpLayout";
            // 
            // mHelpLabel
            // 
            resources.ApplyResources(this.mHelpLabel, "mHelpLabel");
            this.mHelpLabel.MaximumSize = new System.Drawing.Size(181, 0);
            this.mHelpLabel.Name = "mHelpLabel";
            // 
            // mHelpPictureBox
            // 
            resources.ApplyResources(this.mHelpPictureBox, "mHelpPictureBox");
            this.mHelpPictureBox.Name = "mHelpPictureBox";
            theTutorialHelpLayout.SetRowSpan(this.mHelpPictureBox, 2);
            this.mHelpPictureBox.TabStop = false;
            // 
            // mTutorialLabel
            // 
            resources.ApplyResources(this.mTutorialLabel, "mTutorialLabel");
            this.mTutorialLabel.MaximumSize = new System.Drawing.Size(181, 0);
            this.mTutorialLabel.Name = "mTutorialLabel";
            // 
            // mTutorialPictureBox
            // 
            resources.ApplyResources(this.mTutorialPictureBox, "mTutorialPictureBox");
            this.mTutorialPictureBox.Name = "mTutorialPictureBox";
            theTutorialHelpLayout.SetRowSpan(this.mTutorialPictureBox, 2);
            this.mTutorialPictureBox.TabStop = false;
            // 
            // mViewTutorialsLink
            // 
            resources.ApplyResources(this.mViewTutorialsLink, "mViewTutorialsLink");
            this.mViewTutorialsLink.Name = "mViewTutorialsLink";
            this.mViewTutorialsLink.TabStop = true;
            this.mViewTutorialsLink.Click += new System.EventHandler(this.HandleViewTutorialClicked);
            // 
            // mViewHelpLink
            // 
            resources.ApplyResources(this.mViewHelpLink, "mViewHelpLink");
            this.mViewHelpLink.Name = "mViewHelpLink";
            this.mViewHelpLink.TabStop = true;
            this.mViewHelpLink.Click += new System.EventHandler(this.HandleViewHelpClicked);
            // 
            // theCloseButton
            // 
            resources.ApplyResources(theCloseButton, "theCloseButton");
            theCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            theCloseButton.Name = "theCloseButton";
            theCloseButton.UseVisualStyleBackColor = true;
            // 
            // theBottomLayout
            // 
            resources.ApplyResources(theBottomLayout, "theBottomLayout");
            theBottomLayout.BackColor = System.Drawing.SystemColors.Window;
            theBottomLayout.Controls.Add(theCloseButton, 1, 0);
            theBottomLayout.Controls.Add(this.mDoNotShowAgainCheckBox, 0, 0);
            theBottomLayout.Name = "theBottomLayout";
            // 
            // mDoNotShowAgainCheckBox
            // 
            resources.ApplyResources(this.mDoNotShowAgainCheckBox, "mDoNotShowAgainCheckBox");
            this.mDoNotShowAgainCheckBox.Name = "mDoNotShowAgainCheckBox";
            this.mDoNotShowAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theIntroLayout, 0, 2);
            theMainLayout.Controls.Add(this.mWelcomeLabel, 0, 0);
            theMainLayout.Controls.Add(this.mTutorialHelpControl, 0, 3);
            theMainLayout.Controls.Add(theBottomLayout, 0, 4);
            theMainLayout.Controls.Add(this.mAppPictureBox, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // theIntroLayout
            // 
            resources.ApplyResources(theIntroLayout, "theIntroLayout");
            theIntroLayout.Controls.Add(this.mPlayButton, 0, 2);
            theIntroLayout.Controls.Add(this.mSeeInActionLabel, 0, 0);
            theIntroLayout.Controls.Add(this.mIntroLabel, 0, 1);
            theIntroLayout.Name = "theIntroLayout";
            // 
            // mPlayButton
            // 
            resources.ApplyResources(this.mPlayButton, "mPlayButton");
            this.mPlayButton.Name = "mPlayButton";
            this.mPlayButton.UseVisualStyleBackColor = true;
            this.mPlayButton.Click += new System.EventHandler(this.HandlePlayVideoClicked);
            // 
            // mSeeInActionLabel
            // 
            resources.ApplyResources(this.mSeeInActionLabel, "mSeeInActionLabel");
            this.mSeeInActionLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSeeInActionLabel.Name = "mSeeInActionLabel";
            // 
            // mIntroLabel
            // 
            this.mIntroLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mIntroLabel, "mIntroLabel");
            this.mIntroLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.mIntroLabel.Name = "mIntroLabel";
            // 
            // mWelcomeLabel
            // 
            resources.ApplyResources(this.mWelcomeLabel, "mWelcomeLabel");
            this.mWelcomeLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.mWelcomeLabel.MaximumSize = new System.Drawing.Size(700, 0);
            this.mWelcomeLabel.MinimumSize = new System.Drawing.Size(564, 30);
            this.mWelcomeLabel.Name = "mWelcomeLabel";
            // 
            // mTutorialHelpControl
            // 
            resources.ApplyResources(this.mTutorialHelpControl, "mTutorialHelpControl");
            this.mTutorialHelpControl.BackColor = System.Drawing.SystemColors.Window;
            this.mTutorialHelpControl.Controls.Add(theGettingStartedTab, 0, 1);
            this.mTutorialHelpControl.Controls.Add(this.mWhatsNewTab, 0, 0);
            this.mTutorialHelpControl.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.mTutorialHelpControl.MinimumSize = new System.Drawing.Size(591, 0);
            this.mTutorialHelpControl.Name = "mTutorialHelpControl";
            // 
            // mWhatsNewTab
            // 
            this.mWhatsNewTab.Controls.Add(this.mWhatsNewTabPage);
            resources.ApplyResources(this.mWhatsNewTab, "mWhatsNewTab");
            this.mWhatsNewTab.Name = "mWhatsNewTab";
            this.mWhatsNewTab.SelectedIndex = 0;
            // 
            // mWhatsNewTabPage
            // 
            resources.ApplyResources(this.mWhatsNewTabPage, "mWhatsNewTabPage");
            this.mWhatsNewTabPage.Controls.Add(theWhatsNewLayout);
            this.mWhatsNewTabPage.Name = "mWhatsNewTabPage";
            this.mWhatsNewTabPage.UseVisualStyleBackColor = true;
            // 
            // mAppPictureBox
            // 
            resources.ApplyResources(this.mAppPictureBox, "mAppPictureBox");
            this.mAppPictureBox.Name = "mAppPictureBox";
            this.mAppPictureBox.TabStop = false;
            // 
            // IntroDialog_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = theCloseButton;
            this.Controls.Add(theMainLayout);
            this.Name = "IntroDialog_t";
            theWhatsNewLayout.ResumeLayout(false);
            theWhatsNewLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theAdventureIcon)).EndInit();
            theGettingStartedTab.ResumeLayout(false);
            theGettingStartedTabPage.ResumeLayout(false);
            theGettingStartedTabPage.PerformLayout();
            theTutorialHelpLayout.ResumeLayout(false);
            theTutorialHelpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHelpPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTutorialPictureBox)).EndInit();
            theBottomLayout.ResumeLayout(false);
            theBottomLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theIntroLayout.ResumeLayout(false);
            theIntroLayout.PerformLayout();
            this.mTutorialHelpControl.ResumeLayout(false);
            this.mWhatsNewTab.ResumeLayout(false);
            this.mWhatsNewTabPage.ResumeLayout(false);
            this.mWhatsNewTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAppPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each link handler opens, via Module1.OpenUrl, a URL supplied by the application features
        /// object.
        /// </summary>
        void HandleAdventureLearnMoreClicked(object sender, EventArgs e)
        {
            Module1.OpenUrl(Module1.GetApplicationFeatures().AdventuresUrl());
        }

        void HandleViewTutorialClicked(object sender, EventArgs e)
        {
            Module1.OpenUrl(Module1.GetApplicationFeatures().TutorialVideosUrl());
        }

        void HandleViewHelpClicked(object sender, EventArgs e)
        {
            Module1.OpenUrl(Module1.GetApplicationFeatures().HelpUrl());
        }

        /// <summary>
        /// Opens a separate modeless window, 703 by 530, filled by a WebBrowser that navigates to
        /// the getting-started video. Show returns immediately, and no owner is set, so the window
        /// is independent of this dialog.
        /// </summary>
        void HandlePlayVideoClicked(object sender, EventArgs e)
        {
            // create the webbrowser
            BaseAppForm_t theWindow = null;
            WebBrowser browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            browser.Navigate(Module1.GetApplicationFeatures().GettingStartedVideoUrl());

            // create the window
            theWindow = new BaseAppForm_t();
            theWindow.Width = 703;
            theWindow.Height = 530;
            theWindow.Controls.Add(browser);
            theWindow.Show();
        }

        /// <summary>
        /// Disposes the components the designer made.
        /// </summary>
        private void ReleaseManagedState()
        {
            if ( components != null )
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Explicit dispose frees the designer components before the base form, with the
            // finally ensuring the base cleanup runs. Finalization only calls the base.
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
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
