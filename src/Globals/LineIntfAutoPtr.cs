using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as LineIntfAutoPtrBase (8 bytes) in src/Module1.PointVectors.cs:106
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct LineIntfAutoPtr
    {
        // furthest access: +0, 8 bytes (Globals.LineIntfAutoPtr*), in src/Module1.PointVectors.cs:146
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct LineIntfAutoPtrRef { }
    }
}
