using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // used as geo.UserGrid_t (40 bytes) in src/Module1.Datums.cs:111
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Lon0Grid_t { }
}
