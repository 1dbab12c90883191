using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +8, 4 bytes (int), in src/Module1.HashedTrees.cs:898
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NodeTree
{
    // furthest access: a NativeStd.HashedContainer.const_iterator at +20, in src/Module1.HashedTrees.cs:985
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct Branch
    {
    }

    /// <summary>
    /// A node: count at +0, level at +4, then branches of 28 bytes from +8 (child at +16 of each);
    /// the size covers the header and the first branch, the one fixed offset the code reads.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    internal struct Node
    {
    }
}
