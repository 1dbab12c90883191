using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native ProfileTrackPlot_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 366)]
    internal unsafe struct ProfileTrackPlot_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 586)]
        internal unsafe struct TrackProfileSeries_t
        {
            [StructLayout(LayoutKind.Sequential, Size = 9)]
            internal unsafe struct DepthPoint_t
            {
            }
        }
    }
}
