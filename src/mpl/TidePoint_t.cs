using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // furthest access: +16, 8 bytes (double), in src/Module1.TideExtremes.cs:750
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TidePoint_t { }
}
