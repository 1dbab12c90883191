using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr
{
    // used as DatabaseSinkHandle (8 bytes) in src/Module1.generated.cs:763
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DatabaseEventsHandle { }
}
