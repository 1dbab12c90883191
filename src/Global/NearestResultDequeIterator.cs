using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// used as NearestResultDequeConstIterator (8 bytes) in src/Module1.PointVectors.cs:889
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NearestResultDequeIterator { }
