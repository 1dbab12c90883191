/*
 * Interface with a getter-only UserDataList property holding arbitrary objects for drag and drop.
 */
namespace bc {
using System.Collections;
using System.Collections.Generic;
using System;
using System.Windows.Forms;

internal interface DragDropDataIntf_t {
    IList<Object> UserDataList {get;}
}
}
