using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Native;

namespace bc
{
	// Represents a collection of Tags. For example, it could
	// contain a group of tags that represent GeoCache attributes,
	// each of which is a Tuple of AttributeId and AttributeName.
	// It differentiates itself from a ListView in lack of 
	// multiselect capabilities and, by default, the need to adjust the
	// size of the entire group through some mechianism like a 
	// text wrap. Also, since it is based on a FlowLayoutPanel
	// the tags can be traversed (and likely sorted) as a collection.
	partial class TagBox_t : FlowLayoutPanel
	{
		public event EventHandler TagClick;
		protected void raise_TagClick(object value0, EventArgs value1)
		{
			// Copying the event to a local before the null check keeps a handler removed between
			// the check and the call from causing a null call.
			EventHandler value;
			value = TagClick;
			if (value != null)
				value(value0, value1);
		}

		public event EventHandler RemoveClick;
		protected void raise_RemoveClick(object value0, EventArgs value1)
		{
			EventHandler value;
			value = RemoveClick;
			if (value != null)
				value(value0, value1);
		}

		bool mClickable;
		bool mReadOnly;	

		/// <summary>
		/// Each new item takes the box's current Clickable and ReadOnly settings, so tags added
		/// later match those already shown.
		/// </summary>
		public void Add(TagPair aTag)
		{
			TagBoxItem_t tagItem;
			tagItem = new TagBoxItem_t(aTag);
			tagItem.Clickable = Clickable;
			tagItem.ReadOnly = ReadOnly;
			tagItem.TagClick += HandleTagClick;
			tagItem.RemoveClick += HandleRemoveClick;
			this.Controls.Add(tagItem);
		}

		public void Clear()
		{
			// Unhook the event handlers from all tags that are about to be removed
			foreach (TagBoxItem_t tagBoxItem in this.Controls)
			{
				tagBoxItem.TagClick -= HandleTagClick;
				tagBoxItem.RemoveClick -= HandleRemoveClick;
			}

			Control[] removedItems = new Control[this.Controls.Count];
			this.Controls.CopyTo(removedItems, 0);
			this.Controls.Clear();
			foreach (Control removedItem in removedItems)
				removedItem.Dispose();
		}

		public bool Contains(string aTagName)
		{
			// Matches by display name only. The First value of the pair is ignored.
			foreach (TagBoxItem_t tagBoxItem in this.Controls)
			{
				if (tagBoxItem.GetTag().Second == aTagName)
					return true;
			}
			return false;
		}

		// Remove any Tags that match the aTag 
		// that is passed in.
		public void Remove(TagPair aTag)
		{
			TagBoxItem_t tagBoxItem = null;

			// TagPair has no equality override, so == compares references. Only the first item
			// holding this exact TagPair instance is removed.
			foreach (TagBoxItem_t tagBoxItemEnum in this.Controls)
			{
				if (tagBoxItemEnum.GetTag() == aTag)
				{
					tagBoxItem = tagBoxItemEnum;
					break;
				}
			}

			if (tagBoxItem != null)
			{
				// Unhook the event handlers before removing the tag from the list
				tagBoxItem.TagClick -= HandleTagClick;
				tagBoxItem.RemoveClick -= HandleRemoveClick;

				this.Controls.Remove(tagBoxItem);
			}
		}

		// Set all of the tags.
		public void Set(IList<TagPair> aListOfTag)
		{
			// Layout is suspended so that clearing and re-adding many tags gives one layout pass
			// instead of one per tag.
			this.SuspendLayout();
			Clear();
			foreach (TagPair tag in aListOfTag)
				Add(tag);
			this.ResumeLayout();
		}

		public bool Clickable
		{
			get { return mClickable; }
			set 
			{
				// Items are only touched when the value actually changes.
				if (mClickable != value)
				{
					mClickable = value;
					foreach (TagBoxItem_t tagBoxItem in this.Controls)
					{
						tagBoxItem.Clickable = mClickable;
					}
				}
			}
		}

		// Gets/Sets the List of Tags.
		public IList<TagPair> Tags
		{
			get 
			{
				// The result is sorted by name, and tags sharing a name collapse to the first one
				// in control order. For example, tags "A", "B", "A" give two entries.
				SortedList<string, TagPair> tagList = new SortedList<string, TagPair>();

				foreach (TagBoxItem_t tagItem in this.Controls)
				{
					TagPair tag = tagItem.GetTag();
					if (!tagList.ContainsKey(tag.Second))
					{
						tagList.Add(tag.Second, tag);
					}
				}

				return tagList.Values;
			}
			set { Set(value); }
		}

		public bool ReadOnly
		{
			get { return mReadOnly; }
			set 
			{ 
				if (mReadOnly != value)
				{
					mReadOnly = value;
					foreach (TagBoxItem_t tagBoxItem in this.Controls)
					{
						tagBoxItem.ReadOnly = mReadOnly;
					}
				}
			}
		}

		/// <summary>
		/// Re-raises the click with the TagPair as sender instead of the item control, so listeners
		/// get the tag data.
		/// </summary>
		private void HandleTagClick(object sender, EventArgs e)
		{
			TagBoxItem_t tagItem = (TagBoxItem_t)sender;
			raise_TagClick(tagItem.GetTag(), e);
		}
		
		private void HandleRemoveClick(object sender, EventArgs e)
		{
			TagBoxItem_t tagItem = (TagBoxItem_t)sender;
			raise_RemoveClick(tagItem.GetTag(), e);
		}


		/// <summary>
		/// Unhooks every tag, as Clear does.
		/// </summary>
		private void ReleaseResources()
		{
			Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					// base.Dispose runs in finally so the control is released even if
					// ReleaseResources throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
