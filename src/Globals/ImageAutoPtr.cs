using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.GdiImageAutoPtr (8 bytes) in src/Module1.Stylesheets.cs:808
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ImageAutoPtr
    {
        // furthest access: +0, 8 bytes (Globals.ImageAutoPtr*), in src/Module1.Stylesheets.cs:942
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct ImageAutoPtrRef { }
    }
}
