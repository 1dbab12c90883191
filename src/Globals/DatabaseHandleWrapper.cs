using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.DatabaseHandle (8 bytes) in src/Module1.DatabaseEvents.cs:769
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DatabaseHandleWrapper
    {
        // furthest access: +0, 8 bytes (Globals.DatabaseHandleWrapper*), in src/Module1.TrackSegments.cs:726
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct beg { }
    }
}
