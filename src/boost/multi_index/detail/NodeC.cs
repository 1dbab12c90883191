using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // furthest access: +64, 16 bytes (boost.multi_index.detail.LinkB), in src/Module1.MultiIndexUnlink.cs:159
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeC { }
}
