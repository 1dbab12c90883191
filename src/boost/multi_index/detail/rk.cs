using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as boost.multi_index.detail.MultiIndexNodeRk (8 bytes) in src/Module1.ForeachContainers.cs:168
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct rk { }
}
