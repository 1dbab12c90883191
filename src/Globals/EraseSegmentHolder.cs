using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +0, 8 bytes (bc.EraseSegment_t*), in src/Module1.Stylesheets.cs:671
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct EraseSegmentHolder { }
}
