using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace tdb
{
    // furthest access: +4, 1 byte (NativeStd.CopyrightInfoSet), in src/Module1.CopyrightInfo.cs:1211
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Copyright_t
    {
        // furthest access: +36, 4 bytes (float), in src/Module1.PrintFooter.cs:219
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct CopyrightInfo_t { }
    }
}
