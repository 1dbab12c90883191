using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace occ
{
    // furthest access: +512, 4 bytes (uint), in src/Module1.GeocacheDescriptions.cs:285
    [StructLayout(LayoutKind.Sequential, Size = 516)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CreateCacheJob_t { }
}
