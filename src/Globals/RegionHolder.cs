using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.RegionAutoPtr (8 bytes) in src/Module1.PrintFooter.cs:292
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RegionHolder
    {
        // furthest access: +0, 8 bytes (Globals.RegionHolder*), in src/Module1.PrintFooter.cs:623
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct RegionRef { }
    }
}
