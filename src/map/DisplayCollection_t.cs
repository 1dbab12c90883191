using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +100, 1 byte (map.ScaleCollection_t), in src/Module1.TileDescriptors.cs:30
    [StructLayout(LayoutKind.Sequential, Size = 101)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DisplayCollection_t { }
}
