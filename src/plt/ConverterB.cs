using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +104, 4 bytes (int), in src/Module1.PlotParams.cs:1014
    [StructLayout(LayoutKind.Sequential, Size = 108)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ConverterB { }
}
