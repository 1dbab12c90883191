using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.PointerHolder2 (8 bytes) in src/Module1.GeocacheData.cs:904
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AutoBuffer
    {
        // furthest access: +0, 8 bytes (Globals.AutoBuffer*), in src/Module1.GeocacheData.cs:1138
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoBufferRef { }
    }
}
