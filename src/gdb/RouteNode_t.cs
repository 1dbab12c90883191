using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +256, 9 bytes (Globals.CoordinateSlot), in src/Module1.RouteWaypoints.cs:649
    [StructLayout(LayoutKind.Sequential, Size = 265)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteNode_t { }
}
