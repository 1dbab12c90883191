using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 8 bytes (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*), in src/Module1.ProfileListeners.cs:298
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct DepthPointIterator
    {
    }
}
