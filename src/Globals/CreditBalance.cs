using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as Globals.FlagState (5 bytes) in src/Module1.TileDescriptors.cs:388
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CreditBalance { }
}
