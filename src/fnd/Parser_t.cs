using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // furthest access: +8, 1 byte (NativeStd.ParserDataVector), in src/Module1.Stylesheets.cs:1261
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Parser_t { }
}
