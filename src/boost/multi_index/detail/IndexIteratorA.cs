using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // furthest access: +0, 8 bytes (boost.multi_index.detail.NodeValueA*), in src/Module1.AlertTrees.cs:821
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct IndexIteratorA { }
}
