using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // used as NativeStd.SegmentVector (28 bytes) in src/Module1.TrackSegments.cs:110
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackLine_t { }
}
