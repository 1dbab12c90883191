using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.algorithm.detail
{
    // furthest access: +0, 8 bytes (NativeStd.locale*), in src/Module1.CopyrightInfo.cs:585
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct zx { }
}
