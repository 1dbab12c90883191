using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +240, 4 bytes (int), in src/Module1.UserDataIds.cs:708
    [StructLayout(LayoutKind.Sequential, Size = 244)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MapAddressNearestResult_t { }
}
