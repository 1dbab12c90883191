using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +20, 1 bytes (NativeStd.SwapOperator), in src/Module1.GroundOverlays.cs:1111
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 21)]
    internal struct TrackIdStorage
    {
    }
}
