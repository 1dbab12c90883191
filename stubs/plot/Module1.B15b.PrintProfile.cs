// Stands in for the plot library's elevation profile of a stored track or route on a printed
// page (the profile that the turn-by-turn printouts show). The database stand-in stores no track
// or route points (see stubs/gdb/Module1.F4.TrackReadings.cs), so there is no profile to plot: no
// plotter is made and nothing is drawn.

using System.Drawing;

unsafe internal partial class Module1
{
    /// <summary>
    /// A profile plotter of the track's points sized to aRect: none here.
    /// </summary>
    internal static bc.ProfilePlotBase_t* CreateTrackProfilePlot(gdb.Track_t* aTrack, gdi.Rect_t* aRect) => null;

    /// <summary>
    /// A profile plotter of the route's points sized to aRect: none here.
    /// </summary>
    internal static bc.ProfilePlotBase_t* CreateRouteProfilePlot(gdb.Route_t* aRoute, gdi.Rect_t* aRect) => null;

    /// <summary>
    /// Draws the plotter's profile into aArea of the page: nothing to draw here.
    /// </summary>
    internal static void DrawProfilePlot(bc.ProfilePlotBase_t* aPlot, Graphics aGraphics, RectangleF aArea)
    {
    }
}
