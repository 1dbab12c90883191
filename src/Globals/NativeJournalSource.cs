using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as NativeStd.JournalPagePointer (8 bytes) in src/Module1.GeocacheDescriptions.cs:838
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeJournalSource
    {
        // furthest access: +0, 8 bytes (Globals.NativeJournalSource*), in src/Module1.GeocacheDescriptions.cs:961
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct JournalSourceRef { }
    }
}
