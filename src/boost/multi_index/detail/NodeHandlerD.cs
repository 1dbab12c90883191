using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.multi_index.detail
{
    // used as gdb.KmlOverlayDataId_t (60 bytes) in src/Module1.ActiveData.cs:849
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NodeHandlerD { }
}
