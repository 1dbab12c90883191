/*
 * A tool strip combo box that searches the names in the cache's current display list. Its
 * drop-down is a virtual-mode DataGridView hosted by Native.CustomComboBoxDropDown_t, whose rows
 * are filled on demand from mCache. Picking a grid row, pressing Enter, or leaving the box turns
 * the text into an application selection and zooms to it. The text itself follows the active data
 * and the master list view's selection. Handlers that would feed back into each other are wrapped
 * in Native.Detach_t scopes for the named event. The auto-complete list is rebuilt by a timer
 * after each size update. Initialize must run before anything that touches mCache or
 * mMasterListView.
 */
using CustomDataGridView_t = l.CustomDataGridView_t;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using boost.multi_index.detail;
using cq;

namespace bc {
    internal unsafe partial class UserDataComboBox_t : ToolStripComboBox {
        #region public methods
        public UserDataComboBox_t () {
            try {
                mAutoCompleteList = new AutoCompleteStringCollection ();
                mDataGrid = new CustomDataGridView_t ();
                mDataGrid.AllowUserToAddRows = false;
                mDataGrid.AllowUserToDeleteRows = false;
                mDataGrid.AllowUserToResizeColumns = false;
                mDataGrid.AllowUserToResizeRows = false;
                mDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // The grid background takes the cells' colour, so the area below the last row
                // matches the rows.
                Color backgroundColor = mDataGrid.DefaultCellStyle.BackColor;
                mDataGrid.BackgroundColor = backgroundColor;
                mDataGrid.Columns.Add ( "Name", "Name" );
                mDataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
                mDataGrid.ColumnHeadersVisible = false;
                mDataGrid.MultiSelect = false;
                mDataGrid.ReadOnly = true;
                mDataGrid.RowHeadersVisible = false;
                // In virtual mode the grid holds no values. Each visible cell asks
                // HandleRetrieveVirtualItem for its name, and RowCount alone sets the number of
                // rows.
                mDataGrid.VirtualMode = true;
                mDataGrid.CellValueNeeded += new DataGridViewCellValueEventHandler ( HandleRetrieveVirtualItem );
                mDataGrid.CurrentCellChanged += new EventHandler ( HandleDataGridCurrentCellChanged );
                mDropDown = new Native.CustomComboBoxDropDown_t ();
                mDockStyle = DockStyle.None;
                // This subscription starts in the constructor, not in Initialize, which is why
                // Dispose removes it as well as Suspend.
                Module1.GetActiveDataInstance().Events().ActiveDataChanged += new ActiveDataEventHandler_t(HandleActiveDataChanged);
                AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                AutoCompleteSource = AutoCompleteSource.CustomSource;
                // The box suggests from mAutoCompleteList, which only BuildAutoCompleteList fills.
                AutoCompleteCustomSource = mAutoCompleteList;
                ComboBox.HandleCreated += new EventHandler(HandleComboBoxHandleCreated);
                mTimer = new Timer ();
                // One tick, about 1000 ms after UpdateForNewCacheSize starts the timer, rebuilds
                // the auto-complete list. The rebuild then stops the timer.
                mTimer.Interval = 1000;
                mTimer.Tick += new EventHandler ( HandleTimerTick );
            }
            catch ( Exception ) {
                // Disposes the partly built box, which also removes the ActiveDataChanged
                // subscription, then rethrows.
                Dispose ( true );
                throw;
            }
        }

        /// <summary>
        /// Stores the cache and master list, subscribes to both, and attaches the grid to the
        /// drop-down. It then sizes the grid to the cache, so the rows are right before any cache
        /// event arrives.
        /// </summary>
        public void Initialize ( FolderDataListCache_t aCache, ListView aMasterListView ) {
            mCache = aCache;
            mMasterListView = aMasterListView;
            mCache.BeforeDisplayCacheChange += new DisplayCacheChangedHandler ( HandleBeforeDisplayCacheChange );
            mCache.DisplayCacheChanged += new DisplayCacheChangedHandler ( HandleDisplayCacheChanged );
            mCache.DisplayFilterChanged += new DisplayFilterChangedHandler ( HandleDisplayFilterChanged );
            mMasterListView.SelectedIndexChanged += new EventHandler ( HandleMasterListSelectionChanged );
            mDropDown.Initialize ( this, mDataGrid );
            UpdateForNewCacheSize ();
        }

