using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // furthest access: +28, 28 bytes (NativeStd.NativeString), in src/Module1.LoginDialogs.cs:513
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TokenCredentials_t { }
}
