/*
 * Lays out a native 12-byte XML device record sequentially and nests its device model enumeration.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdx
{
    // furthest access: +8, 4 bytes (int), in src/Module1.DeviceFiles.cs:797
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DorlerenXmlDevice_t
    {
        /// <summary>
        /// Models are numbered 0 through 6 without gaps; a zeroed value reads as eRecHandheld.
        /// </summary>
        internal enum DeviceModelType_t
        {
            eRecHandheld = 0,
            eNuvi = 1,
            eZumo = 2,
            eOregon = 3,
            eColorado = 4,
            eGpsMap = 5,
            eChartplotter = 6,
        }
    }
}
