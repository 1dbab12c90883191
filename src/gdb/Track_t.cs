/*
 * Fixes the native track class at 1164 sequential bytes and sizes its nested const_iterator and
 * iterator at 24 and 20 bytes, so pointer arithmetic and arrays over them step by those sizes;
 * none declares a field, so their bytes stay opaque here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +1136, 28 bytes (NativeStd.ConditionSet), in src/Module1.TrackProfiles.cs:469
    [StructLayout(LayoutKind.Sequential, Size = 1164)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Track_t
    {
        // furthest access: +12, 12 bytes (NativeStd.SequenceNode.SequenceNodeLink), in src/Module1.TrackProfiles.cs:501
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct const_iterator { }

        // element stride 20 in src/Module1.TrackVectors.cs:680
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct iterator { }

        /// <summary>
        /// jf has no fields and keeps the one-byte minimum size, unlike its sibling iterators,
        /// which carry explicit sizes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct jf { }
    }
}
