namespace bc
{
    /// <summary>
    /// A trail (its segments) drawn in one colour over a map view (MapView2d_t.CreateTrail). It
    /// keeps the view, its projection, the segments it was given and the colour, and has the view
    /// redrawn after every scale, size or drawing change of the map and when it goes.
    /// </summary>
    internal unsafe partial class Trail_t
    {
        public Trail_t(MapView2d_t aMapView, NativeStd.NativeMapObject* aTrailSegments, gdi.Color_t* aColor)
        {
            mTrailOverlay = new Native.NativeTrailHandle();
            mMapView = aMapView;
            mProjector = aMapView.Projector();
            mTrailSegments = aTrailSegments;
            mColor = aColor != null ? *(uint*)aColor : 0u;
            MapEvents_t lEvents = mMapView.Events();
            if (lEvents != null)
            {
                lEvents.ScaleUpdated += HandleScaleUpdated;
                lEvents.ScreenSizeChanged += HandleScreenSizeChanged;
                lEvents.MapFinishedDrawing += MapFinishedDrawing;
            }
            UpdateOverlay();
        }

        /// <summary>
        /// The trail is drawn again where the view's projection now puts it.
        /// </summary>
        private void UpdateOverlay()
        {
            if (mMapView != null)
            {
                mMapView.Invalidate();
            }
        }

        /// <summary>
        /// Leaves the map's events and the view.
        /// </summary>
        private void DetachTrailFromMapView()
        {
            if (mMapView == null)
            {
                return;
            }
            MapEvents_t lEvents = mMapView.Events();
            if (lEvents != null)
            {
                lEvents.ScaleUpdated -= HandleScaleUpdated;
                lEvents.ScreenSizeChanged -= HandleScreenSizeChanged;
                lEvents.MapFinishedDrawing -= MapFinishedDrawing;
            }
            mMapView.Invalidate();
            mMapView = null;
            mProjector = null;
            mTrailSegments = null;
        }

        private MapView2d_t mMapView;
        private NativeStd.NativeMapObject* mTrailSegments;
        private uint mColor;
    }
}
