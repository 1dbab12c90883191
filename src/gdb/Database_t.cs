using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +624, 32 bytes (NativeStd.ListContainer2), in src/Module1.ChartViewports.cs:983
    [StructLayout(LayoutKind.Explicit, Size = 656)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Database_t
    {
        /// <summary>The reference count, 8 bytes in as in the other counted databases (Module1.ReplacePointee).</summary>
        [FieldOffset(8)]
        public Globals.RefCounter_t mRefCounter;
    }
}
