using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using Native;


namespace bc
{
   /// <summary>
   /// Track points list displaying track points data in table
   /// </summary>
   partial class TrackPointsList_t : SelectionListView
   {
      #region Constructors
      /// <summary>
      /// Constructor
      /// </summary>
      public unsafe TrackPointsList_t()
         : base()
      {
         // These fields are set before the try because Initialize, Restore and the cache event
         // wiring below all use them.
         mHeader = new TrackPointsHeader_t( RegistryUser_t.RegistryKey(), "TrackPointList" );
         mReadOnly = false;
         mCache = new TrackPointsListCache_t();
         mUpdatingSelection = false;
         mAutoCenterMap = false;

         // If anything below throws, only the base control is disposed. ReleaseResources in this
         // class's Dispose is not run for the half-built object.
         bool Ok = false;
         try
         {
            // Initialise the user interface - must be first !
            InitializeComponent();

            // initialise
            Initialize();

            // initial settings
            mHeader.Restore( this );

            // register for unit changes
            Singleton_t< UnitsEvents_t >.Instance.UnitsUpdated += HandleUnitsUpdated;

            // register for track updates
            Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t( HandleGeoSettingsChanged );

            // register to cache events
            mCache.BeforeDisplayCacheChanged += new TrackPointsCacheChangedHandler( HandleBeforeDisplayCacheChanged );
            mCache.DisplayCacheChanged += new TrackPointsCacheChangedHandler( HandleDisplayCacheChanged );

            Ok = true;
         }
         finally
         {
            if ( !Ok )
            {
               base.Dispose( true );
            }
         }
      }
      #endregion

      #region Methods
      /// <summary>
      /// Update the properties
      /// </summary>
      public void ShowProperties()
      {
         // Update the track data
         FillList();

         // register to events
         ColumnWidthChanged += new ColumnWidthChangedEventHandler( HandleColumnWidthChanged );
         // ShowProperties and HideProperties must be called in pairs. Each Show adds one more
         // handler, and removal with a new delegate works because delegates with the same target
         // and method compare equal.
         ColumnReordered += new ColumnReorderedEventHandler( HandleColumnReordered );

         // register for track changes
         Module1.GetActiveDataInstance().Events().ActiveTrackSubSelectionChanged += HandleActiveTrackSubSelectionChanged;
         Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += HandleActiveTrackUpdated;
      }

      /// <summary>
      /// Hide the properties
      /// </summary>
      public void HideProperties()
      {
         // unregister from events
         ColumnWidthChanged -= new ColumnWidthChangedEventHandler( HandleColumnWidthChanged );
         ColumnReordered -= new ColumnReorderedEventHandler( HandleColumnReordered );

         // unregister from track changes
         Module1.GetActiveDataInstance().Events().ActiveTrackSubSelectionChanged -= HandleActiveTrackSubSelectionChanged;
         Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= HandleActiveTrackUpdated;

         // the rows of a track no longer followed (it may be deleted next) are asked for no more
         VirtualListSize = 0;
      }

      /// <summary>
      /// Clear the selection
      /// </summary>
      public void ClearSelection()
      {
         // Clears both the list view selection and the track sub selection, so the two stay in
         // step.
         SelectedIndices.Clear();
         Module1.GetActiveDataInstance().ClearTrackSubSelection();
      }
      #endregion

      #region Properties
      /// <summary>
      /// Get/set readonly
      /// </summary>
      public bool ReadOnly
      {
         get
         {
            return mReadOnly;
         }
         set
         {
            mReadOnly = value;
         }
      }

      /// <summary>
      /// Get/set auto center on map when selection changes
      /// </summary>
      public bool AutoCenterMap
      {
         get
         {
            return mAutoCenterMap;
         }
         set
         {
            mAutoCenterMap = value;

            // center the map as soon as we switch the flag
            if ( mAutoCenterMap )
            {
               // The map is centred only when the flag is switched on. Switching it off leaves the
               // map where it is.
               CenterOnSelection();
            }
         }
      }
      #endregion

      #region SelectionListView Members
      /// <summary>
      /// Process cmd keys
      /// </summary>
      protected override bool ProcessCmdKey( ref Message aMessage, Keys aKeyData )
      {
         // Returning true marks Ctrl+Space as handled, so the base list view never gets it and
         // cannot change the selection with it.
         if ( aKeyData == ( Keys.Space | Keys.Control ) )
         {
            return true;
         }

         return base.ProcessCmdKey( ref aMessage, aKeyData );
      }

