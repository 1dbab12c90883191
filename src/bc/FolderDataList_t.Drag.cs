using System.Collections.Generic;
using System.Windows.Forms;
using gpsu = Module1;

namespace bc
{
  /// <summary>
  /// The data list's drag of rows: the selected rows' items (those selected before the press that
  /// starts the drag), with the group they are shown in, as the DisplayGroupDataDragDrop_t that
  /// the library tree's and the data list's drops read.
  /// </summary>
  internal partial class FolderDataList_t
  {
    private void HandleItemDrag(object aSender, ItemDragEventArgs aArgs)
      {
      foreach (int NextIndex in mPressSelection ?? new int[0])
        {
        SelectedIndices.Add(NextIndex);
        }

      List<NamedIntf_t> UserData = new List<NamedIntf_t>();

      foreach (int NextIndex in SelectedIndices)
        {
        if (Items[NextIndex].Tag is NamedIntf_t Named)
          {
          UserData.Add(Named);
          }
        }

      if (UserData.Count == 0)
        {
        return;
        }

      // Move takes the items out of the list they are dragged from, Link and Copy put them into
      // the target as well.
      DoDragDrop(new DisplayGroupDataDragDrop_t(gpsu.GetSelection().SelectedDisplayGroup(), UserData),
                 DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Move);
      }
  }
}
