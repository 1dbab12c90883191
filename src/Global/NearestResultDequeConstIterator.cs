using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// furthest access: +4, 4 bytes (int), in src/Module1.PointVectors.cs:931
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NearestResultDequeConstIterator { }