      /// <summary>
      /// Intercept mouse button messages to not select/deselect when using ctrl to do some stuff with map
      /// </summary>
      protected override void WndProc( ref Message aMessage )
      {
         const int WM_LBUTTONDOWN = 0x0201;
         const int WM_LBUTTONUP = 0x0202;
         const int MK_CONTROL = 0x0008;

         if ( aMessage.Msg == WM_LBUTTONDOWN || aMessage.Msg == WM_LBUTTONUP )
         {
            // if ctrl is pressed then hide it
            uint lParam = ( uint )( aMessage.WParam.ToInt32() );
            // Windows reports the key state of a mouse click in WParam, and MK_CONTROL marks Ctrl
            // as held. Clearing that bit makes the list view handle a Ctrl+click as a plain click,
            // so Ctrl can be used for map actions without toggling the row selection.
            if ( ( lParam & MK_CONTROL ) == MK_CONTROL )
            {
               aMessage.WParam = new IntPtr( ( int )lParam ^ MK_CONTROL );
            }
         }
   
         base.WndProc( ref aMessage );
      }

      /// <summary>
      /// Clear subselection when clicking somewhere in white space
      /// </summary>
      /// <param name="e"></param>
      protected override void OnMouseDown( MouseEventArgs e )
      {
         // The base handler runs first. A click on empty space then clears the sub selection,
         // while a click on a row leaves it to the normal selection handling.
         base.OnMouseDown( e );

         ListViewItem lItem = GetItemAt( e.X, e.Y );
         if ( lItem == null && Module1.GetActiveDataInstance().TrackHasSubSelection() )
         {
            // Nuke subselection
            Module1.GetActiveDataInstance().ClearTrackSubSelection();
         }
      }
      #endregion

      #region Private Properties

      /// <summary>
      /// Fill the list with data
      /// </summary>
      private void FillList()
      {
         // With no active track nothing is refilled, and the rows from the previous fill stay in
         // place.
         if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() )
         {
            mCache.Fill();
         }
      }

