using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // furthest access: +52, 4 bytes (int), in src/Module1.ProviderOverlays.cs:529
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ServerSession_t { }
}
