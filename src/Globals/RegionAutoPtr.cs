using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.RegionPointer (8 bytes) in src/Module1.RouteWaypoints.cs:20
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RegionAutoPtr
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.RouteWaypoints.cs:118
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoPtrRef { }
    }
}
