using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +4, 4 bytes (int), in src/Module1.PropertiesDisplay.cs:371
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct MDB_aux_info_tag_type
{
}
