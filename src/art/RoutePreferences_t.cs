using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace art
{
    // used as gdb.RoutePreferences_t (80 bytes) in src/Module1.DataExporters.cs:83
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RoutePreferences_t { }
}
