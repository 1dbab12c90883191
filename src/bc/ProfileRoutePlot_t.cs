using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native ProfileRoutePlot_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct ProfileRoutePlot_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 568)]
        internal unsafe struct RouteProfileSeries_t
        {
            [StructLayout(LayoutKind.Sequential, Size = 16)]
            internal unsafe struct DepthPoint_t
            {
            }

            [StructLayout(LayoutKind.Sequential, Size = 32)]
            internal unsafe struct ViapointInfo_t
            {
            }
        }
    }
}
