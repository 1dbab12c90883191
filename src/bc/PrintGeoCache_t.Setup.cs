using System.Collections.Generic;
using System.Drawing;
using Native;

namespace bc
{
    /// <summary>
    /// The making of the printed section of a geocache: its waypoint and cache, the logs to
    /// print, the fonts and the page header's logo. Lengths are in inches, font sizes in points.
    /// </summary>
    internal partial class PrintGeoCache_t
    {
        public PrintGeoCache_t(PrintController_t aController, WaypointTag_t aGeoCacheWaypointTag)
        {
            mPrintProperties = aController.PrintProperties;
            mWaypointTag = aGeoCacheWaypointTag;
            mGeoCacheTag = aGeoCacheWaypointTag.GeoCache;
            mLogs = mGeoCacheTag != null && mGeoCacheTag.Logs != null ? mGeoCacheTag.Logs : new List<Log_t>();
            // Every log of the cache is printed.
            mMaxLogsToPrint = mLogs.Count;
            mStartingPageNumber = 1;
            mPageDetailsStack = new Stack<PageDetails_t>();

            mDorlerenLogo = new ImageHolder();
            mRatingsImage = new ImageHolder();
            mTypeImage = new ImageHolder();
            mDifficultyRatingsImage = new ImageHolder();
            mTerrainRatingsImage = new ImageHolder();
            mSizeRatingsImage = new ImageHolder();
            mDorlerenLogoSize = new SizeF(1.5f, 0.4f);

            mFontName = "Arial";
            mLargeFontSize = 14.0f;
            mSmallFontSize = 10.0f;
            mLargeFont = new FontHandle(new Font(mFontName, mLargeFontSize, FontStyle.Bold));
            mSmallFont = new FontHandle(new Font(mFontName, mSmallFontSize, FontStyle.Regular));
            mGapBetweenLogoAndLine = 0.1f;
            mLineGap = 0.05f;
        }

        /// <summary>
        /// The maker's logo of the page header: no art for it, so a blank (transparent) image of
        /// the logo's proportions, made on first use.
        /// </summary>
        private Image DorlerenLogo
        {
            get
            {
                if (mDorlerenLogo.op_LogicalNot())
                {
                    mDorlerenLogo.Reset(new Bitmap((int)(mDorlerenLogoSize.Width * 100f), (int)(mDorlerenLogoSize.Height * 100f)));
                }
                return mDorlerenLogo.Get();
            }
        }

        /// <summary>
        /// The pages laid out and the logs go; the images and fonts are disposed after this.
        /// </summary>
        private void ReleaseResources()
        {
            mPageDetailsStack.Clear();
            mLogs = null;
        }
    }
}
