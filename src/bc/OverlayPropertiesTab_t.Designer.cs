namespace bc
{
    partial class OverlayPropertiesTab_t
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverlayPropertiesTab_t));
            this.mName = new Native.PropertiesTextBox_t();
            this.mSymbol = new System.Windows.Forms.PictureBox();
            this.mListView = new System.Windows.Forms.ListView();
            this.mImageUrlColumn = new System.Windows.Forms.ColumnHeader();
            this.mDrawOrderColumn = new System.Windows.Forms.ColumnHeader();
            this.mSizeColumn = new System.Windows.Forms.ColumnHeader();
            this.mFormatColumn = new System.Windows.Forms.ColumnHeader();
            this.mDimensionsColumn = new System.Windows.Forms.ColumnHeader();
            this.mResolutionColumn = new System.Windows.Forms.ColumnHeader();
            this.mListViewImages = new System.Windows.Forms.ImageList(this.components);
            this.mControlsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.mControlImages = new System.Windows.Forms.ImageList(this.components);
            this.mDownloadBtn = new System.Windows.Forms.Button();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mRedownloadFailedBtn = new System.Windows.Forms.Button();
            this.mRedownloadBtn = new System.Windows.Forms.Button();
            this.mStatus = new System.Windows.Forms.Label();
            this.mImageTotalSize = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mDrawOrderControl = new bc.DrawOrderControl_t();
            System.Windows.Forms.TableLayoutPanel tableLayout;
            System.Windows.Forms.TableLayoutPanel nameLayout;
            System.Windows.Forms.TableLayoutPanel bottomLayout;
            System.Windows.Forms.ColumnHeader[] columns;
            System.Windows.Forms.Splitter mDrawOrderSplitter;
            tableLayout = new System.Windows.Forms.TableLayoutPanel();
            nameLayout = new System.Windows.Forms.TableLayoutPanel();
            bottomLayout = new System.Windows.Forms.TableLayoutPanel();
            columns = new System.Windows.Forms.ColumnHeader[6];
            mDrawOrderSplitter = new System.Windows.Forms.Splitter();
            tableLayout.SuspendLayout();
            nameLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSymbol)).BeginInit();
            bottomLayout.SuspendLayout();
            this.mControlsLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            resources.ApplyResources(tableLayout, "theTableLayout");
            tableLayout.Controls.Add(nameLayout, 0, 0);
            tableLayout.Controls.Add(this.mListView, 0, 1);
            tableLayout.Controls.Add(bottomLayout, 0, 2);
            tableLayout.Controls.Add(mDrawOrderSplitter, 1, 0);
            tableLayout.Controls.Add(this.mDrawOrderControl, 2, 0);
            tableLayout.Name = "theTableLayout";
            // 
            // nameLayout
            // 
            resources.ApplyResources(nameLayout, "theNameLayout");
            nameLayout.Controls.Add(this.mName, 1, 0);
            nameLayout.Controls.Add(this.mSymbol, 0, 0);
            nameLayout.Name = "theNameLayout";
            // 
            // mName
            // 
            resources.ApplyResources(this.mName, "mName");
            this.mName.MinimumSize = new System.Drawing.Size(4, 22);
            this.mName.Name = "mName";
            // 
            // mSymbol
            // 
            resources.ApplyResources(this.mSymbol, "mSymbol");
            this.mSymbol.Name = "mSymbol";
            this.mSymbol.TabStop = false;
            // 
            // mListView
            // 
            columns[0] = this.mImageUrlColumn;
            columns[1] = this.mDrawOrderColumn;
            columns[2] = this.mSizeColumn;
            columns[3] = this.mFormatColumn;
            columns[4] = this.mDimensionsColumn;
            columns[5] = this.mResolutionColumn;
            this.mListView.Columns.AddRange(columns);
            resources.ApplyResources(this.mListView, "mListView");
            this.mListView.FullRowSelect = true;
            this.mListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListView.MultiSelect = false;
            this.mListView.Name = "mListView";
            this.mListView.SmallImageList = this.mListViewImages;
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;
            // 
            // mImageUrlColumn
            // 
            resources.ApplyResources(this.mImageUrlColumn, "mImageUrlColumn");
            // 
            // mDrawOrderColumn
            // 
            resources.ApplyResources(this.mDrawOrderColumn, "mDrawOrderColumn");
            // 
            // mSizeColumn
            // 
            resources.ApplyResources(this.mSizeColumn, "mSizeColumn");
            // 
            // mFormatColumn
            // 
            resources.ApplyResources(this.mFormatColumn, "mFormatColumn");
            // 
            // mDimensionsColumn
            // 
            resources.ApplyResources(this.mDimensionsColumn, "mDimensionsColumn");
            // 
            // mResolutionColumn
            // 
            resources.ApplyResources(this.mResolutionColumn, "mResolutionColumn");
            // 
            // mListViewImages
            // 
            this.mListViewImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mListViewImages.ImageStream")));
            this.mListViewImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mListViewImages.Images.SetKeyName(0, "overlay.png");
            this.mListViewImages.Images.SetKeyName(1, "downloading.png");
            this.mListViewImages.Images.SetKeyName(2, "download failed.png");
            this.mListViewImages.Images.SetKeyName(3, "download paused.png");
            // 
            // bottomLayout
            // 
            resources.ApplyResources(bottomLayout, "theBottomLayout");
            bottomLayout.Controls.Add(this.mControlsLayout, 2, 0);
            bottomLayout.Controls.Add(this.mStatus, 0, 0);
            bottomLayout.Controls.Add(this.mImageTotalSize, 1, 0);
            bottomLayout.Name = "theBottomLayout";
            // 
            // mControlsLayout
            // 
            resources.ApplyResources(this.mControlsLayout, "mControlsLayout");
            this.mControlsLayout.Controls.Add(this.mCancelBtn, 3, 0);
            this.mControlsLayout.Controls.Add(this.mDownloadBtn, 2, 0);
            this.mControlsLayout.Controls.Add(this.mProgressBar, 1, 0);
            this.mControlsLayout.Controls.Add(this.mRedownloadFailedBtn, 4, 0);
            this.mControlsLayout.Controls.Add(this.mRedownloadBtn, 5, 0);
            this.mControlsLayout.Name = "mControlsLayout";
            // 
            // mCancelBtn
            // 
            resources.ApplyResources(this.mCancelBtn, "mCancelBtn");
            this.mCancelBtn.ImageList = this.mControlImages;
            this.mCancelBtn.Name = "mCancelBtn";
            this.mToolTip.SetToolTip(this.mCancelBtn, resources.GetString("mCancelBtn.ToolTip"));
            this.mCancelBtn.UseVisualStyleBackColor = true;
            this.mCancelBtn.Click += new System.EventHandler(this.HandleCancelClick);
            // 
            // mControlImages
            // 
            this.mControlImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mControlImages.ImageStream")));
            this.mControlImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mControlImages.Images.SetKeyName(0, "Download_19.png");
            this.mControlImages.Images.SetKeyName(1, "Refresh_19.png");
            this.mControlImages.Images.SetKeyName(2, "Pause_19.png");
            this.mControlImages.Images.SetKeyName(3, "RedownloadFailed_19.png");
            // 
            // mDownloadBtn
            // 
            resources.ApplyResources(this.mDownloadBtn, "mDownloadBtn");
            this.mDownloadBtn.ImageList = this.mControlImages;
            this.mDownloadBtn.Name = "mDownloadBtn";
            this.mToolTip.SetToolTip(this.mDownloadBtn, resources.GetString("mDownloadBtn.ToolTip"));
            this.mDownloadBtn.UseVisualStyleBackColor = true;
            this.mDownloadBtn.Click += new System.EventHandler(this.HandleDownloadClick);
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            // 
            // mRedownloadFailedBtn
            // 
            resources.ApplyResources(this.mRedownloadFailedBtn, "mRedownloadFailedBtn");
            this.mRedownloadFailedBtn.ImageList = this.mControlImages;
            this.mRedownloadFailedBtn.Name = "mRedownloadFailedBtn";
            this.mToolTip.SetToolTip(this.mRedownloadFailedBtn, resources.GetString("mRedownloadFailedBtn.ToolTip"));
            this.mRedownloadFailedBtn.UseVisualStyleBackColor = true;
            this.mRedownloadFailedBtn.Click += new System.EventHandler(this.HandleDownloadFailedClick);
            // 
            // mRedownloadBtn
            // 
            resources.ApplyResources(this.mRedownloadBtn, "mRedownloadBtn");
            this.mRedownloadBtn.ImageList = this.mControlImages;
            this.mRedownloadBtn.Name = "mRedownloadBtn";
            this.mToolTip.SetToolTip(this.mRedownloadBtn, resources.GetString("mRedownloadBtn.ToolTip"));
            this.mRedownloadBtn.UseVisualStyleBackColor = true;
            this.mRedownloadBtn.Click += new System.EventHandler(this.HandleRedownloadClick);
            // 
            // mStatus
            // 
            resources.ApplyResources(this.mStatus, "mStatus");
            this.mStatus.Name = "mStatus";
            // 
            // mImageTotalSize
            // 
            resources.ApplyResources(this.mImageTotalSize, "mImageTotalSize");
            this.mImageTotalSize.Name = "mImageTotalSize";
            // 
            // mDrawOrderSplitter
            // 
            resources.ApplyResources(mDrawOrderSplitter, "theDrawOrderSplitter");
            mDrawOrderSplitter.Name = "theDrawOrderSplitter";
            tableLayout.SetRowSpan(mDrawOrderSplitter, 3);
            mDrawOrderSplitter.TabStop = false;
            // 
            // mDrawOrderControl
            // 
            resources.ApplyResources(this.mDrawOrderControl, "mDrawOrderControl");
            this.mDrawOrderControl.Name = "mDrawOrderControl";
            tableLayout.SetRowSpan(this.mDrawOrderControl, 3);
            // 
            // OverlayPropertiesTab_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayout);
            this.Name = "OverlayPropertiesTab_t";
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            nameLayout.ResumeLayout(false);
            nameLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSymbol)).EndInit();
            bottomLayout.ResumeLayout(false);
            bottomLayout.PerformLayout();
            this.mControlsLayout.ResumeLayout(false);
            this.mControlsLayout.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
