using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // furthest access: +48, 1 byte (byte), in src/Module1.Datums.cs:97
    [StructLayout(LayoutKind.Sequential, Size = 49)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Datum_t { }
}
