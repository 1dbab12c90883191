using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cel
{
    // furthest access: +52, 8 bytes (Globals.DibSectionHolder), in src/Module1.ChartViewports.cs:90
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Moonphase_t { }
}
