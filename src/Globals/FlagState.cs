using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 1 byte (byte), in src/Module1.GeoValues.cs:51
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FlagState { }
}
