using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // explicit layout: the fields and their offsets are in NodeSet2.Fields.cs
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal partial struct NodeSet2
    {
        // explicit layout: the fields and their offsets are in NodeSet2.Fields.cs
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal unsafe partial struct const_iterator
        {
        }
    }
}
