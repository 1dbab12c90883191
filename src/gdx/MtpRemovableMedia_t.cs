using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdx
{
    // furthest access: +160, 1 byte (byte), in src/Module1.DeviceDownloads.cs:300
    [StructLayout(LayoutKind.Sequential, Size = 161)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MtpRemovableMedia_t { }
}
