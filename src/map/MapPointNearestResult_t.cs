using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +344, 4 bytes (int), in src/Module1.UserDataIds.cs:726
    [StructLayout(LayoutKind.Sequential, Size = 348)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MapPointNearestResult_t { }
}
