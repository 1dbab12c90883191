using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.foreach_detail_
{
    // furthest access: +0, 4 bytes (int), in src/Module1.ItemRendering.cs:301
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct KmlOverlayCursor { }
}
