using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.foreach_detail_
{
    // furthest access: +0, 8 bytes (NativeStd.CopyrightInfoSet*), in src/Module1.CopyrightInfo.cs:579
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CopyrightForeachPointerHolder { }
}
