using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdx
{
    // furthest access: +36, 28 bytes (NativeStd.NativeString), in src/Module1.ListTrees.cs:107
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DataCardProgrammer_t { }
}
