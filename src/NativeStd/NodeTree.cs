using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // explicit layout: the fields and their offsets are in NodeTree.Fields.cs
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal partial struct NodeTree
    {
        // furthest access: +12, 8 bytes (tdb.ProductSelectionListener_t*), in src/Module1.HashContainers.cs:508
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        internal struct _Node
        {
        }

        // explicit layout: the fields and their offsets are in NodeTree.Fields.cs
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal unsafe partial struct const_iterator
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
