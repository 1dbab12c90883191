using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 28 bytes (NativeStd.VectorBase), in src/Module1.DataExporters.cs:710
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ExporterVector
    {
        // furthest access: +4, 12 bytes (NativeStd.IteratorBase2), in src/Module1.DataExporters.cs:715
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct const_iterator { }
    }
}
