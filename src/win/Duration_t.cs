using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +0, 4 bytes (int), in src/Module1.LoginDialogs.cs:380
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Duration_t { }
}
