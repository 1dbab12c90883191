/*
 * Shows find results in a multi-select list with a context menu and drag-out support. Construction
 * builds the image list and the menu, then hooks the mouse events. A left-button press on an item
 * arms a small box around the press point. Moving outside that box with the button held starts a
 * copy-or-link drag of the selected items, and releasing the button disarms the box. Before the
 * menu opens, each entry is shown, hidden or disabled from the selection and from what the user
 * data editor allows. Each click handler delegates to a method that reads item Tags as
 * FindResult_t or TrailResult_t and hands them to Module1.
 */
using BaseCampMobile;
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Drawing ;
using System.Windows.Forms ;

namespace bc
   {
   internal class FindResultsList_t
      :
      FindListBase_t
   {
   #region Construction
   public
   FindResultsList_t
      (
      )
      {
      // Runs first because it creates the image list and every menu item that the rest of the list
      // relies on.
      Initialize() ;

      MouseDown += new MouseEventHandler( HandleMouseDown ) ;
      MouseMove += new MouseEventHandler( HandleMouseMove ) ;
      MouseUp += new MouseEventHandler( HandleMouseUp ) ;
      }
   #endregion

   public void
   CreateRouteFromNamedTrail
      (
      )
      {
      TrailResult_t trail ;
      // Acts only when exactly one item is selected and its Tag is a TrailResult_t; otherwise
      // nothing happens. Unlike the menu entry, this path does not check CanModifyData.
      if
         (
         SelectedItems.Count
         ==
         1
         )
         {
         trail = SelectedItems[ 0 ].Tag as TrailResult_t ;
         if
            (
            trail
            !=
            null
            )
            {
            Module1.GetUserDataEditor().CreateRouteFromNamedTrail( trail ) ;
            }
         }
      }

   #region drag drop
   void
   HandleMouseDown
      (
      object aSender,
      MouseEventArgs aArgs
      )
      {
      // Arms a drag only when the press lands on an item; a press on empty space clears the box,
      // so a later move cannot start a drag.
      if
         (
         GetItemAt( aArgs.X, aArgs.Y )
         !=
         null
         )
         {
         Size draSDize ;
         draSDize = SystemInformation.DragSize ;
         Point p ;
         // Centres a box of the system drag size on the press point. With a 4 by 4 drag size and a
         // press at (100, 50), the box covers x 98 to 101 and y 48 to 51, so a move to (102, 50)
         // already lies outside it.
         p =
            new Point
               (
               aArgs.X - draSDize.Width / 2,
               aArgs.Y - draSDize.Height / 2
               ) ;
         Rectangle r ;
         r = new Rectangle( p, draSDize  ) ;
         mDragDropBox = r ;
         }
      else
         {
         mDragDropBox = Rectangle.Empty ;
         }
      }

   void
   HandleMouseMove
      (
      object aSender,
      MouseEventArgs aArgs
      )
      {
      DragDropEffects allowedDropTypes ;
      FindResultsDragDropData_t dragDropData ;
      dragDropData = null ;
      // Starts a drag only when the left button is held, a box is armed and the pointer has left
      // it. The bitwise & evaluates all three terms, so Contains also runs on an empty box, but
      // the outcome is the same as with &&.
      if
         (
         (
         aArgs.Button
         &
         MouseButtons.Left
         )
         ==
         MouseButtons.Left
         &
         !mDragDropBox.IsEmpty
         &
         !mDragDropBox.Contains
            (
            aArgs.X,
            aArgs.Y
            )
         )
         {
         allowedDropTypes =
            DragDropEffects.Copy |
            DragDropEffects.Link ;
         // The payload is taken from the selection at the moment the drag begins; DoDragDrop does
         // not return until the drop completes or is cancelled.
         dragDropData = new FindResultsDragDropData_t( SelectedItems ) ;

         DoDragDrop
            (
            dragDropData,
            allowedDropTypes
            ) ;
         }
      }

   void
   HandleMouseUp
      (
      object aSender,
      MouseEventArgs aArgs
      )
      {
      // Clears the box on release, so moves without a fresh press on an item never start a drag.
      mDragDropBox = Rectangle.Empty ;
      }
   #endregion drag drop

   void
   InitializeComponent
      (
      )
      {
      ComponentResourceManager resources = null ;
      this.components = new System.ComponentModel.Container();
      // Loads the image strip from this class's embedded resources. The key names set below are
      // what Initialize looks up with IndexOfKey, so renaming one here gives that menu item an
      // index of -1 and no image.
      resources = new ComponentResourceManager(typeof(FindResultsList_t));
      this.mMenuImages = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      this.mMenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
      this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
      this.mMenuImages.Images.SetKeyName(0, "PropertiesItem.png");
      this.mMenuImages.Images.SetKeyName(1, "Print.png");
      this.mMenuImages.Images.SetKeyName(2, "WaypointItem.png");
      this.mMenuImages.Images.SetKeyName(3, "ShowOnMap.png");
      this.mMenuImages.Images.SetKeyName(4, "CreateRouteFromTrail.png");
      this.mMenuImages.Images.SetKeyName(5, "AddRouteItem.png");
      this.ResumeLayout(false);

      }

   void
   Initialize
      (
      )
      {
      InitializeComponent() ;
      // The menu items are created after InitializeComponent because their ImageIndex values
      // depend on mMenuImages already existing.
      mContextMenu = new ContextMenuStrip() ;
      mCreateWptMenuItem = new ToolStripMenuItem() ;
      mCreateRouteFromTrailMenuItem = new ToolStripMenuItem() ;
      mAddNamedTrailToSelectedRoutelMenuItem = new ToolStripMenuItem() ;
      mShowOnChartMenuItem = new ToolStripMenuItem() ;
      mPrintMenuItem = new ToolStripMenuItem() ;

      mContextMenu.Items.AddRange
         (
         new ToolStripItem[]
            {
            mCreateWptMenuItem,
            mCreateRouteFromTrailMenuItem,
            mAddNamedTrailToSelectedRoutelMenuItem,
            mShowOnChartMenuItem,
            mPrintMenuItem
            }
         ) ;
      mContextMenu.Name = "mContextMenu" ;
      mContextMenu.Size = new Size( 68, 390 ) ;
      // Giving the strip the image list lets each item pick its picture by ImageIndex.
      mContextMenu.ImageList = mMenuImages ;
      // Visibility is recomputed on every opening, so the entries follow the current selection.
      mContextMenu.Opening +=
         new System.ComponentModel.CancelEventHandler( HandleMenuOpening ) ;

      mCreateWptMenuItem.ImageIndex  =  mMenuImages.Images.IndexOfKey( "WaypointItem.png" ) ;
      mCreateWptMenuItem.Name = "mCreateWptMenuItem";
      mCreateWptMenuItem.Size = new Size(67, 22);
      mCreateWptMenuItem.Text = Module1.GetResManager2().GetString("Create Waypoint");
      mCreateWptMenuItem.Click +=
         new System.EventHandler( HandleCreateWptClicked ) ;

      mCreateRouteFromTrailMenuItem.ImageIndex  =  mMenuImages.Images.IndexOfKey( "CreateRouteFromTrail.png" ) ;
      mCreateRouteFromTrailMenuItem.Name = "mCreateRouteFromTrailMenuItem";
      mCreateRouteFromTrailMenuItem.Size = new Size(67, 22);
      mCreateRouteFromTrailMenuItem.Text = Module1.GetResManager2().GetString( "Create Route from Named Trail" ) ;
      mCreateRouteFromTrailMenuItem.Click +=
         new System.EventHandler( HandleCreateRouteFromNamedTrailClicked ) ;

      mAddNamedTrailToSelectedRoutelMenuItem.ImageIndex  =  mMenuImages.Images.IndexOfKey( "AddRouteItem.png" ) ;
      mAddNamedTrailToSelectedRoutelMenuItem.Name = "mAddNamedTrailToSelectedRoutelMenuItem";
      mAddNamedTrailToSelectedRoutelMenuItem.Size = new Size(67, 22);
      mAddNamedTrailToSelectedRoutelMenuItem.Text = Module1.GetResManager2().GetString( "Add Named Trail to Selected Route" ) ;
      mAddNamedTrailToSelectedRoutelMenuItem.Click +=
         new System.EventHandler( HandleAddNamedTrailToSelectedRouteClicked ) ;

      mShowOnChartMenuItem.ImageIndex  =  mMenuImages.Images.IndexOfKey( "ShowOnMap.png" ) ;
      mShowOnChartMenuItem.Name = "mShowOnChartMenuItem";
      mShowOnChartMenuItem.Size = new Size(67, 22);
      // The localized format text is passed to String.Format with the localized word for the map
      // as its argument.
      mShowOnChartMenuItem.Text = String.Format( Module1.GetResManager2().GetString( "Show on {Map}" ), Module1.GetResManager2().GetString( "Map" ) ) ;
      mShowOnChartMenuItem.Click +=
         new System.EventHandler( HandleShowChartClicked ) ;

      mPrintMenuItem.ImageIndex  =  mMenuImages.Images.IndexOfKey( "Print.png" ) ;
      mPrintMenuItem.Name = "mPrintMenuItem";
      mPrintMenuItem.Size = new Size(67, 22);
      mPrintMenuItem.Text = Module1.GetResManager2().GetString("Print...");
      mPrintMenuItem.Click +=
         new System.EventHandler( HandlePrintClicked ) ;

      // Attaching the strip makes it the list's right-click menu. MultiSelect allows the
      // several-item selections that the waypoint, map and print actions loop over.
      ContextMenuStrip = mContextMenu ;
      MultiSelect = true ;
      }

   void
   HandleMenuOpening
      (
      object sender,
      System.ComponentModel.CancelEventArgs e
      )
      {
      bool  haveASingleTrail ;
      TrailResult_t theTrail ;
      // The handler never sets e.Cancel, so the menu always opens. Entries that cannot apply are
      // hidden, while the map and print entries stay visible and are only disabled.
      mCreateWptMenuItem.Visible =
         (
         Module1.GetUserDataEditor().CanModifyData()
         &&
         (
         SelectedItems.Count
         >
         0
         )
         ) ;

      // Counts as a single trail only when exactly one item is selected and its Tag is a
      // TrailResult_t. Two selected trails, or one non-trail result, give false.
      haveASingleTrail =  false ;
      if
         (
         SelectedItems.Count
         ==
         1
         )
         {
         theTrail =  SelectedItems[ 0 ].Tag as TrailResult_t ;
         haveASingleTrail =
            (
            theTrail
            !=
            null
            ) ;
         }

      mCreateRouteFromTrailMenuItem.Visible =
         (
         Module1.GetUserDataEditor().CanModifyData()
         &&
         (
         haveASingleTrail
         )
         ) ;

      // Unlike the two entries above, this one is gated by CanAddNamedTrailToActiveRoute rather
      // than by CanModifyData.
      mAddNamedTrailToSelectedRoutelMenuItem.Visible =
         (
         (
         haveASingleTrail
         )
         &&
         Module1.GetUserDataEditor().CanAddNamedTrailToActiveRoute()
         ) ;

      mShowOnChartMenuItem.Enabled =
         (
         SelectedItems.Count
         >
         0
         ) ;
      mShowOnChartMenuItem.Visible = true ;
      mPrintMenuItem.Enabled =
         (
         SelectedItems.Count
         >
         0
         ) ;
      mPrintMenuItem.Visible = true ;
      }

   void
   HandleCreateWptClicked
      (
      object sender,
      EventArgs e
      )
      {
      CreateWaypoints() ;
      }

   void
   HandleCreateRouteFromNamedTrailClicked
      (
      object sender,
      EventArgs e
      )
      {
      CreateRouteFromNamedTrail() ;
      }

   void
   HandleAddNamedTrailToSelectedRouteClicked
      (
      object sender,
      EventArgs e
      )
      {
      AddNamedTrailToSelectedRoute() ;
      }

   void
   HandleShowChartClicked
      (
      object sender,
      EventArgs e
      )
      {
      ShowOnMap() ;
      }

   void
   HandlePrintClicked
      (
      object sender,
      EventArgs e
      )
      {
      PrintSelected() ;
      }

   void
   HandlePropertiesClicked
      (
      object sender,
      EventArgs e
      )
      {
      ShowProperties() ;
      }

   /// <summary>
   /// The results of the selected items, in list order.
   /// </summary>
   List<FindResult_t>
   SelectedResults
      (
      )
      {
      // Items whose Tag is not a FindResult_t are skipped, so the list can be shorter than the
      // selection or even empty.
      List<FindResult_t> results = new List<FindResult_t>() ;
      foreach ( ListViewItem item in SelectedItems )
         {
         FindResult_t result = item.Tag as FindResult_t ;
         if ( result != null )
            {
            results.Add( result ) ;
            }
         }
      return results ;
      }

   /// <summary>
   /// Stores a waypoint for each selected result (a named trail has no single position) and
   /// selects the stored waypoints.
   /// </summary>
   unsafe void
   CreateWaypoints
      (
      )
      {
      // The first waypoint created replaces the current selection and each later one is added to
      // it; skipped results do not use up the first slot. For a selection of a trail, A and B, the
      // trail is skipped, A is Set and B is inserted. If no waypoint is created, the selection is
      // left unchanged.
      bool first = true ;
      foreach ( FindResult_t result in SelectedResults() )
         {
         if ( result is TrailResult_t || result.Result == null )
            {
            continue ;
            }
         // A null id means no waypoint was made for this result, and it is passed over without
         // touching the selection.
         gdb.WaypointId_t* id = Module1.CreateWaypointFromFindResult( result.Result ) ;
         if ( id == null )
            {
            continue ;
            }
         if ( first )
            {
            Module1.GetSelection().Set( id ) ;
            first = false ;
            }
         else
            {
            Module1.GetSelection().WaypointInsert( id ) ;
            }
         }
      }

   /// <summary>
   /// Appends the one selected named trail to the active route; the same rule as the menu entry.
   /// </summary>
   unsafe void
   AddNamedTrailToSelectedRoute
      (
      )
      {
      // Checks the same conditions that decide whether the menu entry is visible, so a call when
      // the entry would be hidden does nothing.
      if ( SelectedItems.Count != 1 )
         {
         return ;
         }
      TrailResult_t trail = SelectedItems[ 0 ].Tag as TrailResult_t ;
      if ( trail != null && Module1.GetUserDataEditor().CanAddNamedTrailToActiveRoute() )
         {
         // The trail goes to whichever route the active data instance reports as active at the
         // moment of the call.
         Module1.AddNamedTrailToRoute( Module1.GetActiveDataInstance().ActiveRouteId(), trail.Trail ) ;
         }
      }

   /// <summary>
   /// Puts up the balloons of the selected results and brings them all into the map's view.
   /// </summary>
   protected override unsafe
   void
   ShowOnMap
      (
      )
      {
      List<PositionTag_t> positions = new List<PositionTag_t>() ;
      foreach ( FindResult_t result in SelectedResults() )
         {
         // Every selected result gets a marker and an open popup, including results with no
         // position; only those with a position feed the map view.
         result.CreateMarker() ;
         result.Marker.ShowPopup() ;
         geo.Position_t* position = result.Result != null ? Module1.FindResultPosition( result.Result ) : null ;
         if ( position != null )
            {
            positions.Add( new PositionTag_t( position ) ) ;
            }
         }
      // With no positions the map view is not moved, although the popups above are still shown.
      if ( positions.Count > 0 )
         {
         Module1.ShowPositionsOnMap( positions, true ) ;
         }
      }

   /// <summary>
   /// Shows the properties of the one selected result.
   /// </summary>
   protected override
   void
   ShowProperties
      (
      )
      {
      // Does nothing when no item or several items are selected.
      if ( SelectedItems.Count == 1 )
         {
         FindResult_t result = SelectedItems[ 0 ].Tag as FindResult_t ;
         if ( result != null )
            {
            result.DisplayProperties() ;
            }
         }
      }

   /// <summary>
   /// Prints the map around the selected results with them marked.
   /// </summary>
   void
   PrintSelected
      (
      )
      {
      // Nothing is printed when no selected item carries a FindResult_t.
      List<FindResult_t> results = SelectedResults() ;
      if ( results.Count > 0 )
         {
         Module1.PrintFindResults( results ) ;
         }
      }

   protected override
   void
   Dispose
      (
      bool disposing
      )
      {
      if
         (
         disposing
         )
         {
         // Disposing components inside try lets base.Dispose still run if that call throws.
         try
            {
            #region Component Designer generated code
            if (components != null) {
               components.Dispose();
            }
            #endregion
            }
         finally
            {
            base.Dispose( true ) ;
            }
         }
      else
         {
         base.Dispose( false ) ;
         }
      }

   #region Private data
   /// <summary>
   /// Empty means no drag is armed; otherwise it is the area the pointer must leave, with the left
   /// button held, to start a drag.
   /// </summary>
   Rectangle                  mDragDropBox ;
   ContextMenuStrip           mContextMenu ;
   ToolStripMenuItem          mCreateWptMenuItem ;
   ToolStripMenuItem          mCreateRouteFromTrailMenuItem ;
   ToolStripMenuItem          mAddNamedTrailToSelectedRoutelMenuItem ;
   ToolStripMenuItem          mShowOnChartMenuItem ;
   ToolStripMenuItem          mPrintMenuItem;
   System.Windows.Forms.ImageList mMenuImages;
   private System.ComponentModel.IContainer components;

   #endregion Private data
   }

   }
