using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (ByteKeyMapTree._Node*), in src/Module1.ProductCodes.cs:451
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct ByteKeyMap
    {
        // furthest access: +4, 8 bytes (ByteKeyMapTree._Node*), in src/Module1.ProductCodes.cs:595
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct const_iterator
        {
        }
    }
}
