using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +240, 100 bytes (win.RegistryNodeA), in src/Module1.UserDataIds.cs:578
    [StructLayout(LayoutKind.Sequential, Size = 340)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Registry_t { }
}
