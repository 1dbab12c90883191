using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 8 bytes (map.RegionShapeOverlay_t*), in src/Module1.OverlayDownloads.cs:439
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RegionShapePointer { }
}
