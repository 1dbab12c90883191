using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +52, 1 byte (map.TrailImageList_t), in src/Module1.TrackSegments.cs:427
    [StructLayout(LayoutKind.Sequential, Size = 53)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ImageBroadcaster_t { }
}
