using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.detail
{
    // furthest access: +12, 8 bytes (usg.DevicesInfoData_t*), in src/Module1.CopyrightInfo.cs:679
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DevicesInfoCountedImpl { }
}
