using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace net
{
    // element stride 92 in src/Module1.OverlayDownloads.cs:23
    [StructLayout(LayoutKind.Sequential, Size = 92)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Download_t { }
}
