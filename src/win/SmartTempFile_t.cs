using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace win
{
    // furthest access: +8, 28 bytes (NativeStd.NativeString), in src/Module1.DataExporters.cs:663
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SmartTempFile_t { }
}
