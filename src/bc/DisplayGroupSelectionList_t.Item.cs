/*
 * FolderListItem_t shows a DisplayGroup_t as a row in a tree-drawn list. It passes selection,
 * collapse and separator state through to the group, and works out branch lines and expand glyphs
 * from where the group sits among its siblings. Items share a dictionary from group Id to item,
 * and Parent and IsLastChild look items up there. Groups whose parent is null or one of the
 * display group manager's roots count as top level. DisplayGroupSelectionListItem_t copies
 * collapse and separator state when built, so changing them in the list leaves the group
 * untouched.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
namespace bc
{
	// An item in the DisplayGroupSelectionList_t's internal ListView
	internal partial class FolderListItem_t : RenderUtilItem_t
	{
		public DisplayGroup_t DisplayGroup
		{
			get
			{
				return mDisplayGroup;
			}
		}

		// Overrides.

		public override void Draw( DrawListViewItemEventArgs e )
		{
			base.Draw( e );

			// The info image is drawn after the base drawing so it lies on top, and only on
			// selected rows.
			if( IsSelected && mInfoImage != null )
			{			
				Rectangle bounds = InfoImageBounds;
				e.Graphics.DrawImage( mInfoImage, bounds );
			}
		}

		public override BranchStyle_t BranchStyle
		{
			get
			{
				// Top-level rows get no branch line, the last child gets a line that stops at its
				// middle, and any other child gets a line that runs on to the next sibling.
				return ParentIsNullOrRootNode() ? BranchStyle_t.eNone :
					IsLastChild ? BranchStyle_t.eTopToMiddle :
					BranchStyle_t.eTopToBottom;
			}
		}

		// Can I be selected?
		public override bool CanBeSelected
		{
			get
			{
				return mDisplayGroup.CanBeSelected;
			}
		}

		public override bool CanCollapse 
		{
			get 
			{
				return mDisplayGroup.CanCollapse;
			}
		}

		public override bool Collapsed 
		{
			get 
			{
				return mDisplayGroup.Collapsed;
			}

			set 
			{
				mDisplayGroup.Collapsed = value;
			}
		}

		public override Glyph_t Glyph
		{
			get
			{
				// A group must be collapsible and have at least one child to show a glyph, so a
				// collapsible group with zero children gets eNone.
				return (CanCollapse && mDisplayGroup.Children.Count > 0) ?
					(Collapsed ? Glyph_t.eCollapsed :
					Glyph_t.eExpanded) :
					Glyph_t.eNone;
			}
		}

		public override bool IsLastChild
		{
			get
			{		
				if (ParentIsNullOrRootNode())
				{
					return base.IsLastChild;
				}

				DisplayGroup_t parent = mDisplayGroup.Parent;

				// In a ListView, the last child is the last of the parent's children, in Children
				// order, that has an item currently in the list. For children A, B and C where C
				// is not listed, B counts as last. If no child is listed, the result is false.
				if (ListView != null)
				{
					DisplayGroup_t lastListedChild = null;

					foreach (DisplayGroup_t child in parent.Children)
					{
						var itemExists = mItemsDictionary.ContainsKey(child.Id);
						if (!itemExists)
						    continue;
						var idx = mItemsDictionary[child.Id];
						if (ListView.Items.Contains(idx))
						{
							lastListedChild = child;
						}
					}
				
					return mDisplayGroup == lastListedChild;
				}
				else
				{
					// With no ListView, the test falls back to position in the parent's full
					// Children list.
					int lastChildIndex = parent.Children.Count - 1;

					return mDisplayGroup == parent.Children[lastChildIndex];
				}
			}
		}

		// Am I a separator?
		public override bool IsSeparator
		{
			get
			{
				return mDisplayGroup.IsSeparator;
			}
		}

		public override RenderUtilItem_t Parent
		{
			get
			{
				// The result is null when the group has no parent or the parent has no item in the
				// shared dictionary.
				return (mDisplayGroup.Parent != null && mItemsDictionary.ContainsKey(mDisplayGroup.Parent.Id)) ? mItemsDictionary[mDisplayGroup.Parent.Id] : null;
			}
		}

		private bool ParentIsNullOrRootNode()
		{
			DisplayGroup_t parent = mDisplayGroup.Parent;

			// This is a linear scan of the manager's roots, and a null parent also counts as top
			// level.
			foreach (DisplayGroup_t rootDisplayGroup in Module1.GetDisplayGroupManager().Roots)
			{
				if ( parent == rootDisplayGroup)
				{
					return true;
				}
			}

			return parent == null;
		}

		private DisplayGroup_t mDisplayGroup;
		private Image mInfoImage;
		private Dictionary<Guid, FolderListItem_t> mItemsDictionary;
	}
	internal class DisplayGroupSelectionListItem_t : FolderListItem_t
	{
		/// <summary>
		/// These are snapshots of the group's state, so later changes made through this item stay
		/// local to the item.
		/// </summary>
		public DisplayGroupSelectionListItem_t(DisplayGroup_t aDisplayGroup, Dictionary<Guid, FolderListItem_t> aItemsDictionary) : base(aDisplayGroup, aItemsDictionary)
		{
			mCanCollapse = aDisplayGroup.CanCollapse;
			mCollapsed = aDisplayGroup.Collapsed;
			mIsSeperator = aDisplayGroup.IsSeparator;
		}

		public override bool CanBeSelected
		{
			get
			{
				// An entry that is not a group is always selectable. A group is selectable only
				// when it is a GroupTag_t with a non-null Device, so a plain folder group is not.
				GroupTag_t tag = DisplayGroup as GroupTag_t;
				bool hostOrSatellite = false;
				if (tag != null && tag.Device != null)
				{
					hostOrSatellite = true;
				}
				return !DisplayGroup.IsGroup || hostOrSatellite;
			}
		}

		public override bool CanCollapse
		{
			get
			{
				return mCanCollapse;
			}

			set
			{
				mCanCollapse = value;
			}
		}

		public override bool Collapsed
		{
			get
			{
				return mCollapsed;
			}

			set
			{
				mCollapsed = value;
			}
		}

		public override bool IsSeparator
		{
			get
			{
				return mIsSeperator;
			}

			set
			{
				mIsSeperator = value;
			}
		}

		private bool mCanCollapse;
		private bool mCollapsed;
		private bool mIsSeperator;
	}
}
