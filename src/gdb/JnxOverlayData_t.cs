/*
 * Declares the 316-byte native JNX overlay record with no managed fields, along with a four-state
 * download enum and an 80-byte nested device unlock type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +312, 4 bytes (int), in src/Module1.HashedTrees.cs:1044
    [StructLayout(LayoutKind.Sequential, Size = 316)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct JnxOverlayData_t
    {
        /// <summary>
        /// A zeroed state reads as DownloadStarted. The two completed states keep success (2) apart
        /// from failure (3).
        /// </summary>
        internal enum DownloadState_t
        {
            DownloadStarted = 0,
            DownloadPaused = 1,
            DownloadCompletedSuccess = 2,
            DownloadCompletedFail = 3,
        }

        // furthest access: +52, 28 bytes (NativeStd.ArrayBuffer), in src/Module1.KeyedLookups.cs:86
        [StructLayout(LayoutKind.Sequential, Size = 80)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct JnxDeviceUnlock_t { }
    }
}
