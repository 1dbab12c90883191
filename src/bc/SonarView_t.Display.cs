/*
 * Wraps a native sonar display in a Windows Forms view and answers the sonar tools' overlay
 * requests. The display handle starts empty. CreateDisplay fills it, builds the view controller
 * from the display's sonar scale, and sizes the display to the client area. After that,
 * EnableDisplay, DisableDisplay and HandleResize pass state and size on, each skipping the native
 * call while the handle is still empty. Every overlay request other than the sonar rubber band and
 * the marquees throws the NotSupportedException that NotDrawnHere builds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// The sonar display of the view and the drawing objects the sonar tools make on it. A sonar
  /// view shows sonar images, not the map: it makes the sonar rubber band (the ruler) and screen
  /// marquees, but no geographic overlay.
  /// </summary>
  partial class SonarView_t : clr.RedisplayIntf_t
  {
    public SonarView_t()
    {
      // The handle holds no display until CreateDisplay runs, so the methods below check Get() for
      // null before each native call.
      mDisplay = new Native.NativeSonarDisplayHandle();
      // This records the last enable or disable request even before a display exists.
      mEnabled = false;
      mShown = true;
      InitializeComponent();
    }

    /// <summary>
    /// Makes the display of aDisplayType images this view shows (it starts disabled), and the
    /// controller that moves it by its sonar scale.
    /// </summary>
    public unsafe void CreateDisplay(snr.SonarDisplayType_t aDisplayType)
    {
      mDisplay.Reset(Module1.CreateSonarDisplay(this, aDisplayType));
      mViewController = new ViewController_t(this, Module1.GetSonarScale((snr.SonarDisplay_t*)mDisplay.op_MemberSelection()));
      // Sizes the new display to the current client area at once, so it matches the view without
      // waiting for a resize.
      Module1.ResizeSonarDisplay(mDisplay.op_MemberSelection(), ClientSize.Width, ClientSize.Height);
    }

    public unsafe void EnableDisplay()
    {
      if (mDisplay.Get() != null) {
        Module1.EnableSonarDisplay(mDisplay.op_MemberSelection(), true);
      }
      mEnabled = true;
      InvalidateView();
    }

    public unsafe void DisableDisplay()
    {
      if (mDisplay.Get() != null) {
        Module1.EnableSonarDisplay(mDisplay.op_MemberSelection(), false);
      }
      mEnabled = false;
    }

    private unsafe void HandleResize(object sender, EventArgs e)
    {
      // A zero width or height is not passed on, so the display keeps its last size.
      if (mDisplay.Get() != null && ClientSize.Width > 0 && ClientSize.Height > 0) {
        Module1.ResizeSonarDisplay(mDisplay.op_MemberSelection(), ClientSize.Width, ClientSize.Height);
        InvalidateView();
      }
    }

    public void RedisplayRect(Rectangle aRect)
    {
      Invalidate(aRect);
      // Update paints the invalidated area at once rather than waiting for the next paint message.
      Update();
    }

    #region Native.ToolOverlayIntf_t

    /// <summary>
    /// SonarRulerImpl_t passes a start point allocated on its own stack, so aStartPos is valid only
    /// for the length of this call.
    /// </summary>
    public unsafe Native.SonarRubberBandIntf_t CreateSonarRubberBand(snr.SonarPoint_t* aStartPos, int aLineWidth)
    {
      return new AnnotatedSonarRubberBand_t(this, aStartPos, aLineWidth);
    }

    public Native.MarqueeIntf_t CreateMarquee(Point aStartPoint, Point aEndPoint)
    {
      // The marquee starts at aStartPoint and is updated once to aEndPoint, so it is returned
      // already spanning both points.
      clr.Marquee_t lMarquee = new clr.Marquee_t(this, this, aStartPoint);
      lMarquee.Update(aEndPoint);
      return lMarquee;
    }

    public Native.MarqueeIntf_t CreateMarquee(Point aPoint)
    {
      return new clr.Marquee_t(this, this, aPoint);
    }

    public unsafe Native.RubberBandIntf_t CreateRubberBand(geo.Position_t* aStartPos, int aLineWidth)
    {
      throw NotDrawnHere("rubber bands");
    }

    public unsafe Native.RubberBandIntf_t CreateAnnotatedRubberBand(geo.Position_t* aStartPos, int aLineWidth)
    {
      throw NotDrawnHere("rubber bands");
    }

    public unsafe Native.RubberPolylineIntf_t CreateRubberPolyline(geo.Position_t* aStartPos, int aLineWidth)
    {
      throw NotDrawnHere("rubber polylines");
    }

    public unsafe Native.PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, geo.Position_t* aEndPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
    {
      throw NotDrawnHere("persistent marquees");
    }

    public unsafe Native.PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
    {
      throw NotDrawnHere("persistent marquees");
    }

    public unsafe Native.OverlayIntf_t CreateOverlay(Point aPoint, gdi.DibSection_t* aImage)
    {
      throw NotDrawnHere("overlays");
    }

    public unsafe Native.WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage, Size aImageOffset)
    {
      throw NotDrawnHere("world overlays");
    }

    public unsafe Native.WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage)
    {
      throw NotDrawnHere("world overlays");
    }

    public unsafe Native.AreaIntf_t CreateArea(mpl.Area_t* aArea, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
    {
      throw NotDrawnHere("areas");
    }

    public unsafe Native.GeoRegionIntf_t CreateGeoRegion(geo.Region_t* aRegion, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
    {
      throw NotDrawnHere("regions");
    }

    public unsafe Native.TrailIntf_t CreateTrail(NativeStd.NativeMapObject* aTrailSegments, gdi.Color_t* aColor)
    {
      throw NotDrawnHere("trails");
    }

    /// <summary>
    /// Returns the exception rather than throwing it, so each unsupported method throws at its own
    /// call site and the stack trace names that method.
    /// </summary>
    private NotSupportedException NotDrawnHere(string aWhat)
    {
      return new NotSupportedException("A sonar view does not draw " + aWhat + ".");
    }

    #endregion
  }
}
