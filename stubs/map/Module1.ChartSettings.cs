// Stands in for the marine chart display settings of the native map engine, which these sources
// don't hold: which chart features the map draws (chart borders, spot depths, relief shading,
// tide level and current arrows, land points of interest, light sectors, navigation aids, photo
// and service points, tide and current stations) and the safety contour depth. It keeps the
// values the options hand it, for the session, and gives them back; a feature that was never set
// is drawn, and the safety contour starts at 0 m (none).

using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly Dictionary<string, bool> sChartFeatures = new Dictionary<string, bool>();
    static double sChartSafetyContour;

    internal static bool GetChartFeature(string aFeature)
    {
        lock (sChartFeatures)
        {
            bool lShown;
            return sChartFeatures.TryGetValue(aFeature, out lShown) ? lShown : true;
        }
    }

    internal static void SetChartFeature(string aFeature, bool aShown)
    {
        lock (sChartFeatures)
        {
            sChartFeatures[aFeature] = aShown;
        }
    }

    /// <summary>
    /// The safety contour depth, in metres.
    /// </summary>
    internal static double GetChartSafetyContour() => sChartSafetyContour;

    internal static void SetChartSafetyContour(double aMeters)
    {
        sChartSafetyContour = aMeters;
    }
}
