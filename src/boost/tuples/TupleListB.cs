using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.tuples
{
    // furthest access: +1, 1 byte (boost.tuples.TupleTailB), in src/Module1.MultiIndexUnlink.cs:629
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TupleListB { }
}
