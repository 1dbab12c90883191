using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +0, 8 bytes (gdi.DibSection_t*), in src/Module1.PointerDeques.cs:349
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DibCanvasHandle
    {
        // furthest access: +0, 8 bytes (Globals.DibCanvasHandle*), in src/Module1.PointVectors.cs:350
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct DibCanvasHandleRef { }
    }
}
