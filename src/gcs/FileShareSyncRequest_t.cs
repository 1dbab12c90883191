/*
 * Declares the 232-byte native sync request with no managed fields, nesting three nameless enums
 * and a one-byte progress type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // furthest access: +204, 28 bytes (NativeStd.NativeString), in src/Module1.SyncRequests.cs:32
    [StructLayout(LayoutKind.Sequential, Size = 232)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct FileShareSyncRequest_t
    {
        /// <summary>
        /// ErrorCode_t names no values, so code gets its values only by casting integers.
        /// </summary>
        internal enum ErrorCode_t
        {
        }

        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Progress_t { }

        /// <summary>
        /// RequestType_t names no values either, so its values also come from casts.
        /// </summary>
        internal enum RequestType_t
        {
        }

        /// <summary>
        /// State_t names no values, so states too come from casts.
        /// </summary>
        internal enum State_t
        {
        }
    }
}
