using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Moves what a view shows. A map view's controller holds the map's scale and geographic
    /// projection, a sonar view's the sonar scale; tools ask which kind they have (a ruler or a
    /// marquee needs a geographic projection, panning is for maps only). Each Move pans the map by
    /// a quarter of the view's width or height in that direction.
    /// </summary>
    internal unsafe class ViewController_t
    {
        public ViewController_t( Control aView, map.GeoScaleIntf_t* aScale, map.GeoProjectorIntf_t* aProjector )
        {
            mView = aView;
            mGeoScale = aScale;
            mGeoProjector = aProjector;
        }

        public ViewController_t( Control aView, snr.SonarScale_t* aSonarScale )
        {
            mView = aView;
            mSonarScale = aSonarScale;
        }

        public bool HasGeoProjector()
        {
            return mGeoProjector != null;
        }

        public bool HasSonarProjector()
        {
            return mSonarScale != null;
        }

        /// <summary>
        /// Writes the geographic position under aPoint (view pixels) to aPosition; false for a
        /// view without a geographic projection.
        /// </summary>
        public bool PositionAt( System.Drawing.Point aPoint, geo.Position_t* aPosition )
        {
            if ( mGeoProjector == null )
            {
                return false;
            }
            return Module1.ProjectScreenPoint( mGeoProjector, aPoint.X, aPoint.Y, aPosition );
        }

        public void MoveUp()
        {
            Move( 0, -1 );
        }

        public void MoveDown()
        {
            Move( 0, 1 );
        }

        public void MoveLeft()
        {
            Move( -1, 0 );
        }

        public void MoveRight()
        {
            Move( 1, 0 );
        }

        public void MoveUpLeft()
        {
            Move( -1, -1 );
        }

        public void MoveUpRight()
        {
            Move( 1, -1 );
        }

        public void MoveDownLeft()
        {
            Move( -1, 1 );
        }

        public void MoveDownRight()
        {
            Move( 1, 1 );
        }

        /// <summary>
        /// Drags the map: the projection's centre moves by aDeltaX, aDeltaY view pixels (x right,
        /// y down). A view without a geographic projection does not pan.
        /// </summary>
        public void Pan( int aDeltaX, int aDeltaY )
        {
            if ( mGeoProjector == null )
            {
                return;
            }
            Module1.PanGeoProjection( mGeoProjector, mGeoScale, aDeltaX, aDeltaY );
            mView.Invalidate();
        }

        /// <summary>
        /// Turns the map about the view's centre by aDegrees, clockwise positive.
        /// </summary>
        public void Rotate( double aDegrees )
        {
            if ( mGeoProjector == null )
            {
                return;
            }
            Module1.RotateGeoProjection( mGeoProjector, aDegrees );
            mView.Invalidate();
        }

        /// <summary>
        /// One zoom step in about the view pixel aPoint.
        /// </summary>
        public void ZoomIn( System.Drawing.Point aPoint )
        {
            Zoom( aPoint, 1 );
        }

        /// <summary>
        /// One zoom step out about the view pixel aPoint.
        /// </summary>
        public void ZoomOut( System.Drawing.Point aPoint )
        {
            Zoom( aPoint, -1 );
        }

        /// <summary>
        /// Zooms so that aBox (view pixels) fills the view.
        /// </summary>
        public void ZoomToBox( System.Drawing.Rectangle aBox )
        {
            if ( mGeoProjector == null )
            {
                return;
            }
            Module1.ZoomGeoProjectionToBox( mGeoProjector, mGeoScale, aBox, mView.ClientSize );
            mView.Invalidate();
        }

        private void Zoom( System.Drawing.Point aPoint, int aSteps )
        {
            if ( mGeoProjector == null )
            {
                return;
            }
            Module1.ZoomGeoProjection( mGeoProjector, mGeoScale, aPoint.X, aPoint.Y, aSteps );
            mView.Invalidate();
        }

        /// <summary>
        /// aStepX and aStepY are -1, 0 or 1: the direction in screen terms (y grows downwards).
        /// A view without a geographic projection does not pan.
        /// </summary>
        private void Move( int aStepX, int aStepY )
        {
            if ( mGeoProjector == null )
            {
                return;
            }
            int lDeltaX = aStepX * Math.Max( 1, mView.ClientSize.Width / 4 );
            int lDeltaY = aStepY * Math.Max( 1, mView.ClientSize.Height / 4 );
            Module1.PanGeoProjection( mGeoProjector, mGeoScale, lDeltaX, lDeltaY );
            mView.Invalidate();
        }

        private readonly Control mView;
        private readonly map.GeoScaleIntf_t* mGeoScale;
        private readonly map.GeoProjectorIntf_t* mGeoProjector;
        private readonly snr.SonarScale_t* mSonarScale;
    }
}
