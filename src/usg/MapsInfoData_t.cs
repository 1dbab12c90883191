using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace usg
{
    // furthest access: +76, 4 bytes (Globals.NativeFlag2), in src/Module1.CopyrightInfo.cs:204
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MapsInfoData_t { }
}
