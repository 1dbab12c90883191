using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.detail
{
    // furthest access: +0, 8 bytes (boost.detail.sp_counted_base*), in src/Module1.CopyrightInfo.cs:1169
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct shared_count { }
}
