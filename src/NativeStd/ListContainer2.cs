using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +28, 4 bytes (int), in src/Module1.ChartViewports.cs:967
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct ListContainer2
    {
        // furthest access: +4, 8 bytes (NativeStd.MapTreeNode._Node*), in src/Module1.TreeBounds.cs:571
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }
    }
}
