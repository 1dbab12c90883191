using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace geo
{
    // used as Globals.Exception_t (132 bytes) in src/Module1.cs:374
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct HeadingNameNotFound_t { }
}
