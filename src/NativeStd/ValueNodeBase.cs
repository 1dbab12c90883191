using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +8, 64 bytes (jnx.Layer_t), in src/Module1.HashedTrees.cs:648
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 76)]
    internal struct ValueNodeBase
    {
    }
}
