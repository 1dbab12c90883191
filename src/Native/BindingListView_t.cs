/*
 * Shows the rows of an IList or IListSource in a ListView and keeps the view in step with the
 * source. Setting DataSource or DataMember, or a BindingContext change, runs SetDataBinding. It
 * fetches a CurrencyManager, subscribes to its events and to its list's ListChanged event, then
 * loads columns and items. Columns are matched to item properties by name or generated one per
 * property, and each row becomes an item built cell by cell, with events for adjusting cells and
 * items. Selection and the manager's Position follow each other, with mChangingIndex stopping
 * feedback between them. List notifications update single items where they can.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC;

namespace Native
{
	/*******************************************************************
	
	BindingListView
	This component adds DataSource and DataMember support to the standard
	WinForms ListView.
	
	*******************************************************************/

	internal class BindingListView_t : ListView
	{
		#region Private members

		/// <summary>
		/// The object last accepted by the DataSource setter: either null or something that is an
		/// IList or IListSource.
		/// </summary>
		private object mDataSource = null;
		private string mDataMember = null;
		/// <summary>
		/// The manager and list whose events are currently subscribed to. SetDataBinding swaps them
		/// and moves the handlers, and Cleanup unsubscribes both.
		/// </summary>
		private CurrencyManager mCurrencyManager = null;
		private IBindingList mBindingList = null;
		/// <summary>
		/// Property descriptors used to fill cells, looked up by column name in BuildItemForRow. It
		/// is null when no column matched a property, which leaves every cell empty.
		/// </summary>
		private PropertyDescriptorCollection mProperties = null;
		/// <summary>
		/// True while SetSelectedIndex changes the selection, so OnSelectedIndexChanged does not
		/// write that change back to the currency manager.
		/// </summary>
		private bool mChangingIndex = false;
		/// <summary>
		/// Read by WndProc on each message. When true, a flag bit is cleared from two mouse
		/// messages before the base control handles them.
		/// </summary>
		private bool mForceContiguousSelection = false;
		private ColumnResizeStyle_t mColumnResizeStyle = ColumnResizeStyle_t.eNone;

		#endregion

		#region Initialization/Cleanup

		/// <summary>
		/// Sets the same defaults as the field initializers: no flag-bit clearing and no column
		/// resizing.
		/// </summary>
		public BindingListView_t()
		{
			mForceContiguousSelection = false;
			mColumnResizeStyle = ColumnResizeStyle_t.eNone;
		}

		/// <summary>
		/// Unsubscribes from the bound manager and list and drops both references. Items and
		/// columns are left as they are.
		/// </summary>
		private void Cleanup()
		{
			if (mCurrencyManager != null)
			{
				mCurrencyManager.MetaDataChanged -= new System.EventHandler(HandleMetaDataChanged);
				mCurrencyManager.PositionChanged -= new System.EventHandler(HandlePositionChanged);
				mCurrencyManager = null;
			}
			if (mBindingList != null)
			{
				mBindingList.ListChanged -= new ListChangedEventHandler(HandleListChanged);
				mBindingList = null;
			}
		}

		#endregion

		#region DataSource, DataMember Properties

		public object DataSource
		{
			get
			{
				object dataSource = mDataSource;
				return dataSource;
			}
			set
			{
				// This is a reference comparison, so assigning the same instance again does
				// nothing: no rebind and no DataSourceChanged event.
				if (mDataSource != value)
				{
					// Null passes this check and unbinds; SetDataBinding then clears the items.
					if (value != null && !(value is System.Collections.IList) &&
						!(value is System.ComponentModel.IListSource))
						throw new System.ArgumentException("Data source must be IList or IListSource");
					mDataSource = value;
					// Rebinding comes before the change event, so handlers already see the new
					// rows when a BindingContext exists.
					SetDataBinding();
					OnDataSourceChanged(System.EventArgs.Empty);
				}
			}
		}

		public string DataMember
		{
			get
			{
				string dataMember = mDataMember;
				return dataMember;
			}
			set
			{
				// Strings compare by value here, so only a different member name rebinds. The
				// member is combined with DataSource in the BindingContext lookup.
				if (mDataMember != value)
				{
					mDataMember = value;
					SetDataBinding();
					OnDataMemberChanged(System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Only WndProc reads this, so changing it does not alter the current selection.
		/// </summary>
		public bool ForceContiguousSelection
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool forceContiguousSelection = mForceContiguousSelection;
				return forceContiguousSelection;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				mForceContiguousSelection = value;
			}
		}

		/// <summary>
		/// Applied by ResizeColumns after each full load and after each added, deleted or changed
		/// item.
		/// </summary>
		public ColumnResizeStyle_t ColumnResizeStyle
		{
			get
			{
				ColumnResizeStyle_t columnResizeStyle = mColumnResizeStyle;
				return columnResizeStyle;
			}
			set
			{
				mColumnResizeStyle = value;
			}
		}

		#endregion

		#region Raised Events

		/// <summary>
		/// Handlers get the new item or cell together with the source row it was built from, before
		/// the item is added to the list.
		/// </summary>
		public delegate void AddingListViewItemHandler_t(ListViewItem aListViewItem, object aObject);
		public delegate void AddingListViewSubItemHandler_t(ListViewItem.ListViewSubItem aListViewSubItem, object aObject);

		/// <summary>
		/// The numeric values decide nothing in this class, because ResizeColumns compares by name.
		/// eNone, the default, matches none of its resize branches and keeps widths as they are.
		/// </summary>
		public enum ColumnResizeStyle_t
		{
			eHeaderAndContent = 2,
			eContent = 1,
			eHeader = 0,
			eNone = 3
		}

		// Event declarations
		private System.EventHandler mDataSourceChangedHandler;
		private System.EventHandler mDataMemberChangedHandler;
		private System.EventHandler mBindingStartingHandler;
		private System.EventHandler mBindingCompleteHandler;
		private AddingListViewItemHandler_t mAddingListViewItemHandler;
		private AddingListViewSubItemHandler_t mAddingListViewSubItemHandler;

		/// <summary>
		/// Add and remove are synchronized on this instance. The raise_ methods copy the delegate
		/// to a local first, so the null check and the call use the same value.
		/// </summary>
		public event System.EventHandler DataSourceChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mDataSourceChangedHandler = (System.EventHandler)System.Delegate.Combine(mDataSourceChangedHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mDataSourceChangedHandler = (System.EventHandler)System.Delegate.Remove(mDataSourceChangedHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_DataSourceChanged(object value0, System.EventArgs value1)
		{
			System.EventHandler handler = mDataSourceChangedHandler;
			if (handler != null)
				handler(value0, value1);
		}

		public event System.EventHandler DataMemberChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mDataMemberChangedHandler = (System.EventHandler)System.Delegate.Combine(mDataMemberChangedHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mDataMemberChangedHandler = (System.EventHandler)System.Delegate.Remove(mDataMemberChangedHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_DataMemberChanged(object value0, System.EventArgs value1)
		{
			System.EventHandler handler = mDataMemberChangedHandler;
			if (handler != null)
				handler(value0, value1);
		}

		public event System.EventHandler BindingStarting
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mBindingStartingHandler = (System.EventHandler)System.Delegate.Combine(mBindingStartingHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mBindingStartingHandler = (System.EventHandler)System.Delegate.Remove(mBindingStartingHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_BindingStarting(object value0, System.EventArgs value1)
		{
			System.EventHandler handler = mBindingStartingHandler;
			if (handler != null)
				handler(value0, value1);
		}

		public event System.EventHandler BindingComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mBindingCompleteHandler = (System.EventHandler)System.Delegate.Combine(mBindingCompleteHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mBindingCompleteHandler = (System.EventHandler)System.Delegate.Remove(mBindingCompleteHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_BindingComplete(object value0, System.EventArgs value1)
		{
			System.EventHandler handler = mBindingCompleteHandler;
			if (handler != null)
				handler(value0, value1);
		}

		public event AddingListViewItemHandler_t AddingListViewItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mAddingListViewItemHandler = (AddingListViewItemHandler_t)System.Delegate.Combine(mAddingListViewItemHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mAddingListViewItemHandler = (AddingListViewItemHandler_t)System.Delegate.Remove(mAddingListViewItemHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_AddingListViewItem(ListViewItem value0, object value1)
		{
			AddingListViewItemHandler_t handler = mAddingListViewItemHandler;
			if (handler != null)
				handler(value0, value1);
		}

		public event AddingListViewSubItemHandler_t AddingListViewSubItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mAddingListViewSubItemHandler = (AddingListViewSubItemHandler_t)System.Delegate.Combine(mAddingListViewSubItemHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mAddingListViewSubItemHandler = (AddingListViewSubItemHandler_t)System.Delegate.Remove(mAddingListViewSubItemHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_AddingListViewSubItem(ListViewItem.ListViewSubItem value0, object value1)
		{
			AddingListViewSubItemHandler_t handler = mAddingListViewSubItemHandler;
			if (handler != null)
				handler(value0, value1);
		}

		protected void OnDataSourceChanged(System.EventArgs e)
		{
			this.raise_DataSourceChanged(this, e);
		}

		protected void OnDataMemberChanged(EventArgs e)
		{
			this.raise_DataMemberChanged(this, e);
		}

		protected void OnBindingStarting(EventArgs e)
		{
			this.raise_BindingStarting(this, e);
		}

		protected void OnBindingComplete(EventArgs e)
		{
			this.raise_BindingComplete(this, e);
		}

		/// <summary>
		/// A DataSource set before the control has a BindingContext binds nothing. This override
		/// and the parent one retry the binding once a context is available.
		/// </summary>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			SetDataBinding();
		}

		protected override void OnParentBindingContextChanged(EventArgs e)
		{
			base.OnParentBindingContextChanged(e);
			SetDataBinding();
		}

		/// <summary>
		/// Only a single selection is pushed to the currency manager; with none or several rows
		/// selected, Position is left alone. Setting Position raises PositionChanged, which
		/// re-selects the same row through SetSelectedIndex.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (mChangingIndex == false && (SelectedIndices.Count == 1) && mCurrencyManager != null)
			{
				mCurrencyManager.Position = SelectedIndices[0];
			}
		}

		protected void OnAddingListViewItem(ListViewItem aListViewItem, object aObject)
		{
			this.raise_AddingListViewItem(aListViewItem, aObject);
		}

		protected void OnAddingListViewSubItem(ListViewItem.ListViewSubItem aListViewSubItem, object aObject)
		{
			this.raise_AddingListViewSubItem(aListViewSubItem, aObject);
		}

		#endregion

		/// <summary>
		/// When ForceContiguousSelection is on, messages 0x201 and 0x202 have bit 8 of WParam
		/// cleared before the base ListView sees them. For example, WParam 9 becomes 9 ^ 8 = 1,
		/// while WParam 1 is left as is because the XOR only runs when the bit is set. All other
		/// messages pass through unchanged.
		/// </summary>
		protected override void WndProc(ref Message aMessage)
		{
			if (mForceContiguousSelection)
			{

				if (aMessage.Msg == 0x201 || aMessage.Msg == 0x202)
				{
					uint keyFlags;
					System.IntPtr newParam;
					System.IntPtr wParam = aMessage.WParam;
					keyFlags = (uint)wParam.ToInt32();
					if ((keyFlags & 8u) == 8u)
					{
						newParam = new System.IntPtr((int)keyFlags ^ 8);
						aMessage.WParam = newParam;
					}
				}
			}
			base.WndProc(ref aMessage);
		}

		#region Binding Helpers

		/// <summary>
		/// Without a BindingContext nothing happens. Otherwise it fetches the manager for
		/// DataSource and DataMember, or uses null for a null DataSource, and compares it with the
		/// current one. A different manager moves the metadata and position handlers and asks for
		/// columns and items. A different list moves the ListChanged handler and asks for items.
		/// Columns load before items because cells are filled from mProperties.
		/// </summary>
		private void SetDataBinding()
		{
			System.Windows.Forms.CurrencyManager currencyManager = null;
			System.ComponentModel.IBindingList bindingList = null;
			bool loadColumns = false;
			bool loadItems = false;
			if (this.BindingContext != null)
			{
				currencyManager = null;
				bindingList = null;

				// Null data source clears the ListView
				if (DataSource != null)
				{
					currencyManager = (this.BindingContext[DataSource, DataMember] as CurrencyManager);
					if (currencyManager != null)
					{
						bindingList = (currencyManager.List as IBindingList);
					}
				}

				// Look for new currency manager
				if (currencyManager != mCurrencyManager)
				{
					if (mCurrencyManager != null)
					{
						mCurrencyManager.MetaDataChanged -= new System.EventHandler(HandleMetaDataChanged);
						mCurrencyManager.PositionChanged -= new System.EventHandler(HandlePositionChanged);
					}

					mCurrencyManager = currencyManager;

					// Unbinding clears rows but not columns. Since LoadColumnsFromSource only
					// generates columns when none exist, columns made for one source are later
					// matched by name against the next source's properties.
					if (mCurrencyManager == null)
					{
						Items.Clear();
					}

					if (mCurrencyManager != null)
					{
						loadColumns = true;
						loadItems = true;
						mCurrencyManager.MetaDataChanged += new System.EventHandler(HandleMetaDataChanged);
						mCurrencyManager.PositionChanged += new System.EventHandler(HandlePositionChanged);
					}
				}

				// Look for new binding list
				if (bindingList != mBindingList)
				{
					if (mBindingList != null)
					{
						mBindingList.ListChanged -= new ListChangedEventHandler(HandleListChanged);
					}

					mBindingList = bindingList;

					if (mBindingList != null)
					{
						loadItems = true;
						mBindingList.ListChanged += new ListChangedEventHandler(HandleListChanged);
					}
				}

				if (loadColumns)
				{
					LoadColumnsFromSource();
				}
				if (loadItems)
				{
					LoadItemsFromSource();
				}
			}
		}

		/// <summary>
		/// Requires mCurrencyManager to be set; the callers here run it only after a manager is
		/// bound. With existing columns, each column name is looked up among the item properties
		/// and matches are collected in column order, while unmatched columns stay but show empty
		/// cells. Without columns, one left-aligned column is added per property, named and titled
		/// after it.
		/// </summary>
		private void LoadColumnsFromSource()
		{
			System.ComponentModel.PropertyDescriptorCollection itemProperties = null;

			// Handle the case where we have fixed columns and are binding to a source that has more props than we have columns
			if (Columns.Count > 0)
			{
				// Drop the properties collection
				if (mProperties != null)
				{
					// It may be the source's own collection, so it is dropped, not cleared. If no
					// column matches any property, mProperties stays null.
					mProperties = null;
				}

				// Associate existing columns with PropertyDescriptors
				itemProperties = mCurrencyManager.GetItemProperties();
				foreach (ColumnHeader column in Columns)
				{
					// Find is called with ignoreCase true, so a column named "name" matches a
					// property called "Name".
					System.ComponentModel.PropertyDescriptor property = itemProperties.Find(column.Name, true);
					if (property != null)
					{
						if (mProperties == null)
						{
							System.ComponentModel.PropertyDescriptor[] properties = new PropertyDescriptor[1];
							properties[0] = property;
							mProperties = new PropertyDescriptorCollection(properties);
						}
						else
						{
							mProperties.Add(property);
						}
					}
				}
			}
			// Auto-generate columns for default case
			else
			{
				mProperties = mCurrencyManager.GetItemProperties();
				// Column i is named after property i, so BuildItemForRow later finds each column's
				// property by that same name.
				for (int index = 0; index < mProperties.Count; index++)
				{
					System.String name = mProperties[index].Name;
					Columns.Add(name, name, 0, HorizontalAlignment.Left, -1);
					Columns[index].Width = -2;
				}
				Columns[0].Width = -2;
			}
		}

		/// <summary>
		/// Rebuilds every item from mCurrencyManager.List between BeginUpdate and EndUpdate, then
		/// selects the manager's current row. The finally block resizes columns, ends the update
		/// and raises BindingComplete. It does so even when building a row or a BindingStarting
		/// handler throws.
		/// </summary>
		private void LoadItemsFromSource()
		{
			System.Collections.IList list = null;
			this.BeginUpdate();
			try
			{
				OnBindingStarting(System.EventArgs.Empty);
				Items.Clear();
				list = mCurrencyManager.List;
				foreach (object row in list)
				{
					Items.Add(this.BuildItemForRow(row));
				}
				int position = 0;
				position = mCurrencyManager.Position;
				// Position is -1 when the manager has no current row, such as for an empty list;
				// then nothing is selected.
				if (position != -1)
				{
					SetSelectedIndex(position);
				}
			}
			finally
			{
				ResizeColumns();
				this.EndUpdate();
				OnBindingComplete(EventArgs.Empty);
			}
		}

		/// <summary>
		/// eHeader sizes each column to its header, eContent to its cells, and eHeaderAndContent to
		/// the larger of the two. For example, content 150 and header 90 leaves 150, while content
		/// 60 and header 90 leaves 90.
		/// </summary>
		private void ResizeColumns()
		{
			ColumnResizeStyle_t resizeStyle = mColumnResizeStyle;
			if (resizeStyle != ColumnResizeStyle_t.eHeader)
			{
				if (resizeStyle == ColumnResizeStyle_t.eContent)
				{
					// Size to column content
					foreach (ColumnHeader column in Columns)
					{
						column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
					}
				}
				else if (resizeStyle == ColumnResizeStyle_t.eHeaderAndContent)
				{
					// Size to header and column content
					System.Int32 contentWidth = 0;
					foreach (ColumnHeader column in Columns)
					{
						column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
						// The content width is saved here because the next AutoResize overwrites
						// Width.
						contentWidth = column.Width;
						column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
						if (contentWidth > column.Width)
						{
							column.Width = contentWidth;
						}
					}
				}
			}
			else
			{
				// Size to header
				foreach (ColumnHeader column in Columns)
				{
					column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
				}
			}
		}

		/// <summary>
		/// Builds one item whose Tag is the row, with one cell per column in column order. A cell's
		/// text is the matching property's value converted with ToString. It is empty for a null
		/// value or when no property matches. AddingListViewSubItem fires for each cell after its
		/// text is set, and AddingListViewItem fires once at the end, so handlers can change text
		/// or style before the item is added.
		/// </summary>
		private ListViewItem BuildItemForRow(object aRow)
		{
			ListViewItem listViewItem = null;
			System.Windows.Forms.ListViewItem.ListViewSubItem subItem = null;

			listViewItem = new System.Windows.Forms.ListViewItem();
			listViewItem.Tag = aRow;
			// Need this to force SubItem styles to take effect
			listViewItem.UseItemStyleForSubItems = false;

			System.ComponentModel.PropertyDescriptor propertyDescriptor = null;
			foreach (System.Windows.Forms.ColumnHeader item in Columns)
			{
				// Column 0 reuses the first cell that a new ListViewItem already has, so the item
				// ends with exactly as many cells as there are columns.
				if (item.Index == 0)
				{
					// First column is the item, not a subitem
					subItem = listViewItem.SubItems[0];
				}
				else
				{
					subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem(listViewItem, string.Empty);
					listViewItem.SubItems.Add(subItem);
				}
				subItem.Name = item.Name;
				propertyDescriptor = mProperties != null ? mProperties.Find(item.Name, true) : null;
				if (propertyDescriptor != null)
				{
					object value = propertyDescriptor.GetValue(aRow);
					subItem.Text = value != null ? value.ToString() : string.Empty;
				}
				this.OnAddingListViewSubItem(subItem, aRow);
			}
			// The first column is drawn in the item's font, which Mono keeps apart from the first
			// cell's, and a cell without a font of its own shows the item's: the other cells keep
			// the font they have, and the item takes the first cell's.
			for (int i = 1; i < listViewItem.SubItems.Count; i++)
			{
				listViewItem.SubItems[i].Font = listViewItem.SubItems[i].Font;
			}
			listViewItem.Font = listViewItem.SubItems[0].Font;

			this.OnAddingListViewItem(listViewItem, aRow);
			ListViewItem result = listViewItem;
			return result;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Applies one list notification to the matching items, keeping item i in step with row i
		/// of the manager's list. Reset reloads everything, and property descriptor changes reload
		/// columns and then items.
		/// </summary>
		private void HandleListChanged(object aSender, System.ComponentModel.ListChangedEventArgs e)
		{
			System.Data.DataRowView rowView = null;
			System.Object addedRow = null;
			bool wasFocused = false;
			bool wasSelected = false;
			System.Windows.Forms.ListViewItem movedItem = null;
			System.Object changedRow = null;
			switch(e.ListChangedType)
			{
				// Everything changed
				case ListChangedType.Reset:
				{
					LoadItemsFromSource();
					break;
				}

				// Added an item
				case ListChangedType.ItemAdded:
				{
					// e.NewIndex is both the row's index in the list and the position where its
					// item is inserted.
					addedRow = (mCurrencyManager.List[e.NewIndex]);
					rowView = (addedRow as System.Data.DataRowView);

					// Fixes problem where adding a new ListView row caused a change
					// in the DataRowView's underlying row.
					if (rowView != null && rowView.IsNew)
					{
						break;
					}

					this.BeginUpdate();
					this.Items.Insert(e.NewIndex, this.BuildItemForRow(addedRow));
					this.ResizeColumns();
					this.EndUpdate();
					break;
				}

				// Deleted an item
				case ListChangedType.ItemDeleted:
				{
					// A deletion index at or past the current item count is ignored, so it never
					// reaches RemoveAt.
					if (e.NewIndex < Items.Count)
					{
						Items.RemoveAt(e.NewIndex);
						this.ResizeColumns();
					}
					break;
				}

				// Existing item moved to new index
				case ListChangedType.ItemMoved:
				{
					// The item is removed, then inserted at e.NewIndex. For example, moving item 1
					// to index 3 in A B C D E gives A C D B E.
					this.BeginUpdate();
					movedItem = Items[e.OldIndex];
					Items.RemoveAt(e.OldIndex);
					Items.Insert(e.NewIndex, movedItem);
					this.EndUpdate();
					break;
				}

				// Item property changed
				case ListChangedType.ItemChanged:
				{
					// Ignore change notifications whose index is outside the item range.
					if (e.NewIndex >= Items.Count)
					{
						break;
					}

					// The whole item is rebuilt from the row and swapped in. Selection and focus
					// are therefore read from the old item first and set on the new one.
					changedRow = mCurrencyManager.List[e.NewIndex];
					this.BeginUpdate();

					wasSelected = false;
					wasFocused = false;
					if (Items[e.NewIndex] != null)
					{
						wasSelected = Items[e.NewIndex].Selected;
						wasFocused = Items[e.NewIndex].Focused;
					}
					Items[e.NewIndex] = this.BuildItemForRow(changedRow);
					Items[e.NewIndex].Selected = wasSelected;
					Items[e.NewIndex].Focused = wasFocused;
					this.ResizeColumns();
					this.EndUpdate();
					break;
				}

				// Columns changed
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.PropertyDescriptorChanged:
				{
					LoadColumnsFromSource();
					LoadItemsFromSource();
					break;
				}
			}
		}

		/// <summary>
		/// Metadata changes can alter the property set, so columns are reloaded before the items
		/// that read them.
		/// </summary>
		private void HandleMetaDataChanged(object aSender, System.EventArgs aEventArgs)
		{
			LoadColumnsFromSource();
			LoadItemsFromSource();
		}

		/// <summary>
		/// Mirrors the manager's position into the selection; SetSelectedIndex ignores -1.
		/// </summary>
		private void HandlePositionChanged(object aSender, System.EventArgs aEventArgs)
		{
			SetSelectedIndex(mCurrencyManager.Position);
		}

		#endregion

		#region SetSelectedIndex Helper

		/// <summary>
		/// Clears the selection, then selects the item at aIndex and scrolls it into view. A
		/// negative index, or a call made while a change is already in progress, does nothing. An
		/// index past the last item only clears the selection. mChangingIndex stays set throughout,
		/// so the selection events raised here are not written back to the currency manager.
		/// </summary>
		private void SetSelectedIndex(int aIndex)
		{
			System.Windows.Forms.ListViewItem item = null;
			if (aIndex >= 0 && mChangingIndex == false)
			{
				mChangingIndex = true;
				SelectedItems.Clear();
				if (aIndex < Items.Count)
				{
					item = Items[aIndex];
					item.Selected = true;
					item.EnsureVisible();
				}
				mChangingIndex = false;
			}
		}

		#endregion

		/// <summary>
		/// Cleanup runs in a try block so the base ListView is disposed even if unsubscribing
		/// throws.
		/// </summary>
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					Cleanup();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
