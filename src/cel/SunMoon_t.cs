using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cel
{
    // furthest access: +12, 8 bytes (Globals.DibSectionHolder), in src/Module1.ChartViewports.cs:123
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SunMoon_t { }
}
