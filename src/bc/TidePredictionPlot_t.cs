using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native TidePredictionPlot_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct TidePredictionPlot_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 236)]
        internal unsafe struct TideProfileSeries_t
        {
            [StructLayout(LayoutKind.Sequential, Size = 12)]
            internal unsafe struct DepthPoint_t
            {
            }
        }
    }
}
