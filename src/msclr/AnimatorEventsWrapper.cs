using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr
{
    // used as NativeStd.AnimatorEventsHandle (4 bytes) in src/Module1.LinkNodes.cs:350
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AnimatorEventsWrapper { }
}
