using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// used as NativeStd._Iterator_base_aux (8 bytes) in src/Module1.PointVectors.cs:826
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct PointVectorIteratorBase { }
