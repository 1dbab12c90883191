using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as Globals.Exception_t (132 bytes) in src/Module1.CurrentPredictions.cs:657
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct XsltException_t { }
}
