using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 32 bytes (NearestResultQueue), in src/Module1.PointVectors.cs:556
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct LegendItem { }
}
