// Module1.ScaleConstants.cs: the angle constants of some of the native parts (the static values that
// each native source file kept as its own copy and derived at start-up): pi, one full circle
// in semicircles (2^32), the semicircle radius (2^32 / 2 pi), the earth's equatorial radius in
// metres, and the ratios that the files' Compute/Init/Update routines derive from them. Each value
// is written out in full, so none depends on the order in which the partial class's files
// initialise their fields. The print margin limits of Module1.PrintDrawing.cs are at the end.

using System;

unsafe internal partial class Module1
{
    // Module1.DeviceFiles.cs
    internal static double AltitudeScaleBase = Math.PI, AltitudeDegreeScale = 180.0 / Math.PI;
    internal static double CircleUnits = 4294967296.0;

    // Module1.LoginDialogs.cs
    internal static double iza = Math.PI, izb = 180.0 / Math.PI;

    // Module1.GeocacheData.cs
    internal static double izt = Math.PI, izr = Math.PI / 180.0;
    internal static double jbm = 4294967296.0, jbp = Math.PI, jbn = 4294967296.0 / (2.0 * Math.PI);

    // Module1.RouteIterators.cs
    internal static double FullCircleUnits1 = 4294967296.0, UnitsPerRadian1 = 4294967296.0 / (2.0 * Math.PI);
    internal static double FullCircleUnits3 = 4294967296.0, UnitsPerRadian3 = 4294967296.0 / (2.0 * Math.PI);
    internal static double Pi4 = Math.PI, FullCircleUnits4 = 4294967296.0, UnitsPerRadian4 = 4294967296.0 / (2.0 * Math.PI);
    internal static double Pi5 = Math.PI, FullCircleUnits5 = 4294967296.0, UnitsPerRadian5 = 4294967296.0 / (2.0 * Math.PI),
        DegreesPerRadian5 = 180.0 / Math.PI;

    // Module1.DeviceDownloads.cs (lhx turns the radians of Math.Atan2 into degrees in GetAngleToBoxCenter)
    internal static double lfv = 4294967296.0, lfy = Math.PI, lfw = 4294967296.0 / (2.0 * Math.PI), lfz = 180.0 / Math.PI;
    internal static double lib = Math.PI, lhx = 180.0 / Math.PI, lhz = Math.PI / 180.0;

    // Module1.HashedTrees.cs
    internal static double ProductFactorX = Math.PI, ProductFactorY = 4294967296.0 / (2.0 * Math.PI), ProductDivisor = 360.0;
    internal static double CircleCircumference = 4294967296.0, CircumferenceDivisor = 360.0,
        CircumferencePerUnit = 4294967296.0 / 360.0;

    // Module1.ForeachContainers.cs
    internal static double lnt = 4294967296.0, lpx = Math.PI, lnu = 4294967296.0 / (2.0 * Math.PI), lpy = 180.0 / Math.PI;
    internal static double lqz = 4294967296.0, lrc = Math.PI, lra = 4294967296.0 / (2.0 * Math.PI), lrd = 180.0 / Math.PI;
    internal static double ltg = Math.PI, lte = Math.PI / 180.0;

    // Module1.LineSections.cs (ScaleFactor, semicircles per radian, and Divisor are shared, see
    // Module1.AngleFactors.cs and Module1.SemicircleConstants.cs; the scaled and product inputs are
    // set by nothing in the sources and stay 0)
    internal static double FirstAngle = Math.PI, FirstHalfTurnRatio = Math.PI / 180.0;
    internal static double SecondAngle = Math.PI, SecondHalfTurnRatio = Math.PI / 180.0;
    internal static double Dividend = 4294967296.0, HalfQuotient = 4294967296.0 / (2.0 * 360.0), DegreesPerDivisor = 180.0 / 360.0;
    internal static double BaseAngle = Math.PI, HalfTurnsPerBaseAngle = 180.0 / Math.PI, BaseAngleHalfTurns = Math.PI / 180.0;
    internal static double ScaleInput, ScaledInput, UnscaledInput, UnscaledQuotient, SecondScaleInput, SecondScaledInput,
        SquaredScaleInput, SquaredScaledInput;
    internal static double FullTurnValue = 4294967296.0, FullTurnFraction = 4294967296.0 / 360.0,
        DegreesPerFullTurnValue = 360.0 / 4294967296.0, FullTurnPerDoubleBase = 4294967296.0 / (2.0 * Math.PI);
    internal static double ProductFactor = 6378137.0, DoubleBaseProduct = 2.0 * Math.PI * 6378137.0,
        ProductPerFullTurn = 2.0 * Math.PI * 6378137.0 / 4294967296.0;
    internal static double ProductInput, ProductInputPerFactor;

    // Module1.PrintFooter.cs
    internal static double sMapExtent = 4294967296.0, sDegreeUnits = Math.PI, sHalfExtent = 4294967296.0 / (2.0 * Math.PI),
        sDegreeScale = 180.0 / Math.PI;
    internal static double sGradientUnits = Math.PI, sGradientScale = 180.0 / Math.PI;
    internal static double sScreenScale = Math.PI, sScreenBase = 4294967296.0 / (2.0 * Math.PI), sScreenWidth = 360.0,
        sScreenHeight = 4294967296.0, sScreenRatio = 4294967296.0 / 360.0;

    // Module1.PrintDrawing.cs
    internal static double mir = Math.PI, mis = Math.PI / 180.0;
    internal static double mle = 4294967296.0, mlh = Math.PI, mlf = 4294967296.0 / (2.0 * Math.PI), mli = 180.0 / Math.PI;
    internal static double mnj = 4294967296.0, mpi = Math.PI, mnk = 4294967296.0 / (2.0 * Math.PI), mpj = 180.0 / Math.PI;

    /// <summary>
    /// The print margins: the widest margin the page setup accepts, in inches (ConfigureMarginBounds),
    /// and the inches per millimetre that GetMarginInHundredths turns a metric margin into
    /// hundredths of an inch with.
    /// </summary>
    internal static double mkv = 10.0, mkw = MillimetersToInches;
}
