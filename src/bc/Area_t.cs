using System;

namespace bc
{
    /// <summary>
    /// A map area (of the map products) outlined and filled over a map view
    /// (MapView2d_t.CreateArea), the twin of GeoRegion_t: it keeps the view, the area and its two
    /// colours, and has the view redrawn after every scale, size or drawing change of the map and
    /// when it goes.
    /// </summary>
    internal unsafe class Area_t : Native.AreaIntf_t
    {
        public Area_t(MapView2d_t aMapView, mpl.Area_t* aArea, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
        {
            mMapView = aMapView;
            mArea = aArea;
            mOutlineColor = aOutlineColor != null ? *(uint*)aOutlineColor : 0u;
            mFillColor = aFillColor != null ? *(uint*)aFillColor : 0u;
            MapEvents_t lEvents = mMapView.Events();
            if (lEvents != null)
            {
                lEvents.ScaleUpdated += HandleMapChanged;
                lEvents.ScreenSizeChanged += HandleMapChanged;
                lEvents.MapFinishedDrawing += HandleMapChanged;
            }
            mMapView.Invalidate();
        }

        /// <summary>
        /// The area is drawn again where the view's projection now puts it.
        /// </summary>
        private void HandleMapChanged()
        {
            if (mMapView != null)
            {
                mMapView.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mMapView != null)
            {
                MapEvents_t lEvents = mMapView.Events();
                if (lEvents != null)
                {
                    lEvents.ScaleUpdated -= HandleMapChanged;
                    lEvents.ScreenSizeChanged -= HandleMapChanged;
                    lEvents.MapFinishedDrawing -= HandleMapChanged;
                }
                mMapView.Invalidate();
                mMapView = null;
                mArea = null;
            }
            base.Dispose(disposing);
        }

        private MapView2d_t mMapView;
        private mpl.Area_t* mArea;
        private uint mOutlineColor;
        private uint mFillColor;
    }
}
