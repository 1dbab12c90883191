using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // furthest access: +4, 1 byte (NativeStd.FilterList), in src/Module1.RouteIterators.cs:820
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Filter_t { }
}
