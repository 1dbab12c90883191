using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Gdiplus
{
    // furthest access: +4, 8 bytes (Gdiplus.GpImage*), in src/Module1.PrintFooter.cs:991
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Image { }
}
