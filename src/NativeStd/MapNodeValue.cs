using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: a NativeStd.NativeString at +4, in src/Module1.ListTrees.cs:98
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    internal struct MapNodeValue
    {
    }
}
