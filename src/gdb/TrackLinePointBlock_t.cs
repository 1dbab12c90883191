using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +20, 32 bytes (geo.Polyline_t), in src/Module1.RouteTrees.cs:390
    [StructLayout(LayoutKind.Sequential, Size = 52)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackLinePointBlock_t { }
}
