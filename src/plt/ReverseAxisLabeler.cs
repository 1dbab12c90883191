using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // used as plt.AxisLabeler (106 bytes) in src/Module1.TickMarks.cs:458
    [StructLayout(LayoutKind.Sequential, Size = 106)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ReverseAxisLabeler { }
}
