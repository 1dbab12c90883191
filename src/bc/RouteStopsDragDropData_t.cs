/*
 * Copies a list view's selected items into a typed list that travels as the payload of a route
 * stop drag.
 */
#pragma warning disable 1591

namespace bc
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;

	internal class RouteStopsDragDropData_t
	{
		private IList<ListViewItem> mItemList;

		public RouteStopsDragDropData_t(IList aSelectedItems)
		{
			// The copy keeps the dragged items even if the selection changes afterwards.
			mItemList = new List<ListViewItem>(aSelectedItems.Count);
			foreach (ListViewItem item in aSelectedItems)
			{
				mItemList.Add(item);
			}
		}

		public IList<ListViewItem> Items
		{
			get
			{
				IList<ListViewItem> tmpRetVal = mItemList;
				return tmpRetVal;
			}
		}
	}
}
