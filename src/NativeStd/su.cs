using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // no offset is read or written through a pointer to it yet
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct su
    {
        // furthest access: +8, 28 bytes (gdb.JnxTileId_t), in src/Module1.MapContainers.cs:86
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        internal struct _Node
        {
        }
    }
}
