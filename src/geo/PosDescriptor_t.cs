using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // used as NativeStd.NativeString (28 bytes) in src/Module1.OverlayMaps.cs:134
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PosDescriptor_t { }
}
