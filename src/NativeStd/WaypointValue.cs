using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +64, 616 bytes (gdb.Waypoint_t), in src/Module1.MapContainers.cs:536
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 684)]
    internal struct WaypointValue
    {
    }
}
