using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // furthest access: +4, 8 bytes (boost.multi_index.detail.SequencedNode*), in src/Module1.Alerts.cs:50
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SequencedNode { }
}
