using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Gdiplus
{
    // furthest access: +4, 8 bytes (Gdiplus.GpBitmap*), in src/Module1.AlertTrees.cs:417
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Bitmap { }
}
