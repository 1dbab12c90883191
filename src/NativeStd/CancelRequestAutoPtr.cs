using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +0, 4 bytes (uint), in src/Module1.Paths.cs:143
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe partial struct CancelRequestAutoPtr
    {
    }
}
