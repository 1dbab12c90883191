/*
 * Declares the native C++ type DisplaySettings_t as an opaque 1805-byte struct that holds four
 * nested enums.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +1804, 1 byte (byte), in src/Module1.ChartViewports.cs:322
    [StructLayout(LayoutKind.Sequential, Size = 1805)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DisplaySettings_t
    {
        /// <summary>
        /// None of the four nested enums names a value, so each carries the bare int it is given.
        /// </summary>
        internal enum Display_t
        {
        }

        internal enum IconSize_t
        {
        }

        internal enum LabelQuantity_t
        {
        }

        internal enum RenderingQuality_t
        {
        }
    }
}
