using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    // element stride 16 in src/Module1.PrintFooter.cs:655
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Rect_t { }
}
