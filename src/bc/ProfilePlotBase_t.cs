using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native ProfilePlotBase_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 280)]
    internal unsafe struct ProfilePlotBase_t
    {
        /// <summary>
        /// One data series of a profile plot: its label (a native string at +0, which
        /// ClearDataSeriesLabel destroys) and its colour at +32 (GetDataSeriesColor2).
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 36)]
        internal unsafe struct DataSeriesInfo_t
        {
            [FieldOffset(0)]
            public NativeStd.NativeString mName;

            [FieldOffset(32)]
            public gdi.Color_t mColor;
        }

        [StructLayout(LayoutKind.Sequential, Size = 36)]
        internal unsafe struct YSeriesInfo_t
        {
        }

        internal enum YSeriesType_t
        {
            Altitude = 1,
            Temperature = 2,
            Speed = 3
        }
    }
}
