// Module1.SemicircleConstants.cs: the angle constants of some of the native parts (the static
// values the native code set at start-up): pi, the full circle in semicircles (2^32), the
// semicircle radius (2^32 / 2 pi), the earth's equatorial radius in metres, and their ratios.
// Each value is written out in full, so none depends on the order in which the partial class's
// files initialise their fields.

using System;

unsafe internal partial class Module1
{
    const double SemicircleCircle = 4294967296.0;
    const double SemicircleRadius = 4294967296.0 / (2.0 * Math.PI);
    const double EarthEquatorialRadius = 6378137.0;

    // Module1.ActivityProfiles.cs
    internal static double Circumference = SemicircleCircle, CircumferenceB = SemicircleCircle;

    // Module1.PointVectors.cs
    internal static double ext = SemicircleCircle, exw = Math.PI, exu = SemicircleCircle / (2.0 * Math.PI), exx = 180.0 / Math.PI;
    internal static double faa = SemicircleCircle, fad = Math.PI, fab = SemicircleCircle / (2.0 * Math.PI), fae = 180.0 / Math.PI;
    internal static double fcb = Math.PI, fcc = 180.0 / Math.PI;
    internal static double fdh = SemicircleCircle, fdk = Math.PI, fdi = SemicircleCircle / (2.0 * Math.PI), fdl = 180.0 / Math.PI;

    // Module1.NodeLists.cs
    internal static double Pi1 = Math.PI, Pi2 = Math.PI, Pi3 = Math.PI;
    internal static double Circumference1 = SemicircleCircle, Circumference2 = SemicircleCircle;
    internal static double Radius1 = SemicircleRadius, Radius2 = SemicircleRadius;
    internal static double DegreesPerRadian1 = 180.0 / Math.PI;

    // Module1.GraphicsPaths.cs
    internal static double fxu = Math.PI, fxv = SemicircleRadius, fxw = 2.0 * Math.PI * SemicircleRadius, fxy = 360.0, fxz = 2.0 * Math.PI * SemicircleRadius / 360.0;
    internal static double fyo = Math.PI, fym = Math.PI / 180.0;
    internal static double fza = Math.PI, fyw = 180.0 / Math.PI, fyy = Math.PI / 180.0;

    // Module1.BrowserDialogs.cs
    internal static double BaseFactor = Math.PI, RadiusFactor = SemicircleRadius;
    internal static double RatioResult = 2.0 * Math.PI * SemicircleRadius / 360.0;
    internal static double NormalizeNumerator = SemicircleCircle, NormalizedValue = SemicircleCircle / (2.0 * Math.PI);

    // Module1.DatabaseEvents.cs
    internal static double gsa = Math.PI, gry = Math.PI / 180.0;

    // Module1.OverlayMaps.cs
    internal static double AngleUnitScale = SemicircleCircle, RadiansPerUnit = SemicircleCircle / (2.0 * Math.PI);

    // Module1.GroundOverlays.cs
    internal static double FactorA = Math.PI, FactorB = SemicircleRadius, DoubledProduct = 2.0 * Math.PI * SemicircleRadius;
    internal static double Divisor = 360.0, ScaledQuotient = 2.0 * Math.PI * SemicircleRadius / 360.0;
    internal static double HalfTurnDivisor = Math.PI, HalfTurnRatio = 180.0 / Math.PI;

    // Module1.ListTrees.cs
    internal static double ScaleMultiplier = SemicircleRadius, ScaleProduct = 2.0 * Math.PI * SemicircleRadius;
    internal static double ScaleDivisor = 360.0, ScaleRatio = 2.0 * Math.PI * SemicircleRadius / 360.0;

    // Module1.DataExporters.cs
    internal static double hku = Math.PI, hkv = SemicircleRadius, hkw = 2.0 * Math.PI * SemicircleRadius, hky = 360.0, hkz = 2.0 * Math.PI * SemicircleRadius / 360.0;

    // Module1.FindCriteria.cs
    internal static double EarthRadius = EarthEquatorialRadius, EarthCircumference = 2.0 * Math.PI * EarthEquatorialRadius;
    internal static double SemicirclesPerCircle = SemicircleCircle, MetersPerSemicircle = 2.0 * Math.PI * EarthEquatorialRadius / SemicircleCircle;
    internal static double SemicirclesPerDegree = SemicircleCircle / 360.0;
}
