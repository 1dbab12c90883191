// Module1.AngleFactors.cs: the angle constants that each native source file kept as its own
// static copy: pi, one full circle in semicircles (2^31 semicircles are 180 degrees), and the
// factors derived from them (the callers' Update/Compute routines derive them the same way).

using System;

unsafe internal partial class Module1
{
    internal static double PiValue = Math.PI, PiValue2 = Math.PI, PiValue3 = Math.PI, PiValue4 = Math.PI;

    internal static double SemicircleRange = 4294967296.0, SemicircleRange2 = 4294967296.0,
        SemicircleRange3 = 4294967296.0, SemicircleRange4 = 4294967296.0;

    // Semicircles per radian: full circle / (2 pi).
    internal static double SemicirclesPerRadian = 4294967296.0 / (2.0 * Math.PI), SemicirclesPerRadian2 = 4294967296.0 / (2.0 * Math.PI),
        SemicirclesPerRadian3 = 4294967296.0 / (2.0 * Math.PI), SemicirclesPerRadian4 = 4294967296.0 / (2.0 * Math.PI);

    // Degrees per radian: 180 / pi.
    internal static double DegreesPerRadian = 180.0 / Math.PI, DegreesPerRadian2 = 180.0 / Math.PI,
        DegreesPerRadian3 = 180.0 / Math.PI, DegreesPerRadian4 = 180.0 / Math.PI;

    // Pi as the half circle of the angle helpers, the full circle in semicircles as their base, and
    // what ComputeScaleFactor, ComputeInverseAngleScale and ComputeRadianScale derive from them.
    internal static double HalfCircleAngle = Math.PI, HalfCircleValue = Math.PI, ScaleBase = 4294967296.0;
    internal static double ScaleFactor = 4294967296.0 / (2.0 * Math.PI);
    internal static double InverseAngleScale = 180.0 / Math.PI;
    internal static double RadianScale = Math.PI / 180.0;
}
