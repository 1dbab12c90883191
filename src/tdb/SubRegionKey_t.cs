using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace tdb
{
    // furthest access: +1, 1 byte (byte), in src/Module1.ProductCodes.cs:915
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SubRegionKey_t { }
}
