using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +16, 8 bytes (map.Clickable_t**), in src/Module1.ForeachContainers.cs:950
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe partial struct VectorStorage
    {
    }
}
