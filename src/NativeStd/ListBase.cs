using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +16, 8 bytes (plg.ConverterPlugin_t*), in src/Module1.Stylesheets.cs:74
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct ListBase
    {
        // furthest access: +4, 8 bytes (NativeStd.ListBase._Node*), in src/Module1.PropertiesDisplay.cs:672
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        internal struct _Node
        {
        }
    }
}
