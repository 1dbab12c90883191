using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +28, 1 byte (sbyte), in src/Module1.OverlayDownloads.cs:319
    [StructLayout(LayoutKind.Sequential, Size = 29)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct OverlayChangeInfo_t { }
}
