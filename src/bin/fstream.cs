using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace bin
{
    // furthest access: +1144, 1 byte (bin.ios), in src/Module1.OverlayDownloads.cs:367
    [StructLayout(LayoutKind.Sequential, Size = 1145)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct fstream { }
}
