using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // no offset is read or written through a pointer to it yet
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct MapNodeBase
    {
        // furthest access: +93, 1 bytes (sbyte), in src/Module1.KeyedLookups.cs:210
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 96)]
        internal struct _Node
        {
        }
    }
}
