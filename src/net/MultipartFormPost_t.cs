using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace net
{
    // used as NativeStd.MultipartFormPostCore (24 bytes) in src/Module1.NodeLists.cs:518
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MultipartFormPost_t
    {
        // element stride 100 in src/Module1.OverlayDownloads.cs:291
        [StructLayout(LayoutKind.Sequential, Size = 100)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Field_t { }
    }
}
