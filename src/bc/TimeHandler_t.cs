/*
 * Unsafe handler type receiving a pointer to a UTC time value.
 */
namespace bc {
using System.Windows.Forms;

unsafe internal delegate void TimeHandler_t(glo.Time_t* aUtcTime);
}
