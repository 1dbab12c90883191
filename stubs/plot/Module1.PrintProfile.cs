// Stands in for the plot library's elevation profile of a stored track or route on a printed
// page (the profile that the turn-by-turn printouts show): the plotter of a stored track holds the
// elevations of its points against the distance along it (stubs/plot/Module1.ProfileViews.cs)
// and is drawn on the page as a line through them, scaled to the area; a track without elevations
// and a route (its waypoints keep no elevation here) make no plotter.

using System.Drawing;

unsafe internal partial class Module1
{
    /// <summary>
    /// A profile plotter of the track's points sized to aRect; null when no point has an elevation.
    /// </summary>
    internal static bc.ProfilePlotBase_t* CreateTrackProfilePlot(gdb.Track_t* aTrack, gdi.Rect_t* aRect) => NewTrackProfilePlot(string.Empty, aTrack);

    /// <summary>
    /// A profile plotter of the route's points sized to aRect: none here.
    /// </summary>
    internal static bc.ProfilePlotBase_t* CreateRouteProfilePlot(gdb.Route_t* aRoute, gdi.Rect_t* aRect) => null;

    /// <summary>
    /// Draws the plotter's profile into aArea of the page, in a black border.
    /// </summary>
    internal static void DrawProfilePlot(bc.ProfilePlotBase_t* aPlot, Graphics aGraphics, RectangleF aArea)
    {
        DrawProfileBorder(aGraphics, aArea, Color.Black);
        DrawProfileLine(aPlot, aGraphics, aArea);
    }

    static void DrawProfileBorder(Graphics aGraphics, RectangleF aArea, Color aColor)
    {
        using (Pen lPen = new Pen(aColor))
        {
            aGraphics.DrawRectangle(lPen, aArea.X, aArea.Y, aArea.Width, aArea.Height);
        }
    }

    /// <summary>
    /// Draws the plotter's elevations against the distance as a line across aArea, the lowest at
    /// the bottom and the highest at the top.
    /// </summary>
    static void DrawProfileLine(bc.ProfilePlotBase_t* aPlot, Graphics aGraphics, RectangleF aArea)
    {
        ProfileSeries_t lSeries = ProfileSeriesOf(aPlot);
        if (lSeries == null || lSeries.mElevations.Count < 2)
        {
            return;
        }
        double lLength = lSeries.mDistances[lSeries.mDistances.Count - 1];
        double lLow = double.MaxValue, lHigh = double.MinValue;
        foreach (double lElevation in lSeries.mElevations)
        {
            lLow = System.Math.Min(lLow, lElevation);
            lHigh = System.Math.Max(lHigh, lElevation);
        }
        PointF[] lPoints = new PointF[lSeries.mElevations.Count];
        for (int i = 0; i < lPoints.Length; i++)
        {
            float lX = aArea.Left + (lLength > 0 ? (float)(lSeries.mDistances[i] / lLength) * aArea.Width : 0f);
            float lY = aArea.Bottom - (lHigh > lLow ? (float)((lSeries.mElevations[i] - lLow) / (lHigh - lLow)) * aArea.Height : aArea.Height / 2f);
            lPoints[i] = new PointF(lX, lY);
        }
        using (Pen lPen = new Pen(Color.Black))
        {
            aGraphics.DrawLines(lPen, lPoints);
        }
    }
}
