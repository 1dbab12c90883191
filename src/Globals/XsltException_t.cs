using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    // used as Globals.Exception_t (132 bytes) in src/static_members_of_c.Module1.cs:657
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct XsltException_t { }
}
