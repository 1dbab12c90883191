/*
 * Singleton that loads the application's tool and panning cursors from this class's resources and
 * caches them. Each public accessor passes its cache field by reference to Load, which fills the
 * field on the first call and returns the cached cursor after that. A missing resource, a
 * MissingManifestResourceException, or a resource of another type leaves the accessor's standard
 * Windows Forms cursor in the field, so the lookup is not tried again.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal partial class CursorFactory_t : Native.Singleton_t<CursorFactory_t>
    {
        private ComponentResourceManager mResources;

        private Cursor mHandToolOpen;

        private Cursor mHandToolClosed;

        private Cursor mMeasuringTool;

        private Cursor mSelectionTool;

        private Cursor mFeatureDrawTool;

        private Cursor mFeatureInsertTool;

        private Cursor mFeatureEraseTool;

        private Cursor mFeatureDivideTool;

        private Cursor mFeatureMovePointTool;

        private Cursor mWaypointToolCreate;

        private Cursor mBirdsEyeImageryToolCreate;

        private Cursor mZoomTool;

        private Cursor mPanUp;

        private Cursor mPanDown;

        private Cursor mPanLeft;

        private Cursor mPanRight;

        private Cursor mPanUpLeft;

        private Cursor mPanUpRight;

        private Cursor mPanDownLeft;

        private Cursor mPanDownRight;

        private Cursor mDownLeftUpRight;

        private Cursor mDownRightUpLeft;

        private Cursor mUpDown;

        private Cursor mLeftRight;

        private Cursor mMarkerMoveTool;

        /// <summary>
        /// The resource manager is created for this type, so cursor names are looked up in the
        /// CursorFactory_t resources.
        /// </summary>
        private CursorFactory_t()
        {
            if (mResources == null)
            {
                mResources = new ComponentResourceManager(typeof(CursorFactory_t));
            }
        }

        // Each cursor is loaded once, on first use, from the resource of its name (a cursor or the
        // bytes of a .cur file); without that resource the nearest standard cursor stands in.

        public Cursor HandToolOpen() { return Load(ref mHandToolOpen, "HandToolOpen", Cursors.Hand); }
        public Cursor HandToolClosed() { return Load(ref mHandToolClosed, "HandToolClosed", Cursors.Hand); }
        public Cursor MeasuringTool() { return Load(ref mMeasuringTool, "MeasuringTool", Cursors.Cross); }
        public Cursor FeatureDrawTool() { return Load(ref mFeatureDrawTool, "FeatureDrawTool", Cursors.Cross); }
        public Cursor FeatureInsertTool() { return Load(ref mFeatureInsertTool, "FeatureInsertTool", Cursors.Cross); }
        public Cursor FeatureEraseTool() { return Load(ref mFeatureEraseTool, "FeatureEraseTool", Cursors.Cross); }
        public Cursor FeatureDivideTool() { return Load(ref mFeatureDivideTool, "FeatureDivideTool", Cursors.Cross); }
        public Cursor WaypointToolCreate() { return Load(ref mWaypointToolCreate, "WaypointToolCreate", Cursors.Cross); }
        public Cursor ZoomTool() { return Load(ref mZoomTool, "ZoomTool", Cursors.Cross); }
        public Cursor PanUp() { return Load(ref mPanUp, "PanUp", Cursors.PanNorth); }
        public Cursor PanDown() { return Load(ref mPanDown, "PanDown", Cursors.PanSouth); }
        public Cursor PanLeft() { return Load(ref mPanLeft, "PanLeft", Cursors.PanWest); }
        public Cursor PanRight() { return Load(ref mPanRight, "PanRight", Cursors.PanEast); }
        public Cursor PanUpLeft() { return Load(ref mPanUpLeft, "PanUpLeft", Cursors.PanNW); }
        public Cursor PanUpRight() { return Load(ref mPanUpRight, "PanUpRight", Cursors.PanNE); }
        public Cursor PanDownLeft() { return Load(ref mPanDownLeft, "PanDownLeft", Cursors.PanSW); }
        public Cursor PanDownRight() { return Load(ref mPanDownRight, "PanDownRight", Cursors.PanSE); }

        /// <summary>
        /// Returns aCursor unchanged when it is already set; otherwise it tries the named resource.
        /// A Cursor object is used directly, a byte array is read as cursor data through a
        /// MemoryStream, and anything else, including null for an absent name, falls back to
        /// aStandard. Example: if "PanUp" is absent, the first PanUp call stores Cursors.PanNorth
        /// in mPanUp, and later calls return it.
        /// </summary>
        private Cursor Load(ref Cursor aCursor, string aName, Cursor aStandard)
        {
            if (aCursor == null)
            {
                object lResource = null;
                try
                {
                    // GetObject throws MissingManifestResourceException when no resource set can
                    // be found for the type; that case is caught and handled like an absent name.
                    lResource = mResources.GetObject(aName);
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                }
                if (lResource is Cursor)
                {
                    aCursor = (Cursor)lResource;
                }
                else if (lResource is byte[])
                {
                    // Cursor data stored as raw bytes is wrapped in a stream for the
                    // Cursor(Stream) constructor; if the array cannot be read as a cursor, the
                    // exception surfaces from the accessor.
                    aCursor = new Cursor(new System.IO.MemoryStream((byte[])lResource));
                }
                else
                {
                    aCursor = aStandard;
                }
            }
            return aCursor;
        }
    }
}
