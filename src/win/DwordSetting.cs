using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +96, 8 bytes (Globals.BufferSlot), in src/Module1.AlertTrees.cs:8
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DwordSetting { }
}
