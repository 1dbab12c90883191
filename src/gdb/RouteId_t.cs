using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +60, 1 byte (byte), in src/Module1.MapContainers.cs:441
    [StructLayout(LayoutKind.Sequential, Size = 61)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteId_t { }
}
