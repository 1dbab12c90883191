using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // used as plt.CpdPlot (116 bytes) in src/Module1.PlotVectors.cs:885
    [StructLayout(LayoutKind.Sequential, Size = 116)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PlotDetail
    {
        // furthest access: +8, 8 bytes (plt.Cpg*), in src/Module1.TickMarks.cs:481
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct PlotInfo_t { }
    }
}
