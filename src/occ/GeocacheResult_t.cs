using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace occ
{
    // furthest access: +548, 5 bytes (Globals.Vector2), in src/Module1.GeocacheData.cs:29
    [StructLayout(LayoutKind.Sequential, Size = 553)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GeocacheResult_t { }
}
