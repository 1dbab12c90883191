using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +20, 8 bytes (plt.ConverterSymbolType_t*), in src/Module1.TickMarks.cs:267
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct ConverterSymbolVector
    {
    }
}
