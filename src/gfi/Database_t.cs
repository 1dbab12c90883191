using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gfi
{
    // furthest access: +908, 1 byte (byte), in src/Module1.LinkNodes.cs:66
    [StructLayout(LayoutKind.Sequential, Size = 909)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Database_t { }
}
