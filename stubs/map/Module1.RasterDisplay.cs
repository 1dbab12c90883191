// Stands in for the raster chart display settings of the native map engine, which these sources
// don't hold: the safety shading level (the chart is shaded from depth zero down to it) and the
// depth levels the selected raster charts offer for it. It keeps the level the program hands it,
// for the session, and gives it back (0 m, no shading, at first); no raster chart is selected,
// so no depth level is offered.

unsafe internal partial class Module1
{
    static double sRasterSafetyLevel;

    /// <summary>
    /// The safety shading level, in metres.
    /// </summary>
    internal static double GetRasterSafetyLevel() => sRasterSafetyLevel;

    internal static void SetRasterSafetyLevel(double aMeters)
    {
        sRasterSafetyLevel = aMeters;
    }

    /// <summary>
    /// The depth levels, in metres, that the selected raster charts offer as safety levels.
    /// </summary>
    internal static double[] GetRasterSafetyDepths()
    {
        return new double[0];
    }
}
