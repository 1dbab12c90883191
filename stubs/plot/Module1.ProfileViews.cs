// Stands in for the plot library's elevation profiles on the profile page: the plotter made
// from the selected routes or tracks (or one named route or track), and its drawing through the
// engine's renderer (the plot, its border, the selection window of the lower view). The plotter of
// a stored track (stubs/gdb/Module1.TrackStore.cs) holds the values the plot library is handed:
// the elevation of each point that has one against the distance along the track to it (see
// ProfileSeriesOf); a track with no elevation, a route (its waypoints keep no elevation here) and
// several routes or tracks at once make no plotter. The plot and its border are drawn with the
// Graphics of the renderer the view paints through (stubs/gdi/Module1.GraphicsRender.cs), as the
// printed profile draws them (stubs/plot/Module1.PrintProfile.cs): the border around the data
// area and the line of the elevations across the plot area. The selection window of the lower view
// is not drawn here.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The values a profile plotter holds: its name, and the distance (m) and elevation (m) of
    /// each point of the profile.
    /// </summary>
    internal sealed class ProfileSeries_t
    {
        public string mName;
        public readonly List<double> mDistances = new List<double>();
        public readonly List<double> mElevations = new List<double>();
    }

    static readonly Dictionary<long, ProfileSeries_t> sProfileSeries = new Dictionary<long, ProfileSeries_t>();

    /// <summary>
    /// The values of a plotter made here, or null.
    /// </summary>
    internal static ProfileSeries_t ProfileSeriesOf(bc.ProfilePlotBase_t* aPlot)
    {
        ProfileSeries_t lSeries;
        return aPlot != null && sProfileSeries.TryGetValue((long)aPlot, out lSeries) ? lSeries : null;
    }

    /// <summary>
    /// A plotter (a native block the caller owns) of the elevations of a stored track's points
    /// against the distance along it; null when no point has an elevation.
    /// </summary>
    static bc.ProfilePlotBase_t* NewTrackProfilePlot(string aName, gdb.Track_t* aTrack)
    {
        ProfileSeries_t lSeries = new ProfileSeries_t { mName = aName };
        double lDistance = 0.0;
        uint lCount = aTrack == null ? 0 : GetTrackFlags(aTrack);
        for (uint i = 0; i < lCount; i++)
        {
            gdb.Trackpoint_t* lPoint = GetTrackPoint(aTrack, i);
            if (lPoint == null)
            {
                return null;
            }
            if (i > 0)
            {
                lDistance += PositionDistanceMeters(TrackpointPosition(GetTrackPoint(aTrack, i - 1)), TrackpointPosition(lPoint));
            }
            double? lElevation = GetTrackPointElevation(lPoint);
            if (lElevation.HasValue)
            {
                lSeries.mDistances.Add(lDistance);
                lSeries.mElevations.Add(lElevation.Value);
            }
        }
        if (lSeries.mElevations.Count == 0)
        {
            return null;
        }
        bc.ProfilePlotBase_t* lPlot = (bc.ProfilePlotBase_t*)NewZeroedBlock((uint)sizeof(bc.ProfilePlotBase_t));
        sProfileSeries[(long)lPlot] = lSeries;
        return lPlot;
    }

    /// <summary>A profile plotter of the routes of the list: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateRoutesProfilePlot(NativeStd.PointerList* aRoutes) => null;

    /// <summary>A profile plotter of the tracks of the vector: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateTracksProfilePlot(NativeStd.PointerVector3* aTracks) => null;

    /// <summary>A profile plotter of the named track's elevations; null when it has none.</summary>
    internal static bc.ProfilePlotBase_t* CreateTrackProfilePlot(NativeStd.NativeString* aTrackName, gdb.Track_t* aTrack) => NewTrackProfilePlot(ToManagedString(aTrackName), aTrack);

    /// <summary>A profile plotter of the named route: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateRouteProfilePlot(NativeStd.NativeString* aRouteName, gdb.Route_t* aRoute) => null;

    /// <summary>Draws the plotter's profile into aPlotRect with the renderer's Graphics.</summary>
    internal static void RenderProfilePlot(bc.ProfilePlotBase_t* aPlot, gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender)
    {
        System.Drawing.Graphics lGraphics = RenderGraphicsOf(aRender);
        if (lGraphics != null)
        {
            DrawProfileLine(aPlot, lGraphics, *(System.Drawing.RectangleF*)aPlotRect);
        }
    }

    /// <summary>Draws the border of the graph around aDataRect in aBorderColor (ARGB at +0).</summary>
    internal static void RenderProfileGraphBorder(gdi.RenderIntf_t* aRender, gdi.Rect_t* aDataRect, gdi.Color_t* aBorderColor)
    {
        System.Drawing.Graphics lGraphics = RenderGraphicsOf(aRender);
        if (lGraphics != null)
        {
            DrawProfileBorder(lGraphics, *(System.Drawing.RectangleF*)aDataRect, System.Drawing.Color.FromArgb(*(int*)aBorderColor));
        }
    }

    /// <summary>
    /// Draws the selection window (aLeft to aRight from the left of aArea) over the whole
    /// profile: no renderer draws here.
    /// </summary>
    internal static void RenderProfileSelection(gdi.RenderIntf_t* aRender, gdi.Rect_t* aArea, int aLeft, int aRight)
    {
    }
}
