using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // furthest access: +40, 1 byte (byte), in src/Module1.PropertiesDisplay.cs:776
    [StructLayout(LayoutKind.Sequential, Size = 41)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TextEntityWorkspace_t { }
}
