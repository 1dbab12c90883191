using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace doc
{
    // furthest access: +0, 4 bytes (uint), in src/Module1.RouteWaypoints.cs:931
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Info_t { }
}
