using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +41, 1 byte (bool), in src/Module1.PlotParams.cs:123
    [StructLayout(LayoutKind.Sequential, Size = 42)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AreaPlotParam_t { }
}
