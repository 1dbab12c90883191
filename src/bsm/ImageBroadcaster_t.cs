using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace bsm
{
    // furthest access: +44, 12 bytes (gdi.ImageList_t), in src/Module1.GraphicsPaths.cs:1024
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ImageBroadcaster_t { }
}
