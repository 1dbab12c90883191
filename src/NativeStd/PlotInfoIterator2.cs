using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 8 bytes (bc.ProfilePlotBase_t.DataSeriesInfo_t*), in src/Module1.PlotParams.cs:48
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct PlotInfoIterator2
    {
    }
}
