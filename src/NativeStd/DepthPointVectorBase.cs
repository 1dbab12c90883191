using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +8, 1 bytes (NativeStd.NativeStructOne), in src/Module1.ProfileListeners.cs:50
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    internal struct DepthPointVectorBase
    {
    }
}
