using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (LayerTreeNodes._Node*), in src/Module1.CanvasLayers.cs:737
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct LayerTree
    {
        // furthest access: +4, 8 bytes (NativeStd.LayerTreeVal._Node*), in src/Module1.PrintFooter.cs:21
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }

        // furthest access: +4, 8 bytes (LayerTreeNodes._Node*), in src/Module1.Layers.cs:46
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct iterator
        {
        }
    }
}
