using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +20, 8 bytes (Globals.DeviceBlock*), in src/Module1.DeviceDownloads.cs:154
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    internal unsafe partial struct SmartDeviceVector
    {
    }
}
