using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace bsm
{
    // furthest access: +112, 64 bytes (gdb.TrackId_t), in src/Module1.TreeHeaders.cs:194
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct BaseStationClient_t { }
}
