using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace snr
{
    // furthest access: +52, 16 bytes (bc.CallbackTimer_t), in src/Module1.AnimatorPlayback.cs:20
    [StructLayout(LayoutKind.Sequential, Size = 68)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SonarImageAnimator_t { }
}
