using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +12, 8 bytes (sbyte*), in src/Module1.SonarViews.cs:1030
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe partial struct BufferView
    {
    }
}
