using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // furthest access: +324, 28 bytes (NativeStd.NativeMapObject), in src/Module1.EntryMaps.cs:88
    [StructLayout(LayoutKind.Sequential, Size = 352)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrailResult_t { }
}
