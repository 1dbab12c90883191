using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // no offset is read or written through a pointer to it yet
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct aav
    {
        // furthest access: +537, 1 bytes (sbyte), in src/Module1.CopyrightInfo.cs:428
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 538)]
        internal struct _Node
        {
        }
    }
}
