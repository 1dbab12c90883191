using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as boost.multi_index.detail.NodeValueB (152 bytes) in src/Module1.LinkNodes.cs:657
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeA { }
}
