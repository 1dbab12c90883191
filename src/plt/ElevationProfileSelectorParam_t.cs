using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // used as plt.SelectorParam_t (88 bytes) in src/Module1.PlotParams.cs:364
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ElevationProfileSelectorParam_t { }
}
