using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// no offset is read or written through a pointer to it yet
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct Graphics2
{
    // furthest access: +56, 8 bytes (uint*), in src/Module1.AlertTrees.cs:426
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct DibSection_t
    {
    }
}
