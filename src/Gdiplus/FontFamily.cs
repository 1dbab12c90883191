using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Gdiplus
{
    // furthest access: +0, 8 bytes (Gdiplus.GpFontFamily*), in src/Module1.PrintDrawing.cs:204
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FontFamily { }
}
