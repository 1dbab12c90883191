using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // furthest access: +32, 8 bytes (double), in src/Module1.UserDataIds.cs:485
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct UserGrid_t { }
}
