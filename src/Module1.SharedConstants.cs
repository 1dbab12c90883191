// Module1.SharedConstants.cs: constants and C runtime functions that Module1.ProfileListeners.cs to
// Module1.ResourceManager.cs share with other parts' files (Module1.ActivityProfiles.cs, Module1.BrowserDialogs.cs, Module1.DeviceFiles.cs,
// Module1.HashedTrees.cs, Module1.PlotParams.cs): pi, the semicircle radius (2^32 / 2 pi) and the circle's length
// in semicircles, with their ratios; fabsf and sqrt of the C runtime.

using System;

unsafe internal partial class Module1
{
    internal static double HalfTurnValue = Math.PI;
    internal static double Radius = (4294967296.0 / (2.0 * Math.PI)), RadiusB = (4294967296.0 / (2.0 * Math.PI)), CircleRadius = (4294967296.0 / (2.0 * Math.PI));
    internal static double ScaledProduct = (2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)));
    internal static double RatioDivisor = 360.0;
    internal static double ProductRatio = (2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI))) / 360.0;
    internal static double DegreesFactor = 180.0 / Math.PI, DegreesPerRadianB = 180.0 / Math.PI, DegreesPerUnit = 180.0 / Math.PI;

    /// <summary>fabsf of the C runtime (abs of a float).</summary>
    internal static float abs(float x) => Math.Abs(x);

    internal static double sqrt(double x) => Math.Sqrt(x);
}
