using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +136, 9 bytes (Globals.CoordinateSlot), in src/Module1.RouteWaypoints.cs:639
    [StructLayout(LayoutKind.Sequential, Size = 145)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Path_t { }
}
