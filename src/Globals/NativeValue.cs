using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.LocalReferencePtr (8 bytes) in src/Module1.WorkerThreads.cs:14
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeValue
    {
        // furthest access: +0, 8 bytes (Globals.NativeValue*), in src/Module1.WorkerThreads.cs:126
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoPtrRef { }
    }
}
