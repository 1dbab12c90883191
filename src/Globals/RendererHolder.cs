using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +0, 8 bytes (gdi.GdiPlusRenderer_t*), in src/Module1.Layers.cs:85
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RendererHolder
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.TileDescriptors.cs:819
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct RendererAutoPointer { }
    }
}
