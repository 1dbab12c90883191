using System.Drawing;

namespace bc
{
    /// <summary>
    /// An image shown at a point of a map view (MapView2d_t.CreateOverlay). It keeps the view,
    /// the image and the point, and has the view redrawn when it appears, moves or goes.
    /// </summary>
    unsafe internal partial class Overlay_t
    {
        public Overlay_t(MapView2d_t aMapView, Point aPoint, gdi.DibSection_t* aImage)
        {
            mOverlay = new Native.OverlayHandle();
            mMapView = aMapView;
            mPoint = aPoint;
            mImage = aImage;
            mMapView.Invalidate();
        }

        /// <summary>
        /// Moves the image to aPoint (view pixels).
        /// </summary>
        public void Position(Point aPoint)
        {
            if (mMapView != null && aPoint != mPoint)
            {
                mPoint = aPoint;
                mMapView.Invalidate();
            }
        }

        /// <summary>
        /// The image leaves the view.
        /// </summary>
        private void OnDispose()
        {
            if (mMapView != null)
            {
                mMapView.Invalidate();
                mMapView = null;
            }
            mImage = null;
        }

        private MapView2d_t mMapView;
        private Point mPoint;
        private gdi.DibSection_t* mImage;
    }
}
