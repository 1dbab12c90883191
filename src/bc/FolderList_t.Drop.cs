using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class FolderList_t
    {
        //----------------------------------------------------------------------------------------
        // The drop on a row: what OnDragOver allows at the point is done. A dragged list or
        // folder is moved there (Move) or its data sent there (Copy); dragged data rows are put
        // into the list (Copy, Link; onto a folder into a new list of it), or taken out of the list
        // they came from when dropped on All Data (Move).
        //----------------------------------------------------------------------------------------
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            OnDragOver(e);
            mScrollTimer.Stop();

            Point client = PointToClient(new Point(e.X, e.Y));
            ListViewItem targetListItem = GetItemAt(client.X, client.Y);

            if ((targetListItem == null) || (e.Effect == DragDropEffects.None) || (e.Effect == DragDropEffects.Scroll))
            {
                return;
            }

            DisplayGroup_t targetGroup = (DisplayGroup_t)targetListItem.Tag;
            DisplayGroupDragDrop_t dragDropSource = e.Data.GetData(typeof(DisplayGroupDragDrop_t)) as DisplayGroupDragDrop_t;
            DisplayGroupDataDragDrop_t dragDropDataSource = e.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;

            if (dragDropSource != null)
            {
                if (e.Effect == DragDropEffects.Move)
                {
                    Module1.GetUserDataEditor().MoveGroup(dragDropSource.DisplayGroup, targetGroup);
                }
                else
                {
                    Module1.GetUserDataEditor().SendGroup(dragDropSource.DisplayGroup, targetGroup);
                }
            }
            else if (dragDropDataSource != null)
            {
                if (e.Effect == DragDropEffects.Move)
                {
                    Module1.SendItemsToList(dragDropDataSource.UserDataList, (ListTag_t)targetGroup, dragDropDataSource.DisplayGroup as ListTag_t);
                    return;
                }

                ListTag_t targetList = targetGroup as ListTag_t;

                if ((targetList == null) && (targetGroup.CanCreateChild == true))
                {
                    targetList = targetGroup.CreateChild(string.Empty) as ListTag_t;
                }

                if (targetList != null)
                {
                    Module1.SendItemsToList(dragDropDataSource.UserDataList, targetList, null);
                }
            }
        }
    }
}
