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
        /// Cursors load from this type's embedded resources; the manager is created once per
        /// singleton.
        /// </summary>
        private CursorFactory_t()
        {
            if (mResources == null)
            {
                mResources = new ComponentResourceManager(typeof(CursorFactory_t));
            }
        }
    }
}
