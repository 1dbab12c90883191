using System.Drawing;

namespace bc
{
    /// <summary>
    /// An image anchored to a map position (MapView2d_t.CreateWorldOverlay): it keeps its own copy
    /// of the position and places the image, centred on it, at the view pixel the view's projection
    /// gives, again after every scale, size or drawing change of the map.
    /// </summary>
    internal unsafe partial class WorldOverlay_t
    {
        public WorldOverlay_t(MapView2d_t aMapView, geo.Position_t* aPoint, gdi.DibSection_t* aImage)
        {
            mOverlay = new Native.OverlayHandle();
            mPosition = new Native.NativePositionHolder();
            mMapView = aMapView;
            mImage = aImage;
            // The image is centred on the position.
            mImageOffset = aImage != null
                ? new Size(-(int)Module1.DibSectionWidth(aImage) / 2, -(int)Module1.DibSectionHeight(aImage) / 2)
                : Size.Empty;
            MapEvents_t lEvents = mMapView.Events();
            if (lEvents != null)
            {
                lEvents.ScaleUpdated += ScaleUpdated;
                lEvents.ScreenSizeChanged += ScreenSizeChanged;
                lEvents.MapFinishedDrawing += MapFinishedDrawing;
            }
            Position(aPoint);
        }

        /// <summary>
        /// Anchors the image to aPoint (a copy is kept).
        /// </summary>
        public void Position(geo.Position_t* aPoint)
        {
            if (aPoint == null)
            {
                mPosition.Reset();
            }
            else
            {
                geo.Position_t* lCopy = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
                Module1.CopyBlock(lCopy, aPoint, (uint)sizeof(geo.Position_t));
                mPosition.Reset(lCopy);
            }
            UpdatePosition();
        }

        /// <summary>
        /// The image's top left corner on the view, and whether the position is on the view at all.
        /// </summary>
        private void UpdatePosition()
        {
            if (mMapView == null)
            {
                return;
            }
            geo.Position_t* lPosition = Native.NativePositionHolder.op_PointerDereference(mPosition);
            map.GeoProjectorIntf_t* lProjector = mMapView.Projector();
            Point lPoint = Point.Empty;
            mOnScreen = lPosition != null && lProjector != null
                && Module1.ProjectGeoPosition(lProjector, *(int*)lPosition, *((int*)lPosition + 1), out lPoint);
            mScreenPoint = mOnScreen ? lPoint + mImageOffset : Point.Empty;
            mMapView.Invalidate();
        }

        /// <summary>
        /// Leaves the map's events and the view.
        /// </summary>
        private void DetachWorldOverlayFromMapView()
        {
            if (mMapView == null)
            {
                return;
            }
            MapEvents_t lEvents = mMapView.Events();
            if (lEvents != null)
            {
                lEvents.ScaleUpdated -= ScaleUpdated;
                lEvents.ScreenSizeChanged -= ScreenSizeChanged;
                lEvents.MapFinishedDrawing -= MapFinishedDrawing;
            }
            mMapView.Invalidate();
            mMapView = null;
            mImage = null;
        }

        private gdi.DibSection_t* mImage;
        private bool mOnScreen;
        private Point mScreenPoint;
    }
}
