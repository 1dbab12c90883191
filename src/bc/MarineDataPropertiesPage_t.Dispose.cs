using System.Windows.Forms;

namespace bc
{
    internal partial class MarineDataPropertiesPage_t
    {
        /// <summary>
        /// The page's own cleanup: every editor it made and is not showing goes (the one it shows
        /// is one of its controls, which the base disposes).
        /// </summary>
        private void DisposeUnhostedPropertyEditors()
        {
            DisposeUnhosted(mGeoCacheProperties);
            DisposeUnhosted(mGeotaggedPhotoProperties);
            DisposeUnhosted(mWaypointProperties);
            DisposeUnhosted(mRouteProperties);
            DisposeUnhosted(mTrackProperties);
            DisposeUnhosted(mSonarProperties);
            DisposeUnhosted(mOverlayProperties);
            DisposeUnhosted(mBirdsEyeProperties);
            DisposeUnhosted(mBulkWaypointProperties);
            DisposeUnhosted(mBulkTrackProperties);
            DisposeUnhosted(mBulkMarineRouteProperties);
            DisposeUnhosted(mBulkOverlayDrawOrderTab);
        }

        private void DisposeUnhosted(Control aEditor)
        {
            if (aEditor != null && !Controls.Contains(aEditor))
            {
                aEditor.Dispose();
            }
        }
    }
}
