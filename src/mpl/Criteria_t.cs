using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // furthest access: +24, 5 bytes (mpl.Filter_t), in src/Module1.RouteIterators.cs:815
    [StructLayout(LayoutKind.Sequential, Size = 29)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Criteria_t { }
}
