using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace art
{
    // used as Globals.Exception_t (132 bytes) in src/Module1.ListViewDrawing.cs:489
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteAborted_t { }
}
