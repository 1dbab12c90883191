using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +96, 4 bytes (Globals.PointerSlot), in src/Module1.CopyrightInfo.cs:1005
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RegistryNodeA { }
}