      /// <summary>
      /// This method is called from constructor it intialises all the UI
      /// </summary>
      private unsafe void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TrackPointsList_t ) );
         this.mContextMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
         this.mMenuImages = new System.Windows.Forms.ImageList( this.components );
         this.mSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.mCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mDivideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
         this.mAnimateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mHeaderContextMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
         this.mResetHeadersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mColumnHeaderTimer = new System.Windows.Forms.Timer( this.components );
         this.mContextMenu.SuspendLayout();
         this.mHeaderContextMenu.SuspendLayout();
         this.SuspendLayout();
         // 
         // mContextMenu
         // 
         this.mContextMenu.ImageList = this.mMenuImages;
         this.mContextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mShowOnMapMenuItem,
            this.mAnimateMenuItem,
            this.mToolStripSeparator1,
            this.mCutMenuItem,
            this.mCopyMenuItem,
            this.mPasteMenuItem,
            this.mToolStripSeparator2,
            this.mDeleteMenuItem,
            this.mDivideMenuItem,
            this.mToolStripSeparator3,
            this.mSelectAllMenuItem} );
         this.mContextMenu.Name = "mContextMenu";
         this.mContextMenu.Size = new System.Drawing.Size( 68, 192 );
         this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler( this.HandleMenuOpening );
         // 
         // mMenuImages
         // 
         this.mMenuImages.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "mMenuImages.ImageStream" ) ) );
         this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
         this.mMenuImages.Images.SetKeyName( 0, "DeleteItem.png" );
         this.mMenuImages.Images.SetKeyName( 1, "RenameFolder.png" );
         this.mMenuImages.Images.SetKeyName( 2, "AnimateItem.png" );
         this.mMenuImages.Images.SetKeyName( 3, "CutItem.png" );
         this.mMenuImages.Images.SetKeyName( 4, "CopyItem.png" );
         this.mMenuImages.Images.SetKeyName( 5, "PasteItem.png" );
         this.mMenuImages.Images.SetKeyName( 6, "PropertiesItem.png" );
         this.mMenuImages.Images.SetKeyName( 7, "DivideTool.png" );
         this.mMenuImages.Images.SetKeyName( 8, "ShowOnMap.png" );
         // 
         // mSelectAllMenuItem
         // 
         this.mSelectAllMenuItem.Name = "mSelectAllMenuItem";
         this.mSelectAllMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mSelectAllMenuItem.Click += new System.EventHandler( this.HandleSelectAllClicked );
         // 
         // mToolStripSeparator1
         // 
         this.mToolStripSeparator1.Name = "mToolStripSeparator1";
         this.mToolStripSeparator1.Size = new System.Drawing.Size( 64, 6 );
         // 
         // mCutMenuItem
         // 
         this.mCutMenuItem.ImageIndex = 3;
         this.mCutMenuItem.Name = "mCutMenuItem";
         this.mCutMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mCutMenuItem.Click += new System.EventHandler( this.HandleCutClicked );
         // 
         // mCopyMenuItem
         // 
         this.mCopyMenuItem.ImageIndex = 4;
         this.mCopyMenuItem.Name = "mCopyMenuItem";
         this.mCopyMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mCopyMenuItem.Click += new System.EventHandler( this.HandleCopyClicked );
         // 
         // mPasteMenuItem
         // 
         this.mPasteMenuItem.ImageIndex = 5;
         this.mPasteMenuItem.Name = "mPasteMenuItem";
         this.mPasteMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mPasteMenuItem.Click += new System.EventHandler( this.HandlePasteClicked );
         // 
         // mDeleteMenuItem
         // 
         this.mDeleteMenuItem.ImageIndex = 0;
         this.mDeleteMenuItem.Name = "mDeleteMenuItem";
         this.mDeleteMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mDeleteMenuItem.Click += new System.EventHandler( this.HandleDeleteClicked );
         // 
         // mDivideMenuItem
         // 
         this.mDivideMenuItem.ImageIndex = 7;
         this.mDivideMenuItem.Name = "mDivideMenuItem";
         this.mDivideMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mDivideMenuItem.Click += new System.EventHandler( this.HandleDivideClicked );
         // 
         // mToolStripSeparator2
         // 
         this.mToolStripSeparator2.Name = "mToolStripSeparator2";
         this.mToolStripSeparator2.Size = new System.Drawing.Size( 64, 6 );
         // 
         // mToolStripSeparator3
         // 
         this.mToolStripSeparator3.Name = "mToolStripSeparator3";
         this.mToolStripSeparator3.Size = new System.Drawing.Size( 64, 6 );
         // 
         // mAnimateMenuItem
         // 
         this.mAnimateMenuItem.ImageIndex = 2;
         this.mAnimateMenuItem.Name = "mAnimateMenuItem";
         this.mAnimateMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mAnimateMenuItem.Click += new System.EventHandler( this.HandleAnimateClicked );
         // 
         // mShowOnMapMenuItem
         // 
         this.mShowOnMapMenuItem.ImageIndex = 8;
         this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
         this.mShowOnMapMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mShowOnMapMenuItem.Click += new System.EventHandler( this.HandleShowOnMapClicked );
         // 
         // mHeaderContextMenu
         // 
         this.mHeaderContextMenu.ImageList = this.mMenuImages;
         this.mHeaderContextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mResetHeadersMenuItem} );
         this.mHeaderContextMenu.Name = "mHeaderContextMenu";
         this.mHeaderContextMenu.Size = new System.Drawing.Size( 68, 26 );
         // 
         // mResetHeadersMenuItem
         // 
         this.mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
         this.mResetHeadersMenuItem.Size = new System.Drawing.Size( 67, 22 );
         this.mResetHeadersMenuItem.Click += new System.EventHandler( this.HandleResetHeadersClicked );
         // 
         // mColumnHeaderTimer
         // 
         this.mColumnHeaderTimer.Tick += new System.EventHandler( this.HandleColumnHeaderTimerTick );
         // 
         // TrackPointsList_t
         // 
         this.AllowColumnReorder = true;
         this.ContextMenuStrip = this.mContextMenu;
         this.FullRowSelect = true;
         this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
         this.HideSelection = false;
         this.UseCompatibleStateImageBehavior = false;
         this.View = System.Windows.Forms.View.Details;
         this.VirtualMode = true;
         this.DoubleClick += new System.EventHandler( this.HandleDoubleClick );
         this.KeyDown += new KeyEventHandler( this.HandleKeyDown );
         this.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler( this.HandleRetrieveVirtualItem );
         this.mContextMenu.ResumeLayout( false );
         this.mHeaderContextMenu.ResumeLayout( false );
         this.ResumeLayout( false );

      }

      /// <summary>
      /// Initialise
      /// </summary>
      private unsafe void Initialize()
      {
         DoubleBuffered = true;

         mResetHeadersMenuItem.Text = Module1.GetResManager2().GetString( "Reset Headers" );
         mSelectAllMenuItem.Text = Module1.GetResManager2().GetString( "Select All" );
         mCutMenuItem.Text = Module1.GetResManager2().GetString( "Cut" );
         mCopyMenuItem.Text = Module1.GetResManager2().GetString( "Copy" );
         mPasteMenuItem.Text = Module1.GetResManager2().GetString( "Paste" );
         mDeleteMenuItem.Text = Module1.GetResManager2().GetString( "Delete" );
         mDivideMenuItem.Text = Module1.GetResManager2().GetString( "Divide" );         
         mAnimateMenuItem.Text = Module1.GetResManager2().GetString( "Playback" );         
         mShowOnMapMenuItem.Text = Module1.GetResManager().GetString( "Show on Map" );         
      }
      
      /// <summary>
      /// Get the parts of the track that are selected as plain text
      /// </summary>
      private string GetSelectedText()
      {
         StringBuilder lText = new StringBuilder();
         // This needs at least one selected row. It copies every row from the first selected to
         // the last selected, including any unselected rows between them.
         int lFirst = SelectedIndices[0];
         int lLast = SelectedIndices[SelectedIndices.Count - 1];
         for ( int i = lFirst; i <= lLast; ++i )
         {
            ListViewItem lItem = mCache.GetItem( i );
            foreach ( ListViewItem.ListViewSubItem lSubItem in lItem.SubItems )
            {
               lText.Append( lSubItem.Text );
               lText.Append( '\t' );
            }

            // Drops the tab after the last column, so a row with texts "1", "12:00" and "5" gives
            // "1\t12:00\t5" followed by a line break.
            lText.Remove( lText.Length - 1, 1 );
            lText.AppendLine();
         }

         return lText.ToString();
      }

      /// <summary>
      /// Copy the selection
      /// </summary>
      private void OnCopy()
      {
         SetSelectionToClipboard();
      }

      /// <summary>
      /// Deletes the selected track by putting it on the clipboard
      /// </summary>
      private void OnCut()
      {
         // Delete only when the clipboard was set, so a failed copy never loses points.
         if ( SetSelectionToClipboard() )
         {
            OnDelete();
         }
      }

      /// <summary>
      /// Paste current clipboard contents at the end of the track
      /// </summary>
      private void OnPaste()
      {
         // default location to paste at is the end of the track
         int lIndex = Items.Count;

         // try to get the location from a valid selection, at least one point is selected if there is a selection
         if ( SelectedIndices.Count > 0 )
         {
            lIndex = SelectedIndices[ 0 ];
         }

         // calculate the number of items pasted, this calculation done in track management
         int lOldTrackCount = Items.Count;
         Module1.GetUserDataEditor().PasteTrackpointsToActiveTrack();
         int lNumItemsToSelect = Items.Count - lOldTrackCount;

         // set the new selection after the paste
         SetSelection( lIndex, lIndex + lNumItemsToSelect - 1 );
      }

      /// <summary>
      /// Determine if the copy can be performed
      /// </summary>
      /// <returns>true if it can otherwise false if not</returns>
      private bool CanCopy()
      {
         return Module1.GetActiveDataInstance().ActiveTrackIsKnown() &&             // track must be valid
                Module1.GetActiveDataInstance().TrackHasSubSelection();             // and something is selected in it
      }

      /// <summary>
      /// Determine if the cut can be performed
      /// </summary>
      /// <returns>true if it can otherwise false if not</returns>
      private bool CanCut()
      {
         return !ReadOnly &&                                      // cant modify if readonly
                Module1.GetActiveDataInstance().ActiveTrackIsKnown() &&             // track must be valid
                Module1.GetActiveDataInstance().TrackHasSubSelection();             // and something is selected in it
      }

      /// <summary>
      /// Determine if the delete can be performed
      /// </summary>
      /// <returns>true if it can otherwise false if not</returns>
      private bool CanDelete()
      {
         return !ReadOnly &&                                      // cant modify if readonly
                Module1.GetActiveDataInstance().ActiveTrackIsKnown() &&             // track must be valid
                Module1.GetActiveDataInstance().TrackHasSubSelection();             // and something is selected in it
      }

      /// <summary>
      /// Determine if a paste can be performed
      /// </summary>
      /// <returns>true if it can otherwise false if not</returns>
      private bool CanPaste()
      {
         // A selection is not required here. Without one, OnPaste uses the end of the track as the
         // insert index.
         return !ReadOnly &&                                      // cant modify if readonly
                Module1.GetActiveDataInstance().ActiveTrackIsKnown() &&             // track must be valid
                Module1.ClipboardHasTrackPoints();                                   // clipboard must contain track point data
      }

      /// <summary>
      /// Remove the selected trackpoints
      /// </summary>
      private unsafe void OnDelete()
      {
         // Get selected indices
         if ( SelectedIndices.Count > 0 )
         {
            // The first index and whether the last point was selected must be read before the
            // delete, because the indices shift afterwards. Example: 10 points with 7..9 selected
            // leaves 7 points, and the selection moves to index 6.
            int start = SelectedIndices[0];
            bool olast = false; // Set to true if final point is deleted

            if ( SelectedIndices[SelectedIndices.Count - 1] == this.Items.Count - 1 )
            {
               olast = true;
            }

            Module1.GetUserDataEditor().DeleteSelectedTrackData();

            // Deleting every point can leave no active track, so only reselect when one is still
            // known.
            if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() ) // May have deleted whole track, so check it is still valid
            {
				   if( olast )
					  SetSelection(Items.Count - 1, Items.Count - 1);
				   else
					  SetSelection(start, start);
            }
         }
      }

      /// <summary>
      /// Redo action
      /// </summary>
      private unsafe void OnRedo()
      {
         Module1.GetUserDataEditor().Redo();
      }

      /// <summary>
      /// Undo action
      /// </summary>
      private unsafe void OnUndo()
      {
         Module1.GetUserDataEditor().Undo();
      }

      /// <summary>
      /// Change list to match new reckoning
      /// </summary>
      private unsafe void HandleActiveTrackUpdated()
      {
         FillList();
      }

      /// <summary>
      /// Handle key down messages to delete, copy, redo and undo.
      /// </summary>
      private unsafe void HandleKeyDown( object aSender, KeyEventArgs aKeyData )
      {
         if ( aKeyData.KeyCode == Keys.Delete )
         {
            if ( CanDelete() )
            {
               OnDelete();
            }
         }
         else if ( aKeyData.KeyCode == Keys.C && aKeyData.Control )
         {
            // Copy is allowed even when read-only, because it does not change the track.
            if ( CanCopy() )
            {
               OnCopy();
            }
         }
         else if ( aKeyData.KeyCode == Keys.Z && aKeyData.Control )
         {
            OnUndo();
         }
         else if ( aKeyData.KeyCode == Keys.Y && aKeyData.Control )
         {
            OnRedo();
         }
         else if ( aKeyData.KeyCode == Keys.V && aKeyData.Control )
         {
            if ( CanPaste() )
            {
               OnPaste();
            }
         }
         else if ( aKeyData.KeyCode == Keys.X && aKeyData.Control )
         {
            if ( CanCut() )
            {
               OnCut();
            }
         }
         else if ( aKeyData.KeyCode == Keys.A && aKeyData.Control )
         {
            OnSelectAll();
         }
         else if ( aKeyData.KeyCode == Keys.Escape )
         {
            // Escape clears the track sub selection. The list selection follows through the sub
            // selection change event.
            Module1.GetActiveDataInstance().ClearTrackSubSelection();
         }
      }

      /// <summary>
      /// Handle context menu being opened
      /// </summary>
      private unsafe void HandleMenuOpening( object aSender, System.ComponentModel.CancelEventArgs aArgs )
      {
         // Over the column header the row menu is cancelled and the header menu is shown in its
         // place.
         if ( Module1.IsPointOverHeader( this, Control.MousePosition ) )
         {
            // dont actually show the context menu, show the header context menu
            aArgs.Cancel = true;
            mHeaderContextMenu.Show( Control.MousePosition );
         }
         else
         {
            mCutMenuItem.Enabled = CanCut();
            mCopyMenuItem.Enabled = CanCopy();
            mDeleteMenuItem.Enabled = CanDelete();
            mPasteMenuItem.Enabled = CanPaste();
            // Show on Map is disabled while playback is running.
            mShowOnMapMenuItem.Enabled = !Module1.GetAnimator().IsRunning();
            // Divide needs exactly one selected point.
            mDivideMenuItem.Enabled = Module1.GetActiveDataInstance().TrackHasSubSelection() && SelectedIndices.Count == 1;
            mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
         }
      }

      /// <summary>
      /// HANdle cut clicked
      /// </summary>
      private unsafe void HandleCutClicked( object aSender, System.EventArgs aArgs )
      {
         OnCut();
      }

      /// <summary>
      /// Handle copy clicked
      /// </summary>
      private unsafe void HandleCopyClicked( object aSender, System.EventArgs aArgs )
      {
         OnCopy();
      }

      /// <summary>
      /// Handle paste clicked
      /// </summary>
      private unsafe void HandlePasteClicked( object aSender, System.EventArgs aArgs )
      {
         OnPaste();
      }

      /// <summary>
      /// Handle delete clicked
      /// </summary>
      private unsafe void HandleDeleteClicked( object aSender, System.EventArgs aArgs )
      {
         OnDelete();
      }

      /// <summary>
      /// Handle reset headers clicked
      /// </summary>
      private unsafe void HandleResetHeadersClicked( object aSender, System.EventArgs aArgs )
      {
         mHeader.Reset( this );

         foreach ( ColumnHeader lColumn in Columns )
         {
            // A width of -2 makes the list view size each column to fit its header text.
            lColumn.Width = -2;
         }

         // Refill so the rows match the reset column layout.
         FillList();
      }

      /// <summary>
      /// Handle select all clicked
      /// </summary>
      private unsafe void HandleSelectAllClicked( object aSender, System.EventArgs aArgs )
      {
         OnSelectAll();
      }

      /// <summary>
      /// Handle animate clicked
      /// </summary>
      private unsafe void HandleAnimateClicked( object aSender, System.EventArgs aArgs )
      {
         Module1.GetAnimator().Start();
      }

      /// <summary>
      /// Handle show on map clicked
      /// </summary>
      private unsafe void HandleShowOnMapClicked( object aSender, System.EventArgs aArgs )
      {
         ZoomToSelection();
      }

      /// <summary>
      /// Handle double click
      /// </summary>
      private unsafe void HandleDoubleClick( object aSender, System.EventArgs aArgs )
      {
         // Zoom only when there is a sub selection to zoom to.
         if ( Module1.GetActiveDataInstance().TrackHasSubSelection() )
         {
            ZoomToSelection();
         }
      }

      /// <summary>
      /// Handle units updated
      /// </summary>
      private unsafe void HandleUnitsUpdated()
      {
         FillList();
      }

      /// <summary>
      /// Handle geo settings changed
      /// </summary>
      private unsafe void HandleGeoSettingsChanged()
      {
         FillList();
      }

      /// <summary>
      /// Handle the column being reordered, occurs as a user is dragging the mouse
      /// </summary>
      private unsafe void HandleColumnReordered( object sender, ColumnReorderedEventArgs e )
      {
         // ColumnReordered is raised before the new column order takes effect, so saving here
         // would store the old order. The timer puts the save off until after the move. Nothing is
         // saved while the list is hidden or empty.
         if ( Visible && mCache.Count > 0 && Columns.Count > 0 )
         {
            mColumnHeaderTimer.Start();
         }
      }

      /// <summary>
      /// Get the column width changed notes
      /// </summary>
      private unsafe void HandleColumnWidthChanged( object sender, ColumnWidthChangedEventArgs e )
      {
         if ( Visible && mCache.Count > 0 && Columns.Count > 0 )
         {
            mHeader.Save( this );
         }
      }

      /// <summary>
      /// Timer tick
      /// </summary>
      private unsafe void HandleColumnHeaderTimerTick( object sender, EventArgs e )
      {
         // Stop first so that each reorder leads to one save, not one on every tick.
         mColumnHeaderTimer.Stop();

         mHeader.Save( this );
      }

      /// <summary>
      /// Handle cache has changed and gui can be updated
      /// </summary>
      private unsafe void HandleDisplayCacheChanged()
      {
         // Set the size before anything else so that RetrieveVirtualItem is only asked for indices
         // inside the new cache. The sub selection is reapplied only when there are rows.
         VirtualListSize = mCache.Count;
         if ( VirtualListSize > 0 )
         {
            HandleActiveTrackSubSelectionChanged();
         }

         // set the colmn headers to visible and disable
         mHeader.IndexColumnVisible( mCache.ShowIndexColumn );
         mHeader.DepthColumnVisible( mCache.ShowDepthColumn );
         mHeader.ElevationColumnVisible( mCache.ShowElevationColumn );
         mHeader.LegLengthColumnVisible( mCache.ShowLegLengthColumn );
         mHeader.LegTimeColumnVisible( mCache.ShowTimeColumn );
         mHeader.LegSpeedColumnVisible( mCache.ShowLegSpeedColumn );
         mHeader.LegCourseColumnVisible( mCache.ShowLegCourseColumn );
         mHeader.TimeColumnVisible( mCache.ShowTimeColumn );
         mHeader.PositionColumnVisible( mCache.ShowPositionColumn );
         mHeader.TemperatureColumnVisible( mCache.ShowTemperatureColumn );
         mHeader.HeartRateColumnVisible( mCache.ShowHeartRateColumn );
         mHeader.CadenceColumnVisible( mCache.ShowCadenceColumn );
         mHeader.AmbientPressureColumnVisible( mCache.ShowAmbientPressureColumn );
         mHeader.BarometricPressureColumnVisible( mCache.ShowBarometricPressureColumn );

         AdjustColumnsWidth();

         Invalidate();
      }

      /// <summary>
      /// Handle about to cache
      /// </summary>
      private unsafe void HandleBeforeDisplayCacheChanged()
      {
         // disable virtual list whilst caches is updated
         VirtualListSize = 0;
      }

      /// <summary>
      /// Handle virtual event
      /// </summary>
      private unsafe void HandleRetrieveVirtualItem( object aSender, RetrieveVirtualItemEventArgs aArgs )
      {
         // In virtual mode the list view asks for every visible index, and a non-null item must be
         // returned for each one.
         aArgs.Item = mCache.GetItem( aArgs.ItemIndex );
      }
      #endregion

      #region IDisposable Members
      /// <summary>
      /// Disposer
      /// </summary>
      /// <param name="Disposing"></param>
      protected override unsafe void Dispose( bool Disposing )
      {
         if ( Disposing )
         {
            // The try/finally makes sure base.Dispose runs even if ReleaseResources throws.
            try
            {
               // Dispose of data
               ReleaseResources();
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

      #region Fields
      /// <summary>
      /// Container
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Menu
      /// </summary>
      private ContextMenuStrip mContextMenu;

      /// <summary>
      /// Menu 2
      /// </summary>
      private ContextMenuStrip mHeaderContextMenu;

      /// <summary>
      /// Animate menu item
      /// </summary>
      private ToolStripMenuItem mAnimateMenuItem;

      /// <summary>
      /// Copy menu item
      /// </summary>
      private ToolStripMenuItem mCopyMenuItem;

      /// <summary>
      /// Cut menu item
      /// </summary>
      private ToolStripMenuItem mCutMenuItem;

      /// <summary>
      /// Delete menu item
      /// </summary>
      private ToolStripMenuItem mDeleteMenuItem;

      /// <summary>
      /// Divide menu item
      /// </summary>
      private ToolStripMenuItem mDivideMenuItem;

      /// <summary>
      /// Paste menu item
      /// </summary>
      private ToolStripMenuItem mPasteMenuItem;

      /// <summary>
      /// Show on map menu item
      /// </summary>
      private ToolStripMenuItem mShowOnMapMenuItem;

      /// <summary>
      /// SElect all menu item
      /// </summary>
      private ToolStripMenuItem mSelectAllMenuItem;
      private ToolStripMenuItem mResetHeadersMenuItem;

      private ToolStripSeparator mToolStripSeparator1;

      private ToolStripSeparator mToolStripSeparator2;

      private ToolStripSeparator mToolStripSeparator3;
      private ImageList mMenuImages;
      private TrackPointsHeader_t mHeader;
      private System.Windows.Forms.Timer mColumnHeaderTimer;
      private bool mReadOnly;
      private TrackPointsListCache_t mCache;
      private bool mUpdatingSelection;
      private bool mAutoCenterMap;
      #endregion
   }
}
