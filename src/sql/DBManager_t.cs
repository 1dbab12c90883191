using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace sql
{
    // furthest access: +77, 1 byte (sbyte), in src/Module1.60.cs:401
    [StructLayout(LayoutKind.Sequential, Size = 78)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DBManager_t { }
}
