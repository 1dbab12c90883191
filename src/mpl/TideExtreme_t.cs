using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // element stride 32 in src/Module1.ProviderOverlays.cs:366
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct TideExtreme_t { }
}
