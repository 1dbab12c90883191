/*
 * A drop-down button for choosing a point-of-interest search type, where each menu item built here
 * carries a FindTypeTag_t in its Tag. Choosing an item, by click or by Select, copies that tag to
 * the button's Tag and shows the tag's text. Building an item whose text equals a saved value
 * preselects it the same way. AssembleControl lays out four groups in order with separators, and
 * FindMenuItem looks up items by item code across the top level and one level of submenus.
 */
using System;
using System.Collections.Generic;
using unsafe_nint = mpl.IntPointer_t;

namespace bc
{
	class POITypeDropDown_t : System.Windows.Forms.ToolStripDropDownButton
	{
	private List<System.Windows.Forms.ToolStripItem> mMasterItems = new List<System.Windows.Forms.ToolStripItem>();
	private List<System.Windows.Forms.ToolStripItem> mOnlineItems = new List<System.Windows.Forms.ToolStripItem>();
	private List<System.Windows.Forms.ToolStripItem> mPriorityItems = new List<System.Windows.Forms.ToolStripItem>();
	private List<System.Windows.Forms.ToolStripItem> mNormalItems = new List<System.Windows.Forms.ToolStripItem>();
	
		public POITypeDropDown_t()
		{
		}
		
		/// <summary>
		/// True when a top-level item or one of its direct children has a tag with this item code.
		/// </summary>
		public bool Contains(mpl.Items_t aItem)
		{
			return FindMenuItem(aItem) != null;
		}
		
		/// <summary>
		/// Returns false and changes nothing when no item has this code; otherwise the first match
		/// in menu order becomes the selection.
		/// </summary>
		public bool Select(mpl.Items_t aItem)
		{
			System.Windows.Forms.ToolStripMenuItem menuItem = null;
			
			menuItem = FindMenuItem(aItem);
			if (menuItem == null)
				return false;
			menuItem.Select();
			this.Tag = menuItem.Tag;
			// Ampersands are doubled so the tool strip shows them literally instead of treating
			// them as mnemonic markers: "Food & Drink" becomes "Food && Drink".
			this.Text = menuItem.Tag.ToString().Replace("&", "&&");
			return true;
		}
		
		private void HandleFindTypeClicked(Object sender, System.EventArgs e)
		{
		FindTypeTag_t findType = null;
		System.Windows.Forms.ToolStripMenuItem menuItem = null;
			
			this.DropDown.Close();
			menuItem = sender as System.Windows.Forms.ToolStripMenuItem;
			findType = (FindTypeTag_t)menuItem.Tag;
			this.Tag = findType;
			this.Text = findType.ToString().Replace("&", "&&");
		}
		
		private unsafe System.Windows.Forms.ToolStripMenuItem BuildMenuItem(mpl.ItemLabel_t* aItemLabel,
									    FindTypeTag_t aParentTag,
									    string aSavedItemValue)
		{
		FindTypeTag_t tag = null;
		System.Windows.Forms.ToolStripMenuItem menuItem = null;
			
			tag = new FindTypeTag_t(aItemLabel,
						aParentTag);
			menuItem = new System.Windows.Forms.ToolStripMenuItem(tag.Name.Replace("&", "&&"));
			menuItem.Tag = tag;
			menuItem.Click += this.HandleFindTypeClicked;
			// The comparison uses the tag's full display text, parent included, so a saved
			// "Lodging (Hotel)" preselects only that child. If several built items match, the last
			// one built wins.
			if (aSavedItemValue == tag.ToString())
			{
				this.Tag = tag;
				this.Text = tag.ToString().Replace("&", "&&");
			}
			return menuItem;
		}
		
		private unsafe System.Windows.Forms.ToolStripMenuItem BuildFilterMenuItem(NameFilterPair_t* aFilter,
											  mpl.ItemLabel_t* aBasisItemLabel,
											  FindTypeTag_t aParentTag,
											  string aSavedItemValue)
		{
		FindTypeTag_t tag = null;
		System.Windows.Forms.ToolStripMenuItem menuItem = null;
		
			// The item code comes from the basis label, but SetPostFilter swaps in the filter's
			// name and keeps a pointer into aFilter, so that memory must outlive the tag's use.
			tag = new FindTypeTag_t(aBasisItemLabel,
						aParentTag);
			tag.SetPostFilter(Module1.ToManagedString(&(aFilter->name)), &(aFilter->filter));
			menuItem = new System.Windows.Forms.ToolStripMenuItem(tag.Name.Replace("&", "&&"));
			menuItem.Tag = tag;
			menuItem.Click += this.HandleFindTypeClicked;
			if (aSavedItemValue == tag.ToString())
			{
				this.Tag = tag;
				this.Text = tag.ToString().Replace("&", "&&");
			}
			return menuItem;
		}
		
