using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ioa
{
    // furthest access: +68, 28 bytes (NativeStd.NativeString), in src/Module1.13.cs:208
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct BaseStationEvent_t
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.11.cs:291
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct UserAlert_t { }
    }
}
