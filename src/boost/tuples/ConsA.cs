using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.tuples
{
    // furthest access: +1, 1 byte (boost.tuples.TailA), in src/Module1.AlertTrees.cs:768
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ConsA { }
}
