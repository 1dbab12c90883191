using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 8 bytes (bc.TidePredictionPlot_t.TideProfileSeries_t.DepthPoint_t*), in src/Module1.ProviderOverlays.cs:100
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct DepthPointConstIterator
    {
    }
}
