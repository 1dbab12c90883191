using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.tuples
{
    // furthest access: +1, 1 byte (boost.tuples.TailC), in src/Module1.AlertTrees.cs:788
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ConsC { }
}
