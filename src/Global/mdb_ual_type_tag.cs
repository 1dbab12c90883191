using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +88, 24 bytes (NativeStd.PointerVector2), in src/Module1.GeocacheData.cs:1207
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct mdb_ual_type_tag { }
