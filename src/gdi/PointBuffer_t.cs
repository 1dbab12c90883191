using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    // used as NativeStd.GdiPointVector (24 bytes) in src/Module1.ForeachContainers.cs:762
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PointBuffer_t { }
}
