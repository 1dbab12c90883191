/*
 * Interface for a progress display: title, per-item text, position, visibility, cancel enabling,
 * and completion or abort.
 */
namespace bc {
using System;
using System.Windows.Forms;

internal interface ProgressIntf_t {
     void SetItemText (int aItemId,String aText);
     void SetProgress (int aPosition);
     void SetTitle (String aText);
     void ShowProgress();
     void HideProgress();
     void DisableCancel();
     void EnableCancel();
     void SetComplete();
     void Abort();
}
}
