using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jnx
{
    // furthest access: +76, 12 bytes (Globals.ValueHolder), in src/Module1.DeviceDownloads.cs:654
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Tile_t { }
}
