using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost.detail
{
    // furthest access: +0, 8 bytes (boost.multi_index.ContainerB*), in src/Module1.ForeachContainers.cs:587
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteContainerAddressRef { }
}
