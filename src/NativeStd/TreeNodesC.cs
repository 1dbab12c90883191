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
    internal struct TreeNodesC
    {
        // furthest access: +8, 8 bytes (NativeStd.TreeNodesC._Node*), in src/Module1.OverlayDownloads.cs:823
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        internal struct _Node
        {
        }
    }
}
