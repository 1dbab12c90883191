using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.AutoPtrStorage (8 bytes) in src/Module1.ListTrees.cs:864
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AutoPtr
    {
        // furthest access: +0, 8 bytes (Globals.AutoPtr*), in src/Module1.ListTrees.cs:922
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoPtrRef { }
    }
}
