using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    /// <summary>Contains the waypoint list view</summary>
    internal class WaypointList_t : System.Windows.Forms.ListView
    {
        #region Components

        private System.Windows.Forms.ColumnHeader mColumnHeader;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Data

        private FolderDataListHeader_t mHeader;
        private FolderDataListCache_t mCache;

        #endregion

        #region Construction

        /// <summary>Sets up the list view's control</summary>
        public WaypointList_t()
        {
            // The cache is built on the header, so the header must exist first.
            mHeader = new FolderDataListHeader_t();
            mCache = new FolderDataListCache_t(mHeader);

            // variable to ensure we Dispose properly
            bool success = false;
            // If setup fails part way, the finally block disposes the control rather than leaving
            // a partly initialised list view.
            try
            {
                // This is the auto generated stuff
                InitializeComponent();

                // Do a few things that do not depend upon application options for treeview and list
                DoubleBuffered = true;
                SmallImageList = mCache.FolderDataListImageList.ImageList;
                mColumnHeader.Text = Module1.GetResManager2().GetString("Data Name");

    			// Hook up event handlers
				RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(mCache.HandleRetrieveVirtualItem);
				mCache.BeforeDisplayCacheChange += new DisplayCacheChangedHandler(HandleBeforeDisplayCacheChange);
				// The handlers are hooked before Fill so the virtual list size follows the cache
				// from its first load.
				mCache.DisplayCacheChanged += new DisplayCacheChangedHandler(HandleDisplayCacheChanged);

                // Initialize the header and cache
                mHeader.Initialize(this);

                // This is a universal filter of all Poi
                mCache.CurrentFilter = FolderDataListCache_t.FilterType_t.eAnyPoi;

                // Feed the header the current filter
                mHeader.DisplayFilter(mCache.CurrentFilter);

                // Switch to the details view with clickable column headers
                this.HeaderStyle = ColumnHeaderStyle.Clickable;
                // Columns must exist before the saved sort column can be looked up by
                // FindColumnHeader below.
                mHeader.DetailsView();

                // Update the cache
                mCache.Fill();
                // In virtual mode the list shows only as many rows as VirtualListSize, so it is
                // set from the cache count after filling.
                this.VirtualListSize = mCache.Count;

                // Sort and display
                ApplicationOptions_t options = Module1.GetUserSettings().ApplicationOptions;
                // The stored sort column and order from the user options are restored; -1 is
                // passed to FindColumnHeader as its fallback.
                mCache.SortCache(Module1.FindColumnHeader(this.Columns, options.WaypointSelectionDialogSortByColumn, -1), options.WaypointSelectionDialogSortOrder);
            
                // success
                success = true;
            }
            finally
            {
                // If we didn't succeed, then dispose of the control
                if (!success)
                    base.Dispose(true);
            }
        }
    

        #endregion


        /// <summary>
        /// The waypoint of the selected row, or null with no selection. Every row is a point
        /// (waypoint, geocache or geotagged photo), so each key is a waypoint id.
        /// </summary>
        public unsafe WaypointTag_t SelectedWaypointTag()
        {
            if (SelectedIndices.Count == 0)
                return null;
            FolderDataListCache_t.KeyTag_t key = mCache.CurrentCache.Keys[SelectedIndices[0]];
            return WaypointTag_t.Waypoint((Database.WaypointId_t*)key.Key);
        }

		#region Overrides
        /// <summary>
        /// Inherits documentation
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
        {
			// Each column header's Tag holds its column type, which is compared with the sort
			// column's tag to decide where to draw the sort arrow.
			FolderDataListHeader_t.ColumnType_t column = (FolderDataListHeader_t.ColumnType_t)aArgs.Header.Tag;
			FolderDataListHeader_t.ColumnType_t sortByColumn = (FolderDataListHeader_t.ColumnType_t)mCache.SortByColumn.Tag;

            // Indicate sorted by data on active sort column with sort indicators
			if (column == sortByColumn)
				Module1.DrawColumnHeaderWithSortArrow(aArgs, mCache.SortOrder);
            else
				Module1.DrawColumnHeader(aArgs);

            base.OnDrawColumnHeader(aArgs);
        }

        /// <summary>
        /// Inherits documentation
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            // If the item is selected then draw the highlight colours
            if (SelectedIndices.Contains(aArgs.ItemIndex))
                Module1.DrawSelectedItem(aArgs, false);
                
            // If the control is not enabled, clear the item area
            else if (!this.Enabled)
            {
                // A disabled list is painted with the control colour so rows look inactive.
                Rectangle bounds = aArgs.Bounds;
                aArgs.Graphics.FillRectangle(SystemBrushes.Control, bounds);
            }

            // For everything else, draw all the standard background
            else 
                aArgs.DrawBackground();

            // base just fires an event
            base.OnDrawItem(aArgs);
        }

        /// <summary>
        /// Inherits documentation
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
        {
			Module1.DrawSubItem(aArgs);
            base.OnDrawSubItem(aArgs);
        }

        /// <summary>
        /// Inherits documentation
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs aArgs)
        {
            // Sorting may be slow. Show feedback
            using (Native.WaitCursor_t waitCursor = new Native.WaitCursor_t())
            {
                // Setting SortByColumn re-sorts the cache, which may be slow, so it runs under the
                // wait cursor.
                mCache.SortByColumn = this.Columns[aArgs.Column];
                base.OnColumnClick(aArgs);
            }
        }

        /// <summary>
        /// Inherits documentation
        /// </summary>
        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs aArgs)
        {
            // Make sure text gets chopped upon colum header size changes
            this.Invalidate();
            // Owner-drawn text is clipped to column width, so the whole control is repainted when
            // a width changes.
            base.OnColumnWidthChanged(aArgs);
        }

		/// <summary>Allows the user to skip to the next matching virtual list item when typing text</summary>
		protected override void OnSearchForVirtualItem(SearchForVirtualItemEventArgs aArgs)
		{
			// Type-ahead search wraps around: it first scans from the start index to the end, then
			// from the top up to the start index.
			int startIndex;

			// First look to see if a match is found after the current position and stop if found
			for (startIndex = aArgs.StartIndex; startIndex < mCache.CurrentCache.Count; ++startIndex)
			{
				// Matching is a prefix match that ignores case under the current culture; the
				// first hit wins.
				if (mCache.CurrentCache.Keys[startIndex].DisplayName.StartsWith(aArgs.Text, StringComparison.CurrentCultureIgnoreCase))
				{
					aArgs.Index = startIndex;
					break;
				}
			}

			// If we did not find a match, then work up from the first item
			if (aArgs.Index == -1)
			{
				// This branch runs only when aArgs.Index is still -1, meaning the first pass found
				// no match.
				for (startIndex = 0; startIndex < aArgs.StartIndex; ++startIndex)
				{
					if (mCache.CurrentCache.Keys[startIndex].DisplayName.StartsWith(aArgs.Text, StringComparison.CurrentCultureIgnoreCase))
					{
						aArgs.Index = startIndex;
						break;
					}
				} 
			}

            base.OnSearchForVirtualItem(aArgs);
        }
        #endregion
        

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            components = new System.ComponentModel.Container();
            
            this.mColumnHeader = new System.Windows.Forms.ColumnHeader();
            
            this.SuspendLayout();

            this.mColumnHeader.Width = -2;
            this.AllowColumnReorder = true;
            this.AllowDrop = false;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeader});
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.LabelEdit = false;
            this.LabelWrap = false;
            this.OwnerDraw = true;
            this.ShowGroups = false;
            this.MultiSelect = false;
            this.View = System.Windows.Forms.View.Details;
            this.VirtualMode = true;
            this.ResumeLayout(false);
        }
        #endregion

        #region Data event handlers
		/// <summary>Inherits documentation</summary>
		private void HandleBeforeDisplayCacheChange()
		{
			// Clear out virtual list view through this property.
			this.VirtualListSize = 0;
		}

        /// <summary>Inherits documentation</summary>
		private void HandleDisplayCacheChanged()
		{
			// The display cache has changed, so update. Do this now to guarantee correct display at option state on startup
			int listSize = mCache.Count;

			// Load up virtual list view through this property
			this.VirtualListSize = listSize;

			// Force refresh if the control is visible
			if (this.Visible)
				this.Refresh();
		}
        #endregion
        
        #region Standard Disposal pattern
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit dispose, with the base disposal
            // guaranteed by the finally block.
            if(disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(false);
        }
        #endregion
    }
}
