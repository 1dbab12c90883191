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
    internal struct PlotInfoListNodes
    {
        // furthest access: a NativeStd.PlotInfoElement at +8, in src/Module1.ItemRendering.cs:208
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 68)]
        internal struct _Node
        {
        }
    }
}
