using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as boost.multi_index.detail.NodeValueE (148 bytes) in src/Module1.LinkNodes.cs:697
    [StructLayout(LayoutKind.Sequential, Size = 148)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeE { }
}
