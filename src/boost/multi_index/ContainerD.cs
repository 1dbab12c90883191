using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index
{
    // furthest access: +9, 8 bytes (boost.multi_index.detail.HeaderD), in src/Module1.MultiIndexUnlink.cs:398
    [StructLayout(LayoutKind.Sequential, Size = 17)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ContainerD { }
}
