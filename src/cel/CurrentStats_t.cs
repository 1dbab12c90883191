using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cel
{
    // furthest access: +52, 1 byte (NativeStd.TreeSlot), in src/Module1.TideExtremes.cs:740
    [StructLayout(LayoutKind.Sequential, Size = 53)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CurrentStats_t { }
}
