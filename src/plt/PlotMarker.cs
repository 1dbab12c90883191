using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +124, 4 bytes (int), in src/Module1.TrackProfiles.cs:688
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PlotMarker { }
}
