using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace zip
{
    // furthest access: +132, 28 bytes (NativeStd.NativeString), in src/Module1.WorkerThreads.cs:555
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FileException_t { }
}
