using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +12, 1 bytes (addr), in src/Module1.CanvasLayers.cs:707
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 13)]
    internal struct LayerInsertResult
    {
    }
}
