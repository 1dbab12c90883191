/*
 * Wraps a native four-byte waypoint type value and nests an empty Type_t enumeration.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +0, 4 bytes (int), in src/Module1.DataExporters.cs:66
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WaypointType_t
    {
        /// <summary>
        /// Type_t names no members, so values other than its default 0 come only from int casts.
        /// </summary>
        internal enum Type_t
        {
        }
    }
}
