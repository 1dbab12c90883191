using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace thr
{
    // used as NativeStd.ArrayBuffer (28 bytes) in src/Module1.SonarEvents.cs:1020
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Stack_t { }
}
