using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 8 bytes (map.Clickable_t**), in src/Module1.ForeachContainers.cs:976
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal unsafe partial struct ListIteratorBase3
    {
    }
}
