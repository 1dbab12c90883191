using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +112, 9 bytes (Globals.CoordinateSlot), in src/Module1.PrintDrawing.cs:500
    [StructLayout(LayoutKind.Sequential, Size = 121)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteStats_t { }
}
