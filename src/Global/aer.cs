using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// used as NativeStd._Container_base_aux (32 bytes) in src/Module1.Drawing.cs:97
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct aer { }
