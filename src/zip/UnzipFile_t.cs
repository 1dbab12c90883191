using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace zip
{
    // furthest access: +56, 8 bytes (zip.ProgressMonitorIntf_t*), in src/Module1.WorkerThreads.cs:563
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct UnzipFile_t { }
}
