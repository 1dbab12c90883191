using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as gdb.WaypointId_t (64 bytes) in src/Module1.ActiveData.cs:682
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeHandlerA { }
}
