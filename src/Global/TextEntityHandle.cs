using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +204, 8 bytes (mpl.TextEntity_t*), in src/Module1.ItemRendering.cs:57
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 212)]
internal struct TextEntityHandle
{
}
