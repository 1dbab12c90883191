using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (NativeStd.DetailLevelMapNodes._Node*), in src/Module1.ProviderOverlays.cs:779
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct DetailLevelMap
    {
        // furthest access: +4, 8 bytes (NativeStd.DetailLevelMapNodes._Node*), in src/Module1.ProviderOverlays.cs:959
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }
    }
}
