using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mat
{
    // furthest access: +32, 12 bytes (mat.MatrixBase), in src/Module1.HashedTrees.cs:668
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MatrixContainer { }
}
