using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +416, 1 byte (win.PrefsNodeA), in src/Module1.UserDataIds.cs:869
    [StructLayout(LayoutKind.Sequential, Size = 417)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WaypointPreferences_t { }
}
