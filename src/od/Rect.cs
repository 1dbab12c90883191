using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace od
{
    // furthest access: +8, 1 byte (byte), in src/Module1.MapContainers.cs:550
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Rect { }
}
