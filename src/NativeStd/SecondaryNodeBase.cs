using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +8, 44 bytes (mat.MatrixContainer), in src/Module1.HashedTrees.cs:652
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 52)]
    internal struct SecondaryNodeBase
    {
    }
}
