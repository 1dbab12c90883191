/*
 * Declares tide prediction callbacks for time and time zone changes; the time callback carries a
 * clock-tick flag marshaled as one byte.
 */
namespace bc
{
using System.Runtime.InteropServices;

#pragma warning disable 0169

delegate void TidePredictionTimeEventHandler_t([MarshalAs(UnmanagedType.U1)] bool aClockTicked);
delegate void TidePredictionTimeZoneEventHandler_t();
}
