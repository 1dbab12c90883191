using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 24 bytes (NativeStd.PathVector), in src/Module1.TileDescriptors.cs:995
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SelectionSet
    {
        // furthest access: +4, 8 bytes (NativeStd.PathIterator), in src/Module1.TileDescriptors.cs:1014
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct iterator { }
    }
}
