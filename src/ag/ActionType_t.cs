/*
 * Edit action kinds numbered from eCreate at 0 to eUnknown at 5.
 */
namespace ag {
using System.Windows.Forms;

internal enum ActionType_t {
    eDivide=4,
    eUnknown=5,
    eErase=3,
    eMovePoint=2,
    eCreate=0,
    eInsert=1
}
}
