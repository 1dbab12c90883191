/*
 * Reserves the 100-byte sequential layout of the native list record and nests ListType_t.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gfi
{
    // furthest access: +96, 4 bytes (int), in src/Module1.OverlayMaps.cs:127
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct List_t
    {
        /// <summary>
        /// ListType_t declares no members; any nonzero list type comes from an int cast.
        /// </summary>
        internal enum ListType_t
        {
        }
    }
}
