/*
 * Declares a factory that returns interface handles for rubber bands, polylines, marquees, image
 * overlays, areas, regions and trails, which are then driven through those handles. Marquees and
 * plain overlays are placed with System.Drawing Points, and the other objects take native pointers
 * such as Position_t or SonarPoint_t.
 */
namespace Native
{
using gdi;
using geo;
using mat;
using mpl;
using snr;
using NativeStd;
using Region_t = geo.Region_t;

using System.Drawing;

unsafe interface ToolOverlayIntf_t
{
    SonarRubberBandIntf_t CreateSonarRubberBand(SonarPoint_t *aStartPos, int aLineWidth);
    RubberBandIntf_t CreateRubberBand(Position_t *aStartPos, int aLineWidth);
    RubberBandIntf_t CreateAnnotatedRubberBand(Position_t *aStartPos, int aLineWidth);
    RubberPolylineIntf_t CreateRubberPolyline(Position_t* aStartPos, int aLineWidth);

    MarqueeIntf_t CreateMarquee(Point aStartPoint, Point aEndPoint);
    /// <summary>
    /// Overload that takes one screen point instead of a start and an end.
    /// </summary>
    MarqueeIntf_t CreateMarquee(Point aPoint);
    PersistentMarqueeIntf_t CreatePersistentMarquee(Position_t *aStartPos, Position_t *aEndPos, Color_t *aOutlineColor, Color_t *aHighlightColor);
    /// <summary>
    /// Overload that takes no end position.
    /// </summary>
    PersistentMarqueeIntf_t CreatePersistentMarquee(Position_t *aStartPos, Color_t *aOutlineColor, Color_t *aHighlightColor);

    OverlayIntf_t CreateOverlay(Point aPoint, DibSection_t *aImage);
    WorldOverlayIntf_t CreateWorldOverlay(Position_t *aPoint, DibSection_t *aImage, Size aImageOffset);
    /// <summary>
    /// Overload that takes no Size offset for the image.
    /// </summary>
    WorldOverlayIntf_t CreateWorldOverlay(Position_t *aPoint, DibSection_t *aImage);

    AreaIntf_t CreateArea(Area_t *aArea, Color_t *aOutlineColor, Color_t *aFillColor);
    GeoRegionIntf_t CreateGeoRegion(Region_t *aRegion, Color_t *aOutlineColor, Color_t *aFillColor);
    TrailIntf_t CreateTrail(NativeMapObject *aTrailSegments, Color_t *aColor);
}
}
