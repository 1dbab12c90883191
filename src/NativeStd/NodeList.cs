using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +20, 8 bytes (NativeStd.ListNodesB._Node*), in src/Module1.OverlayDownloads.cs:645
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct NodeList
    {
        // furthest access: +12, 1 bytes (addr), in src/Module1.FindCriteria.cs:59
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 13)]
        internal struct _Node
        {
        }
    }
}
