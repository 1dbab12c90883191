using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // used as Globals.Exception_t (132 bytes) in src/Module1.DatabaseEvents.cs:312
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct KeyNotFound_t { }
}
