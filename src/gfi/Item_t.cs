using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gfi
{
    // furthest access: +8, 56 bytes (gdb.Name_t), in src/Module1.OverlayMaps.cs:120
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Item_t { }
}
