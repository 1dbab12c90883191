using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +88, 1 byte (sbyte), in src/Module1.TickMarks.cs:106
    [StructLayout(LayoutKind.Sequential, Size = 89)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CovHandle { }
}
