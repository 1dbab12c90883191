/*
 * A tool-strip combo box that keeps a fixed set of leading items followed by a most-recent-first
 * history. Commit moves the current text to the top of the history and trims the list.
 * SaveToString and RestoreFromString carry the history through a delimited string, and a flag
 * hides the selection changes Commit makes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using unsafe_nint = mpl.IntPointer_t;

namespace bc
{
	class HistoryToolStripComboBox_t : System.Windows.Forms.ToolStripComboBox
	{
	private const string cListDelimeter = ">:)>";
	
	private int mMaxHistoryItems;
	private int mFixedItemCount;
	private bool mPerformingCommit;
	
		public HistoryToolStripComboBox_t(string[] aFixedItemsList)
		{
			mMaxHistoryItems = 10;
			// This count marks where the history begins; Commit, SaveToString and IsFixedItem
			// treat indexes below it as fixed.
			mFixedItemCount = aFixedItemsList.Length;
			mPerformingCommit = false;
			try
			{
				foreach (string item in aFixedItemsList)
				{
					this.Items.Add(item);
				}
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}
		
		public HistoryToolStripComboBox_t()
		{
			mMaxHistoryItems = 10;
			mFixedItemCount = 0;
			mPerformingCommit = false;
		}
		
		public void AttachAutoCompleteCustomSource(System.Collections.ArrayList aCustomSourceList)
		{
		AutoCompleteStringCollection customNameSource = null;
		FieldInfo fieldInfo = null;
		Type dataType = null;

			fieldInfo = null;
			customNameSource = new AutoCompleteStringCollection();
			dataType = typeof(AutoCompleteStringCollection);
			// We don't want to iterate the entire list to copy the item references
			// or to build a new List<object> out of it:
			fieldInfo = dataType.GetField("data", BindingFlags.Instance | BindingFlags.NonPublic);
			fieldInfo.SetValue(customNameSource, aCustomSourceList);
			this.AutoCompleteCustomSource = customNameSource;
		}
		
		/// <summary>
		/// Example with two fixed items and history A, B, C: committing "C" (index 4) inserts it at
		/// index 2 and removes the old copy, now at 5, leaving C, A, B with index 2 selected. Text
		/// already at the top of the history, or equal to a fixed item, leaves the list unchanged;
		/// blank text does nothing.
		/// </summary>
		public void Commit()
		{
		string itemString = null;
		int itemIndex;
		int maxSize = mFixedItemCount + mMaxHistoryItems;
		
			itemString = this.Text.Trim();
			if (String.IsNullOrEmpty(itemString) == false)
			{
				itemIndex = this.Items.IndexOf(itemString);
				mPerformingCommit = true;
				if (itemIndex > mFixedItemCount)
				{
					this.Items.Insert(mFixedItemCount, itemString);
					this.Items.RemoveAt(itemIndex + 1);
					this.SelectedIndex = mFixedItemCount;
				}
				else if (itemIndex == -1)
				{
					this.Items.Insert(mFixedItemCount, itemString);
					this.SelectedIndex = mFixedItemCount;
				}
				// Only one item, the oldest, is removed, which matches the at most one item each
				// commit adds.
				if (this.Items.Count > maxSize)
					this.Items.RemoveAt(maxSize);
				mPerformingCommit = false;
			}
		}
		
		public void RestoreFromString(string aSavedString)
		{
		string[] stringArray;
		
			// Saved strings begin with the delimiter, so RemoveEmptyEntries drops the empty first
			// piece. Restored entries are appended after the existing items without applying the
			// history limit.
			stringArray = aSavedString.Split(new string[] {cListDelimeter},
							 StringSplitOptions.RemoveEmptyEntries);
			foreach (string control in stringArray)
			{
				this.Items.Add(control);
				
			}
		}
		
		public string SaveToString()
		{
		int loop;
		StringBuilder stringBuilder = null;
		
			stringBuilder = new StringBuilder();
			for (loop = mFixedItemCount; loop < this.Items.Count; loop++)
			{
				stringBuilder.Append(cListDelimeter);
				stringBuilder.Append(this.Items[loop]);
			}
			return stringBuilder.ToString();
		}
		
		public bool IsFixedItem(string aTestString)
		{
		int index;

			index = 0;
			while (index < mFixedItemCount)
			{
				if (aTestString.Equals(this.Items[index].ToString(),
						       StringComparison.CurrentCultureIgnoreCase)
				    == true)
					return true;
				++index;
			}
			return false;
		}
		
		public int FixedItemCount
		{
			get { return mFixedItemCount; }
		}
		
		public int MaxHistoryItems
		{
		get { return mMaxHistoryItems; }
		set { mMaxHistoryItems = value; }
		}
		
		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			// Suppressed while Commit rearranges items, so listeners do not see the intermediate
			// indexes.
			if (mPerformingCommit == false)
				base.OnSelectedIndexChanged(e);
		}
	}
}
