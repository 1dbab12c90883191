using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +184, 1 byte (map.DisplayList_t), in src/0x00400000+0x5b18d0.exe.cs:923
    [StructLayout(LayoutKind.Sequential, Size = 185)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Display_t { }
}
