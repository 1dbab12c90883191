using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +176, 4 bytes (Globals.DaqHandle), in src/plt/Module1.cs:107
    [StructLayout(LayoutKind.Sequential, Size = 180)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PlotObject { }
}
