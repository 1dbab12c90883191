using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +8, 1 byte (Globals.RefCounter_t), in src/Module1.PropertiesDisplay.cs:307
    [StructLayout(LayoutKind.Sequential, Size = 9)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct PropertiesDisplayProviderIntf_t { }
}
