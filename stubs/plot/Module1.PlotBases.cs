// Stand-in for the native plotting library's plot base classes, whose code these sources don't
// hold: their destructors, which hold nothing the program handed them.

unsafe internal partial class Module1
{
    /// <summary>
    /// The plotting library's plot base destructor.
    /// </summary>
    internal static void DestructCpdPlotBase(plt.CpdPlot* aPlot)
    {
    }
}
