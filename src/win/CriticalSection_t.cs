using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +24, 1 byte (byte), in src/Module1.WorkerThreads.cs:487
    [StructLayout(LayoutKind.Sequential, Size = 25)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CriticalSection_t { }
}