        /// <summary>
        /// Removes every subscription this class makes, including the one made in the constructor.
        /// Resume re-adds them; calling Resume without a matching Suspend would subscribe each
        /// handler twice.
        /// </summary>
        public void Suspend () {
            Module1.GetActiveDataInstance().Events().ActiveDataChanged -= new ActiveDataEventHandler_t(HandleActiveDataChanged);
            mCache.BeforeDisplayCacheChange -= new DisplayCacheChangedHandler(HandleBeforeDisplayCacheChange);
            mCache.DisplayCacheChanged -= new DisplayCacheChangedHandler(HandleDisplayCacheChanged);
            mCache.DisplayFilterChanged -= new DisplayFilterChangedHandler(HandleDisplayFilterChanged);
            mMasterListView.SelectedIndexChanged -= new EventHandler ( HandleMasterListSelectionChanged );
        }

        public void Resume () {
            Module1.GetActiveDataInstance().Events().ActiveDataChanged += new ActiveDataEventHandler_t(HandleActiveDataChanged);
            mCache.BeforeDisplayCacheChange += new DisplayCacheChangedHandler ( HandleBeforeDisplayCacheChange );
            mCache.DisplayCacheChanged += new DisplayCacheChangedHandler ( HandleDisplayCacheChanged );
            mCache.DisplayFilterChanged += new DisplayFilterChangedHandler ( HandleDisplayFilterChanged );
            mMasterListView.SelectedIndexChanged += new EventHandler ( HandleMasterListSelectionChanged );
        }

        /// <summary>
        /// A disposed box no longer follows the active data it subscribed to in its constructor.
        /// </summary>
        protected override void Dispose ( bool aDisposing ) {
            if ( aDisposing ) {
                Module1.GetActiveDataInstance().Events().ActiveDataChanged -= new ActiveDataEventHandler_t(HandleActiveDataChanged);
            }
            // Base disposal runs whether or not aDisposing is set.
            base.Dispose ( aDisposing );
        }
        #endregion

        #region private methods
        /// <summary>
        /// Copies every key's DisplayName in the cache's key order and replaces the whole
        /// auto-complete list with them.
        /// </summary>
        private void BuildAutoCompleteList () {
            List<string> sortList = null;
            sortList = new List<string> ();
            foreach ( FolderDataListCache_t.KeyTag_t keyTag in mCache.CurrentCache.Keys ) {
                sortList.Add ( keyTag.DisplayName );
            }
            mAutoCompleteList.Clear ();
            mAutoCompleteList.AddRange ( sortList.ToArray () );
            // Stopping here makes one timer start produce exactly one rebuild.
            mTimer.Stop ();
        }


        /// <summary>
        /// Hides the drop-down and empties the grid, so the virtual grid has no rows left that
        /// would ask for names while the cache changes.
        /// </summary>
        private void HandleBeforeDisplayCacheChange () {
            using ( new Native.Detach_t ( mDataGrid, "CurrentCellChanged", new EventHandler ( HandleDataGridCurrentCellChanged ) ) ) {
                mDropDown.Hide ();
                mDataGrid.RowCount = 0;
                mDataGrid.CurrentCell = null;
            }
        }

        private void HandleDisplayCacheChanged () {
            UpdateForNewCacheSize ();
        }

        /// <summary>
        /// A new filter changes the row count, and it may also hide the active item's kind, so the
        /// text is recomputed as well.
        /// </summary>
        private void HandleDisplayFilterChanged () {
            UpdateForNewCacheSize ();
            PullTextFromActiveData ();
        }

        private void UpdateForNewCacheSize () {
            using ( new Native.Detach_t ( mDataGrid, "CurrentCellChanged", new EventHandler ( HandleDataGridCurrentCellChanged ) ) ) {
                mDropDown.Hide ();
                // Rows and current cell are reset only when the count differs. An equal count
                // keeps the grid's current row.
                if ( mDataGrid.RowCount != mCache.CurrentCache.Count ) {
                    mDataGrid.RowCount = mCache.CurrentCache.Count;
                    mDataGrid.CurrentCell = null;
                }
                mTimer.Start ();
            }
        }

