/*
 * Shows base station contacts in a virtual, owner-drawn ListView whose rows come from a contacts
 * cache. Row contents are requested through RetrieveVirtualItem, and VirtualListSize is reset from
 * the cache count whenever the cache changes. Column widths and order are restored, saved and
 * reset through a header object built with a registry key and a list name. Selection changes are
 * passed on through AddContactsToSelection and CheckForFollowChanges. ShowProperties selects rows
 * by waypoint name and attaches the column-saving handlers, which HideProperties detaches.
 * Double-clicks on header dividers are caught in WndProc and fit that column to its content.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Native;
using NativeStd;


namespace bc
{
	internal partial class BaseStationContactsList_t : System.Windows.Forms.ListView
	{
        public unsafe BaseStationContactsList_t() : base()
		{
            // mHeader has to exist before Restore runs on this list, once the components and the
            // initial settings are in place.
            mHeader = new BaseStationContactsHeader_t(
                RegistryUser_t.RegistryKey(), "BaseStationContactsList");

            InitializeComponent();
            Initialize();

            mHeader.Restore(this);
            ReadOnly = false;

            // Handle events.        
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
            // These two subscriptions are removed in Dispose with fresh delegate instances; that
            // works because delegate removal matches on target and method.
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleSelectedDisplayGroupChanged);

            // Cache.
            mCache = new BaseStationContactsListCache_t();

            // Events.
            mCache.DisplayCacheChanged += new BaseStationContactsCacheChangedHandler(this.HandleDisplayCacheChanged);

            // The DisplayCacheChanged handler is attached before Fill, so that if Fill raises the
            // event, VirtualListSize and column visibility are already updated.
            mCache.Fill();

            // Events.
            ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(HandleItemSelectionChanged);
            VirtualItemsSelectionRangeChanged += new ListViewVirtualItemsSelectionRangeChangedEventHandler(HandleVirtualItemsSelectionRangeChanged);

            mCurrentFollowMode = FollowMode_t.eFollowNone;
        }

        public unsafe void ShowProperties(IList<WaypointTag_t> aWpts)
        {
            // The ItemSelectionChanged handler is handed to a Detach_t held for this block, which
            // wraps the selection rebuilt here. The follow check is then made explicitly once at
            // the end.
            using (Native.Detach_t iDetachSelectionChanged = new Native.Detach_t(this, "ItemSelectionChanged", new ListViewItemSelectionChangedEventHandler(HandleItemSelectionChanged)))
            {
                SelectedIndices.Clear();

                // Each waypoint name causes a linear scan of the cache, and only the first
                // matching row is selected. A name with no matching contact selects nothing.
                for (IEnumerator<WaypointTag_t> iter = aWpts.GetEnumerator(); iter.MoveNext();)
                {
                    WaypointTag_t iSelectedWpt = (WaypointTag_t)iter.Current;
                    
                        for (int i = 0; i < mCache.Count; i++)
                        {
                            BaseStationContactListItem_t iContact = mCache.GetItem(i);
                            // The native waypoint identifier is converted to a managed string and
                            // compared with ==, which is ordinal and case-sensitive.
                            if (Module1.ToManagedString(&iContact.ContactSnapShot->mWptIdent) == iSelectedWpt.Name)
                            {
                                SelectedIndices.Add(i);
                                break;
                            }
                        }
                }

                // Check if the selected contact is in follow mode.
                CheckForFollowChanges();
            }

            // Each ShowProperties call adds one more subscription of each column handler, and each
            // HideProperties call removes one, so the calls should be paired.
            ColumnWidthChanged += new ColumnWidthChangedEventHandler(HandleColumnWidthChanged);
            ColumnReordered += new ColumnReorderedEventHandler(HandleColumnReordered);
        }


        public unsafe void ShowProperties(WaypointTag_t aWptTag)
        {
            using (Native.Detach_t iDetachSelectionChanged = new Native.Detach_t(this, "ItemSelectionChanged", new ListViewItemSelectionChangedEventHandler(HandleItemSelectionChanged)))
            {
                SelectedIndices.Clear();

                for (int i = 0; i < mCache.Count; i++)
                {
                    BaseStationContactListItem_t iContact = mCache.GetItem(i);
                    if (Module1.ToManagedString(&iContact.ContactSnapShot->mWptIdent) == aWptTag.Name)
                    {
                        SelectedIndices.Add(i);
                        break;
                    }
                }

                // Check if the selected contact is in follow mode.
                CheckForFollowChanges();
            }

            ColumnWidthChanged += new ColumnWidthChangedEventHandler(HandleColumnWidthChanged);
            ColumnReordered += new ColumnReorderedEventHandler(HandleColumnReordered);
        }

        public void ShowProperties()
        {
            ColumnWidthChanged += new ColumnWidthChangedEventHandler(HandleColumnWidthChanged);
            ColumnReordered += new ColumnReorderedEventHandler(HandleColumnReordered);
        }

        public unsafe void UpdateContacts(ContactSnapshotList* aAddedContacts, ContactSnapshotList* aRemovedContacts)
        {
            // Removed contacts are dropped before new ones are added. VirtualListSize is set only
            // after both steps, so the control never asks for an index past the cache count.
            mCache.RemoveItems(aRemovedContacts);
            mCache.AddItems(aAddedContacts);

            VirtualListSize = mCache.Count;
            mCache.UpdateItems();
            Invalidate();
        }

        /// <summary>Clear any handlers, if we were attached to anything when hidden.</summary>
        public void HideProperties()
        {
            ColumnWidthChanged -= new ColumnWidthChangedEventHandler(HandleColumnWidthChanged);
            ColumnReordered -= new ColumnReorderedEventHandler(HandleColumnReordered);
        }

        /// <summary>Clear any selected items.</summary>
        public void ClearSelection()
        {
            SelectedIndices.Clear();
        }

        /// <summary>
        /// In the code here the flag is only stored and returned; the constructor sets it to false.
        /// </summary>
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public FollowMode_t FollowMode
        {
            get { return mCurrentFollowMode; }
            set 
            { 
                // Setting the mode re-evaluates the current selection at once against the new
                // mode.
                mCurrentFollowMode = value;
                CheckForFollowChanges();
            }
        }
        
        #region Painting

        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            // Selected rows get their custom selection drawing first, and the base call then
            // raises the DrawItem event.
            if (SelectedIndices.Contains(aArgs.ItemIndex))
                Module1.DrawSelectedItem(aArgs, false);

            base.OnDrawItem(aArgs);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
        {
            Module1.DrawSubItem(aArgs);
            
            base.OnDrawSubItem(aArgs);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
        {
            // Column headers use system drawing; only rows and sub items are owner-drawn.
            aArgs.DrawDefault = true;

            base.OnDrawColumnHeader(aArgs);
        }
        #endregion
        
        #region Event Handling

        /// <summary>Handle header notifications.</summary>
        protected override void WndProc(ref Message aMessage)
        {
            // Only WM_NOTIFY messages are inspected. Anything HandleNotfiy does not claim goes on
            // to default processing, so normal header behaviour is kept.
            if (aMessage.Msg == WM_NOTIFY)
            {
                if (!HandleNotfiy(ref aMessage))
                    base.WndProc(ref aMessage);
            }
            else
                base.WndProc(ref aMessage);
        }

        /// <summary>
        /// Layout is suspended so that resizing every column does not trigger a layout pass per
        /// column.
        /// </summary>
        private void AdjustColumnsWidth()
        {
            SuspendLayout();

            foreach (ColumnHeader iColumn in Columns)
            {
                int iColumnIndex = iColumn.Index;

                AdjustColumnWidth(iColumnIndex);
            }

            ResumeLayout();
        }
        #endregion

        #region Initialization

        /// <summary>
        /// VirtualMode makes every row come from HandleRetrieveVirtualItem, and OwnerDraw routes
        /// painting through the overrides above.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mHeaderContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mResetHeadersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mColumnHeaderTimer = new System.Windows.Forms.Timer(this.components);
            this.mHeaderContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mHeaderContextMenu
            // 
            this.mHeaderContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mResetHeadersMenuItem});
            this.mHeaderContextMenu.Name = "mHeaderContextMenu";
            this.mHeaderContextMenu.Size = new System.Drawing.Size(68, 26);
            // 
            // mResetHeadersMenuItem
            // 
            this.mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
            this.mResetHeadersMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mResetHeadersMenuItem.Click += new System.EventHandler(this.HandleResetHeadersClicked);
            // 
            // mColumnHeaderTimer
            // 
            this.mColumnHeaderTimer.Tick += new System.EventHandler(this.HandleColumnHeaderTimerTick);
            // 
            // BaseStationContactsList_t
            // 
            this.AllowColumnReorder = true;
            this.FullRowSelect = true;
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.HideSelection = false;
            this.OwnerDraw = true;
            this.UseCompatibleStateImageBehavior = false;
            this.View = System.Windows.Forms.View.Details;
            this.VirtualMode = true;
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleDoubleClick);
            this.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.HandleRetrieveVirtualItem);
            this.mHeaderContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void Initialize()
        {
            DoubleBuffered = true;
            // The menu text is looked up in the resource manager under the key "Reset Headers".
            mResetHeadersMenuItem.Text = Module1.GetResManager2().GetString("Reset Headers");
        }

        #endregion
        
        #region Event Handling

        private void HandleMenuOpening(Object aSender, CancelEventArgs aArgs)
        {
            Point cursorPosition = Control.MousePosition;

            // if the mouse is pressed on the header
            if (HandlingHeaderMessage.IsHeaderControlMessage(this, cursorPosition))
            {
                aArgs.Cancel = true;
                Point iContextMenuPoint = Control.MousePosition;
                mHeaderContextMenu.Show(iContextMenuPoint);
            }
        }

        private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
        {
            // The headers are reset first so that the refit measures the restored columns.
            mHeader.Reset(this);
            AdjustColumnsWidth();
        }

        private void HandleUnitsUpdated()
        {
            mCache.UpdateItems();
            Invalidate();
        }

        private void HandleColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // ColumnReordered is raised before the new display order takes effect, so saving is
            // deferred to a timer tick (default interval) that runs after the reorder is
            // committed.
            if (Visible && mCache.Count > 0 && Columns.Count > 0)
            {
                mColumnHeaderTimer.Start();
            }
        }

        private void HandleColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Nothing is saved while the list is hidden, empty or without columns.
            if (Visible && mCache.Count > 0 && Columns.Count > 0)
            {
                //	Only save headers if the change did not come from showing the control in collapsed mode.
                mHeader.Save(this);
            }
        }

        private void HandleColumnHeaderTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each reorder produces a single save.
            mColumnHeaderTimer.Stop();
            mHeader.Save(this);
        }

        private void HandleDisplayCacheChanged()
        {
            // The name, distance, traveled and speed columns are always shown. The status,
            // battery, GPS signal and comm signal columns are shown only when the cache reports
            // IsDog.
            VirtualListSize = mCache.Count;

            mHeader.NameColumnVisible(true);
            mHeader.StatusColumnVisible(mCache.IsDog);
            mHeader.DistanceColumnVisible(true);
            mHeader.TraveledColumnVisible(true);
            mHeader.SpeedColumnVisible(true);
            mHeader.BatteryColumnVisible(mCache.IsDog);
            mHeader.GpsSignalColumnVisible(mCache.IsDog);
            mHeader.CommSignalColumnVisible(mCache.IsDog);
     
            AdjustColumnsWidth();

            Invalidate();
        }

        private void HandleRetrieveVirtualItem(Object aSender, RetrieveVirtualItemEventArgs aArgs)
        {
            // The cache item is handed to the ListView directly as the row for that index.
            aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
        }

        private void HandleDoubleClick(object sender, MouseEventArgs e)
        {
            CenterOnSelection();
        }

        private void HandleItemSelectionChanged(Object aSender, ListViewItemSelectionChangedEventArgs aArgs)
        {
            // The selection is pushed out only when something is selected. The follow check runs
            // in every case, including when everything is deselected.
            if (SelectedIndices.Count > 0)
                AddContactsToSelection();

            //Check if a contact is selected in follow mode
            CheckForFollowChanges();
        }

        private void HandleVirtualItemsSelectionRangeChanged(Object a, ListViewVirtualItemsSelectionRangeChangedEventArgs b)
        {
            // This does the same as HandleItemSelectionChanged for range selections (for example
            // shift-click), which virtual mode reports through this event.
            if (SelectedIndices.Count > 0)
                AddContactsToSelection();

            CheckForFollowChanges();
        }
        
        private bool HandleNotfiy(ref Message aMessage)
        {
            unsafe
            {
                //	Convert the pointer to a NMHEADER.
                NMHEADER iNMHeader = (NMHEADER)Marshal.PtrToStructure(aMessage.LParam,
                    typeof(NMHEADER));

                //	If the message is a divider double click on a legal column, fit the column to its content.
                if (iNMHeader.nhdr.code == HDN_DIVIDERDBLCLICKW && iNMHeader.iItem < Columns.Count)
                {
                    // A value of 1 in Result marks the message as handled, so the control's
                    // default auto-sizing does not run afterwards.
                    AdjustColumnWidth(iNMHeader.iItem);

                    // Message handled.
                    aMessage.Result = (IntPtr)1;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The width is the larger of the header text and every cell in the column. For example, a
        /// header measuring 40 px gives 48. A cell with a 16 px image and 30 px of text gives
        /// 16+4+30+4 = 54, so the column becomes 54.
        /// </summary>
        private void AdjustColumnWidth(int iItem)
        {
            using (Graphics iGraphics = this.CreateGraphics())
            {
                ColumnHeader iColumn = Columns[iItem];
                PersistentColumnHeader_t.ColumnHeaderTag iColumnTag = iColumn.Tag as PersistentColumnHeader_t.ColumnHeaderTag;

                // Columns without a header tag, or marked hidden, are left as they are.
                if (iColumnTag == null || iColumnTag.IsHidden)
                    return;

                // column width measured as low as 4 pixels, 8 extra pixels required to match the visible content
                int iColumnWidth = (int)(iGraphics.MeasureString(iColumn.Text, this.Font).Width + 8);
                iColumn.Width = iColumnWidth; // initialize with the width of the column header

                // traverse all items
                for (int i = 0; i < Items.Count; i++)
                {
                    // In virtual mode Items.Count equals VirtualListSize, and each Items[i] is
                    // fetched through HandleRetrieveVirtualItem, so this loop reads the whole
                    // cache.
                    ListViewItem iItemContent = Items[i];

                    // Rows with fewer sub items than the column index are skipped.
                    if (iItemContent.SubItems.Count > iItem)
                    {
                        ListViewItem.ListViewSubItem iSubItemContent = iItemContent.SubItems[iItem];
                        int iSubItemWidth = 0;

                        ImageSubItem_t iSubItem = iSubItemContent.Tag as ImageSubItem_t;
                        if (iSubItem != null)
                            iSubItemWidth += (iSubItem.Image.Width + 4);

                        iSubItemWidth += (int)(iGraphics.MeasureString(iSubItemContent.Text, this.Font).Width + 4);

                        // Adjust column width if cell content width is more than header
                        if (iSubItemWidth > iColumn.Width)
                            iColumn.Width = iSubItemWidth;
                    }
                }
            }
        }

        private void HandleSelectedDisplayGroupChanged(DisplayGroup_t aNewSelectedGroup)
        {
            // Only a newly selected BaseStationGps_t group refills the cache. Any other group
            // leaves the list unchanged.
            BaseStationGps_t iGps = aNewSelectedGroup as BaseStationGps_t;
            if (iGps != null)
            {
                mCache.Fill();
            }
        }
        #endregion

        #region Construction

		protected override void Dispose( bool aDisposing )
		{
			if( aDisposing )
			{
				// The handlers are detached inside try, so base disposal still runs if a detach
				// throws.
				try
				{
                    // Events.
                    Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
                    Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleSelectedDisplayGroupChanged);

                    mCache.DisplayCacheChanged -= new BaseStationContactsCacheChangedHandler(this.HandleDisplayCacheChanged);
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

        #endregion

        #region Native Interop

        private const int WM_NOTIFY = 0x004E;
        /// <summary>
        /// Win32 header notification codes are negative; this one is the wide-character divider
        /// double-click.
        /// </summary>
        private const int HDN_DIVIDERDBLCLICKW = -325;

        /// <summary>
        /// The sequential layout mirrors the native NMHDR. The IntPtr fields keep its size correct
        /// on both 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NMHEADER
        {
            public NMHDR nhdr;
            public int iItem;
            public int iButton;
            /// <summary>
            /// Points to the native header item; it is not read here.
            /// </summary>
            public IntPtr pitem;
        }

        #endregion

        #region Private Data

        private IContainer components;
        private ContextMenuStrip mHeaderContextMenu;
        private ToolStripMenuItem mResetHeadersMenuItem;
        private BaseStationContactsHeader_t mHeader; // saved width of columns
        /// <summary>
        /// Ticks once after a column reorder to save the committed order.
        /// </summary>
        private Timer mColumnHeaderTimer; // time to save column width
        private Boolean mReadOnly;
        /// <summary>
        /// Owns the contact rows. Its Count drives VirtualListSize and the column-save guards.
        /// </summary>
        private BaseStationContactsListCache_t mCache;
        private FollowMode_t mCurrentFollowMode;

        #endregion	
    }
}
