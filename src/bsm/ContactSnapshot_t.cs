using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace bsm
{
    // furthest access: +288, 1 byte (byte), in src/Module1.TreeHeaders.cs:215
    [StructLayout(LayoutKind.Explicit, Size = 289)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ContactSnapshot_t
    {
        /// <summary>The identifier of the waypoint of the contact.</summary>
        [FieldOffset(0)]
        public NativeStd.NativeString mWptIdent;
    }
}
