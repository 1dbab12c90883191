using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as Globals.NativeSlotBase (5 bytes) in src/Module1.SyncRequests.cs:101
    [StructLayout(LayoutKind.Sequential, Size = 5)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Vector2 { }
}
