using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace thr
{
    // furthest access: +0, 4 bytes (int), in stubs/thr/Module1.ThreadObjects.cs:45
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Proxy_t { }
}
