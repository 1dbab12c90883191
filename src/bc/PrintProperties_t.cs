namespace bc
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;

    /// <summary>
    /// What one printout holds and how it is laid out: the printer and page settings, the route,
    /// track or geocache waypoint being printed (any of them may be null for a map-only printout),
    /// which parts to print, the multi-page layout with its overlap margins, and the largest page
    /// the printout may use. Lengths are in hundredths of an inch, as PageSettings gives them.
    /// </summary>
    internal class PrintProperties_t
    {
        /// <summary>
        /// The largest printable area, short side by long side: 11 by 17 inches.
        /// </summary>
        private const int mcShortSideSizeLimit = 1100;
        private const int mcLongSideSizeLimit = 1700;

        private PrinterSettings mPrinterSettings;
        private RouteTag_t mRouteTag;
        private TrackTag_t mTrackTag;
        private WaypointTag_t mGeoCacheWaypointTag;
        private Size mPageLayout;
        private Margins mOverlapMargins;
        private bool mShowMap;
        private bool mShowGrid;
        private bool mShowMinimap;
        private bool mShowScale;
        private bool mShowMagneticVariation;
        private bool mShowFindResults;
        private bool mShowDirections;
        private bool mShowNotes;
        private bool mShowProfile;
        private bool mShowStatistics;
        private bool mShowHints;
        private bool mShowLogs;

        public PrintProperties_t( PrinterSettings aPrinterSettings, RouteTag_t aRouteTag, TrackTag_t aTrackTag, WaypointTag_t aGeoCacheWaypointTag )
        {
            mPrinterSettings = aPrinterSettings;
            mRouteTag = aRouteTag;
            mTrackTag = aTrackTag;
            mGeoCacheWaypointTag = aGeoCacheWaypointTag;
            // One page, no overlap; every part that the data has is printed until the user turns
            // it off.
            mPageLayout = new Size( 1, 1 );
            mOverlapMargins = new Margins( 0, 0, 0, 0 );
            mShowMap = true;
            mShowScale = true;
            mShowMinimap = false;
            mShowGrid = false;
            mShowMagneticVariation = false;
            mShowFindResults = false;
            mShowDirections = true;
            mShowNotes = true;
            mShowProfile = true;
            mShowStatistics = true;
            mShowHints = true;
            mShowLogs = true;
        }

        public PrinterSettings PrinterSettings
        {
            get { return mPrinterSettings; }
        }

        public PageSettings PageSettings
        {
            get { return mPrinterSettings.DefaultPageSettings; }
        }

        public RouteTag_t RouteTag
        {
            get { return mRouteTag; }
        }

        public TrackTag_t TrackTag
        {
            get { return mTrackTag; }
        }

        public WaypointTag_t GeoCacheWaypointTag
        {
            get { return mGeoCacheWaypointTag; }
        }

        public bool RoutePresent
        {
            get { return mRouteTag != null; }
        }

        public bool TrackPresent
        {
            get { return mTrackTag != null; }
        }

        public bool GeocachePresent
        {
            get { return mGeoCacheWaypointTag != null; }
        }

        public bool AreNotesPresent
        {
            get
            {
                return ( mRouteTag != null && !string.IsNullOrEmpty( mRouteTag.Notes ) )
                    || ( mTrackTag != null && !string.IsNullOrEmpty( mTrackTag.Notes ) );
            }
        }

        public bool AreHintsPresent
        {
            get
            {
                return mGeoCacheWaypointTag != null && mGeoCacheWaypointTag.GeoCache != null
                    && !string.IsNullOrEmpty( mGeoCacheWaypointTag.GeoCache.EncodedHints );
            }
        }

        public bool AreLogsPresent
        {
            get
            {
                return mGeoCacheWaypointTag != null && mGeoCacheWaypointTag.GeoCache != null
                    && mGeoCacheWaypointTag.GeoCache.HasLogs;
            }
        }

        /// <summary>
        /// An elevation profile exists for a route or a track.
        /// </summary>
        public bool CanProfileBeShown
        {
            get { return RoutePresent || TrackPresent; }
        }

        /// <summary>
        /// Only a map-only printout spreads over several pages; route, track and geocache pages
        /// page themselves.
        /// </summary>
        public bool MultipageAllowed
        {
            get { return !RoutePresent && !TrackPresent && !GeocachePresent; }
        }

        /// <summary>
        /// Pages across by pages down.
        /// </summary>
        public Size PageLayout
        {
            get { return mPageLayout; }
            set { mPageLayout = value; }
        }

        public Margins OverlapMargins
        {
            get { return mOverlapMargins; }
        }

        public int ShortSideSizeLimit
        {
            get { return mcShortSideSizeLimit; }
        }

        public int LongSideSizeLimit
        {
            get { return mcLongSideSizeLimit; }
        }

        /// <summary>
        /// The limits in whole millimetres (25.4 mm to the inch, rounded).
        /// </summary>
        public int ShortSideSizeLimitMM
        {
            get { return (int)Math.Round( mcShortSideSizeLimit * 0.254 ); }
        }

        public int LongSideSizeLimitMM
        {
            get { return (int)Math.Round( mcLongSideSizeLimit * 0.254 ); }
        }

        /// <summary>
        /// True when the page less its margins fits within the limits, whichever way round the
        /// page is turned.
        /// </summary>
        public bool CheckPageSizeLimits( Size aPageSize, Margins aMargins )
        {
            int lWidth = aPageSize.Width - aMargins.Left - aMargins.Right;
            int lHeight = aPageSize.Height - aMargins.Top - aMargins.Bottom;
            int lShortSide = Math.Min( lWidth, lHeight );
            int lLongSide = Math.Max( lWidth, lHeight );
            return lShortSide <= mcShortSideSizeLimit && lLongSide <= mcLongSideSizeLimit;
        }

        public bool ShowMap { get { return mShowMap; } set { mShowMap = value; } }
        public bool ShowGrid { get { return mShowGrid; } set { mShowGrid = value; } }
        public bool ShowMinimap { get { return mShowMinimap; } set { mShowMinimap = value; } }
        public bool ShowScale { get { return mShowScale; } set { mShowScale = value; } }
        public bool ShowMagneticVariation { get { return mShowMagneticVariation; } set { mShowMagneticVariation = value; } }
        public bool ShowFindResults { get { return mShowFindResults; } set { mShowFindResults = value; } }
        public bool ShowDirections { get { return mShowDirections; } set { mShowDirections = value; } }
        public bool ShowNotes { get { return mShowNotes; } set { mShowNotes = value; } }
        public bool ShowProfile { get { return mShowProfile; } set { mShowProfile = value; } }
        public bool ShowStatistics { get { return mShowStatistics; } set { mShowStatistics = value; } }
        public bool ShowHints { get { return mShowHints; } set { mShowHints = value; } }
        public bool ShowLogs { get { return mShowLogs; } set { mShowLogs = value; } }
    }
}
