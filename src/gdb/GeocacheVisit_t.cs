/*
 * Declares the 113-byte native geocache visit record with no managed fields, along with its visit
 * type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +112, 1 byte (bool), in src/Module1.GeocacheData.cs:889
    [StructLayout(LayoutKind.Sequential, Size = 113)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GeocacheVisit_t
    {
        /// <summary>
        /// VisitType_t names no values, so code gets its values only from integer casts.
        /// </summary>
        internal enum VisitType_t
        {
        }
    }
}
