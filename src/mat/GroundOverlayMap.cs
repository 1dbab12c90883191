using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mat
{
    // used as NativeStd.BlockList (32 bytes) in src/Module1.GroundOverlays.cs:421
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GroundOverlayMap { }
}
