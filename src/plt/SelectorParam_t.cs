using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plt
{
    // furthest access: +56, 32 bytes (gdi.FontDescription_t), in src/Module1.HashedTrees.cs:1094
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SelectorParam_t { }
}
