using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.QueryPointer (8 bytes) in src/Module1.GeocacheDescriptions.cs:822
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct QueryHolder
    {
        // furthest access: +0, 8 bytes (Globals.QueryHolder*), in src/Module1.GeocacheDescriptions.cs:955
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct QueryHolderRef { }
    }
}
