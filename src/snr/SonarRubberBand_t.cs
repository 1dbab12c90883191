using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace snr
{
    // furthest access: +76, 1 byte (bool), in src/Module1.NodeLists.cs:189
    [StructLayout(LayoutKind.Sequential, Size = 77)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SonarRubberBand_t { }
}
