using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // used as NativeStd.SequenceNode (28 bytes) in src/Module1.TrackProfiles.cs:424
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackSegment_t
    {
        // furthest access: +896, 9 bytes (Globals.CoordinateSlot), in src/Module1.PrintDrawing.cs:727
        [StructLayout(LayoutKind.Sequential, Size = 905)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Stats_t { }
    }
}
