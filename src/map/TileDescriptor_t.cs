using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // element stride 120 in src/Module1.TileDescriptors.cs:836
    [StructLayout(LayoutKind.Sequential, Size = 120)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TileDescriptor_t { }
}
