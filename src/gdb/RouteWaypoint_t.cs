/*
 * Declares the 376-byte native route waypoint record with no managed fields, along with its
 * nameless type enum.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // element stride 376 in src/Module1.RouteWaypoints.cs:496
    [StructLayout(LayoutKind.Sequential, Size = 376)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct RouteWaypoint_t
    {
        /// <summary>
        /// Type_t names no values, so code gets its values only by casting integers.
        /// </summary>
        internal enum Type_t
        {
        }
    }
}
