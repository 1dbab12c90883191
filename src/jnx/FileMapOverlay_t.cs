/*
 * Declares the native C++ type FileMapOverlay_t, with its nested LayerZoomInfo_t, as opaque
 * structs without managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jnx
{
    /// <summary>
    /// The outer type keeps one byte, while only the nested LayerZoomInfo_t is given a size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FileMapOverlay_t
    {
        // furthest access: +4, 4 bytes (int), in src/Module1.DeviceDownloads.cs:709
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct LayerZoomInfo_t { }
    }
}
