using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +28, 8 bytes (gdi.Point_t), in src/Module1.ForeachContainers.cs:908
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ClickableStack_t { }
}
