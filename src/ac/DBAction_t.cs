/*
 * Database actions numbered in reverse of declaration order, from Insert at 0 to None at 3.
 */
namespace ac {
using System.Windows.Forms;

internal enum DBAction_t {
    None=3,
    Update=2,
    Delete=1,
    Insert=0
}
}
