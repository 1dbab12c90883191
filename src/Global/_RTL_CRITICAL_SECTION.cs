using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>The kernel's CRITICAL_SECTION, 24 bytes in the 32-bit layout; Module1 keys its monitor on the address.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct _RTL_CRITICAL_SECTION { }
