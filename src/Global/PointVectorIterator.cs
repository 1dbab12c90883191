using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// used as NativeStd.GdiPointConstIterator (12 bytes) in src/Module1.PointVectors.cs:703
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct PointVectorIterator { }
