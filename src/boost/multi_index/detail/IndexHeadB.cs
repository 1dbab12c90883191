using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as boost.multi_index.detail.HeaderB (8 bytes) in src/Module1.MultiIndexUnlink.cs:226
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct IndexHeadB
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.LinkNodes.cs:842
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct link_info { }
    }
}
