using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // furthest access: +32, 28 bytes (NativeStd.NativeString), in src/Module1.TideExtremes.cs:662
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct CurrentExtreme_t { }
}
