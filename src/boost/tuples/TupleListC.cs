using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.tuples
{
    // furthest access: +1, 1 byte (boost.tuples.TupleTailC), in src/Module1.MultiIndexUnlink.cs:646
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TupleListC { }
}
