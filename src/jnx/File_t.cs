using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jnx
{
    // furthest access: +392, 1 byte (Globals.ajq), in src/Module1.DeviceDownloads.cs:721
    [StructLayout(LayoutKind.Sequential, Size = 393)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct File_t { }
}
