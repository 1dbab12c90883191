using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdx
{
    // furthest access: +104, 28 bytes (NativeStd.NativeString), in src/Module1.LoginDialogs.cs:332
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DorlerenMtpDevice_t { }
}
