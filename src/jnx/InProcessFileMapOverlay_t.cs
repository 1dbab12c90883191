using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jnx
{
    // furthest access: +136, 1 byte (Globals.aqf), in src/Module1.DeviceDownloads.cs:715
    [StructLayout(LayoutKind.Sequential, Size = 137)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct InProcessFileMapOverlay_t { }
}
