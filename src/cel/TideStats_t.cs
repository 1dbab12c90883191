using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cel
{
    // furthest access: +44, 24 bytes (NativeStd.TidePointVector), in src/Module1.TideExtremes.cs:934
    [StructLayout(LayoutKind.Sequential, Size = 68)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TideStats_t { }
}
