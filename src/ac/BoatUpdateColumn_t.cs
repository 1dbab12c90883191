/*
 * Enumerates boat columns for updates, numbered explicitly so eCruisingSpeed is 2 and
 * eFuelCapacity 3.
 */
namespace ac {
using System.Windows.Forms;

internal enum BoatUpdateColumn_t {
    eInvalid=0,
    eName=1,
    eFuelCapacity=3,
    eCruisingSpeed=2,
    eIsDefault=4
}
}
