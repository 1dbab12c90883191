using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +0, 8 bytes (void*), in src/Module1.WorkerThreads.cs:68
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GcHandleHolder
{
}
