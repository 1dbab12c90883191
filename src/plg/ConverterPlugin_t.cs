using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plg
{
    // element stride 176 in src/Module1.Stylesheets.cs:319
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ConverterPlugin_t { }
}
