using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.detail
{
    // furthest access: +0, 4 bytes (int), in src/Module1.ItemRendering.cs:383
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct KmlOverlayPlainCursor { }
}
