using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace occ
{
    // furthest access: +32, 4 bytes (uint), in src/Module1.GeocacheData.cs:733
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct VisitsJob_t { }
}
