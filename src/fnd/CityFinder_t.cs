using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // furthest access: +156, 4 bytes (int), in src/Module1.ChartViewports.cs:742
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CityFinder_t { }
}
