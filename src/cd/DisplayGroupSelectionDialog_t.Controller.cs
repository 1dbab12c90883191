/*
 * This controller fills the selection list's ignore set for the group selection dialog according
 * to the dialog's mode. Each group is judged as a valid destination or rejected. A rejected group
 * is hidden only when no valid destination descends from it, so ancestors of valid targets stay in
 * the tree.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace cd 
{
	using bc;
	internal class DisplayGroupSelectionListController_t : DisplayGroupSelectionListControllerBase_t
	{
		public DisplayGroupSelectionListController_t(
			DisplayGroupSelectionList_t aList,
			DisplayGroupSelectionDialog_t.Mode_t aMode):
			base(aList)
		{
			// The mode is stored before RefreshList runs, so anything the refresh calls sees it.
			mMode = aMode;

			try
			{
				RefreshList();
			}
			catch
			{
				// On failure the base is disposed before rethrowing, since the caller never
				// receives this controller.
				base.Dispose(true);
				throw;
			}
		}

		protected override void AddInvalidGroups()
		{
		// Find groups that cannot have anything sent to them 
		// and still be valid

			string errorMessage = string.Empty;

			// The selected group is the one being moved or sent, and it is never offered as its
			// own destination.
			DisplayGroup_t currentlyselected = Module1.GetSelection().SelectedDisplayGroup();

			List<DisplayGroup_t> validDestinations = new List<DisplayGroup_t>();;
			List<DisplayGroup_t> groupsNotAllowingAdditions = new List<DisplayGroup_t>();

			foreach(DisplayGroup_t group in Module1.GetDisplayGroupManager().Groups)
			{
				bool descendsFromAdventureOrRoot = false;
				bool isAllowableSelection = false;

				switch (mMode)
				{
					// Move mode rejects anything under the search manager's group or the adventure
					// manager's group, as well as any target CanMoveGroup refuses.
					case DisplayGroupSelectionDialog_t.Mode_t.eMoveGroupToGroup:
					{
						if (group.DescendsFrom(Module1.GetSearchManager().Group) 
						    || group.DescendsFrom(Module1.GetAdventureManager().Group))
						{
							descendsFromAdventureOrRoot = true;
						}
						isAllowableSelection = Module1.GetUserDataEditor().CanMoveGroup(
							currentlyselected, 
							group, 
							ref errorMessage);
					}
						
						break;

					// Send-data mode relies only on CanSendDataToGroup, and the error message is
					// not used.
					case DisplayGroupSelectionDialog_t.Mode_t.eSendDataToGroup:
						isAllowableSelection = Module1.GetUserDataEditor().CanSendDataToGroup(group, ref errorMessage);
						break;

					case DisplayGroupSelectionDialog_t.Mode_t.eSendGroupToGroup:
					{
						// Send-group mode excludes only groups under the search manager's group,
						// so groups under the adventure manager's group can still be targets.
						descendsFromAdventureOrRoot = group.DescendsFrom(Module1.GetSearchManager().Group);

						isAllowableSelection = 	Module1.GetUserDataEditor().CanSendGroup(
							currentlyselected, 
							group, 
							ref errorMessage);
					}
						
						break;
				}

				if (currentlyselected == group || !isAllowableSelection || descendsFromAdventureOrRoot)
				{
					groupsNotAllowingAdditions.Add(group);
				}
				else
				{
					validDestinations.Add(group);
				}
			};


			// If root R is rejected but its child C is valid, R stays listed so C can be reached.
			// A rejected leaf L with no valid descendant goes into the ignore list.
			foreach (DisplayGroup_t groupNotAllowingAdditions in groupsNotAllowingAdditions)
			{
				bool permittedAddition = true;

				foreach (DisplayGroup_t validDestination in validDestinations)
				{

					if (validDestination.DescendsFrom(groupNotAllowingAdditions))
					{
						permittedAddition = false;
						break;
					}
				}

				if (permittedAddition)
				{
					mList.IgnoreList.Add(groupNotAllowingAdditions);
				}
			}
		}

		protected DisplayGroupSelectionDialog_t.Mode_t mMode;
	}
}
