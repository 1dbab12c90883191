/*
 * Declares a callback with the same signature as Native.ProgressMessageHandler_t: a control, a
 * message string and a bool marshaled as one byte.
 */
namespace bc
{
using Native;

using System.Runtime.InteropServices;

unsafe delegate void ProgressMessageUpdated_t(ProgressControl_t p0, string p1, [MarshalAs(UnmanagedType.U1)] bool p2);
}
