using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +92, 1 byte (gdb.DirectionImages_t), in src/Module1.ListViewDrawing.cs:464
    [StructLayout(LayoutKind.Sequential, Size = 93)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ImageBroadcaster_t { }
}
