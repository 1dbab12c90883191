using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +32, 12 bytes (Globals.GloTrackBuffer), in src/Module1.LoginDialogs.cs:14
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    internal struct ElementNode
    {
    }
}
