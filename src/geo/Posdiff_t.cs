using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // furthest access: +4, 4 bytes (geo.Semidiff_t), in src/Module1.MultiIndexUnlink.cs:593
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Posdiff_t { }
}
