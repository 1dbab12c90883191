using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.foreach_detail_
{
    // used as NativeStd.eu.const_iterator (12 bytes) in src/Module1.CopyrightInfo.cs:627
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct auto_any_base { }
}
