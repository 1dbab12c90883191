using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace doc
{
    // used as Globals.Exception_t (132 bytes) in src/Module1.RouteWaypoints.cs:908
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct InvalidVersionException_t { }
}
