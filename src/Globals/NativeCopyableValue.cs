using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 4 bytes (int), in src/Module1.HashContainers.cs:258
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeCopyableValue { }
}
