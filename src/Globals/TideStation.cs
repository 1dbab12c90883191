using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.TideStationPtr (8 bytes) in src/Module1.RouteIterators.cs:181
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TideStation
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.RouteIterators.cs:235
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoPtrRef { }
    }
}
