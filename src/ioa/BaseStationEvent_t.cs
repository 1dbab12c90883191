using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ioa
{
    // furthest access: +68, 28 bytes (NativeStd.NativeString), in src/Module1.TreeHeaders.cs:208
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct BaseStationEvent_t
    {
        /// <summary>Kind of a base station alert; a 4-byte value (Module1.InitNode copies 4 bytes).</summary>
        internal enum UserAlert_t
        {
        }
    }
}
