using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 80 bytes (gdb.JnxOverlayData_t.JnxDeviceUnlock_t), in src/Module1.KeyedLookups.cs:51
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 84)]
    internal struct KeyValuePair2
    {
    }
}
