using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost
{
    // furthest access: +4, 8 bytes (boost.detail.shared_count), in src/Module1.CopyrightInfo.cs:224
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DevicesInfoSharedPtr { }
}
