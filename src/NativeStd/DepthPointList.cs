using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +12, 8 bytes (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*), in src/Module1.TickMarks.cs:152
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    internal struct DepthPointList
    {
    }
}
