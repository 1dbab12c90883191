/*
 * Reserves the 132-byte sequential layout of the native folder record and nests FolderType_t.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gfi
{
    // furthest access: +128, 4 bytes (int), in src/Module1.Library.cs:17
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Folder_t
    {
        /// <summary>
        /// FolderType_t names no members, so nonzero folder types come only from int casts.
        /// </summary>
        internal enum FolderType_t
        {
        }
    }
}
