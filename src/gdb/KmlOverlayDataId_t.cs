using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +4, 56 bytes (gdb.Name_t), in src/Module1.MapContainers.cs:411
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct KmlOverlayDataId_t { }
}
