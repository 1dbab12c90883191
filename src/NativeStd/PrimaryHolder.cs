using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +4, 1 bytes (Globals.PrimaryStore), in src/Module1.LineSections.cs:746
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    internal struct PrimaryHolder
    {
    }
}
