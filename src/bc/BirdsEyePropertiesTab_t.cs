/*
 * A properties panel for one overlay: it shows the overlay's name, tile counts, download status
 * and metadata, and offers download, cancel, retry-failed and refund buttons. ShowProperties
 * attaches the panel to an overlay. It binds the name box, subscribes to the overlay's progress
 * and download-state events, and fills every label once. Those events then keep the counts,
 * progress bar and button row current until HideProperties unsubscribes and clears the bindings.
 * Dispose also calls HideProperties. Whether each action is enabled is decided by the user-data
 * editor, not by the overlay.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    internal partial class BirdsEyePropertiesTab_t : UserControl, Native.PropertiesControlIntf_t
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Overlay being shown; null before ShowProperties and after HideProperties. RefreshStats
        /// and the event handlers dereference it without a check, so they must only run while it is
        /// set.
        /// </summary>
        private JnxOverlayTag_t mOverlay;
        private System.Windows.Forms.PictureBox mSymbol;
        private Native.PropertiesTextBox_t mName;
        private System.Windows.Forms.TableLayoutPanel mControlsLayout;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private System.Windows.Forms.Button mCancelBtn;
        private System.Windows.Forms.Button mDownloadBtn;
        private System.Windows.Forms.Button mRefundBtn;
        private System.Windows.Forms.Button mRedownloadFailedBtn;
        private System.Windows.Forms.Binding mNameBinding;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.ImageList mControlImages;
        private System.Windows.Forms.Label mNumberOfImage;
        private System.Windows.Forms.Label mDownloadStatus;
        private System.Windows.Forms.Label mNumberOfDownloadCompleted;
        private System.Windows.Forms.Label mNumberOfDownloadFailed;
        private System.Windows.Forms.Label mNumberOfRemaining;
        private System.Windows.Forms.Label mImageTotalSize;
        private System.Windows.Forms.Label mDetailLevel;
        private System.Windows.Forms.Label mDownloadedDate;
        private System.Windows.Forms.Label mAreaCoverage;
        private System.Windows.Forms.Label mProvider;
        private System.Windows.Forms.Label mCopyright;
        private System.Windows.Forms.Label mDetailLevelLabel;
        private System.Windows.Forms.Label mFileVersion;
        private DrawOrderControl_t mDrawOrderControl;

		/// <summary>
		/// Stops showing the overlay, then releases the designer's components.
		/// </summary>
		private void DisposeComponents()
		{
		    // Detaching first means the overlay's events no longer point at this control once its
		    // components are gone.
		    HideProperties();
		    if (components != null)
		    {
		        components.Dispose();
		    }
		}

		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The try/finally lets base disposal run even if detaching or component disposal
				// throws.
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
		public BirdsEyePropertiesTab_t()
        {
            // If InitializeComponent or the image lookup throws, the finally block disposes the
            // half-built control before the exception propagates.
            bool initialized = false;
            try
            {
                InitializeComponent();
                mSymbol.Image = Module1.GetResManager2().Image("JnxOverlay_24");
                mProgressBar.Visible = false;

                // With AutoSize off, these value labels keep their laid-out size instead of
                // resizing to whatever text is assigned later.
                mDownloadStatus.AutoSize = false;
                mNumberOfImage.AutoSize = false;
                mNumberOfDownloadCompleted.AutoSize = false;
                mNumberOfDownloadFailed.AutoSize = false;
                mNumberOfRemaining.AutoSize = false;
                mDownloadedDate.AutoSize = false;
                mAreaCoverage.AutoSize = false;
                mDetailLevel.AutoSize = false;
                mProvider.AutoSize = false;
                mFileVersion.AutoSize = false;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        public void ShowProperties(JnxOverlayTag_t aOverlayTag)
        {
            mOverlay = aOverlayTag;

            // mOverlay is assigned before anything else because the handlers and the direct calls
            // below read it.
            mDrawOrderControl.ShowDrawOrder(aOverlayTag);

            mOverlay.ProgressChanged += new JnxOverlayTag_t.ProgressHandler_t(HandleProgressChanged);
            mOverlay.DownloadChanged += new EventHandler(HandleDownloadStateChanged);
            
            // Formatting is on and updates use OnValidation, so the overlay's Name changes only
            // when the box validates, after the Parse handler has converted the typed text.
            mNameBinding = new Binding("Text", mOverlay, "Name", true, DataSourceUpdateMode.OnValidation);
            mNameBinding.Parse += new ConvertEventHandler(Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse);
            mName.DataBindings.Add(mNameBinding);
            Module1.GetDelayedBinding().Register(mName);

            // Called directly so the status, date, button row and read-only state are set now, not
            // only when the overlay next raises DownloadChanged.
            HandleDownloadStateChanged(mOverlay, EventArgs.Empty);

            RefreshStats();

            // These values are set once per ShowProperties. Only the total size is set again
            // later, by HandleDownloadStateChanged when no download has started.
            mImageTotalSize.Text = TotalSizeOfImages();
            mCopyright.Text = CopyrightText();
            mNumberOfImage.Text = Convert.ToString(mOverlay.TileCount);
            mAreaCoverage.Text = mOverlay.AreaString();
            mDetailLevel.Text = mOverlay.DetailLevelString;
            mProvider.Text = mOverlay.ProviderName;
            mFileVersion.Text = Convert.ToString((int)mOverlay.FileVersion);

            // Detail level rows are hidden for overlays that report IsALaCarte.
            if( mOverlay.IsALaCarte() )
            {
                mDetailLevelLabel.Visible = false;
                mDetailLevel.Visible = false;
            }
            else
            {
                mDetailLevelLabel.Visible = true;
                mDetailLevel.Visible = true;
            }
        }
        public virtual void HideProperties()
        {
            if (mOverlay != null)
            {
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match.
                mOverlay.ProgressChanged -= new JnxOverlayTag_t.ProgressHandler_t(HandleProgressChanged);
                mOverlay.DownloadChanged -= new EventHandler(HandleDownloadStateChanged);
                mOverlay = null;
            }

            Module1.GetDelayedBinding().Unregister(mName);
            WaypointPropertiesTabBase_t.MakeBindingsInert(mName);
            mName.DataBindings.Clear();
            mDrawOrderControl.HideDrawOrder();
        }

        /// <summary>
        /// Designer layout. The main table stacks the name row, the status and info tables, and the
        /// button row in column 0; the splitter and draw-order control span all three rows in
        /// columns 1 and 2. Sizes and texts come from resources.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BirdsEyePropertiesTab_t));
            TableLayoutPanel theTableLayout = new System.Windows.Forms.TableLayoutPanel();
            TableLayoutPanel theTablesLayout = new System.Windows.Forms.TableLayoutPanel();
            TableLayoutPanel theInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            Label theDateDownloadedLabel = new System.Windows.Forms.Label();
            this.mDownloadedDate = new System.Windows.Forms.Label();
            Label theAreaCoverageLabel = new System.Windows.Forms.Label();
            this.mAreaCoverage = new System.Windows.Forms.Label();
            this.mDetailLevelLabel = new System.Windows.Forms.Label();
            this.mDetailLevel = new System.Windows.Forms.Label();
            Label theProviderLabel = new System.Windows.Forms.Label();
            this.mProvider = new System.Windows.Forms.Label();
            this.mCopyright = new System.Windows.Forms.Label();
            this.mFileVersion = new System.Windows.Forms.Label();
            Label theFileVersionLabel = new System.Windows.Forms.Label();
            TableLayoutPanel theStatusLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mNumberOfImage = new System.Windows.Forms.Label();
            Label theNumberOfImage = new System.Windows.Forms.Label();
            this.mNumberOfDownloadCompleted = new System.Windows.Forms.Label();
            this.mNumberOfDownloadFailed = new System.Windows.Forms.Label();
            FlowLayoutPanel theDownloadCompletedLayout = new System.Windows.Forms.FlowLayoutPanel();
            PictureBox theSuccessIcon = new System.Windows.Forms.PictureBox();
            Label theDownloadCompleted = new System.Windows.Forms.Label();
            FlowLayoutPanel theDownloadFailedLayout = new System.Windows.Forms.FlowLayoutPanel();
            PictureBox theFailedIcon = new System.Windows.Forms.PictureBox();
            Label theDownloadFailedLabel = new System.Windows.Forms.Label();
            this.mNumberOfRemaining = new System.Windows.Forms.Label();
            FlowLayoutPanel theRemainingLayout = new System.Windows.Forms.FlowLayoutPanel();
            PictureBox theRemainingIcon = new System.Windows.Forms.PictureBox();
            Label theNumberOfRemaining = new System.Windows.Forms.Label();
            this.mDownloadStatus = new System.Windows.Forms.Label();
            Label theDownloadStatusLabel = new System.Windows.Forms.Label();
            TableLayoutPanel theNameLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mName = new Native.PropertiesTextBox_t();
            this.mSymbol = new System.Windows.Forms.PictureBox();
            TableLayoutPanel theBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mControlsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mImageTotalSize = new System.Windows.Forms.Label();
            this.mRedownloadFailedBtn = new System.Windows.Forms.Button();
            this.mControlImages = new System.Windows.Forms.ImageList(this.components);
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.mDownloadBtn = new System.Windows.Forms.Button();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mRefundBtn = new System.Windows.Forms.Button();
            this.mDrawOrderControl = new bc.DrawOrderControl_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Splitter theDrawOrderSplitter = new System.Windows.Forms.Splitter();
            theTableLayout.SuspendLayout();
            theTablesLayout.SuspendLayout();
            theInfoLayout.SuspendLayout();
            theStatusLayout.SuspendLayout();
            theDownloadCompletedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theSuccessIcon)).BeginInit();
            theDownloadFailedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theFailedIcon)).BeginInit();
            theRemainingLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theRemainingIcon)).BeginInit();
            theNameLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSymbol)).BeginInit();
            theBottomLayout.SuspendLayout();
            this.mControlsLayout.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(theTableLayout, "theTableLayout");
            theTableLayout.Controls.Add(theTablesLayout, 0, 1);
            theTableLayout.Controls.Add(theNameLayout, 0, 0);
            theTableLayout.Controls.Add(theBottomLayout, 0, 2);
            theTableLayout.Controls.Add(theDrawOrderSplitter, 1, 0);
            theTableLayout.Controls.Add(this.mDrawOrderControl, 2, 0);
            theTableLayout.Name = "theTableLayout";
            resources.ApplyResources(theTablesLayout, "theTablesLayout");
            theTablesLayout.Controls.Add(theInfoLayout, 1, 0);
            theTablesLayout.Controls.Add(theStatusLayout, 0, 0);
            theTablesLayout.Name = "theTablesLayout";
            resources.ApplyResources(theInfoLayout, "theInfoLayout");
            theInfoLayout.Controls.Add(theDateDownloadedLabel, 1, 1);
            theInfoLayout.Controls.Add(this.mDownloadedDate, 2, 1);
            theInfoLayout.Controls.Add(theAreaCoverageLabel, 1, 2);
            theInfoLayout.Controls.Add(this.mAreaCoverage, 2, 2);
            theInfoLayout.Controls.Add(this.mDetailLevelLabel, 1, 3);
            theInfoLayout.Controls.Add(this.mDetailLevel, 2, 3);
            theInfoLayout.Controls.Add(theProviderLabel, 1, 4);
            theInfoLayout.Controls.Add(this.mProvider, 2, 4);
            theInfoLayout.Controls.Add(this.mCopyright, 1, 5);
            theInfoLayout.Controls.Add(this.mFileVersion, 2, 6);
            theInfoLayout.Controls.Add(theFileVersionLabel, 1, 6);
            theInfoLayout.Name = "theInfoLayout";
            resources.ApplyResources(theDateDownloadedLabel, "theDateDownloadedLabel");
            theDateDownloadedLabel.Name = "theDateDownloadedLabel";
            resources.ApplyResources(this.mDownloadedDate, "mDownloadedDate");
            this.mDownloadedDate.Name = "mDownloadedDate";
            resources.ApplyResources(theAreaCoverageLabel, "theAreaCoverageLabel");
            theAreaCoverageLabel.Name = "theAreaCoverageLabel";
            resources.ApplyResources(this.mAreaCoverage, "mAreaCoverage");
            this.mAreaCoverage.Name = "mAreaCoverage";
            resources.ApplyResources(this.mDetailLevelLabel, "mDetailLevelLabel");
            this.mDetailLevelLabel.Name = "mDetailLevelLabel";
            resources.ApplyResources(this.mDetailLevel, "mDetailLevel");
            this.mDetailLevel.Name = "mDetailLevel";
            resources.ApplyResources(theProviderLabel, "theProviderLabel");
            theProviderLabel.Name = "theProviderLabel";
            resources.ApplyResources(this.mProvider, "mProvider");
            this.mProvider.Name = "mProvider";
            resources.ApplyResources(this.mCopyright, "mCopyright");
            theInfoLayout.SetColumnSpan(this.mCopyright, 2);
            this.mCopyright.Name = "mCopyright";
            resources.ApplyResources(this.mFileVersion, "mFileVersion");
            this.mFileVersion.Name = "mFileVersion";
            resources.ApplyResources(theFileVersionLabel, "theFileVersionLabel");
            theFileVersionLabel.Name = "theFileVersionLabel";
            resources.ApplyResources(theStatusLayout, "theStatusLayout");
            theStatusLayout.Controls.Add(this.mNumberOfImage, 2, 2);
            theStatusLayout.Controls.Add(theNumberOfImage, 1, 2);
            theStatusLayout.Controls.Add(this.mNumberOfDownloadCompleted, 2, 3);
            theStatusLayout.Controls.Add(this.mNumberOfDownloadFailed, 2, 4);
            theStatusLayout.Controls.Add(theDownloadCompletedLayout, 1, 3);
            theStatusLayout.Controls.Add(theDownloadFailedLayout, 1, 4);
            theStatusLayout.Controls.Add(this.mNumberOfRemaining, 2, 5);
            theStatusLayout.Controls.Add(theRemainingLayout, 1, 5);
            theStatusLayout.Controls.Add(this.mDownloadStatus, 2, 1);
            theStatusLayout.Controls.Add(theDownloadStatusLabel, 1, 1);
            theStatusLayout.Name = "theStatusLayout";
            resources.ApplyResources(this.mNumberOfImage, "mNumberOfImage");
            this.mNumberOfImage.Name = "mNumberOfImage";
            resources.ApplyResources(theNumberOfImage, "theNumberOfImage");
            theNumberOfImage.Name = "theNumberOfImage";
            resources.ApplyResources(this.mNumberOfDownloadCompleted, "mNumberOfDownloadCompleted");
            this.mNumberOfDownloadCompleted.Name = "mNumberOfDownloadCompleted";
            resources.ApplyResources(this.mNumberOfDownloadFailed, "mNumberOfDownloadFailed");
            this.mNumberOfDownloadFailed.Name = "mNumberOfDownloadFailed";
            resources.ApplyResources(theDownloadCompletedLayout, "theDownloadCompletedLayout");
            theDownloadCompletedLayout.Controls.Add(theSuccessIcon);
            theDownloadCompletedLayout.Controls.Add(theDownloadCompleted);
            theDownloadCompletedLayout.Name = "theDownloadCompletedLayout";
            resources.ApplyResources(theSuccessIcon, "theSuccessIcon");
            theSuccessIcon.Name = "theSuccessIcon";
            theSuccessIcon.TabStop = false;
            resources.ApplyResources(theDownloadCompleted, "theDownloadCompleted");
            theDownloadCompleted.Name = "theDownloadCompleted";
            resources.ApplyResources(theDownloadFailedLayout, "theDownloadFailedLayout");
            theDownloadFailedLayout.Controls.Add(theFailedIcon);
            theDownloadFailedLayout.Controls.Add(theDownloadFailedLabel);
            theDownloadFailedLayout.Name = "theDownloadFailedLayout";
            resources.ApplyResources(theFailedIcon, "theFailedIcon");
            theFailedIcon.Name = "theFailedIcon";
            theFailedIcon.TabStop = false;
            resources.ApplyResources(theDownloadFailedLabel, "theDownloadFailedLabel");
            theDownloadFailedLabel.Name = "theDownloadFailedLabel";
            resources.ApplyResources(this.mNumberOfRemaining, "mNumberOfRemaining");
            this.mNumberOfRemaining.Name = "mNumberOfRemaining";
            resources.ApplyResources(theRemainingLayout, "theRemainingLayout");
            theRemainingLayout.Controls.Add(theRemainingIcon);
            theRemainingLayout.Controls.Add(theNumberOfRemaining);
            theRemainingLayout.Name = "theRemainingLayout";
            resources.ApplyResources(theRemainingIcon, "theRemainingIcon");
            theRemainingIcon.Name = "theRemainingIcon";
            theRemainingIcon.TabStop = false;
            resources.ApplyResources(theNumberOfRemaining, "theNumberOfRemaining");
            theNumberOfRemaining.Name = "theNumberOfRemaining";
            resources.ApplyResources(this.mDownloadStatus, "mDownloadStatus");
            this.mDownloadStatus.Name = "mDownloadStatus";
            resources.ApplyResources(theDownloadStatusLabel, "theDownloadStatusLabel");
            theDownloadStatusLabel.Name = "theDownloadStatusLabel";
            resources.ApplyResources(theNameLayout, "theNameLayout");
            theNameLayout.Controls.Add(this.mName, 1, 0);
            theNameLayout.Controls.Add(this.mSymbol, 0, 0);
            theNameLayout.Name = "theNameLayout";
            resources.ApplyResources(this.mName, "mName");
            this.mName.MinimumSize = new System.Drawing.Size(4, 22);
            this.mName.Name = "mName";
            resources.ApplyResources(this.mSymbol, "mSymbol");
            this.mSymbol.Name = "mSymbol";
            this.mSymbol.TabStop = false;
            resources.ApplyResources(theBottomLayout, "theBottomLayout");
            theBottomLayout.Controls.Add(this.mControlsLayout, 2, 0);
            theBottomLayout.Name = "theBottomLayout";
            resources.ApplyResources(this.mControlsLayout, "mControlsLayout");
            this.mControlsLayout.Controls.Add(this.mImageTotalSize, 0, 0);
            this.mControlsLayout.Controls.Add(this.mRedownloadFailedBtn, 4, 0);
            this.mControlsLayout.Controls.Add(this.mCancelBtn, 3, 0);
            this.mControlsLayout.Controls.Add(this.mDownloadBtn, 2, 0);
            this.mControlsLayout.Controls.Add(this.mProgressBar, 1, 0);
            this.mControlsLayout.Controls.Add(this.mRefundBtn, 5, 0);
            this.mControlsLayout.Name = "mControlsLayout";
            resources.ApplyResources(this.mImageTotalSize, "mImageTotalSize");
            this.mImageTotalSize.Name = "mImageTotalSize";
            resources.ApplyResources(this.mRedownloadFailedBtn, "mRedownloadFailedBtn");
            this.mRedownloadFailedBtn.ImageList = this.mControlImages;
            this.mRedownloadFailedBtn.Name = "mRedownloadFailedBtn";
            this.mToolTip.SetToolTip(this.mRedownloadFailedBtn, resources.GetString("mRedownloadFailedBtn.ToolTip"));
            this.mRedownloadFailedBtn.UseVisualStyleBackColor = true;
            this.mRedownloadFailedBtn.Click += new System.EventHandler(this.HandleDownloadFailedClick);
            this.mControlImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mControlImages.ImageStream")));
            this.mControlImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mControlImages.Images.SetKeyName(0, "Download_19.png");
            this.mControlImages.Images.SetKeyName(1, "Refresh_19.png");
            this.mControlImages.Images.SetKeyName(2, "Pause_19.png");
            this.mControlImages.Images.SetKeyName(3, "RedownloadFailed_19.png");
            this.mControlImages.Images.SetKeyName(4, "Refund_19.png");
            resources.ApplyResources(this.mCancelBtn, "mCancelBtn");
            this.mCancelBtn.ImageList = this.mControlImages;
            this.mCancelBtn.Name = "mCancelBtn";
            this.mToolTip.SetToolTip(this.mCancelBtn, resources.GetString("mCancelBtn.ToolTip"));
            this.mCancelBtn.UseVisualStyleBackColor = true;
            this.mCancelBtn.Click += new System.EventHandler(this.HandleCancelClick);
            resources.ApplyResources(this.mDownloadBtn, "mDownloadBtn");
            this.mDownloadBtn.ImageList = this.mControlImages;
            this.mDownloadBtn.Name = "mDownloadBtn";
            this.mToolTip.SetToolTip(this.mDownloadBtn, resources.GetString("mDownloadBtn.ToolTip"));
            this.mDownloadBtn.UseVisualStyleBackColor = true;
            this.mDownloadBtn.Click += new System.EventHandler(this.HandleDownloadClick);
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            resources.ApplyResources(this.mRefundBtn, "mRefundBtn");
            this.mRefundBtn.ImageList = this.mControlImages;
            this.mRefundBtn.Name = "mRefundBtn";
            this.mToolTip.SetToolTip(this.mRefundBtn, resources.GetString("mRefundBtn.ToolTip"));
            this.mRefundBtn.UseVisualStyleBackColor = true;
            this.mRefundBtn.Click += new System.EventHandler(this.HandleRefundClick);
            theDrawOrderSplitter.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(theDrawOrderSplitter, "theDrawOrderSplitter");
            theDrawOrderSplitter.Name = "theDrawOrderSplitter";
            theTableLayout.SetRowSpan(theDrawOrderSplitter, 3);
            theDrawOrderSplitter.TabStop = false;
            resources.ApplyResources(this.mDrawOrderControl, "mDrawOrderControl");
            this.mDrawOrderControl.Name = "mDrawOrderControl";
            theTableLayout.SetRowSpan(this.mDrawOrderControl, 3);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theTableLayout);
            this.Name = "BirdsEyePropertiesTab_t";
            theTableLayout.ResumeLayout(false);
            theTableLayout.PerformLayout();
            theTablesLayout.ResumeLayout(false);
            theInfoLayout.ResumeLayout(false);
            theInfoLayout.PerformLayout();
            theStatusLayout.ResumeLayout(false);
            theStatusLayout.PerformLayout();
            theDownloadCompletedLayout.ResumeLayout(false);
            theDownloadCompletedLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theSuccessIcon)).EndInit();
            theDownloadFailedLayout.ResumeLayout(false);
            theDownloadFailedLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theFailedIcon)).EndInit();
            theRemainingLayout.ResumeLayout(false);
            theRemainingLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theRemainingIcon)).EndInit();
            theNameLayout.ResumeLayout(false);
            theNameLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSymbol)).EndInit();
            theBottomLayout.ResumeLayout(false);
            theBottomLayout.PerformLayout();
            this.mControlsLayout.ResumeLayout(false);
            this.mControlsLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        void RefreshStats()
        {
            mNumberOfDownloadCompleted.Text = Convert.ToString(mOverlay.CompletedTileCount);
            mNumberOfDownloadFailed.Text = Convert.ToString(mOverlay.FailedTileCount);
            mNumberOfRemaining.Text = Convert.ToString(mOverlay.RemainingTileCount);
        }

        /// <summary>
        /// ProgressBar.Value throws ArgumentOutOfRangeException if Progress lies outside the bar's
        /// Minimum..Maximum.
        /// </summary>
        void HandleProgressChanged()
        {
            mProgressBar.Value = mOverlay.Progress;

            RefreshStats();
        }

        void HandleDownloadStateChanged(object sender, EventArgs e)
        {
            // The name box becomes read-only whenever the editor reports renaming as disabled.
            mName.ReadOnly = Module1.GetUserDataEditor().RenameEnabled() == false;

            mDownloadStatus.Text = mOverlay.DownloadStatusString;
            mDownloadedDate.Text = mOverlay.DownloadDateString;

            // Layout is suspended so the visibility changes below cause a single pass at the end.
            mControlsLayout.SuspendLayout();

            // The button row appears only when the selected display group descends from the folder
            // database's group. Otherwise the row is hidden and the counts are not refreshed here.
            if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetFolderDatabase().Group))
            {
                mRedownloadFailedBtn.Enabled = Module1.GetUserDataEditor().DownloadFailedItemsEnabled();
                mRefundBtn.Enabled = Module1.GetUserDataEditor().RequestRefundEnabled();
                mCancelBtn.Enabled = Module1.GetUserDataEditor().CancelDownloadEnabled();
                mDownloadBtn.Enabled = Module1.GetUserDataEditor().ResumeDownloadEnabled();

                // Each button is visible exactly when it is enabled, so unavailable actions
                // disappear rather than grey out.
                bool retry_visible = mRedownloadFailedBtn.Enabled;
                bool refund_visible = mRefundBtn.Enabled;
                bool cancel_visible = mCancelBtn.Enabled;
                bool download_visible = mDownloadBtn.Enabled;
                bool total_visible = false;
                bool progress_visible = false;

                // The progress bar and the total-size label are shown exclusively. Started: the
                // bar shows Progress and the size is hidden. Not started: the bar is set to 100
                // but hidden, and the total size is recomputed and shown.
                if (mOverlay.IsDownloadStarted())
                {
                    mProgressBar.Value = mOverlay.Progress;
                    progress_visible = true;
                }
                else
                {
                    mProgressBar.Value = 100;
                    mImageTotalSize.Text = TotalSizeOfImages();
                    total_visible = true;
                }

                mRedownloadFailedBtn.Visible = retry_visible;
                mRefundBtn.Visible = refund_visible;
                mCancelBtn.Visible = cancel_visible;
                mDownloadBtn.Visible = download_visible;
                mImageTotalSize.Visible = total_visible;
                mProgressBar.Visible = progress_visible;

                bool show_controls =
                    retry_visible ||
                    refund_visible ||
                    cancel_visible ||
                    download_visible ||
                    total_visible ||
                    progress_visible;

                mControlsLayout.Visible = show_controls;

                RefreshStats();
            }
            else
            {
                mControlsLayout.Visible = false;
            }

            // ResumeLayout(false) followed by PerformLayout applies every queued change in one
            // pass.
            mControlsLayout.ResumeLayout(false);
            mControlsLayout.PerformLayout();
        }

        void HandleDownloadClick(object sender, EventArgs e)
        {
            // Refund and download stay disabled until HandleDownloadStateChanged re-reads the
            // editor's state, which stops a second click from being sent.
            mRefundBtn.Enabled = false;
            mDownloadBtn.Enabled = false;
            Module1.GetUserDataEditor().ResumeSelectedDownloads();
        }

        void HandleCancelClick(object sender, EventArgs e)
        {
            // Disabled at once so that repeated clicks do not reach CancelDownloads before the
            // state is re-read.
            mCancelBtn.Enabled = false;
            Module1.GetUserDataEditor().CancelDownloads();
        }

        void HandleDownloadFailedClick(object sender, EventArgs e)
        {
            mRefundBtn.Enabled = false;
            mRedownloadFailedBtn.Enabled = false;
            // Counts are updated ahead of the editor. With 12 failed tiles, Failed shows 0 and
            // Remaining shows 12 until a later RefreshStats overwrites both from the overlay.
            mNumberOfDownloadFailed.Text = Convert.ToString(0);
            mNumberOfRemaining.Text = Convert.ToString(mOverlay.FailedTileCount);
            Module1.GetUserDataEditor().DownloadIncompleteItems();
        }

        void HandleRefundClick(object sender, EventArgs e)
        {
            // Nothing changes locally; button states follow only from later download-state
            // handling.
            Module1.GetUserDataEditor().RequestRefund();
        }
    }
}
