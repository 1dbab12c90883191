using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (NativeStd.CapabilitySet._Node*), in src/Module1.GroundOverlays.cs:571
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CapabilitySet
    {
        // furthest access: +12, 4 bytes (int), in src/bc/Device_t.cs:107
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        internal struct _Node
        {
        }

        // no offset is read or written through a pointer to it yet
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        internal struct const_iterator
        {
        }
    }
}
