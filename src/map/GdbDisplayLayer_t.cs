using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +151, 1 byte (sbyte), in src/Module1.PrintDrawing.cs:242
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GdbDisplayLayer_t { }
}
