using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // used as plt.SolidBackgroundParam_t (12 bytes) in src/Module1.PlotParams.cs:129
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GridBackgroundParam_t { }
}
