using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (ColorTree._Node*), in src/Module1.SortKeys.cs:605
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct ColorSet
    {
        // furthest access: +4, 8 bytes (ColorTree._Node*), in src/Module1.SortKeys.cs:663
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }
    }
}
