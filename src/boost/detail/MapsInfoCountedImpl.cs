using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.detail
{
    // furthest access: +12, 8 bytes (usg.MapsInfoData_t*), in src/Module1.CopyrightInfo.cs:647
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MapsInfoCountedImpl { }
}
