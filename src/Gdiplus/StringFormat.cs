using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Gdiplus
{
    // furthest access: +0, 8 bytes (Gdiplus.GpStringFormat*), in src/Module1.PrintDrawing.cs:99
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct StringFormat { }
}
