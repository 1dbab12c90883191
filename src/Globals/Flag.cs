using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +1, 1 byte (byte), in src/Module1.PrintDrawing.cs:699
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Flag { }
}
