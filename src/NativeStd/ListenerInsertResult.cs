using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +8, 1 bytes (bool), in src/Module1.TreeInsert.cs:74
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    internal struct ListenerInsertResult
    {
    }
}
