using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mat
{
    // furthest access: +136, 4 bytes (Globals.NativePointer), in src/Module1.Datums.cs:47
    [StructLayout(LayoutKind.Sequential, Size = 140)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Units_t { }
}
