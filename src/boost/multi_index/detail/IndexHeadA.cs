using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as boost.multi_index.detail.HeaderA (8 bytes) in src/Module1.MultiIndexUnlink.cs:149
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct IndexHeadA
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.MultiIndexUnlink.cs:42
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct link_info { }
    }
}
