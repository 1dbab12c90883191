using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace od
{
    // furthest access: +136, 1 byte (byte), in src/Module1.MapContainers.cs:694
    [StructLayout(LayoutKind.Sequential, Size = 137)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PartitionVars { }
}
