namespace bc
{
    /// <summary>
    /// The chart views built on the 2D map view (navigation chart, fishing chart). They differ
    /// only in their label and view type.
    /// </summary>
    internal abstract class CommonMapView2d_t : MapView2d_t
    {
        /// <summary>
        /// Releases the display ahead of the base disposal, so a chart view that was never shut
        /// down still leaves the map collection before its control goes. Safe to run twice.
        /// </summary>
        protected void ReleaseComponents()
        {
            ReleaseResources();
        }
    }
}
