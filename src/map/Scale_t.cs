using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +12, 4 bytes (Globals.ProjectorStorage), in src/Module1.TileDescriptors.cs:395
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Scale_t { }
}
