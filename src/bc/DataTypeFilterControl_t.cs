/*
 * Shows one button per FolderDataListCache_t.FilterType_t value, each labelled with that filter's
 * item count, and checks the button whose tag equals the cache's current filter. A click writes
 * the button's filter to the cache's CurrentFilter and to the user settings. Check marks are
 * redrawn only in HandleDisplayFilterChanged, and counts only in HandleCacheSizeChanged. Both run
 * on the cache's events and once in Initialize. Initialize must run before Suspend, Resume or any
 * click, since all of them use mCache.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc {
    internal partial class DataTypeFilterControl_t : UserControl {
        #region public methods
        public DataTypeFilterControl_t () {
            try {
                InitializeComponent();
                // The 7-point font keeps the family and style of the designer font. It is assigned
                // to every button, which keep using it, so it is not disposed here.
                { Native.FontHandle font = new Native.FontHandle( new Font( mAllType.Font.Name, 7.0f, mAllType.Font.Style ) );
                    mAllType.Font = font.Get ();
                    mWaypoint.Font = font.Get ();
                    mAutoRoute.Font = font.Get ();
                    mTrack.Font = font.Get ();
                    mBirdsEye.Font = font.Get ();
                    mKML.Font = font.Get ();
                    mGeoCache.Font = font.Get ();
                    mGeoTagPhoto.Font = font.Get ();
                    // Each button's Tag holds its filter. UpdateItemCount and HandleButtonClick
                    // cast Tag back to FilterType_t, so a button without such a tag would throw
                    // there.
                    mAllType.Tag = FolderDataListCache_t.FilterType_t.eAll;
                    mWaypoint.Tag = FolderDataListCache_t.FilterType_t.eWaypoint;
                    mAutoRoute.Tag = FolderDataListCache_t.FilterType_t.eRoute;
                    mTrack.Tag = FolderDataListCache_t.FilterType_t.eTrack;
                    mBirdsEye.Tag = FolderDataListCache_t.FilterType_t.eJovl;
                    mKML.Tag = FolderDataListCache_t.FilterType_t.eKovl;
                    mGeoCache.Tag = FolderDataListCache_t.FilterType_t.eGeoCache;
                    // The geocache button is hidden when the feature is not supported, but
                    // HandleCacheSizeChanged still updates its count.
                    mGeoCache.Visible = Module1.GetApplicationFeatures ().SupportOpenCaching ();
                    mGeoTagPhoto.Tag = FolderDataListCache_t.FilterType_t.eGeotaggedPhoto;
                }

            }
            catch ( System.Exception ) {
                // Disposes what was built so far, then rethrows the original exception.
                Dispose ( true );
                throw;
            }
        }

        public void Initialize ( FolderDataListCache_t aCache ) {
            mCache = aCache;
            mCache.DisplayFilterChanged += new DisplayFilterChangedHandler ( HandleDisplayFilterChanged );
            mCache.CacheSizeChanged += new CacheSizeChangedHandler ( HandleCacheSizeChanged );
            // Both handlers are called once here, so the counts and the checked button match the
            // cache immediately instead of after its first event.
            HandleCacheSizeChanged ();
            HandleDisplayFilterChanged ();
        }

        /// <summary>
        /// Suspend and Resume are meant to be used in pairs. Calling Resume without a prior Suspend
        /// adds a second subscription, and each handler would then run twice per event.
        /// </summary>
        public void Suspend () {
            mCache.CacheSizeChanged -= new CacheSizeChangedHandler ( HandleCacheSizeChanged );
            mCache.DisplayFilterChanged -= new DisplayFilterChangedHandler ( HandleDisplayFilterChanged );
        }

        public void Resume () {
            mCache.DisplayFilterChanged += new DisplayFilterChangedHandler ( HandleDisplayFilterChanged );
            mCache.CacheSizeChanged += new CacheSizeChangedHandler ( HandleCacheSizeChanged );
        }
        #endregion

        #region private methods
        /// <summary>
        /// Shows the count for the button's filter, or nothing when it is zero or less. For
        /// example, 12 gives "12" and 0 gives an empty label.
        /// </summary>
        private void UpdateItemCount ( ToolStripButton aButton ) {
            int itemCount = mCache.GetItemCount ( ( FolderDataListCache_t.FilterType_t )aButton.Tag );
            if ( 0 < itemCount ) {
                aButton.Text = Convert.ToString ( itemCount );
            }
            else {
                aButton.Text = string.Empty;
            }
        }

        private void HandleCacheSizeChanged () {
            UpdateItemCount ( mAllType );
            UpdateItemCount ( mWaypoint );
            UpdateItemCount ( mAutoRoute );
            UpdateItemCount ( mTrack );
            UpdateItemCount ( mGeoCache );
            UpdateItemCount ( mKML );
            UpdateItemCount ( mBirdsEye );
            UpdateItemCount ( mGeoTagPhoto );
        }

        /// <summary>
        /// The sender must be one of the tagged buttons. The value saved to the user settings is
        /// read back from mCache.CurrentFilter after it has been set.
        /// </summary>
        private void HandleButtonClick ( object sender, EventArgs e ) {
            ToolStripButton clicked = ( ToolStripButton )sender;
            mCache.CurrentFilter = ( FolderDataListCache_t.FilterType_t )clicked.Tag;
            Module1.GetUserSettings ().ApplicationOptions.UserDataFilter = mCache.CurrentFilter;
        }

        /// <summary>
        /// Each button is checked only when its filter equals the current one. A value matching no
        /// button leaves all of them unchecked.
        /// </summary>
        private void HandleDisplayFilterChanged () {
            FolderDataListCache_t.FilterType_t filterType = mCache.CurrentFilter;
            mAllType.Checked = filterType == FolderDataListCache_t.FilterType_t.eAll;
            mWaypoint.Checked = filterType == FolderDataListCache_t.FilterType_t.eWaypoint;
            mAutoRoute.Checked = filterType == FolderDataListCache_t.FilterType_t.eRoute;
            mTrack.Checked = filterType == FolderDataListCache_t.FilterType_t.eTrack;
            mBirdsEye.Checked = filterType == FolderDataListCache_t.FilterType_t.eJovl;
            mKML.Checked = filterType == FolderDataListCache_t.FilterType_t.eKovl;
            mGeoCache.Checked = filterType == FolderDataListCache_t.FilterType_t.eGeoCache;
            mGeoTagPhoto.Checked = filterType == FolderDataListCache_t.FilterType_t.eGeotaggedPhoto;
        }
        #endregion

        #region protected methods
        protected override void Dispose ( bool disposing ) {
            try {
                if ( disposing ) {
                    if ( components != null ) {
                        components.Dispose ();
                    }
                }
            }
            finally {
                // Runs in finally, so base disposal still happens if disposing the components
                // throws.
                base.Dispose ( disposing );
            }
        }
        #endregion

        private FolderDataListCache_t mCache;
    }
}
