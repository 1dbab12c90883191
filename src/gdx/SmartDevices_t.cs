using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdx
{
    // used as NativeStd.SmartDeviceVector (28 bytes) in src/Module1.SonarEvents.cs:1044
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct SmartDevices_t { }
}
