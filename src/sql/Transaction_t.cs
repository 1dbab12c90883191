using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace sql
{
    // used as NativeStd.IlBuffer (28 bytes) in src/Module1.GeocacheDescriptions.cs:827
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Transaction_t { }
}
