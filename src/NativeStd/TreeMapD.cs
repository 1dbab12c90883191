using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +24, 8 bytes (NativeStd.TreeTraitsD._Node*), in src/Module1.WorkerThreads.cs:1086
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct TreeMapD
    {
        // no offset is read or written through a pointer to it yet
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        internal struct iterator
        {
        }
    }
}
