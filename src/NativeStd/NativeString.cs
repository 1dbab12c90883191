using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // Size 28: the wide string as the native code lays it out (+4 buffer or pointer, +20 length, +24 capacity), allocated with @new(28u)
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct NativeString
    {
    }
}
