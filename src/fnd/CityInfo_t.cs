using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // element stride 152 in src/Module1.FindCriteria.cs:364
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CityInfo_t { }
}
