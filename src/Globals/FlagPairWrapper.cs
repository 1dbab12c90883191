using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as Globals.Flag (2 bytes) in src/Module1.BrowserDialogs.cs:989
    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FlagPairWrapper { }
}
