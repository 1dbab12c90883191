using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as gdb.RouteId_t (61 bytes) in src/Module1.ActiveData.cs:743
    [StructLayout(LayoutKind.Sequential, Size = 61)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeHandlerB { }
}