        /// <summary>
        /// Checks the active data in a fixed order: waypoint, route, track, KML overlay, JNX
        /// overlay. Only the first known kind that passes its test sets Text. The waypoint, track
        /// and overlay tests require a matching filter, but the route test does not. So with filter
        /// eTrack and both a route and a track active, the route branch wins and Text becomes
        /// empty.
        /// </summary>
        private void PullTextFromActiveData () {
            FolderDataListCache_t.FilterType_t filter = mCache.CurrentFilter;
            if ( Module1.GetActiveDataInstance().ActiveWaypointIsKnown()
                && ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                    || ( filter == FolderDataListCache_t.FilterType_t.eWaypoint )
                    || ( filter == FolderDataListCache_t.FilterType_t.eGeoCache )
                    || ( filter == FolderDataListCache_t.FilterType_t.eGeotaggedPhoto ) ) ) {
                WaypointTag_t selected = WaypointTag_t.Waypoint ( Module1.GetActiveDataInstance().ActiveWaypointId() );
                // Geocache data is checked before the photo flag. For example, a waypoint with
                // geocache data under filter eWaypoint shows an empty text, not its name.
                if ( selected.HasGeocacheData ) {
                    if ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                        || ( filter == FolderDataListCache_t.FilterType_t.eGeoCache ) ) {
                        Text = selected.GeoCacheName;
                    }
                    else {
                        Text = string.Empty;
                    }
                }
                else if ( selected.IsGeotaggedPhoto ) {
                    if ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                        || ( filter == FolderDataListCache_t.FilterType_t.eGeotaggedPhoto ) ) {
                        Text = selected.Name;
                    }
                    else {
                        Text = string.Empty;
                    }
                }
                else {
                    if ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                        || ( filter == FolderDataListCache_t.FilterType_t.eWaypoint ) ) {
                        Text = selected.Name;
                    }
                    else {
                        Text = string.Empty;
                    }

                }
            }
            else if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() ) {
                RouteTag_t selected = RouteTag_t.Route ( Module1.GetActiveDataInstance().ActiveRouteId() );
                if ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                    || ( filter == FolderDataListCache_t.FilterType_t.eRoute ) ) {
                    Text = selected.Name;
                }
                else {
                    Text = string.Empty;
                }
            }
            else if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown()
                && ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                    || ( filter == FolderDataListCache_t.FilterType_t.eTrack ) ) ) {
                TrackTag_t selected = TrackTag_t.Track ( Module1.GetActiveDataInstance().ActiveTrackId () );
                Text = selected.Name;
            }
            else if ( Module1.GetActiveDataInstance().ActiveKmlOverlayDataIsKnown ()
                && ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                    || ( filter == FolderDataListCache_t.FilterType_t.eKovl ) ) ) {
                KmlOverlayTag_t selected = KmlOverlayTag_t.Overlay ( Module1.GetActiveDataInstance().ActiveKmlOverlayDataId() );
                Text = selected.Name;
            }
            else if ( Module1.GetActiveDataInstance().ActiveJnxOverlayDataIsKnown ()
                && ( ( filter == FolderDataListCache_t.FilterType_t.eAll )
                    || ( filter == FolderDataListCache_t.FilterType_t.eJovl ) ) ) {
                JnxOverlayTag_t selected = JnxOverlayTag_t.Overlay ( Module1.GetActiveDataInstance().ActiveJnxOverlayDataId() );
                Text = selected.Name;
            }
            else {
                Text = string.Empty;
            }
        }

        /// <summary>
        /// Rows at or past the key count, or any row when the cache is null or empty, get no value
        /// and show blank.
        /// </summary>
        private void HandleRetrieveVirtualItem ( object aSender, DataGridViewCellValueEventArgs aArgs ) {
            if ( mCache != null && 0 < mCache.CurrentCache.Keys.Count
                && aArgs.RowIndex < mCache.CurrentCache.Keys.Count ) {
                aArgs.Value = mCache.CurrentCache.Keys[aArgs.RowIndex].DisplayName;
            }
        }

        private void HandleMasterListSelectionChanged ( object aSender, EventArgs aArgs ) {
            // ActiveDataChanged is scoped out while the text is copied from the master list.
            using ( new Native.Detach_t ( Module1.GetActiveDataInstance().Events(), "ActiveDataChanged", new ActiveDataEventHandler_t ( HandleActiveDataChanged ) ) ) {
                // With an empty master list the text is left as it is. With zero or several
                // selected rows it is cleared; with exactly one, the text is that row's second
                // column.
                if ( 0 < mMasterListView.Items.Count ) {
                    if ( mMasterListView.SelectedIndices.Count == 1 ) {
                        Text = mMasterListView.Items[mMasterListView.SelectedIndices[0]].SubItems[1].Text;
                    }
                    else {
                        Text = string.Empty;
                    }
                }
            }
        }

        private void HandleDataGridCurrentCellChanged ( object aSender, EventArgs aArgs ) {
            // A cleared current cell is ignored, so only an actual row pick selects anything.
            if ( mDataGrid.CurrentCell != null ) {
                SetSelection ( mDataGrid.CurrentCell.RowIndex );
            }
        }

        private unsafe void SetSelection ( int aIndex ) {
            // An index outside the current keys does nothing at all, not even a text change.
            if ( mCache != null && 0 <= aIndex && aIndex < mCache.CurrentCache.Keys.Count ) {
                ListViewItem item = mCache.GetItem ( aIndex );
                Text = item.SubItems[1].Text;
                // True when the application selection has exactly one entry and, in one of the
                // five kinds, exactly one item that equals this row's tag. In that case the
                // selection is not set again and no zoom happens.
                bool alreadySelected = ( Module1.GetSelection().size() == 1 )
                    && ( ( Module1.GetIndexCountA( ( IndexA* )( ( byte* )Module1.GetSelection().Wpts() + 9 ) ) == 1
                            && item.Tag == WaypointTag_t.Waypoint ( Module1.GetIndexFrontA( ( IndexA* )( ( byte* )Module1.GetSelection().Wpts() + 9 ) ) ) )
                        || ( Module1.GetIndexCountB( ( IndexB* )( ( byte* )Module1.GetSelection().Rtes() + 9 ) ) == 1
                            && item.Tag == RouteTag_t.Route ( Module1.GetIndexFrontB( ( IndexB* )( ( byte* )Module1.GetSelection().Rtes() + 9 ) ) ) )
                        || ( Module1.GetIndexCountC( ( IndexC* )( ( byte* )Module1.GetSelection().Trks() + 9 ) ) == 1
                            && item.Tag == TrackTag_t.Track ( Module1.GetIndexFrontC( ( IndexC* )( ( byte* )Module1.GetSelection().Trks() + 9 ) ) ) )
                        || ( Module1.GetIndexCountD( ( IndexD* )( ( byte* )Module1.GetSelection().Kovls() + 9 ) ) == 1
                            && item.Tag == KmlOverlayTag_t.Overlay ( Module1.GetIndexFrontD( ( IndexD* )( ( byte* )Module1.GetSelection().Kovls() + 9 ) ) ) )
                        || ( Module1.GetIndexCountE( ( IndexE* )( ( byte* )Module1.GetSelection().Jovls() + 9 ) ) == 1
                            && item.Tag == JnxOverlayTag_t.Overlay ( Module1.GetIndexFrontE( ( IndexE* )( ( byte* )Module1.GetSelection().Jovls() + 9 ) ) ) ) );
                if ( !alreadySelected ) {
                    // Both the master list's and the active data's handlers are scoped out here.
                    // The selection change this causes must not write back into Text or re-enter
                    // SetSelection.
                    using ( new Native.Detach_t ( mMasterListView, "SelectedIndexChanged", new EventHandler ( HandleMasterListSelectionChanged ) ) ) {
                        using ( new Native.Detach_t ( Module1.GetActiveDataInstance().Events(), "ActiveDataChanged", new ActiveDataEventHandler_t ( HandleActiveDataChanged ) ) ) {
                            Module1.GetSelection().Set(item.Tag);
                            Module1.GetUserDataEditor().ZoomToSelection ();
                        }
                    }
                }
            }
        }

        private void PushTextToSelection () {
            // If exactly one master row is selected and its text equals the trimmed input exactly,
            // nothing happens. Otherwise the first key whose trimmed DisplayName matches while
            // ignoring case is selected. For example, "camp" against a selected "Camp" fails the
            // first test, then matches the key "Camp" in the loop. SetSelection may then find it
            // already selected. With no match, the typed text simply stays.
            string trimText = Text.Trim ();
            if ( 0 < mMasterListView.Items.Count && mMasterListView.SelectedIndices.Count == 1
                && trimText.Equals ( mMasterListView.Items[mMasterListView.SelectedIndices[0]].SubItems[1].Text ) ) {
            }
            else {
                for ( int i = 0; i < mCache.CurrentCache.Keys.Count; ++i) {
                    if ( string.Equals ( trimText, mCache.CurrentCache.Keys[i].DisplayName.Trim (), StringComparison.OrdinalIgnoreCase ) ) {
                        SetSelection ( i );
                        break;
                    }
                }
            }
        }

        private void HandleActiveDataChanged () {
            // The master list's handler is scoped out while the text is pulled from the active
            // data.
            using ( new Native.Detach_t ( mMasterListView, "SelectedIndexChanged", new EventHandler ( HandleMasterListSelectionChanged ) ) ) {
                PullTextFromActiveData ();
            }
        }

        private void HandleParentSizeChanged ( object sender, EventArgs e ) {
            if ( Parent != null ) {
                const int margin = 3;
                Size = new Size ( Parent.ClientSize.Width - margin, Height );
            }
        }

        private void HandleTimerTick ( object aSender, EventArgs aArgs ) {
            BuildAutoCompleteList ();
        }

        /// <summary>
        /// The master list's selected index is used directly as the grid row, so both must list the
        /// same items in the same order. An index at or beyond the grid's RowCount makes the
        /// indexer throw.
        /// </summary>
        protected override void OnDropDown ( EventArgs e ) {
            using ( new Native.Detach_t ( mDataGrid, "CurrentCellChanged", new EventHandler ( HandleDataGridCurrentCellChanged ) ) ) {
                base.OnDropDown ( e );
                // The cell is cleared first, so with no single master selection the drop-down
                // opens with no current row.
                mDataGrid.CurrentCell = null;
                if ( mMasterListView.SelectedIndices.Count == 1 ) {
                    mDataGrid.CurrentCell = mDataGrid[0, mMasterListView.SelectedIndices[0]];
                }
            }
        }

        /// <summary>
        /// The list shown on drop-down is the grid of mDropDown: once the combo box has its
        /// window, its own list is kept to nothing.
        /// </summary>
        private void HandleComboBoxHandleCreated ( object sender, EventArgs e ) {
            // IntegralHeight must be off, or the one-pixel DropDownHeight would be rounded up to
            // whole item heights.
            ComboBox.IntegralHeight = false;
            ComboBox.DropDownHeight = 1;
        }

        /// <summary>
        /// Docks the hosted combo box.
        /// </summary>
        public DockStyle DockStyle {
            set {
                mDockStyle = value;
                ComboBox.Dock = value;
            }
        }

        protected override void OnLeave ( EventArgs aArgs ) {
            // Commits the typed text before the base raises Leave.
            PushTextToSelection ();
            base.OnLeave ( aArgs );
        }

        /// <summary>
        /// Escape restores the text from the active data. Enter commits the typed text. The base
        /// handler is not called for any key. Read as key presses: while the auto-complete has
        /// matches, Mono's combo box hands key downs to its text box and raises no KeyDown.
        /// </summary>
        protected override void OnKeyPress ( KeyPressEventArgs aArgs ) {
            if ( aArgs.KeyChar == ( char )Keys.Escape ) {
                // HandleActiveDataChanged re-pulls the text with the master list's handler scoped
                // out, dropping whatever was typed.
                HandleActiveDataChanged ();
            }
            else if ( aArgs.KeyChar == ( char )Keys.Enter ) {
                PushTextToSelection ();
            }
        }

        FolderDataListCache_t mCache;
        AutoCompleteStringCollection mAutoCompleteList;
        DataGridView mDataGrid;
        Native.CustomComboBoxDropDown_t mDropDown;
        ListView mMasterListView;
        DockStyle mDockStyle;
        Timer mTimer;
        #endregion
    }
}
