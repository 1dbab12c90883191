using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +0, 8 bytes (Gdiplus.Bitmap*), in src/Module1.Stylesheets.cs:899
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct BitmapAutoPtr
    {
    }
}
