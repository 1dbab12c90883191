using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +32, 4 bytes (int), in src/Module1.RouteWaypoints.cs:699
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteTrail_t { }
}
