using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace snr
{
    // furthest access: +145, 1 byte (byte), in src/Module1.SonarViews.cs:324
    [StructLayout(LayoutKind.Sequential, Size = 146)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SonarDisplay_t { }
}
