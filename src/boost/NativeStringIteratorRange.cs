using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost
{
    // furthest access: +8, 12 bytes (NativeStd.zy), in src/Module1.CopyrightInfo.cs:785
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeStringIteratorRange { }
}
