using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +28, 28 bytes (NativeStd.NativeString), in src/Module1.MapContainers.cs:430
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Name_t { }
}
