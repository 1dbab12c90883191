/*
 * Shows a route's turn-by-turn directions in an owner-drawn, multi-select ListView with one column
 * per kind of data, and links the selected rows to the map. ShowProperties stores the route, hooks
 * the active-data, units and geo-settings events and calls FillList, which asks the route for its
 * turn lines and builds one row per line. HideProperties undoes those hooks and empties the list,
 * and Dispose reaches it through ReleaseResources. While filling, CreateListViewItem records which
 * optional columns have any text, and UpdateColumns then hides the empty ones. Selected rows can
 * be copied as numbered text or shown on the map, and the selection clears when a route
 * sub-selection made elsewhere goes away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
   partial class RouteDirectionsList_t : ListView
   {
      #region Public Functions

      public unsafe RouteDirectionsList_t()
      {
         // The direction images are fetched before the widgets exist, so this assignment sits
         // outside the try that guards widget creation.
         mDirectionImages = Module1.GetDirectionImages(Module1.GetImageBroadcaster());

         try
         {
            // Create widgets
            InitializeComponent();

            // Initialize strings
            mResetHeadersMenuItem.Text = Module1.GetResManager2().GetString("Reset Headers");
         }
         catch
         {
            // If building the widgets or loading a string throws, the half-made control is
            // disposed and the exception is rethrown, so the caller never receives a partly
            // initialized list.
            base.Dispose(true);
            throw;
         }
      }

      /// <summary>
      /// Can be called again for the same or another route. Each call refills the list from
      /// aRteKey's turn directions and leaves exactly one subscription per event.
      /// </summary>
      public void ShowProperties(RouteTag_t aRteKey)
      {
         if ((object)mRoute != (object)aRteKey)
         {
            mRoute = aRteKey;
         }

         // Register for events, once: a handler left from an earlier call is removed first
         Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
         Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
         Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
         Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
         Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
         Module1.GetActiveDataInstance().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
         Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
         Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);

         // Runs after the events are hooked, so rows are built from the route just stored.
         FillList();
      }

      public void HideProperties()
      {
         // mRoute doubles as the "shown" flag: events are only unhooked and rows cleared while a
         // route is set, so a second call, or the call from ReleaseResources on an already hidden
         // list, does nothing.
         if (mRoute != null)
         {
            mRoute = null;

            // Unregister events
            Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
            Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
            Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);

            // Clearing inside BeginUpdate/EndUpdate avoids repainting once per removed row.
            BeginUpdate();
            Items.Clear();
            EndUpdate();
         }
      }

      public bool AutoCenterMap
      {
         get
         {
            return mAutoCenterMap;
         }
         set
         {
            mAutoCenterMap = value;
            // Turning the option on while the list is visible moves the map to the current
            // selection at once. Turning it off leaves the map where it is.
            if (mAutoCenterMap && Visible)
            {
               CenterOnSelection();
            }
         }
      }

      #endregion

      #region Overridden Methods

      protected override void OnDoubleClick(System.EventArgs aArgs)
      {
         // Double-clicking empty space with nothing selected leaves the map alone. Otherwise the
         // map zooms to the selected rows' positions.
         if (SelectedItems.Count > 0)
         {
            ZoomToSelection();
         }
         base.OnDoubleClick(aArgs);
      }

      protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
      {
         // Headers keep the system look even though OwnerDraw is set for the rows.
         aArgs.DrawDefault = true;
         base.OnDrawColumnHeader(aArgs);
      }

      protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
      {
         // OwnerDraw is set, so each row's background is painted here. Selected rows use the
         // shared selected-row painter with focus drawn off, a disabled list gets the plain
         // control colour, and other rows use the default background.
         if (SelectedIndices.Contains(aArgs.ItemIndex))
         {
            bool indexIsFocused = false;
            Module1.DrawSelectedItem(aArgs, indexIsFocused);
         }
         else if (!Enabled)
         {
            Rectangle r = aArgs.Bounds;
            aArgs.Graphics.FillRectangle(SystemBrushes.Control, r);
         }
         else
         {
            aArgs.DrawBackground();
         }
         base.OnDrawItem(aArgs);
      }

      protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
      {
         // Cell contents, including the turn image carried in the first column's Tag, are painted
         // by the shared direction painter.
         Module1.DrawDirectionSubItem(aArgs);
         base.OnDrawSubItem(aArgs);
      }

      protected override void OnKeyDown(KeyEventArgs aKeyData)
      {
         if ((aKeyData.KeyCode == Keys.C) && aKeyData.Control)      // CTRL+C
         {
            if (CanCopy())
            {
               OnCopy();
            }
         }
         else if ((aKeyData.KeyCode == Keys.A) && aKeyData.Control) // CTRL+A
         {
            OnSelectAll();
         }
         else if (aKeyData.KeyCode == Keys.Escape)                  // ESC
         {
            // Escape clears every row's selection in one batched update. The key still goes on to
            // the base handler afterwards.
            BeginUpdate();
            foreach (ListViewItem item in Items)
            {
               item.Selected = false;
            }
            EndUpdate();
         }
         base.OnKeyDown(aKeyData);
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         // The base handler runs first, so the click has reached the ListView before the check.
         // Clicking where no row is clears the active route's sub-selection, which comes back here
         // through HandleActiveRouteSubSelectionChanged.
         base.OnMouseDown(e);
         if (GetItemAt(e.X, e.Y) == null && Module1.GetActiveDataInstance().RouteHasSubSelection())
         {
            Module1.GetActiveDataInstance().ClearRouteSubSelection();
         }
      }

      protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
      {
         bool r;
         // Returning true marks Ctrl+Space as handled, so it never reaches the base key
         // processing.
         if (aKeyData == (Keys.Space | Keys.Control)) // CTRL+SPACE
         {
            r = true;
         }
         else
         {
            r = base.ProcessCmdKey(ref aMessage, aKeyData);
         }
         return r;
      }

      /// <summary>
      /// Control-clicks are rewritten before the native list sees them. For left-button down and up
      /// messages, the MK_CONTROL bit is cleared from wParam, so the base control handles the click
      /// as one without the Control flag. For example, a wParam of 0x0009 (left button plus
      /// control) becomes 0x0001.
      /// </summary>
      protected override void WndProc(ref Message aMessage)
      {
         const uint kMK_CONTROL = 0x0008;
         const int kWM_LBUTTONDOWN = 513;
         const int kWM_LBUTTONUP = 514;
         if ((aMessage.Msg == kWM_LBUTTONDOWN) || (aMessage.Msg == kWM_LBUTTONUP))
         {
            uint wparam = (uint)aMessage.WParam.ToInt32();
            if ((wparam & kMK_CONTROL) == kMK_CONTROL)
            {
               // XOR only clears the bit here because the test above has just shown it is set.
               aMessage.WParam = new IntPtr((int)wparam ^ (int)kMK_CONTROL);
            }
         }
         base.WndProc(ref aMessage);
      }

      protected override void Dispose(bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               // The finally makes sure the base control is disposed even if unhooking events or
               // disposing the menus throws.
               ReleaseResources();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
         {
            // The finalizer path touches no managed objects, so events and menus are left alone.
            base.Dispose(false);
         }
      }

      #endregion

      #region Private Functions
      private Boolean CanCopy()
      {
         bool r = (SelectedItems.Count > 0) ? true : false;
         return r;
      }

      /// <summary>
      /// Builds one line per selected row, numbered from 1 in SelectedItems order. The row's
      /// direction text comes first, followed by each non-empty field in column order, separated by
      /// ", ". Every line ends with "\n". For example, a single selected row with Text "Turn left"
      /// and only LegLengthString "0.3 km" gives "1. Turn left, 0.3 km\n". With nothing selected
      /// the result is empty.
      /// </summary>
      private string GetSelectedText()
      {
         RouteLineItem_t route_line_item = null;
         StringBuilder result = new StringBuilder();
         Int32 i = 1;

         foreach (ListViewItem item in SelectedItems)
         {
            // Rows are only created by CreateListViewItem, which always puts a RouteLineItem_t in
            // the Tag, so the direct cast holds for rows built here.
            route_line_item = (RouteLineItem_t)item.Tag;

            result.Append(Convert.ToString(i++));
            result.Append(". ");
            result.Append(route_line_item.Text);

            if (!String.IsNullOrEmpty(route_line_item.LegLengthString))
            {
               result.Append(", ");
               result.Append(route_line_item.LegLengthString);
            }
            if (!String.IsNullOrEmpty(route_line_item.LegTimeString))
            {
               result.Append(", ");
               result.Append(route_line_item.LegTimeString);
            }
            if (!String.IsNullOrEmpty(route_line_item.TotalDistanceString))
            {
               result.Append(", ");
               result.Append(route_line_item.TotalDistanceString);
            }
            if (!String.IsNullOrEmpty(route_line_item.TotalTimeString))
            {
               result.Append(", ");
               result.Append(route_line_item.TotalTimeString);
            }
            if (!String.IsNullOrEmpty(route_line_item.HeadingString))
            {
               result.Append(", ");
               result.Append(route_line_item.HeadingString);
            }
            if (!String.IsNullOrEmpty(route_line_item.PositionString))
            {
               result.Append(", ");
               result.Append(route_line_item.PositionString);
            }
            if (!String.IsNullOrEmpty(route_line_item.ElevationString))
            {
               result.Append(", ");
               result.Append(route_line_item.ElevationString);
            }
            if (!String.IsNullOrEmpty(route_line_item.AscentString))
            {
               result.Append(", ");
               result.Append(route_line_item.AscentString);
            }
            if (!String.IsNullOrEmpty(route_line_item.DescentString))
            {
               result.Append(", ");
               result.Append(route_line_item.DescentString);
            }
            result.Append("\n");
         }

         return result.ToString();
      }

      private void InitializeComponent()
      {
         #region Component Designer generated code
         mComponents = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouteDirectionsList_t));
         this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.mComponents);
         this.mSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.mAnimateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mMenuImages = new System.Windows.Forms.ImageList(this.mComponents);
         this.mHeaderContextMenu = new System.Windows.Forms.ContextMenuStrip(this.mComponents);
         this.mResetHeadersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mContextMenu.SuspendLayout();
         this.mHeaderContextMenu.SuspendLayout();
         // 
         // mContextMenu
         // 
         this.mContextMenu.ImageList = this.mMenuImages;
         this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShowOnMapMenuItem,
            this.mAnimateMenuItem,
            this.mToolStripSeparator1,
            this.mCopyMenuItem,
            this.mToolStripSeparator2,
            this.mSelectAllMenuItem});
         this.mContextMenu.Name = "mContextMenu";
         this.mContextMenu.Size = new System.Drawing.Size(128, 214);
         this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
         // 
         // mSelectAllMenuItem
         // 
         this.mSelectAllMenuItem.Name = "mSelectAllMenuItem";
         this.mSelectAllMenuItem.Size = new System.Drawing.Size(127, 22);
         this.mSelectAllMenuItem.Text = Module1.GetResManager2().GetString("Select All");
         this.mSelectAllMenuItem.Click += new System.EventHandler(this.HandleSelectAllClicked);
         // 
         // mCopyMenuItem
         // 
         this.mCopyMenuItem.ImageIndex = 4;
         this.mCopyMenuItem.Name = "mCopyMenuItem";
         this.mCopyMenuItem.Size = new System.Drawing.Size(127, 22);
         this.mCopyMenuItem.Text = Module1.GetResManager2().GetString("Copy");
         this.mCopyMenuItem.Click += new System.EventHandler(this.HandleCopyClicked);
         // 
         // mToolStripSeparator1
         // 
         this.mToolStripSeparator1.Name = "mToolStripSeparator1";
         this.mToolStripSeparator1.Size = new System.Drawing.Size(124, 6);
         // 
         // mAnimateMenuItem
         // 
         this.mAnimateMenuItem.ImageIndex = 2;
         this.mAnimateMenuItem.Name = "mAnimateMenuItem";
         this.mAnimateMenuItem.Size = new System.Drawing.Size(127, 22);
         this.mAnimateMenuItem.Text = Module1.GetResManager2().GetString("Playback");
         this.mAnimateMenuItem.Click += new System.EventHandler(this.HandleAnimateClicked);
         // 
         // mShowOnMapMenuItem
         // 
         this.mShowOnMapMenuItem.ImageIndex = 7;
         this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
         this.mShowOnMapMenuItem.Size = new System.Drawing.Size(127, 22);
         this.mShowOnMapMenuItem.Text = Module1.GetResManager().GetString("Show on Map");
         this.mShowOnMapMenuItem.Font = new Font(this.mContextMenu.Font.Name, this.mContextMenu.Font.Size, FontStyle.Bold);
         this.mShowOnMapMenuItem.Click += new System.EventHandler(this.HandleShowOnMapClicked);
         // 
         // mMenuImages
         // 
         this.mMenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
         this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
         this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
         this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
         this.mMenuImages.Images.SetKeyName(7, "ShowOnMap.png");
         // 
         // mHeaderContextMenu
         // 
         this.mHeaderContextMenu.ImageList = this.mMenuImages;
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
         // RouteDirectionsList_t
         // 
         this.DoubleBuffered = true;
         this.SmallImageList = new System.Windows.Forms.ImageList();
         this.SmallImageList.ImageSize = new System.Drawing.Size(27, 27);
         this.ContextMenuStrip = this.mContextMenu;
         this.HideSelection = false;
         this.FullRowSelect = true;
         this.OwnerDraw = true;
         this.MultiSelect = true;
         this.View = System.Windows.Forms.View.Details;
         this.mContextMenu.PerformLayout();
         this.mContextMenu.ResumeLayout(false);
         this.mHeaderContextMenu.ResumeLayout(false);
         this.InitializeColumns();
         #endregion
      }

      /// <summary>
      /// One column per kind of data, in the order of bk.ColumnType_t (UpdateColumns relies on
      /// it); each column's Tag holds its kind (CreateListViewItem reads it).
      /// </summary>
      private void InitializeColumns()
      {
         string[] lTitles = new string[] { string.Empty, "Directions", "Length", "Time", "Total Distance", "Total Time", "Heading", "Position", "Elevation", "Ascent", "Descent" };
         Columns.Clear();
         // Titles are indexed by the enum's integer value, so lTitles must have one entry per
         // ColumnType_t in the same order. The empty first title belongs to the image column and
         // is not looked up in the resources.
         for (bk.ColumnType_t lType = bk.ColumnType_t.eBegin; lType < bk.ColumnType_t.eEnd; ++lType)
         {
            ColumnHeader lColumn = new ColumnHeader();
            lColumn.Text = string.IsNullOrEmpty(lTitles[(int)lType]) ? string.Empty : Module1.GetResManager2().GetString(lTitles[(int)lType]);
            lColumn.Tag = lType;
            Columns.Add(lColumn);
         }
      }

      /// <summary>
      /// Puts the selected rows' text on the clipboard.
      /// </summary>
      private void OnCopy()
      {
         string lText = GetSelectedText();
         // An empty selection gives an empty string, and then the clipboard keeps what it already
         // held.
         if (!String.IsNullOrEmpty(lText))
         {
            Clipboard.SetText(lText);
         }
      }

      /// <summary>
      /// The positions of the selected rows.
      /// </summary>
      private System.Collections.Generic.List<PositionTag_t> SelectedPositions()
      {
         System.Collections.Generic.List<PositionTag_t> lPositions = new System.Collections.Generic.List<PositionTag_t>();
         foreach (ListViewItem lItem in SelectedItems)
         {
            RouteLineItem_t lLine = lItem.Tag as RouteLineItem_t;
            // Rows with no usable position are skipped rather than passed to the map, so the list
            // can be shorter than the selection or empty.
            if (lLine != null && lLine.Position != null && lLine.Position.IsValid)
            {
               lPositions.Add(lLine.Position);
            }
         }
         return lPositions;
      }

      /// <summary>
      /// Moves the map to the selected rows, keeping its scale.
      /// </summary>
      private void CenterOnSelection()
      {
         System.Collections.Generic.List<PositionTag_t> lPositions = SelectedPositions();
         if (lPositions.Count > 0)
         {
            Module1.ShowPositionsOnMap(lPositions, false);
         }
      }

      /// <summary>
      /// Zooms the map to show the selected rows.
      /// </summary>
      private void ZoomToSelection()
      {
         System.Collections.Generic.List<PositionTag_t> lPositions = SelectedPositions();
         if (lPositions.Count > 0)
         {
            Module1.ShowPositionsOnMap(lPositions, true);
         }
      }

      /// <summary>
      /// A route sub-selection made elsewhere is shown here: without one, no row stays selected.
      /// While this list itself updates the selection nothing is done.
      /// </summary>
      private void HandleActiveRouteSubSelectionChanged()
      {
         // Clearing SelectedIndices below can lead back into this handler, and the flag stops that
         // nested call from doing the work again.
         if (mUpdatingSelection)
         {
            return;
         }
         if (!Module1.GetActiveDataInstance().RouteHasSubSelection())
         {
            mUpdatingSelection = true;
            try
            {
               SelectedIndices.Clear();
            }
            finally
            {
               mUpdatingSelection = false;
            }
         }
         // Centring runs whether or not the selection was cleared. An empty selection yields no
         // positions, and then the map does not move.
         if (mAutoCenterMap && Visible)
         {
            CenterOnSelection();
         }
      }

      /// <summary>
      /// Unhooks what ShowProperties hooked and lets the menus' components go.
      /// </summary>
      private void ReleaseResources()
      {
         HideProperties();
         if (mComponents != null)
         {
            mComponents.Dispose();
         }
      }

      private void OnSelectAll()
      {
         this.Focus();
         BeginUpdate();
         foreach (ListViewItem item in Items)
         {
            item.Selected = true;
         }
         EndUpdate();
      }

      /// <summary>
      /// Builds one subitem per column, reading each column's ColumnType_t from its Tag, so the
      /// cells follow column order whatever that order is. As a side effect it raises the mShow
      /// flags for optional columns whenever this line has text for them. FillList resets those
      /// flags first, so after a fill each flag is true only if at least one row had data. For
      /// example, if only the second of three lines has an elevation, mShowElevationColumn ends up
      /// true.
      /// </summary>
      private ListViewItem CreateListViewItem(
         RouteLineItem_t aRouteLineItem
         )
      {
         ListViewItem.ListViewSubItem list_view_subitem = null;
         int i = 0;
         ListViewItem result = null;
         ListViewItem.ListViewSubItem[] listview_items = new ListViewItem.ListViewSubItem[Columns.Count];

         for (i = 0; i < Columns.Count; ++i)
         {
            bk.ColumnType_t column_type = (bk.ColumnType_t)((ColumnHeader)Columns[i]).Tag;

            list_view_subitem = new ListViewItem.ListViewSubItem();

            switch (column_type)
            {
               case bk.ColumnType_t.eImage:
                  list_view_subitem.Text = String.Empty;
                  // The image column shows no text. Its turn image travels in the subitem Tag for
                  // the sub-item painter.
                  list_view_subitem.Tag = new ImageSubItem_t(aRouteLineItem.TurnImage);
                  break;
               case bk.ColumnType_t.eDirections:
                  list_view_subitem.Text = aRouteLineItem.Text;
                  break;
               case bk.ColumnType_t.eLength:
                  list_view_subitem.Text = aRouteLineItem.LegLengthString;
                  break;
               case bk.ColumnType_t.eTime:
                  list_view_subitem.Text = aRouteLineItem.LegTimeString;
                  if (!String.IsNullOrEmpty(list_view_subitem.Text))
                  {
                     mShowTimeColumn = true;
                  }
                  break;
               case bk.ColumnType_t.eTotalDistance:
                  list_view_subitem.Text = aRouteLineItem.TotalDistanceString;
                  break;
               case bk.ColumnType_t.eTotalTime:
                  list_view_subitem.Text = aRouteLineItem.TotalTimeString;
                  if (!String.IsNullOrEmpty(list_view_subitem.Text))
                  {
                     mShowTotalTimeColumn = true;
                  }
                  break;
               case bk.ColumnType_t.eHeading:
                  list_view_subitem.Text = aRouteLineItem.HeadingString;
                  break;
               case bk.ColumnType_t.ePosition:
                  list_view_subitem.Text = aRouteLineItem.PositionString;
                  break;
               case bk.ColumnType_t.eElevation:
                  list_view_subitem.Text = aRouteLineItem.ElevationString;
                  if (!String.IsNullOrEmpty(list_view_subitem.Text))
                  {
                     mShowElevationColumn = true;
                  }
                  break;
               case bk.ColumnType_t.eAscent:
                  list_view_subitem.Text = aRouteLineItem.AscentString;
                  if (!String.IsNullOrEmpty(list_view_subitem.Text))
                  {
                     mShowAscent = true;
                  }
                  break;
               case bk.ColumnType_t.eDescent:
                  list_view_subitem.Text = aRouteLineItem.DescentString;
                  if (!String.IsNullOrEmpty(list_view_subitem.Text))
                  {
                     mShowDescent = true;
                  }
                  break;
            }

            listview_items[i] = list_view_subitem;
         }

         // The subitem array replaces the default first cell, and image index 0 is passed for the
         // row.
         result = new ListViewItem(listview_items, 0);
         result.Tag = aRouteLineItem;
         return result;
      }

      /// <summary>
      /// Hides each optional column no row filled by giving it zero width, and autosizes every
      /// other column to its content. It reads only the flags, so calling it again, as Reset
      /// Headers does, restores the widths set by the last fill.
      /// </summary>
      private void UpdateColumns()
      {
         int i;
         for (i = 0; i < Columns.Count; ++i)
         {
            // The column index is taken as its ColumnType_t directly, which depends on the order
            // built by InitializeColumns.
            bk.ColumnType_t type = (bk.ColumnType_t)i;

            if ((type == bk.ColumnType_t.eTime) && !mShowTimeColumn)
            {
               Columns[i].Width = 0;
            }
            else if ((type == bk.ColumnType_t.eTotalTime) && !mShowTotalTimeColumn)
            {
               Columns[i].Width = 0;
            }
            else if ((type == bk.ColumnType_t.eElevation) && !mShowElevationColumn)
            {
               Columns[i].Width = 0;
            }
            else if ((type == bk.ColumnType_t.eAscent) && !mShowAscent)
            {
               Columns[i].Width = 0;
            }
            else if ((type == bk.ColumnType_t.eDescent) && !mShowDescent)
            {
               Columns[i].Width = 0;
            }
            else
            {
               Module1.AutoSizeColumn(Columns[i], AutoSizeMode.GrowAndShrink);
            }
         }
      }

      private void FillList()
      {
         BeginUpdate();
         // Rows are cleared even with no route, but the old turn lines and the column flags are
         // only replaced when a route is set.
         Items.Clear();
         if (mRoute != null)
         {
            // The previous turn lines are owned here and disposed before the new set is fetched,
            // so refills from the event handlers do not keep old lines alive.
            Module1.DisposeAndClearList(mRouteLines);
            mRouteLines = mRoute.GetTurnDirections();

            this.mShowTimeColumn = false;
            this.mShowTotalTimeColumn = false;
            this.mShowElevationColumn = false;
            this.mShowAscent = false;
            this.mShowDescent = false;
            foreach (RouteLineItem_t route_line_item in mRouteLines)
            {
               ListViewItem item = CreateListViewItem(route_line_item);
               Items.Add(item);
            }
         }
         // Column widths are recomputed after every fill, inside the same update batch, so the
         // list is repainted once.
         UpdateColumns();
         EndUpdate();
      }

      private void HandleAnimateClicked(object aSender, System.EventArgs aArgs)
      {
         Module1.GetAnimator().Start();
      }

      private void HandleCopyClicked(object aSender, EventArgs aArgs)
      {
         OnCopy();
      }

      /// <summary>
      /// A right-click on the header cancels the row menu and opens the header menu at the mouse
      /// instead. Elsewhere, the row menu's items are enabled just before it opens: Copy needs a
      /// selection, Show on Map is off while the animator runs, and Playback follows the editor's
      /// setting.
      /// </summary>
      private void HandleMenuOpening(object aSender, CancelEventArgs aArgs)
      {
         // MousePosition is in screen coordinates. Both the header check and Show take that value.
         Point screen_pt = MousePosition;
         if (Module1.IsPointOverHeader(this, screen_pt))
         {
            // Don't open the menu
            aArgs.Cancel = true;

            // Show the header context menu
            screen_pt = MousePosition;
            mHeaderContextMenu.Show(screen_pt);
         }
         else
         {
            mCopyMenuItem.Enabled = CanCopy() ? true : false;
            mShowOnMapMenuItem.Enabled = Module1.GetAnimator().IsRunning() ? false : true;
            mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
         }
      }

      /// <summary>
      /// The active-route, units and geo-settings handlers all rebuild every row from mRoute while
      /// a route is shown. After HideProperties they do nothing.
      /// </summary>
      private void HandleActiveRouteDataUpdated()
      {
         if (mRoute != null)
         {
            FillList();
         }
      }

      private void HandleSelectAllClicked(object aSender, EventArgs aArgs)
      {
         OnSelectAll();
      }

      private void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
      {
         ZoomToSelection();
      }

      private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
      {
         // Reset Headers resizes the columns again from the current flags without refilling rows.
         UpdateColumns();
      }

      private void HandleUnitsUpdated()
      {
         if (mRoute != null)
         {
            FillList();
         }
      }

      private void HandleGeoSettingsChanged()
      {
         if (mRoute != null)
         {
            FillList();
         }
      }

      #endregion

      #region Member Variables
      /// <summary>
      /// Null while nothing is shown. ShowProperties sets it and HideProperties clears it, and the
      /// event handlers test it before refilling.
      /// </summary>
      RouteTag_t mRoute;
      /// <summary>
      /// The turn lines behind the current rows; each row's Tag points into this list. They are
      /// disposed through Module1.DisposeAndClearList on the next fill.
      /// </summary>
      IList<RouteLineItem_t> mRouteLines = new List<RouteLineItem_t>();

      /// <summary>
      /// Required designer variable.
      /// </summary>
      System.ComponentModel.Container mComponents = null;
      ContextMenuStrip mContextMenu = null;
      ImageList mMenuImages = null;

      ToolStripMenuItem mAnimateMenuItem = null;
      ToolStripMenuItem mCopyMenuItem = null;
      ToolStripMenuItem mSelectAllMenuItem = null;
      ToolStripMenuItem mShowOnMapMenuItem = null;

      ToolStripSeparator mToolStripSeparator1;
      ToolStripSeparator mToolStripSeparator2;

      ContextMenuStrip mHeaderContextMenu = null;
      ToolStripMenuItem mResetHeadersMenuItem = null;

      unsafe Database.DirectionImages_t* mDirectionImages;

      /// <summary>
      /// Set only while this list clears its own selection, so the sub-selection handler ignores
      /// the event that raises.
      /// </summary>
      bool mUpdatingSelection = false;

      bool mAutoCenterMap = false;
      /// <summary>
      /// Raised by CreateListViewItem and reset by FillList. UpdateColumns hides each optional
      /// column whose flag is false.
      /// </summary>
      bool mShowTimeColumn = false;
      bool mShowTotalTimeColumn = false;
      bool mShowElevationColumn = false;
      bool mShowAscent = false;
      bool mShowDescent = false;

      #endregion
   }
}
