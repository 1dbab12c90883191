using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace tdb
{
    // furthest access: +0, 8 bytes (tdb.Product_t*), in src/Module1.ProductHolders.cs:16
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ProductSelection_t { }
}
