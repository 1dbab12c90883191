using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +120, 9 bytes (Globals.CoordinateSlot), in src/Module1.TrackVectors.cs:1073
    [StructLayout(LayoutKind.Sequential, Size = 129)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Trackpoint_t { }
}
