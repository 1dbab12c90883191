using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +60, 4 bytes (gdb.WaypointType_t), in src/Module1.CopyrightInfo.cs:1039
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WaypointId_t { }
}
