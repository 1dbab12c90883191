using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace plg
{
    // element stride 60 in src/Module1.Stylesheets.cs:300
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Stylesheet_t { }
}
