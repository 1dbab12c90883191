/*
 * Declares ScreenMapSet as an opaque one-byte native type that carries a nested iterator layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    /// <summary>
    /// The nested const_iterator is a separate 12-byte type, not a field, so the outer struct stays
    /// at one byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ScreenMapSet
    {
        // furthest access: +4, 8 bytes (NativeStd.ScreenMapList.const_iterator), in src/Module1.RouteIterators.cs:894
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct const_iterator { }
    }
}
