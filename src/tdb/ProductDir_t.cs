using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace tdb
{
    // furthest access: +32, 1 byte (NativeStd.zz), in src/Module1.CopyrightInfo.cs:130
    [StructLayout(LayoutKind.Sequential, Size = 33)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ProductDir_t
    {
        // used as Globals.Exception_t (132 bytes) in src/Module1.CopyrightInfo.cs:136
        [StructLayout(LayoutKind.Sequential, Size = 132)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct ProductNotFound_t { }
    }
}
