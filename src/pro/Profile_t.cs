using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace pro
{
    // furthest access: +64, 4 bytes (int), in src/Module1.ActivityProfiles.cs:559
    [StructLayout(LayoutKind.Sequential, Size = 68)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Profile_t { }
}
