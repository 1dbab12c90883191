using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +1030, 2 bytes (char), in src/Module1.ChartViewports.cs:709
    [StructLayout(LayoutKind.Sequential, Size = 1032)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PathParts { }
}
