using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +0, 8 bytes (gdb.LineIntf_t*), in src/Module1.PointVectors.cs:123
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct LineIntfAutoPtrBase { }
