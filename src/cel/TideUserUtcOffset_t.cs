using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cel
{
    // furthest access: +8, 1 byte (byte), in src/Module1.TideExtremes.cs:725
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TideUserUtcOffset_t { }
}
