using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // element stride 24 in src/Module1.RouteTrees.cs:497
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackLineSegment_t { }
}
