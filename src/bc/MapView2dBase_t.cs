using System;
using System.Drawing;
using System.Windows.Forms;
using clr;
using Native;

namespace bc
{
    /// <summary>
    /// Base of every control that shows a native 2D map display: the main map views and the
    /// minimap. It owns the display, keeps it sized to the control, paints it while enabled, and
    /// releases it on Shutdown. Tool graphics that work on screen points (marquees) are drawn here
    /// for every view; overlays tied to map data are made only by the views that show such data,
    /// which override those factories.
    /// </summary>
    internal abstract unsafe class MapView2dBase_t : ToolOverlayControl_t, RedisplayIntf_t
    {
        protected readonly NativeMapDisplayHandle mDisplay;
        protected bool mEnabled;

        protected MapView2dBase_t()
        {
            mDisplay = new NativeMapDisplayHandle();
            mEnabled = false;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>True while the display is drawn and takes part in the map collection.</summary>
        public virtual bool DisplayEnabled
        {
            get { return mEnabled; }
        }

        /// <summary>The native display as its interface, or null before CreateDisplay.</summary>
        public map.DisplayIntf_t* Display()
        {
            return (map.DisplayIntf_t*)mDisplay.Get();
        }

        /// <summary>The display's projection between map positions and view pixels, or null before CreateDisplay.</summary>
        public map.GeoProjectorIntf_t* Projector()
        {
            map.Display_t* display = mDisplay.Get();
            return display != null ? Module1.GetDisplayProjector(display) : null;
        }

        /// <summary>
        /// Creates the native display for the current client size. A display made earlier is
        /// destroyed first.
        /// </summary>
        protected void CreateDisplay(tdb.ProductSelection_t* aProductSelection, mpl.MapFactory_t* aMapFactory, map.MapCache_t* aMapCache, map.Orientation_t aOrientation)
        {
            Size size = ClientSize;
            mDisplay.Reset(Module1.CreateMapDisplay(aProductSelection, aMapFactory, aMapCache, aOrientation, Math.Max(1, size.Width), Math.Max(1, size.Height)));
        }

        public virtual void EnableDisplay()
        {
            mEnabled = true;
            Invalidate();
        }

        public virtual void DisableDisplay()
        {
            mEnabled = false;
        }

        /// <summary>
        /// Disables and destroys the display. Derived views release what depends on the display
        /// before calling this.
        /// </summary>
        public virtual void Shutdown()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Shared by Shutdown and Dispose, and safe to run twice.
        /// </summary>
        protected void ReleaseResources()
        {
            if (DisplayEnabled)
                DisableDisplay();
            mDisplay.Reset();
        }

        #region RedisplayIntf_t

        public void RedisplayRect(Rectangle aRect)
        {
            Invalidate(aRect);
            Update();
        }

        #endregion

        #region ToolOverlayControl_t

        public override SonarRubberBandIntf_t CreateSonarRubberBand(snr.SonarPoint_t* aStartPos, int aLineWidth)
        {
            throw NotDrawnHere("sonar rubber bands");
        }

        public override MarqueeIntf_t CreateMarquee(Point aStartPoint, Point aEndPoint)
        {
            clr.Marquee_t marquee = new clr.Marquee_t(this, this, aStartPoint);
            marquee.Update(aEndPoint);
            return marquee;
        }

        public override MarqueeIntf_t CreateMarquee(Point aPoint)
        {
            return new clr.Marquee_t(this, this, aPoint);
        }

        public override RubberBandIntf_t CreateRubberBand(geo.Position_t* aStartPos, int aLineWidth)
        {
            throw NotDrawnHere("rubber bands");
        }

        public override RubberBandIntf_t CreateAnnotatedRubberBand(geo.Position_t* aStartPos, int aLineWidth)
        {
            throw NotDrawnHere("rubber bands");
        }

        public override RubberPolylineIntf_t CreateRubberPolyline(geo.Position_t* aStartPos, int aLineWidth)
        {
            throw NotDrawnHere("rubber polylines");
        }

        public override PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, geo.Position_t* aEndPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
        {
            throw NotDrawnHere("persistent marquees");
        }

        public override PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
        {
            throw NotDrawnHere("persistent marquees");
        }

        public override OverlayIntf_t CreateOverlay(Point aPoint, gdi.DibSection_t* aImage)
        {
            throw NotDrawnHere("overlays");
        }

        public override WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage, Size aImageOffset)
        {
            throw NotDrawnHere("world overlays with an image offset");
        }

        public override WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage)
        {
            throw NotDrawnHere("world overlays");
        }

        public override AreaIntf_t CreateArea(mpl.Area_t* aArea, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
        {
            throw NotDrawnHere("areas");
        }

        public override GeoRegionIntf_t CreateGeoRegion(geo.Region_t* aRegion, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
        {
            throw NotDrawnHere("regions");
        }

        public override TrailIntf_t CreateTrail(NativeStd.NativeMapObject* aTrailSegments, gdi.Color_t* aColor)
        {
            throw NotDrawnHere("trails");
        }

        private NotSupportedException NotDrawnHere(string aWhat)
        {
            return new NotSupportedException(GetType().Name + " does not draw " + aWhat + ".");
        }

        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            map.Display_t* display = mDisplay.Get();
            Size size = ClientSize;
            if (display != null && size.Width > 0 && size.Height > 0)
                Module1.ResizeMapDisplay(display, size.Width, size.Height);
        }

        /// <summary>
        /// The native display paints the whole client area, so the background is not erased
        /// first; erasing would make the map flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!mEnabled || mDisplay.Get() == null)
                base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            map.Display_t* display = mDisplay.Get();
            if (mEnabled && display != null)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                try
                {
                    Module1.DrawMapDisplay(display, hdc, e.ClipRectangle);
                }
                finally
                {
                    e.Graphics.ReleaseHdc(hdc);
                }
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    mDisplay.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
