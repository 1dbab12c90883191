/*
 * Declares a one-byte native C++ type in Globals whose only member is a nested iterator type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    /// <summary>
    /// Stays one byte because a nested type adds no field; the iterator keeps its own 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ElementPointer
    {
        // furthest access: +4, 12 bytes (NativeStd.PointerVectorIterator), in src/Module1.GeocacheData.cs:967
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct iterator { }
    }
}
