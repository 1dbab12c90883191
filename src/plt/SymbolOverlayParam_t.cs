using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +20, 1 byte (bool), in src/Module1.PlotParams.cs:852
    [StructLayout(LayoutKind.Sequential, Size = 21)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SymbolOverlayParam_t { }
}
