using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +4, 28 bytes (NativeStd.NativeString), in src/Module1.cs:166
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct MiniDump_t { }
}
