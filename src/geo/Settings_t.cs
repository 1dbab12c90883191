using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // furthest access: +392, 4 bytes (int), in src/Module1.cs:398
    [StructLayout(LayoutKind.Sequential, Size = 396)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Settings_t { }
}
