using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// explicit layout: the fields and their offsets are in DownloadEventsHandle.Fields.cs
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 4)]
internal unsafe partial struct DownloadEventsHandle
{
}
