/*
 * Declares the 180-byte native KML ground overlay record with no managed fields. It nests a
 * degrees box, a download state, an icon type and an eight-byte look-at type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +176, 4 bytes (float), in src/Module1.GroundOverlays.cs:466
    [StructLayout(LayoutKind.Sequential, Size = 180)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct KmlGroundOverlay_t
    {
        /// <summary>
        /// DegreesBox_t and Icon_t below are one-byte types with no fields, unlike the eight-byte
        /// LookAtType_t.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct DegreesBox_t { }

        /// <summary>
        /// Its numbering differs from JnxOverlayData_t.DownloadState_t: paused is 2 here but 1
        /// there, and 2 there means completed success. Casting a value from one enum to the other
        /// therefore changes its meaning.
        /// </summary>
        internal enum DownloadState_t
        {
            DOWNLOAD_STARTED = 0,
            DOWNLOADING = 1,
            DOWNLOAD_PAUSED = 2,
            DOWNLOAD_FAILED = 3,
        }

        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Icon_t { }

        // used as Globals.GlobalStateUnit (8 bytes) in src/Module1.GroundOverlays.cs:129
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct LookAtType_t { }
    }
}
