using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // the interface part at +0 of gdb.RoutePreferences_t: its first word, which
    // AssignRoutePreferences (src/Module1.ActivityProfiles.cs:626) leaves alone while it copies bytes 4 to 75
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RoutePreferencesIntf_t { }
}
