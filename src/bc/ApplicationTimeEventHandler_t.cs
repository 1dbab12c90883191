/*
 * Parameterless void handler type; subscribers receive no arguments with the event.
 */
namespace bc {
using System.Windows.Forms;

internal delegate void ApplicationTimeEventHandler_t();
}
