using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gfi
{
    // furthest access: +936, 8 bytes (win.Mutex_t), in src/Module1.WorkerThreads.cs:550
    [StructLayout(LayoutKind.Sequential, Size = 944)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AppDatabase_t { }
}
