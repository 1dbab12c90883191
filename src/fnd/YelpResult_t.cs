using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // furthest access: +380, 4 bytes (int), in src/Module1.CurrentPredictions.cs:716
    [StructLayout(LayoutKind.Sequential, Size = 384)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct YelpResult_t { }
}
