using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +8, 8 bytes (double), in src/Module1.PlotParams.cs:858
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ConverterBaseType_t { }
}
