using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.PointerStore (8 bytes) in src/Module1.FolderLists.cs:263
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AutoPtrHolder
    {
        // furthest access: +0, 8 bytes (Globals.AutoPtrHolder*), in src/Module1.FolderLists.cs:323
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoPtrRef { }
    }
}
