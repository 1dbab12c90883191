using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +0, 8 bytes (map.DisplayLayerIntf_t*), in src/Module1.DatabaseEvents.cs:53
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct AllocatorPointer
    {
    }
}
