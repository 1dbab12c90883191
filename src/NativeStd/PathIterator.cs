using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 4 bytes (int), in src/Module1.TileDescriptors.cs:1122
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe partial struct PathIterator
    {
    }
}
