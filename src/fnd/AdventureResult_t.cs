using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // furthest access: +8, 12 bytes (Globals.AdventureSummaryPtr), in src/Module1.EntryMaps.cs:81
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AdventureResult_t { }
}