		/// <summary>
		/// The groups appear in the order master, online, priority, normal. The first three are
		/// sorted by text and normal keeps its insertion order; a separator follows each of the
		/// first three only when it has items. With 0, 2, 1 and 3 items the menu reads: two online,
		/// separator, one priority, separator, three normal.
		/// </summary>
		private void AssembleControl()
		{
			mMasterItems.Sort(delegate(System.Windows.Forms.ToolStripItem aLeft, System.Windows.Forms.ToolStripItem aRight) {
							return aLeft.Text.CompareTo(aRight.Text); });
			this.DropDownItems.AddRange(mMasterItems.ToArray());
			if (mMasterItems.Count > 0)
				this.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
			mOnlineItems.Sort(delegate(System.Windows.Forms.ToolStripItem aLeft, System.Windows.Forms.ToolStripItem aRight) {
							return aLeft.Text.CompareTo(aRight.Text); });
			this.DropDownItems.AddRange(mOnlineItems.ToArray());
			if (mOnlineItems.Count > 0)
				this.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
			mPriorityItems.Sort(delegate(System.Windows.Forms.ToolStripItem aLeft, System.Windows.Forms.ToolStripItem aRight) {
							return aLeft.Text.CompareTo(aRight.Text); });
			this.DropDownItems.AddRange(mPriorityItems.ToArray());
			if (mPriorityItems.Count > 0)
				this.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
			this.DropDownItems.AddRange(mNormalItems.ToArray());
		}
		
		/// <summary>
		/// Each top-level tag is checked before that item's direct children, and the first match is
		/// returned. Separators, untagged items and deeper levels are skipped; null means no match.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem FindMenuItem(mpl.Items_t aItem)
		{
		System.Windows.Forms.ToolStripMenuItem parentMenuItem = null;
		System.Windows.Forms.ToolStripMenuItem childMenuItem = null;
		System.Collections.IEnumerator parentItemEnumerator = null;
		System.Collections.IEnumerator childItemEnumerator = null;
		System.Windows.Forms.ToolStripMenuItem foundItem = null;
		FindTypeTag_t parentFindType = null;
		FindTypeTag_t childFindType = null;
		System.Windows.Forms.ToolStripItem parentToolStripItem = null;
		System.Windows.Forms.ToolStripItem childToolStripItem = null;

			parentItemEnumerator = this.DropDownItems.GetEnumerator();
			try
			{
				while (parentItemEnumerator.MoveNext())
				{
					parentToolStripItem = (System.Windows.Forms.ToolStripItem)parentItemEnumerator.Current;
					parentMenuItem = parentToolStripItem as System.Windows.Forms.ToolStripMenuItem;
					if ((parentMenuItem == null) || (parentMenuItem.Tag == null))
						continue;
					parentFindType = parentMenuItem.Tag as FindTypeTag_t;
					if (parentFindType != null)
					{
						// could be either a parent item or a child item
						if (parentFindType.Item == aItem)
						{
							foundItem = parentMenuItem;
							break;
						}
						// see if parent has children; if so, iterate the DropDownItems looking for matches
						if (parentMenuItem.DropDownItems.Count > 0)
						{
							childItemEnumerator = parentMenuItem.DropDownItems.GetEnumerator();
							try
							{
								while (childItemEnumerator.MoveNext())
								{
									childToolStripItem = (System.Windows.Forms.ToolStripItem)childItemEnumerator.Current;
									childMenuItem = childToolStripItem as System.Windows.Forms.ToolStripMenuItem;
									if ((childMenuItem == null) || (childMenuItem.Tag == null))
										continue;
									childFindType = childMenuItem.Tag as FindTypeTag_t;
									if ((childFindType != null) && (childFindType.Item == aItem))
									{
										foundItem = childMenuItem;
										break;
									}
								} // while (childItemEnumerator.MoveNext())
							} // try
							finally
							{
								// Enumerators are disposed when they support it, as a foreach loop
								// would do.
								System.IDisposable disposable = childItemEnumerator as System.IDisposable;
								if (disposable != null)
									disposable.Dispose();
							}
							if (foundItem != null)
								break;
						} // if (parentMenuItem.DropDownItems.Count > 0)
					} // if (parentFindType != null)
				} // while (parentItemEnumerator.MoveNext())
			}
			finally
			{
				System.IDisposable disposable = parentItemEnumerator as System.IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
			return foundItem;
		}
	}
}
