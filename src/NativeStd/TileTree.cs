using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (TileTreeBase._Node*), in src/Module1.ActiveData.cs:573
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct TileTree
    {
        // furthest access: +4, 8 bytes (TileTreeBase._Node*), in src/Module1.ActiveContainers.cs:240
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct iterator
        {
        }
    }
}
