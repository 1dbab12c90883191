using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.TimerInterfaceStore (4 bytes) in src/Module1.CurrentPredictions.cs:572
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TimerInterfaceHolder
    {
        // furthest access: +0, 4 bytes (int), in src/Module1.CurrentPredictions.cs:651
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct AutoPointerHolder { }
    }
}
