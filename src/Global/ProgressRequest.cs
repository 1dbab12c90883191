using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +4, 8 bytes (void*), in src/Module1.SyncRequests.cs:228
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct ProgressRequest
{
}
