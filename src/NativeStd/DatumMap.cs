using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 4 bytes (int), in src/Module1.Datums.cs:286
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct DatumMap
    {
        // furthest access: +4, 4 bytes (int), in src/Module1.Datums.cs:466
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct const_iterator
        {
        }
    }
}
