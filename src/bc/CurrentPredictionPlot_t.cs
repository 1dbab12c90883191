using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native CurrentPredictionPlot_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct CurrentPredictionPlot_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 372)]
        internal unsafe struct CurrentProfileSeries_t
        {
            [StructLayout(LayoutKind.Sequential, Size = 16)]
            internal unsafe struct Point_t
            {
            }
        }
    }
}
