/*
 * Declares a marquee whose corners are native Position_t pointers, with a Box query over Box_t
 * pointers and a switch that highlights any of its four legs.
 */
namespace Native
{
using gdi;
using geo;
using System.Runtime.InteropServices;

unsafe interface PersistentMarqueeIntf_t
{
    Position_t* StartPoint { get; set;}
    Position_t* EndPoint { get; set;}
    Box_t *Box(Box_t *p0);

    /// <summary>
    /// Each leg has its own flag, so any mix of the four can be set in one call, and each bool is
    /// marshaled as a single byte.
    /// </summary>
    void HighLightLegs([MarshalAs(UnmanagedType.U1)] bool aHighlightWestLeg, [MarshalAs(UnmanagedType.U1)] bool aHighlightNorthLeg, [MarshalAs(UnmanagedType.U1)] bool aHighlightEastLeg, [MarshalAs(UnmanagedType.U1)] bool aHighlightSouthLeg);
}
}
