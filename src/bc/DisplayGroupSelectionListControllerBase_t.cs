/*
 * Keeps a display group list in step with the display group manager. The constructor subscribes to
 * four manager events. Additions and moves trigger a full RefreshList, while deletions and renames
 * are applied to the single list entry. RefreshList rebuilds the ignore list through the
 * subclass's AddInvalidGroups, refills the list and restores the previous selection. Dispose ends
 * the subscriptions.
 */
namespace bc {
	using System;
	using System.Windows.Forms;

	abstract partial class DisplayGroupSelectionListControllerBase_t : IDisposable {
		protected DisplayGroupSelectionList_t mList;

		public DisplayGroupSelectionListControllerBase_t(DisplayGroupSelectionList_t aList) {
			mList = aList;
			// From here on every instance stays attached to the manager's events until it is
			// disposed.
			Register();
		}

		private void HandleDisplayGroupAdded(DisplayGroup_t aDisplayGroup, bool aUserAdded) {
			RefreshList();
		}
		private void HandleDisplayGroupDeleted(DisplayGroup_t aDisplayGroup) {
			mList.RemoveDisplayGroup(aDisplayGroup);
		}
		private void HandleDisplayGroupRenamed(DisplayGroup_t aDisplayGroup) {
			mList.RenameDisplayGroup(aDisplayGroup);
		}
		private void HandleDisplayGroupMoved(DisplayGroup_t aDisplayGroup) {
			RefreshList();
		}
		private void Register() {
			Module1.GetDisplayGroupManager().DisplayGroupAdded += HandleDisplayGroupAdded;
			Module1.GetDisplayGroupManager().DisplayGroupRemoved += HandleDisplayGroupDeleted;
			Module1.GetDisplayGroupManager().DisplayGroupRenamed += HandleDisplayGroupRenamed;
			Module1.GetDisplayGroupManager().DisplayGroupMoved += HandleDisplayGroupMoved;
		}
		private void Unregister() {
			Module1.GetDisplayGroupManager().DisplayGroupAdded -= HandleDisplayGroupAdded;
			Module1.GetDisplayGroupManager().DisplayGroupRemoved -= HandleDisplayGroupDeleted;
			Module1.GetDisplayGroupManager().DisplayGroupRenamed -= HandleDisplayGroupRenamed;
			Module1.GetDisplayGroupManager().DisplayGroupMoved -= HandleDisplayGroupMoved;
		}
		protected void RefreshList() {
			DisplayGroup_t selected_group = null;
			ListViewItem selected_item = mList.SelectedItem();
			if (selected_item != null) {
				// List items carry their DisplayGroup_t in Tag. The group, not the item, is kept
				// so it can be selected again after Fill.
				selected_group = (DisplayGroup_t)selected_item.Tag;
			}
			// The ignore list is rebuilt from scratch on each refresh, so entries for groups that
			// no longer qualify do not linger.
			mList.IgnoreList.Clear();
			AddInvalidGroups();
			mList.Fill();
			if (selected_group != null) {
				mList.SelectDisplayGroup(selected_group);
			}
		}
		/// <summary>
		/// Subclasses add to mList.IgnoreList the groups the list must leave out. This runs between
		/// the clear and Fill.
		/// </summary>
		protected abstract void AddInvalidGroups();
		/// <summary>
		/// Ends the subscriptions made in the constructor; the list belongs to its owner.
		/// </summary>
		private void Destruct() {
			Unregister();
			mList = null;
		}
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				Destruct();
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
