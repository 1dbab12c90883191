using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.tuples
{
    // furthest access: +1, 1 byte (boost.tuples.TailE), in src/Module1.AlertTrees.cs:808
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ConsE { }
}
