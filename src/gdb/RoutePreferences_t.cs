using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // allocated with new(80) in src/Module1.ActivityProfiles.cs:668
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RoutePreferences_t { }
}
