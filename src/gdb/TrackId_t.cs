using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // element stride 64 in src/Module1.TrackVectors.cs:702
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackId_t { }
}
