using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // element stride 164 in src/Module1.EntryMaps.cs:649
    [StructLayout(LayoutKind.Sequential, Size = 164)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Area_t { }
}
