using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // used as NativeStd.NativeString (28 bytes) in src/Module1.UserDataIds.cs:1166
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ContactInfo_t { }
}
