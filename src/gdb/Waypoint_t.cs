using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +588, 28 bytes (NativeStd.NativeString), in src/Module1.UserDataIds.cs:811
    [StructLayout(LayoutKind.Sequential, Size = 616)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Waypoint_t { }
}
