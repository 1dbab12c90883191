using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +0, 4 bytes (int), in stubs/profiles/Module1.Profiles.cs:34
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ProfileManagerBase { }
}
