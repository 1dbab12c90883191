namespace bc
{
    /// <summary>
    /// A geographic region outlined and filled over a map view (MapView2d_t.CreateGeoRegion). It
    /// keeps the view, its projection, the region it was given and its two colours, and has the
    /// view redrawn after every scale, size or drawing change of the map and when it goes.
    /// </summary>
    unsafe internal partial class GeoRegion_t
    {
        public GeoRegion_t(MapView2d_t aMapView, geo.Region_t* aRegion, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
        {
            mAreaOverlay = new Native.AreaOverlay();
            mMapView = aMapView;
            mProjector = aMapView.Projector();
            mShape = aRegion;
            mOutlineColor = aOutlineColor != null ? *(uint*)aOutlineColor : 0u;
            mFillColor = aFillColor != null ? *(uint*)aFillColor : 0u;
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
        /// The region is drawn again where the view's projection now puts it.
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
        private void OnDispose()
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
            mShape = null;
        }

        private MapView2d_t mMapView;
        private geo.Region_t* mShape;
        private uint mOutlineColor;
        private uint mFillColor;
    }
}
