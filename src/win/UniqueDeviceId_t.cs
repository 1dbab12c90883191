using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +8, 4 bytes (Globals.PointerSlot), in src/bc/DeviceManager_t.cs:225
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct UniqueDeviceId_t { }
}
