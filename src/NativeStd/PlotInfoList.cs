using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +20, 8 bytes (NativeStd.PlotInfoListNod._Node*), in src/Module1.ChartViewports.cs:184
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct PlotInfoList
    {
        // furthest access: +4, 4 bytes (int), in src/Module1.ItemRendering.cs:95
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct ListIterator
        {
        }
    }
}
