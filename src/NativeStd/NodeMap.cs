using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +28, 4 bytes (int), in src/Module1.EntryMaps.cs:333
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NodeMap
    {
        // furthest access: +4, 8 bytes (NativeStd.MapTreeCore._Node*), in src/Module1.HashContainers.cs:1245
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }

        // no offset is read or written through a pointer to it yet
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        internal struct iterator
        {
        }
    }
}
