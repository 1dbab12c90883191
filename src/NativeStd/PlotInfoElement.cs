using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: a PlotInfoElement at +56, in src/Module1.SortKeys.cs:72
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    internal struct PlotInfoElement
    {
    }
}
