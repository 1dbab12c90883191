using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.detail
{
    // furthest access: +0, 8 bytes (NativeStd.SecondaryTreeWrapper*), in src/Module1.OverlayDownloads.cs:85
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodePointerStore { }
}
