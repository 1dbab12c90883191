/*
 * Declares the native C++ type WaypointMapHolder as an opaque 33-byte struct with no managed
 * fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mat
{
    // furthest access: +32, 1 byte (NativeStd.WaypointSpatialIndex), in src/Module1.ActivityProfiles.cs:384
    [StructLayout(LayoutKind.Sequential, Size = 33)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct WaypointMapHolder
    {
        /// <summary>
        /// The nested FunctorIndirector_t keeps a one-byte size, unlike its 33-byte outer type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct FunctorIndirector_t { }
    }
}
