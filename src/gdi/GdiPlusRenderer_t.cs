using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    // furthest access: +12, 8 bytes (Gdiplus.Graphics), in src/Module1.CanvasLayers.cs:519
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GdiPlusRenderer_t { }
}
