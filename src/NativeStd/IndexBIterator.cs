using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +0, 8 bytes (boost.multi_index.detail.NodeHandlerB*), in src/Module1.ActiveData.cs:458
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IndexBIterator
    {
    }
}
