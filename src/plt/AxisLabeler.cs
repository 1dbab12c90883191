using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +105, 1 byte (sbyte), in src/Module1.TickMarks.cs:360
    [StructLayout(LayoutKind.Sequential, Size = 106)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AxisLabeler { }
}
