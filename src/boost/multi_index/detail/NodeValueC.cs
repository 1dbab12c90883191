using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // furthest access: +76, 148 bytes (boost.multi_index.detail.LinkNode), in src/Module1.ActiveData.cs:803
    [StructLayout(LayoutKind.Sequential, Size = 224)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeValueC { }
}
