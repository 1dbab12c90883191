using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +28, 4 bytes (int), in src/Module1.ProviderOverlays.cs:649
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct JnxOverlayMap
    {
        // furthest access: +4, 8 bytes (void*), in src/Module1.GroundOverlays.cs:96
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }

        // furthest access: +0, 8 bytes (ulong), in src/Module1.OverlaySets.cs:165
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator
        {
        }
    }
}
