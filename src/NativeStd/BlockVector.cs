using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +16, 8 bytes (gdb.TrackLinePointBlock_t*), in src/Module1.RouteTrees.cs:455
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe partial struct BlockVector
    {
    }
}
