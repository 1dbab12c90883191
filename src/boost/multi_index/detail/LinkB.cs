using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // furthest access: +8, 8 bytes (boost.multi_index.detail.LinkA*), in src/Module1.MultiIndexUnlink.cs:190
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct LinkB
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.MultiIndexUnlink.cs:48
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct color_ref { }

        // furthest access: +0, 4 bytes (int), in src/Module1.MultiIndexUnlink.cs:36
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct parent_ref { }
    }
}
