using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr
{
    // furthest access: +0, 4 bytes (int), in src/Module1.FileTypeRecords.cs:87
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TimerSynchronizer { }
}
