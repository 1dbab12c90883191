using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace tdb
{
    // furthest access: +4, 1 byte (NativeStd.SubRegionNameList), in src/Module1.RouteIterators.cs:53
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SubRegionNames_t { }
}
