using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +12, 8 bytes (bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t*), in src/Module1.TideExtremes.cs:996
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    internal struct DepthPointVector2
    {
    }
}
