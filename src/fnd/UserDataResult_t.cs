/*
 * Declares the 341-byte native class UserDataResult_t with no managed fields, and nests a one-byte
 * GdbType_t.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace fnd
{
    // furthest access: +340, 1 byte (fnd.UserDataResult_t.GdbType_t), in src/Module1.UserDataIds.cs:507
    [StructLayout(LayoutKind.Sequential, Size = 341)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct UserDataResult_t
    {
        /// <summary>
        /// GdbType_t's one byte fills the outer struct's last byte, so the two sizes must change
        /// together.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct GdbType_t { }
    }
}
