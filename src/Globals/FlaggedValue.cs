using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // furthest access: +8, 1 byte (byte), in src/Module1.BrowserDialogs.cs:883
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FlaggedValue { }
}
