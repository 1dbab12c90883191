using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +104, 9 bytes (Globals.FlagHolder), in src/Module1.UserDataIds.cs:599
    [StructLayout(LayoutKind.Sequential, Size = 113)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RegistryEntries { }
}
