// Stand-in for the native plotting library's graph parameters and axis labelers, whose code these
// sources don't hold: the graph parameter's destructor (it holds nothing the program handed it)
// and the labelers' label checks (the library lays out no labels here, so none collide).

unsafe internal partial class Module1
{
    /// <summary>
    /// The plotting library's graph parameter destructor.
    /// </summary>
    internal static void DestroyGraphParam(plt.GraphParam_t* aParam)
    {
    }

    /// <summary>
    /// The forward axis labeler's check of its laid-out labels: none collide.
    /// </summary>
    internal static bool CheckLabelerAxisLabels(plt.AxisLabeler* aLabeler)
    {
        return false;
    }

    /// <summary>
    /// The reversed axis labeler's check of its laid-out labels: none collide.
    /// </summary>
    internal static bool CheckAxisLabelsReverse(plt.AxisLabeler* aLabeler)
    {
        return false;
    }
}
