using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +20, 32 bytes (gdi.FontDescription_t), in src/Module1.PlotParams.cs:359
    [StructLayout(LayoutKind.Sequential, Size = 52)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct LinearScaleParam_t { }
}
