// Stands in for the geo library's heading text of a vector (geo::Vector_t: its direction at +0,
// its range at +8 (GetVectorLength), a third component at +16 (GetVectorComponent)). The direction
// is an angle in radians clockwise from true north; the text is that heading in whole degrees
// from true north, or, when the settings' heading is the user's magnetic one, from magnetic north
// by the user's variation (east positive). The engine's magnetic variation model is not here.

using System;
using System.Globalization;

unsafe internal partial class Module1
{
    internal static string FormatHeading(geo.Vector_t* aVector)
    {
        if (aVector == null)
        {
            return string.Empty;
        }
        double lDegrees = *(double*)aVector * 180.0 / Math.PI;
        if (double.IsNaN(lDegrees) || double.IsInfinity(lDegrees))
        {
            return string.Empty;
        }
        bool lMagnetic = HeadingTakesUserVariation(GetSettingsHeadingName(GetSettings()));
        if (lMagnetic)
        {
            lDegrees -= GetUserMagneticVariation(GetSettings());
        }
        lDegrees = lDegrees % 360.0;
        if (lDegrees < 0.0)
        {
            lDegrees += 360.0;
        }
        int lWhole = (int)Math.Round(lDegrees) % 360;
        return lWhole.ToString(CultureInfo.CurrentCulture) + (lMagnetic ? "° M" : "° T");
    }
}
