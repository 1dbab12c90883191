/*
 * Drives a suggestion drop-down for a text box. Each edit restarts a 200 ms timer, and when it
 * fires the controller raises one SearchRequest with the text, then one ItemRequest per index,
 * stopping at the first empty match. It shows the matches beside the text box. Clicking a match
 * copies it into the text box and closes the list. Attach must run before any text change, since
 * the list it creates is used by every later step. The two list controls owner-draw their rows and
 * highlight the one under the mouse.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using gui;

namespace bc
{
	/// <summary>
	/// Carries the typed text and the largest number of suggestions wanted to SearchRequest
	/// subscribers; read-only once built.
	/// </summary>
	class AutoCompleteSearchRequestArgs_t
	{
		private string mInputText;
		private int mNumItems;
		
		public AutoCompleteSearchRequestArgs_t(string aInputText, int aNumItems)
		{
			mInputText = aInputText;
			mNumItems = aNumItems;
		}
		
		public string InputText
		{
			get { return mInputText; }
		}
		
		public int NumItems
		{
			get { return mNumItems; }
		}
	}

	/// <summary>
	/// A handler fills MatchText for the row at ItemId; if it leaves the empty string, RequestItems
	/// takes that as the end of the results.
	/// </summary>
	class AutoCompleteItemRequestArgs_t
	{
		private int mItemId;
		private string mMatchText;
		
		public AutoCompleteItemRequestArgs_t(int aItemId)
		{
			mItemId = aItemId;
			mMatchText = string.Empty;
		}
		
		public int ItemId
		{
			get { return mItemId; }
		}
		
		public string MatchText
		{
			get { return mMatchText; }
			set { mMatchText = value; }
		}
	}

	partial class AutoCompleteController_t : IDisposable
	{
		public event AutoCompleteSearchRequestHandler_t SearchRequest;
		public event AutoCompleteItemRequestHandler_t ItemRequest;

		private TextBox mTextBox;
		private SuggestionList_t mList;
		private Timer mTimer;
		/// <summary>
		/// Upper bound on ItemRequest calls per search; fixed at 10 here.
		/// </summary>
		private int mSuggestionCount;

		public AutoCompleteController_t()
		{
			mTextBox = null;
			mList = null;
			mTimer = new Timer();
			mSuggestionCount = 10;

			// Debounce: every keystroke restarts this timer, so a search runs only after 200 ms
			// with no further edit.
			mTimer.Tick += new EventHandler(HandleTimerTick);
			mTimer.Interval = 200;
		}

		public void Attach(TextBox aTextBox)
		{
			mTextBox = aTextBox;
			mTextBox.TextChanged += new EventHandler(HandleTextBoxUpdate);

			// The list is created here, not in the constructor, so CloseDropDown and RequestItems
			// need Attach to have run first.
			mList = new SuggestionList_t(Module1.GetApplication().MainWindowHandle);
			mList.SelectedItemClicked += new EventHandler(HandleSelectedItemClicked);
			mList.SelectedIndexChanged += new EventHandler(HandleSelectedIndexChanged);
		}

		/// <summary>
		/// Does nothing here; derived classes may override it.
		/// </summary>
		public virtual void HandleEnter()
		{
		}

		private void CloseDropDown()
		{
			mList.Items.Clear();
			mList.Hide();
			// Also cancels a pending tick, so a cleared box is not reopened by a late search.
			mTimer.Enabled = false;
		}

		/// <summary>
		/// Example: text "ab" with a count of 10 raises one SearchRequest, then ItemRequest for 0,
		/// 1, 2, 3; if index 3 comes back empty, the list holds three rows and indexes 4 to 9 are
		/// never asked for.
		/// </summary>
		private void RequestItems()
		{
			AutoCompleteItemRequestArgs_t itemArgs = null;
			AutoCompleteSearchRequestArgs_t searchArgs = null;

			// Batching the clear and the adds makes the list repaint once, at EndUpdate.
			mList.BeginUpdate();
			mList.Items.Clear();

			string text = mTextBox.Text;
			searchArgs = new AutoCompleteSearchRequestArgs_t(text, mSuggestionCount);
			// The search goes first so subscribers can prepare results before answering the
			// per-index requests.
			OnSearchRequest(searchArgs);

			for (int i = 0; i != mSuggestionCount; i++)
			{
				itemArgs = new AutoCompleteItemRequestArgs_t(i);
				OnItemRequest(itemArgs);

				if (!string.IsNullOrEmpty(itemArgs.MatchText))
				{
					mList.Items.Add(itemArgs.MatchText);
				}
				else
				{
					break;
				}
			}

			mList.EndUpdate();
			// Shown even when no row was added.
			mList.Show(mTextBox);
		}

		private void HandleTextBoxUpdate(object a, EventArgs b)
		{
			// Turning the timer off and on again restarts its countdown from the full interval.
			if (mTimer.Enabled)
			{
				mTimer.Enabled = false;
			}

			if (string.IsNullOrEmpty(mTextBox.Text))
			{
				CloseDropDown();
			}
			else
			{
				mTimer.Enabled = true;
			}
		}

		private void HandleSelectedItemClicked(object a, EventArgs b)
		{
			if (mList.SelectedIndex != -1)
			{
				// Setting Text raises TextChanged and re-arms the timer; CloseDropDown below turns
				// it off again, so no search follows for the chosen text.
				mTextBox.Text = mList.Items[mList.SelectedIndex].ToString();
				mTextBox.SelectionStart = mTextBox.Text.Length;
				mTextBox.SelectionLength = 0;
			}
			CloseDropDown();
		}

		private void HandleSelectedIndexChanged(object a, EventArgs b)
		{
		}

		private void HandleTimerTick(object sender, EventArgs e)
		{
			// Disabled before searching so the tick fires only once per pause in typing.
			mTimer.Enabled = false;
			RequestItems();
		}

		/// <summary>
		/// Detaches from the text box and releases the suggestion list and the timer.
		/// </summary>
		private void ReleaseResources()
		{
			mTimer.Enabled = false;
			// Removing a new delegate instance works because delegates compare equal by target and
			// method.
			mTimer.Tick -= new EventHandler(HandleTimerTick);
			mTimer.Dispose();
			// The null checks cover disposal before Attach was ever called.
			if (mTextBox != null)
			{
				mTextBox.TextChanged -= new EventHandler(HandleTextBoxUpdate);
				mTextBox = null;
			}
			if (mList != null)
			{
				mList.SelectedItemClicked -= new EventHandler(HandleSelectedItemClicked);
				mList.SelectedIndexChanged -= new EventHandler(HandleSelectedIndexChanged);
				mList.Dispose();
				mList = null;
			}
		}

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleaseResources();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		#endregion

		protected void OnItemRequest(AutoCompleteItemRequestArgs_t aItemRequestArgs)
		{
			// Handlers run synchronously, so the args are filled in by the time this returns.
			if (ItemRequest != null)
			{
				ItemRequest(aItemRequestArgs);
			}
		}

		protected void OnSearchRequest(AutoCompleteSearchRequestArgs_t aSearchRequestArgs)
		{
			if (SearchRequest != null)
			{
				SearchRequest( aSearchRequestArgs );
			}
		}
	}

	/// <summary>
	/// ListView-based drop list whose height follows SuggestionCount.
	/// </summary>
	class AutoCompleteList_t : ListView
	{
		private int mHotTrackIndex;
		private int mSuggestionCount;

		public AutoCompleteList_t()
		{
			mHotTrackIndex = -1;
			mSuggestionCount = 12;

			bool tryStatus = false;
			try
			{
				BorderStyle = BorderStyle.None;
				Columns.Add(new ColumnHeader());
				FullRowSelect = true;
				HeaderStyle = ColumnHeaderStyle.None;
				HideSelection = false;
				LabelEdit = false;
				LabelWrap = false;
				MultiSelect = false;
				OwnerDraw = true;
				Scrollable = false;
				View = View.Details;
				// If any setup step throws, the finally block disposes the control before the
				// exception leaves the constructor.
				CalculateDropHeight();
				tryStatus = true;
			}
			finally
			{
				if (!tryStatus)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Wraps around: with three rows and row 2 selected, row 0 is selected next; with no
		/// selection the first row is taken; an empty list is left alone.
		/// </summary>
		public void SelectNext()
		{
			if (Items.Count == 0)
			{
			}
			else if (SelectedIndices.Count != 0)
			{
				int index = SelectedIndices[0];

				if (index < Items.Count - 1)
				{
					++index;
					Items[index].Selected = true;
				}
				else
				{
					Items[0].Selected = true;
				}
			}
			else
			{
				Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Mirror of SelectNext: row 0 wraps to the last row, and with no selection the last row is
		/// taken.
		/// </summary>
		public void SelectPrevious()
		{
			if (Items.Count == 0)
			{
			}
			else if (SelectedIndices.Count != 0)
			{
				int index = SelectedIndices[0];

				if (index > 0)
				{
					--index;
					Items[index].Selected = true;
				}
				else
				{
					Items[Items.Count - 1].Selected = true;
				}
			}
			else
			{
				Items[Items.Count - 1].Selected = true;
			}
		}

		public int SuggestionCount
		{
			get { return mSuggestionCount; }
			set
			{
				if (value != mSuggestionCount)
				{
					mSuggestionCount = value;
					CalculateDropHeight();
				}
			}
		}

		#region Protected methods

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
		{
			Brush background = null;
			Brush foreground = null;
			base.OnDrawSubItem(aArgs);
			if (aArgs.ItemIndex < 0)
				return;

			// Check if the item is hot tracked or selected, and set the colours for the item. 
			bool useHighlightColours = false;
			// A hot-tracked row takes precedence; the selected row is highlighted only when no row
			// is hot-tracked, so one highlight shows at a time.
			if (((mHotTrackIndex != -1) && (mHotTrackIndex == aArgs.ItemIndex))
				|| ((mHotTrackIndex == -1) && (aArgs.Item.Selected)))
			{
				useHighlightColours = true;
			}

			// Set the colours for the item. 
			if (useHighlightColours)
			{
				background = SystemBrushes.Highlight;
				foreground = SystemBrushes.HighlightText;
			}
			else
			{
				background = SystemBrushes.Window;
				foreground = SystemBrushes.WindowText;
			}

			// Draw the background. 
			aArgs.Graphics.FillRectangle(background, aArgs.Bounds);

			// Draw the text for the item. 
			int left = 6;
			RectangleF rect = new RectangleF(left, aArgs.Bounds.Y, aArgs.Bounds.Width
				- (left * 2), aArgs.Bounds.Height);
			aArgs.Graphics.DrawString(aArgs.SubItem.Text, aArgs.Item.Font, foreground, rect,
				StringFormat.GenericDefault);
		}

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs aArgs)
		{
			base.OnItemSelectionChanged(aArgs);

			// A selection change ends mouse hot tracking: the old hot row is repainted in normal
			// colours. The Count check guards against rows removed since.
			if ((mHotTrackIndex != -1) && (mHotTrackIndex < Items.Count))
			{
				RedrawItems(mHotTrackIndex, mHotTrackIndex, true);
			}

			mHotTrackIndex = -1;
		}

		protected override void OnMouseEnter(EventArgs aArgs)
		{
			base.OnMouseEnter(aArgs);
			MouseHotTrack();
		}

		protected override void OnMouseMove(MouseEventArgs aArgs)
		{
			base.OnMouseMove(aArgs);
			MouseHotTrack();
		}

		#endregion

		/// <summary>
		/// Example: a font height of 13 with 4 px padding and 12 rows gives 12 * 17 = 204 px.
		/// </summary>
		private void CalculateDropHeight()
		{
			int padding = 4;
			Height = mSuggestionCount * (Font.Height + padding);
		}

		private void MouseHotTrack()
		{
			ListViewItem item = null;

			// Get the location of the mouse cursor on the control. 
			Point cursorPoint = Control.MousePosition;
			Point clientPoint = PointToClient(cursorPoint);

			// Set the mouse item as a hot-track item. 
			item = GetItemAt(clientPoint.X, clientPoint.Y);

			// Acts only on moving to a different row. It repaints the row that was highlighted
			// before, which is the selected row if nothing was hot-tracked, and then the new one.
			if ((item != null) && (item.Index != mHotTrackIndex))
			{
				if (mHotTrackIndex == -1)
				{
					if (SelectedIndices.Count != 0)
					{
						int index = SelectedIndices[0];
						RedrawItems(index, index, true);
					}
				}
				else
				{
					if (mHotTrackIndex < Items.Count)
					{
						RedrawItems(mHotTrackIndex, mHotTrackIndex, true);
					}
				}

				mHotTrackIndex = item.Index;
				RedrawItems(mHotTrackIndex, mHotTrackIndex, true);
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				base.Dispose(true);
			}
			else
			{
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// Owner-drawn list box that tracks the hovered row and raises SelectedItemClicked when a row
	/// is clicked.
	/// </summary>
	class SuggestionListBox_t : ListBox
	{
		public event EventHandler SelectedItemClicked;

		private int mHoverIndex;

		public SuggestionListBox_t()
		{
			mHoverIndex = -1;
			bool tryStatus = false;
			try
			{
				// Double buffering limits flicker from the repeated invalidations while hovering.
				SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
				UpdateStyles();

				Sorted = false;
				DrawMode = DrawMode.OwnerDrawFixed;
				tryStatus = true;
			}
			finally
			{
				if (!tryStatus)
				{
					base.Dispose(true);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs aArgs)
		{
			int index;
			Brush brush;
			object item = null;

			brush = null;

			base.OnDrawItem(aArgs);
			aArgs.DrawBackground();

			index = aArgs.Index;

			// With an index of -1 only the background and focus rectangle are painted.
			if (index != -1)
			{
				item = Items[index];
				bool selected = ((aArgs.State & DrawItemState.Selected) == DrawItemState.Selected);

				// The hover fill applies only to unselected rows; selected rows keep the
				// background DrawBackground painted.
				if ((index == mHoverIndex) && !selected)
				{
					aArgs.Graphics.FillRectangle(SystemBrushes.HotTrack, aArgs.Bounds);
				}

				brush = SystemBrushes.WindowText;

				if ((index == mHoverIndex) || selected)
				{
					brush = SystemBrushes.HighlightText;
				}

				// Rows holding a MoreListItem_t get a line along their top edge, splitting them
				// from the rows above.
				if (item is MoreListItem_t)
				{
					Point pt1 = aArgs.Bounds.Location;
					Point pt2 = new Point(aArgs.Bounds.Right, aArgs.Bounds.Top);
					aArgs.Graphics.DrawLine(SystemPens.WindowFrame, pt1, pt2);
				}

				aArgs.Graphics.DrawString(item.ToString(), aArgs.Font, brush, aArgs.Bounds.Location);
			}

			aArgs.DrawFocusRectangle();
		}

		protected override void OnMouseMove(MouseEventArgs aArgs)
		{
			base.OnMouseHover(aArgs);

			int new_index;
			Point clientPoint = aArgs.Location;
			new_index = IndexFromPoint(clientPoint);

			// Check to see if we're about to hover over a new item.
			if (new_index != mHoverIndex)
			{
				// If the old index was valid, we need to redraw it as normal.
				if (mHoverIndex != -1 && Items.Count > mHoverIndex)
				{
					Invalidate(GetItemRectangle(mHoverIndex));
				}

				mHoverIndex = new_index;

				// If the new index is valid, we need to redraw it with the hover style.
				if (mHoverIndex != -1 && Items.Count > mHoverIndex)
				{
					Invalidate(GetItemRectangle(mHoverIndex));
				}
			}
		}

		protected override void OnMouseLeave(EventArgs aArgs)
		{
			base.OnMouseLeave(aArgs);

			if (mHoverIndex != -1 && Items.Count > mHoverIndex)
			{
				Invalidate(GetItemRectangle(mHoverIndex));
			}

			// Reset so no row keeps its hover paint after the mouse leaves.
			mHoverIndex = -1;
		}

		protected override void OnMouseClick(MouseEventArgs aArgs)
		{
			base.OnMouseClick(aArgs);
			int index;
			Point clientPoint = aArgs.Location;
			index = IndexFromPoint(clientPoint);

			if (index != -1)
			{
				// Selected before the event is raised, so handlers reading SelectedIndex see the
				// clicked row.
				SelectedIndex = index;
				OnSelectedItemClicked(this, EventArgs.Empty);
			}
		}

		protected void OnSelectedItemClicked(Object sender, EventArgs aArgs)
		{
			if (SelectedItemClicked != null)
			{
				SelectedItemClicked(sender, aArgs);
			}
		}
	}
}
