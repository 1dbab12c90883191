using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jnx
{
    // furthest access: +16, 28 bytes (NativeStd.IlBuffer), in src/Module1.DeviceDownloads.cs:634
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TileInfo_t { }
}
