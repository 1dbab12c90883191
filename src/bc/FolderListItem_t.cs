using System;
using System.Collections.Generic;

namespace bc
{
	// The constructor of the list item (DisplayGroupSelectionList_t.Item.cs holds the rest).
	internal partial class FolderListItem_t
	{
		/// <summary>
		/// An item showing aDisplayGroup under its name. aItemsDictionary is the list's map from
		/// group id to item, which the item reads to find its parent and siblings. The list reads
		/// the group from the item's Tag.
		/// </summary>
		public FolderListItem_t( DisplayGroup_t aDisplayGroup, Dictionary<Guid, FolderListItem_t> aItemsDictionary )
		{
			mDisplayGroup = aDisplayGroup;
			mItemsDictionary = aItemsDictionary;
			Text = aDisplayGroup.Name;
			Tag = aDisplayGroup;
		}
	}
}
