using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +4, 8 bytes (bc.BackgroundTaskWorkerIntf_t*), in src/Module1.WorkerThreads.cs:44
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WorkerIntfRef { }
}
