/*
 * Shows a KML overlay tag in a property tab: its name is bound to an editable text box, each of
 * its ground overlays gets a list row with size, dimensions, resolution, draw order and a
 * download-state icon, and download buttons sit beside a progress bar. ShowProperties binds the
 * name, subscribes to the overlay's progress, download and draw-order events, and builds the rows.
 * HideProperties undoes each of those steps. The event handlers keep the rows and controls
 * current, and mItemMaps lets a progress event find its one row by the formatted ground overlay
 * id. Dispose calls HideProperties while an overlay is still shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /**
     * Property tab user control for Kml Overlay Tags. Derived classes may opt to override
     * specific parts of the UI, as appropriate, to change or modify UI behavior.
     */
    internal partial class OverlayPropertiesTab_t : UserControl, Native.PropertiesControlIntf_t
    {
        /**
         * Constructor.
         */
        public OverlayPropertiesTab_t()
        {
            // Created before the designer setup, so the map exists before any handler or
            // HideProperties can clear it.
            mItemMaps = new Dictionary<string, ListViewItem>();

            // If InitializeComponent or the image load throws, the flag stays false and
            // base.Dispose(true) releases the partly built control before the exception
            // propagates. Calling base directly skips this class's override, so ReleaseResources
            // never runs on half-initialized members.
            bool aInitialized = false;
            try
            {
                InitializeComponent();
                mSymbol.Image = Module1.GetResManager2().Image("KmlOverlay_24");
                // The bar stays hidden until HandleDownloadStateChanged sees a started download.
                mProgressBar.Visible = false;
                aInitialized = true;
            } finally
            {
                if (!aInitialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /**
         * Show the properties of the given overlay.
         */
        public unsafe void ShowProperties(KmlOverlayTag_t aWptTag)
        {
            mOverlay = aWptTag;
            mDrawOrderControl.ShowDrawOrder(mOverlay);

            // These three subscriptions are removed again in HideProperties; the handlers read
            // mOverlay, so it must be set first.
            mOverlay.ProgressChanged += HandleProgressChanged;
            mOverlay.DownloadChanged += HandleDownloadStateChanged;
            mOverlay.DrawOrderChanged += HandleDrawOrderChanged;

            // With formatting enabled and OnValidation, the overlay's Name is written only when
            // the text box validates, and the Parse handler converts the typed text first.
            Binding aNameBinding = new Binding
                                       (
                                         "Text",
                                         mOverlay,
                                         "Name",
                                         true,
                                         DataSourceUpdateMode.OnValidation
                                       );
            aNameBinding.Parse +=
              Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleKovlNameParse;
            mName.DataBindings.Add(aNameBinding);

            Module1.GetDelayedBinding().Register(mName);

            // Called directly with the overlay as sender so the button and status state is set up
            // on first show. At this point the list is still empty, so its RefreshList does
            // nothing; InitializeList then fills the rows.
            HandleDownloadStateChanged(mOverlay, EventArgs.Empty);
            InitializeList();

            // The resource string is used as a composite format. For example, a count of 3 gives
            // "Number of images: 3" if the text is unchanged.
            string aImageCount = string.Format
                                   (
                                     Module1.GetResManager2().GetString
                                       ("Number of images: {0}"),
                                     mOverlay.GroundOverlayCount
                                   );
            mStatus.Text = aImageCount;
        }

        /**
         * Clear the shown overlay's properties.
         */
        public virtual unsafe void HideProperties()
        {
            // Works in reverse of ShowProperties. The null check lets it run even when no overlay
            // is shown.
            Module1.GetDelayedBinding().Unregister(mName);
            mItemMaps.Clear();
            mListView.Items.Clear();
            if (mOverlay != null)
            {
                mOverlay.ProgressChanged -= HandleProgressChanged;
                mOverlay.DownloadChanged -= HandleDownloadStateChanged;
                mOverlay.DrawOrderChanged -= HandleDrawOrderChanged;
                mOverlay = null;
            }

            WaypointPropertiesTabBase_t.MakeBindingsInert(mName);
            mName.DataBindings.Clear();
            mDrawOrderControl.HideDrawOrder();
        }

        /**
         * Update the given list view row.
         */
        private void UpdateItem(ListViewItem aItem)
        {
            // Tag always holds the GroundOverlayTag_t set by InitializeList. Sub-items are indexed
            // by each column's DisplayIndex. That index matches the designer's column order (URL
            // 0, draw order 1, size 2, format 3, dimensions 4, resolution 5) because the columns
            // are not reordered here. Each value is assigned only when it differs from the shown
            // text.
            GroundOverlayTag_t aTag = (GroundOverlayTag_t)aItem.Tag;

            // Always update File Size, Dimensions, and Resolution for current item; that
            // way we don't need to rebuild the list when the progress changes
            string aFileSize = aTag.FileSizeString;
            if (aItem.SubItems[mSizeColumn.DisplayIndex].Text != aFileSize)
            {
                aItem.SubItems[mSizeColumn.DisplayIndex].Text = aFileSize;
            }

            string aDimensions = aTag.Dimensions;
            if (aItem.SubItems[mDimensionsColumn.DisplayIndex].Text != aDimensions)
            {
                aItem.SubItems[mDimensionsColumn.DisplayIndex].Text = aDimensions;
            }

            string aResolution = aTag.ResolutionString;
            if (aItem.SubItems[mResolutionColumn.DisplayIndex].Text != aResolution)
            {
                aItem.SubItems[mResolutionColumn.DisplayIndex].Text = aResolution;
            }

            string aDrawOrder = aTag.DrawOrder;
            if (aItem.SubItems[mDrawOrderColumn.DisplayIndex].Text != aDrawOrder)
            {
                aItem.SubItems[mDrawOrderColumn.DisplayIndex].Text = aDrawOrder;
            }

            int aImageIndex = GetImageIndex(aTag);
            if (aItem.ImageIndex != aImageIndex)
            {
                aItem.ImageIndex = aImageIndex;
            }
        }

        /// <summary>
        /// A tag with a valid image always gets overlay.png. Otherwise: started or downloading
        /// gives downloading.png, paused gives the paused icon, and any other state gives the
        /// failed icon. For example, a paused tag without a valid image maps to key index 3.
        /// IndexOfKey returns -1 if a key is missing.
        /// </summary>
        private int GetImageIndex
          (
            GroundOverlayTag_t aTag
          )
        {
            int aImageIndex;

            if (!aTag.HasValidImage)
            {
                switch (aTag.DownloadState)
                {
                    case gdb.KmlGroundOverlay_t.DownloadState_t.DOWNLOAD_STARTED:
                    case gdb.KmlGroundOverlay_t.DownloadState_t.DOWNLOADING:
                        aImageIndex = mListViewImages.Images.IndexOfKey("downloading.png");
                        break;

                    case gdb.KmlGroundOverlay_t.DownloadState_t.DOWNLOAD_PAUSED:
                        aImageIndex = mListViewImages.Images.IndexOfKey("download paused.png");
                        break;

                    default:
                        aImageIndex = mListViewImages.Images.IndexOfKey("download failed.png");
                        break;
                }
            }
            else
            {
                aImageIndex = mListViewImages.Images.IndexOfKey("overlay.png");
            }

            return aImageIndex;
        }

        /**
         * Handle progress update notifications.
         */
        private unsafe void HandleProgressChanged(gdb.KmlGroundOverlayId_t* aGroundOverlayId)
        {
            // Progress must lie within the bar's Minimum..Maximum, or the ProgressBar assignment
            // throws.
            mProgressBar.Value = mOverlay.Progress;

            // The id is formatted the same way as the keys in InitializeList, so lookups match.
            // Ids without a row are ignored.
            string aId = Module1.ToManagedString(Module1.FormatGroundOverlayId(aGroundOverlayId));
            if (mItemMaps.ContainsKey(aId))
            {
                UpdateItem(mItemMaps[aId]);
            }
        }

        /**
         * Handle changed image download state
         */
        private void HandleDownloadStateChanged(object sender, EventArgs e)
        {
            // Suspending layout lets the visibility changes below be laid out once, at the end.
            mControlsLayout.SuspendLayout();

            mName.ReadOnly = !Module1.GetUserDataEditor().RenameEnabled();

            // If there is no downloadable content or the selected group is outside the
            // folder database's group, hide the download controls
            if (mOverlay.HasDownloadableContent &&
                Module1.GetSelection().SelectedDisplayGroup()
                       .DescendsFrom(Module1.GetFolderDatabase().Group))
            {
                mControlsLayout.Visible = true;

                mRedownloadFailedBtn.Enabled =
                  Module1.GetUserDataEditor().DownloadFailedItemsEnabled();
                mRedownloadBtn.Enabled =
                  Module1.GetUserDataEditor().DownloadAgainEnabled();
                mCancelBtn.Enabled = Module1.GetUserDataEditor().CancelDownloadEnabled();
                mDownloadBtn.Enabled = Module1.GetUserDataEditor().ResumeDownloadEnabled();

                // Each button is shown only when the editor enables its action, so unavailable
                // actions disappear rather than grey out.
                mRedownloadFailedBtn.Visible = mRedownloadFailedBtn.Enabled;
                mRedownloadBtn.Visible = mRedownloadBtn.Enabled;
                mCancelBtn.Visible = mCancelBtn.Enabled;
                mDownloadBtn.Visible = mDownloadBtn.Enabled;

                // While a download runs, the progress bar takes the place of the status and size
                // labels. Otherwise the bar is set to 100 and hidden.
                if (mOverlay.IsDownloadStarted())
                {
                    mStatus.Visible = false;
                    mImageTotalSize.Visible = false;
                    mProgressBar.Value = mOverlay.Progress;
                    mProgressBar.Visible = true;
                }
                else
                {
                    mProgressBar.Value = 100;
                    mProgressBar.Visible = false;
                    mStatus.Visible = true;
                    mImageTotalSize.Visible = true;
                }

                RefreshList();
            }
            else
            {
                // Once hidden, mControlsLayout is made visible again by this method when the
                // overlay later has downloadable content.
                mControlsLayout.Visible = false;
            }

            mControlsLayout.ResumeLayout(false);
            mControlsLayout.PerformLayout();
        }

        /**
         * resume checked downloads
         */
        private void HandleDownloadClick(object sender, EventArgs e)
        {
            // The buttons are disabled at once so a second click cannot repeat the request.
            // HandleDownloadStateChanged sets them again from the editor on its next call.
            mRedownloadBtn.Enabled = false;
            mDownloadBtn.Enabled = false;
            Module1.GetUserDataEditor().ResumeSelectedDownloads();
        }

        /**
         * cancel checked downloads
         */
        private void HandleCancelClick(object sender, EventArgs e)
        {
            mCancelBtn.Enabled = false;
            Module1.GetUserDataEditor().CancelDownloads();
        }

        /**
         * download all images again
         */
        private void HandleRedownloadClick(object sender, EventArgs e)
        {
            // RefreshList runs after the request so the row icons reflect the new download state.
            mRedownloadBtn.Enabled = false;
            mRedownloadFailedBtn.Enabled = false;
            Module1.GetUserDataEditor().DownloadOverlayAgain();

            RefreshList();
        }

        /**
         * download images not downloaded that didn't succeed for whatever reason
         */
        private void HandleDownloadFailedClick(object sender, EventArgs e)
        {
            mRedownloadBtn.Enabled = false;
            mRedownloadFailedBtn.Enabled = false;
            Module1.GetUserDataEditor().DownloadIncompleteItems();

            RefreshList();
        }

        /**
         * Convert draw order changed notification to refresh list
         */
        private void HandleDrawOrderChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        /**
         * Start the list over for the shown overlay: rows of an earlier overlay go, and each
         * ground overlay of the shown overlay gets its row.
         */
        private unsafe void InitializeList()
        {
            mItemMaps.Clear();
            mListView.Items.Clear();
            // Adds at most one row, for the stored ground overlay found by the overlay's id. A
            // null lookup leaves the list empty.
            Module1.KmlGroundOverlay_t aStored = Module1.FindKmlGroundOverlay(mOverlay.Id);
            if (aStored != null)
            {
                GroundOverlayTag_t aTag = GroundOverlayTag_t.GroundOverlay((gdb.KmlGroundOverlayId_t*)aStored.mGroundId);
                // The six strings follow the column order. The blank cells are filled by
                // RefreshList through UpdateItem.
                ListViewItem aItem = new ListViewItem(new string[] { aTag.ImageUrl, string.Empty, string.Empty, aTag.Format, string.Empty, string.Empty });
                aItem.Tag = aTag;
                mItemMaps[Module1.ToManagedString(Module1.FormatGroundOverlayId(aTag.GroundOverlayId))] = aItem;
                mListView.Items.Add(aItem);
            }
            RefreshList();
        }

        /**
         * Bring every row up to date with its ground overlay (size, dimensions, resolution,
         * draw order and download icon).
         */
        private void RefreshList()
        {
            // BeginUpdate and EndUpdate sit in try/finally so list drawing resumes even if an
            // UpdateItem call throws.
            mListView.BeginUpdate();
            try
            {
                foreach (ListViewItem aItem in mListView.Items)
                {
                    UpdateItem(aItem);
                }
            }
            finally
            {
                mListView.EndUpdate();
            }
        }

        /**
         * Let go of the shown overlay and the designer's components.
         */
        private void ReleaseResources()
        {
            // HideProperties runs only while an overlay is shown, which removes the event
            // subscriptions before disposal.
            if (mOverlay != null)
            {
                HideProperties();
            }
            if (components != null)
            {
                components.Dispose();
            }
        }

        /**
         * Implementation of the IDisposable
         */
        protected override void Dispose(bool aDisposing)
        {
            // On explicit disposal, managed cleanup runs and base disposal follows in finally even
            // if cleanup throws. The finalizer path only calls the base.
            if (aDisposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            } else
            {
                base.Dispose(false);
            }
        }

        #region Member Variables
        // Managed
        private System.ComponentModel.IContainer components;
        private KmlOverlayTag_t mOverlay;
        private PictureBox mSymbol;
        private Native.PropertiesTextBox_t mName;

        private ListView mListView;
        private ColumnHeader mDrawOrderColumn;
        private ColumnHeader mSizeColumn;
        private ColumnHeader mFormatColumn;
        private ColumnHeader mDimensionsColumn;
        private ColumnHeader mImageUrlColumn;
        private ColumnHeader mResolutionColumn;
        private TableLayoutPanel mControlsLayout;
        private Label mStatus;
        private ProgressBar mProgressBar;
        private Button mCancelBtn;
        private Button mDownloadBtn;
        private Button mRedownloadBtn;
        private Button mRedownloadFailedBtn;
        private ToolTip mToolTip;
        private ImageList mControlImages;
        private ImageList mListViewImages;
        private Label mImageTotalSize;
        private DrawOrderControl_t mDrawOrderControl;
        #endregion

        /// <summary>
        /// Keyed by the formatted ground overlay id. Filled by InitializeList and cleared by
        /// HideProperties.
        /// </summary>
        private Dictionary<string, ListViewItem> mItemMaps;
    }
}
