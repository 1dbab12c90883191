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
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        internal unsafe struct DataSeriesInfo_t
        {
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
