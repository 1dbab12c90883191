/*
 * Declares the ToolOverlayIntf_t factory methods as abstract members of a Panel, so a concrete map
 * control must supply them all. They cover rubber bands, polylines, marquees, overlays, areas, geo
 * regions and trails. Each takes native positions, colors or images as pointers and returns the
 * new object through its interface.
 */
using Native;
namespace clr
{
    using System.Drawing;
    using System.Windows.Forms;
    using gdi;
    using geo;
    using manage_opengl;
    using mpl;
    using std;
    using System;

    internal abstract class ToolOverlayControl_t : Panel, ToolOverlayIntf_t
    {
        public abstract unsafe SonarRubberBandIntf_t CreateSonarRubberBand(snr.SonarPoint_t* aStartPos, Int32 aLineWidth);

        public abstract unsafe RubberBandIntf_t CreateRubberBand(geo.Position_t* aStartPos, Int32 aLineWidth);

        public abstract unsafe RubberBandIntf_t CreateAnnotatedRubberBand(geo.Position_t* aStartPos, Int32 aLineWidth);

        public abstract unsafe RubberPolylineIntf_t CreateRubberPolyline(geo.Position_t* aStartPos, Int32 aLineWidth);

        /// <summary>
        /// One overload takes both corners and the other a single point.
        /// </summary>
        public abstract MarqueeIntf_t CreateMarquee(Point aStartPoint, Point aEndPoint);

        public abstract MarqueeIntf_t CreateMarquee(Point aPoint);

        public abstract unsafe PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, geo.Position_t* aEndPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor);

        /// <summary>
        /// This overload takes only a start position, with no end position.
        /// </summary>
        public abstract unsafe PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor);

        public abstract unsafe OverlayIntf_t CreateOverlay(Point aPoint, gdi.DibSection_t* aImage);

        /// <summary>
        /// Differs from the overload below only by the extra aImageOffset.
        /// </summary>
        public abstract unsafe WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage, Size aImageOffset);

        public abstract unsafe WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage);

        public abstract unsafe AreaIntf_t CreateArea(mpl.Area_t* aArea, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor);

        public abstract unsafe GeoRegionIntf_t CreateGeoRegion(geo.Region_t* aRegion, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor);

        public abstract unsafe TrailIntf_t CreateTrail(NativeStd.NativeMapObject* aTrailSegments, gdi.Color_t* aColor);
    }
}
