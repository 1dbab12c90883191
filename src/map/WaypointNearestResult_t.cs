using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +8, 64 bytes (gdb.WaypointId_t), in src/Module1.ForeachContainers.cs:921
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WaypointNearestResult_t { }
}
