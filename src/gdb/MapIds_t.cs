using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +16, 28 bytes (gdb.ExtFeatureId_t), in src/Module1.UserDataIds.cs:743
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MapIds_t { }
}
