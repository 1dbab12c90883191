using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +20, 8 bytes (NativeStd.ResolutionOptionListNodes._Node*), in src/Module1.ProviderOverlays.cs:786
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct ProviderResolutionList
    {
        // furthest access: +4, 8 bytes (NativeStd.ResolutionOptionListNodes._Node*), in src/Module1.ProviderOverlays.cs:830
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct ProviderResolution
        {
        }

        // no offset is read or written through a pointer to it yet
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        internal struct ResolutionOptionIterator
        {
        }
    }
}
