using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdi
{
    // furthest access: +16, 4 bytes (int), in src/Module1.NodeLists.cs:334
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DibSection_t { }
}
