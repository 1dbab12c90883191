using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mat
{
    // used as NativeStd.RouteList (32 bytes) in src/Module1.ChartViewports.cs:997
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MatrixBase2 { }
}
