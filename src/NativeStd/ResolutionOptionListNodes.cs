using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // no offset is read or written through a pointer to it yet
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ResolutionOptionListNodes
    {
        // furthest access: +8, 5 bytes (gcs.ProviderResolutionOption_t), in src/Module1.ProviderOverlays.cs:1075
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 13)]
        internal struct _Node
        {
        }
    }
}
