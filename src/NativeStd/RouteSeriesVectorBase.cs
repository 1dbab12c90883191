using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +16, 8 bytes (bc.ProfileRoutePlot_t.RouteProfileSeries_t*), in src/Module1.TickMarks.cs:289
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct RouteSeriesVectorBase
    {
    }
}
