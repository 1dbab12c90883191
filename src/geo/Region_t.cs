using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // furthest access: +24, 20 bytes (geo.Box_t), in src/Module1.FolderLists.cs:334
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Region_t { }
}
