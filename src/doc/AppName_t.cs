using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace doc
{
    // used as NativeStd.NativeString (28 bytes) in src/Module1.Stylesheets.cs:408
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct AppName_t { }
}
