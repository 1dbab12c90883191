using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace zip
{
    // furthest access: +88, 8 bytes (zip.ProgressMonitorIntf_t*), in src/Module1.WorkerThreads.cs:581
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ZipFile_t { }
}
