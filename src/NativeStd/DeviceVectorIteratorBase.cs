using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeStd
{
    // furthest access: +12, 8 bytes (Globals.DeviceBlock*), in src/Module1.PointerDeques.cs:275
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    internal struct DeviceVectorIteratorBase
    {
    }
}
