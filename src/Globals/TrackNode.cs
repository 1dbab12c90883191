using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +280, 1 byte (byte), in src/Module1.Datums.cs:912
    [StructLayout(LayoutKind.Sequential, Size = 281)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TrackNode { }
}
