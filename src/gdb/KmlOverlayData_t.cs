using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +96, 4 bytes (int), in src/Module1.HashedTrees.cs:1040
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct KmlOverlayData_t { }
}
