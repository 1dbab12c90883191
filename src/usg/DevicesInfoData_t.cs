using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace usg
{
    // furthest access: +52, 4 bytes (Globals.PointerSlot), in src/Module1.CopyrightInfo.cs:160
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DevicesInfoData_t { }
}
