using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // furthest access: +212, 20 bytes (geo.Box_t), in src/Module1.58.cs:523
    [StructLayout(LayoutKind.Sequential, Size = 232)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Provider_t { }
}
