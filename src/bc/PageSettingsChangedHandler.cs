/*
 * Parameterless void handler type, raised without any arguments.
 */
namespace bc {
using System.Windows.Forms;

internal delegate void PageSettingsChangedHandler();
}
