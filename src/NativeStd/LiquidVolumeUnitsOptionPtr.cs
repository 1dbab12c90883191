using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +0, 8 bytes (win.LiquidVolumeUnitsOptionPointee*), in src/Module1.TrackSegments.cs:942
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct LiquidVolumeUnitsOptionPtr
    {
    }
}
