/*
 * Declares a callback that takes a ProgressControl_t, with the same signature as
 * Native.ProgressHandler_t.
 */
namespace bc
{
using Native;

unsafe delegate void ProgressControlUpdated_t(ProgressControl_t p0);
}
