using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +100, 16 bytes (gdi.Rect_t), in src/Module1.PlotParams.cs:1072
    [StructLayout(LayoutKind.Sequential, Size = 116)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CpdPlot { }
}
