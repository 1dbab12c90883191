using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace doc
{
    // furthest access: +136, 4 bytes (int), in src/Module1.RouteWaypoints.cs:920
    [StructLayout(LayoutKind.Sequential, Size = 140)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Input_t { }
}
