using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +20, 8 bytes (Globals.ScaleHolder), in src/Module1.TrackProfiles.cs:871
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AreaPlot
    {
        // furthest access: +8, 4 bytes (int), in src/Module1.TrackProfiles.cs:880
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct PlotInfo_t { }
    }
}
