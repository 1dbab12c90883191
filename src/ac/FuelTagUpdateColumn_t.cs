/*
 * Fuel tag columns for updates, with eInvalid as 0 and eSpeed as 2.
 */
namespace ac {
using System.Windows.Forms;

internal enum FuelTagUpdateColumn_t {
    eFuelFlow=1,
    eInvalid=0,
    eSpeed=2
}
}
