/*
 * A Windows Forms control that lists the legs of a route plan, one leg between each pair of
 * consecutive stops, and keeps the leg selection in step with the active route's sub-selection in
 * both directions. The constructor builds the list, binds it to legs rebuilt from the plan's stop
 * collection whenever that collection changes, and subscribes to the boat list, the stop
 * collection and the global active-data events. The boolean flag
 * mSendActiveRouteSubselectionEvents stops selections made by the code from being sent back out. A
 * context menu and key handlers offer edit, select all, playback and show on map. Dispose detaches
 * every subscription the constructor made.
 */
namespace bc
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class MarineRoutePlanningTab_t : UserControl
    {
        /// <summary>
        /// Owner of the binding source, the image list and the context menu, so disposing it
        /// releases all three.
        /// </summary>
        private IContainer components;
        private BoatComboBox_t mBoatsList;
        private Native.BindingListView_t mLegsList;
        private ToolTip mToolTip;
        private ImageList mMenuItemImageList;
        private ContextMenuStrip mContextMenu;
        private ToolStripMenuItem mSelectAllMenuItem;
        private ToolStripMenuItem mEditMenuItem;
        private ToolStripMenuItem mPlaybackMenuItem;
        private ToolStripMenuItem mShowOnMapMenuItem;
        private BindingSource mLegsBindingSource;
        /// <summary>
        /// Wraps the route plan; every read or change of the plan and of the active route
        /// sub-selection goes through it.
        /// </summary>
        private MarineRoutePlanningController_t mController;
        private PlanView_t mPlanView;
        /// <summary>
        /// While false, list selection changes are not pushed to the active route. It is cleared
        /// during data binding and while the code itself applies a sub-selection, and it is first
        /// set true only at the end of the constructor.
        /// </summary>
        private bool mSendActiveRouteSubselectionEvents;
        /// <summary>
        /// Guard against re-entry while HandleBoatChanged writes the boat id into the route plan.
        /// </summary>
        private bool mIgnoreUpdates;

        /// <summary>
        /// Shows the legs of the route plan, with the columns of the given view. If a setup step
        /// throws, the partly built control is disposed.
        /// </summary>
        public MarineRoutePlanningTab_t(RoutePlan_t aRoutePlan, PlanView_t aPlanView)
        {
            bool succeeded = false;
            try
            {
                this.InitializeComponent();
                this.mController = new MarineRoutePlanningController_t(aRoutePlan);
                this.mPlanView = aPlanView;
                this.SetupContextMenu();

                // Detail view with full-row selection lets each leg show as one row, with the
                // columns added below.
                this.mLegsList.View = System.Windows.Forms.View.Details;
                this.mLegsList.FullRowSelect = true;
                this.mLegsList.AddingListViewSubItem += this.HandleAddingSubItem;
                this.mLegsList.BindingStarting += this.HandleBindingStarting;
                this.mLegsList.BindingComplete += this.HandleBindingComplete;
                // Columns are added before the data source is set, so they exist when the list
                // first binds.
                this.AddLegColumn("FuelInTankAtStartString", "Fuel at Departure");
                this.AddLegColumn("FuelInTankAtEndString", "Fuel at Arrival");
                this.AddLegColumn("DepartureTimeString", "Departure");
                this.AddLegColumn("SpeedString", "Speed");

                this.mLegsBindingSource = new BindingSource(this.components);
                this.mLegsBindingSource.DataSource = this.MakeLegs();
                this.mLegsList.DataSource = this.mLegsBindingSource;

                // Any change to the stops rebuilds the legs; DetachMarineRoutePlanningTab removes
                // this handler again.
                aRoutePlan.RoutePlanningWaypointCollection.ListChanged += this.HandleStopsChanged;

                this.mBoatsList.Resume();
                // The boat is selected before BoatChanged is hooked, so this first selection
                // cannot reach HandleBoatChanged and write back to the plan.
                this.mBoatsList.SelectBoat(aRoutePlan.CurrentBoatId);
                this.mBoatsList.BoatChanged += this.HandleBoatChanged;
                Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged);
                // Set true only here, so no selection change during setup reaches the active
                // route.
                this.mSendActiveRouteSubselectionEvents = true;
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    // Calls base.Dispose directly rather than this class's Dispose, so the detach
                    // step is skipped, because the handlers it removes may not have been added
                    // yet.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// A leg runs from each stop to the next.
        /// </summary>
        private BindingList<RoutePlanningLeg_t> MakeLegs()
        {
            BindingList<RoutePlanningLeg_t> legs = new BindingList<RoutePlanningLeg_t>();
            BindingList<RoutePlanningWaypoint_t> stops = this.mController.RoutePlan.RoutePlanningWaypointCollection;
            // With 4 stops this makes 3 legs: 0 to 1, 1 to 2 and 2 to 3. With zero or one stop the
            // list stays empty.
            for (int i = 0; i + 1 < stops.Count; i++)
            {
                legs.Add(new RoutePlanningLeg_t(stops[i], stops[i + 1]));
            }
            return legs;
        }

        /// <summary>
        /// The stops changed: the legs are made again from them.
        /// </summary>
        private void HandleStopsChanged(object aSender, ListChangedEventArgs aArgs)
        {
            // Replaces the whole list instead of editing it, so leg indices always match stop
            // indices as MakeLegs builds them.
            this.mLegsBindingSource.DataSource = this.MakeLegs();
        }

        private void AddLegColumn(string aPropertyName, string aResourceName)
        {
            ColumnHeader header = new ColumnHeader();
            // The header's Name holds the leg property name the caller gives; its Text is looked
            // up in the resource manager by the given key.
            header.Name = aPropertyName;
            header.Text = Module1.GetResManager().GetString(aResourceName);
            this.mLegsList.Columns.Add(header);
        }

        /// <summary>
        /// The boat chosen in the list plans the route.
        /// </summary>
        private void HandleBoatChanged(object aSender, EventArgs aArgs)
        {
            // Returns early on re-entry or when no boat is selected, so the plan never receives a
            // missing boat id.
            if (this.mIgnoreUpdates || this.mBoatsList.SelectedBoat == null)
            {
                return;
            }
            this.mIgnoreUpdates = true;
            try
            {
                this.mController.RoutePlan.CurrentBoatId = this.mBoatsList.SelectedBoat.BoatId;
            }
            finally
            {
                // Cleared in finally, so a throwing setter does not leave boat changes ignored for
                // good.
                this.mIgnoreUpdates = false;
            }
        }

        /// <summary>
        /// Selects the legs inside the active route's sub-selection (leg i runs from stop i to
        /// stop i + 1), without pushing them back to the map.
        /// </summary>
        private void GetActiveRouteSubselection()
        {
            // Example: stops [2, 3, 4] select legs 2 and 3. An array of zero or one element
            // selects nothing, and indices past the last row are skipped.
            int[] stops = this.mController.GetActiveRouteSubselection();
            bool sendEvents = this.mSendActiveRouteSubselectionEvents;
            // The old flag value is saved and restored in finally, so the SelectedIndexChanged
            // events raised here do not send the same selection back to the active route.
            this.mSendActiveRouteSubselectionEvents = false;
            this.mLegsList.BeginUpdate();
            try
            {
                this.mLegsList.SelectedIndices.Clear();
                for (int i = 0; i + 1 < stops.Length; i++)
                {
                    if (stops[i] < this.mLegsList.Items.Count)
                    {
                        this.mLegsList.Items[stops[i]].Selected = true;
                    }
                }
            }
            finally
            {
                this.mLegsList.EndUpdate();
                this.mSendActiveRouteSubselectionEvents = sendEvents;
            }
        }

        /// <summary>
        /// Shows the planned route on the map.
        /// </summary>
        private unsafe void ZoomToSelection()
        {
            // Replaces the global selection with the plan's route tag before asking the editor to
            // zoom to it.
            Module1.GetSelection().Set(this.mController.RoutePlan.RouteTag.Id);
            Module1.GetUserDataEditor().ZoomToSelection();
        }

        /// <summary>
        /// Stops following the active route and the boat list, and disposes the components the
        /// designer made.
        /// </summary>
        private void DetachMarineRoutePlanningTab()
        {
            // Undoes each subscription made in the constructor; the Suspend call below matches the
            // Resume call made there.
            Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged);
            this.mController.RoutePlan.RoutePlanningWaypointCollection.ListChanged -= this.HandleStopsChanged;
            this.mBoatsList.BoatChanged -= this.HandleBoatChanged;
            this.mBoatsList.Suspend();
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// One column and two rows: a fixed 30-pixel row holds the boat list docked right, and the
        /// rest is filled by the legs list. HideSelection is off, so selected legs stay highlighted
        /// when the list loses focus.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel theMainLayout;
            System.ComponentModel.ComponentResourceManager resources = null;
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(MarineRoutePlanningTab_t));
            this.mBoatsList = new BoatComboBox_t();
            this.mLegsList = new Native.BindingListView_t();
            this.mMenuItemImageList = new System.Windows.Forms.ImageList(this.components);
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            System.Drawing.Size controlSize;
            System.Drawing.SizeF scaleDimensions;
            System.Drawing.Color transparentColor;
            System.Drawing.Size legsListSize;
            System.Drawing.Point legsListLocation;
            System.Drawing.Size boatsListSize;
            System.Drawing.Point boatsListLocation;
            System.Drawing.Size layoutSize;
            System.Drawing.Point layoutLocation;
            System.Drawing.Color layoutBackColor = System.Drawing.SystemColors.ControlLightLight;
            theMainLayout.BackColor = layoutBackColor;
            theMainLayout.ColumnCount = 1;
            theMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            theMainLayout.Controls.Add(this.mBoatsList, 0, 0);
            theMainLayout.Controls.Add(this.mLegsList, 0, 1);
            theMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutLocation = new System.Drawing.Point(0, 0);
            theMainLayout.Location = layoutLocation;
            theMainLayout.Name = "theMainLayout";
            theMainLayout.RowCount = 2;
            theMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            theMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            layoutSize = new System.Drawing.Size(497, 714);
            theMainLayout.Size = layoutSize;
            theMainLayout.TabIndex = 0;
            this.mBoatsList.Dock = System.Windows.Forms.DockStyle.Right;
            this.mBoatsList.FormattingEnabled = true;
            boatsListLocation = new System.Drawing.Point(373, 3);
            this.mBoatsList.Location = boatsListLocation;
            this.mBoatsList.Name = "mBoatsList";
            boatsListSize = new System.Drawing.Size(121, 21);
            this.mBoatsList.Size = boatsListSize;
            this.mBoatsList.TabIndex = 0;
            this.mLegsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLegsList.HideSelection = false;
            legsListLocation = new System.Drawing.Point(3, 33);
            this.mLegsList.Location = legsListLocation;
            this.mLegsList.Name = "mLegsList";
            legsListSize = new System.Drawing.Size(491, 678);
            this.mLegsList.Size = legsListSize;
            this.mLegsList.TabIndex = 1;
            this.mLegsList.UseCompatibleStateImageBehavior = false;
            this.mLegsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.mLegsList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleListDoubleClick);
            this.mLegsList.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
            this.mMenuItemImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuItemImageList.ImageStream")));
            transparentColor = System.Drawing.Color.Transparent;
            this.mMenuItemImageList.TransparentColor = transparentColor;
            this.mMenuItemImageList.Images.SetKeyName(0, "AnimateItem.png");
            scaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleDimensions = scaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "MarineRoutePlanningTab_t";
            controlSize = new System.Drawing.Size(497, 714);
            this.Size = controlSize;
            theMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Enter edits only when CanEdit allows it and then returns, so Enter never falls
            // through to the Ctrl+A check.
            if ((Keys.Return == e.KeyCode))
            {
                if (this.CanEdit())
                {
                    this.OnEdit();
                }
                return;
            }
            if (((Keys.A == e.KeyCode) 
                        && e.Control))
            {
                this.OnSelectAll();
            }
        }

        private void HandleListDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnEdit();
        }

        /// <summary>
        /// Only leg rows are passed to the controller to adjust their sub-items; any other bound
        /// object is left as the list made it.
        /// </summary>
        private void HandleAddingSubItem(ListViewItem.ListViewSubItem aSubItem, object aObject)
        {
            RoutePlanningLeg_t leg = null;
            leg = (aObject as RoutePlanningLeg_t);
            if ((leg != null))
            {
                this.mController.AdjustListViewSubItem(aSubItem, leg);
            }
        }

        private void HandleSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mSendActiveRouteSubselectionEvents)
            {
                this.UpdateActiveRouteSubselection();
            }
        }

        private void HandleActiveRouteSubSelectionChanged()
        {
            this.GetActiveRouteSubselection();
        }

        private void HandleBindingStarting(object sender, EventArgs e)
        {
            // BindingStarting and BindingComplete bracket a rebind, so the selection changes
            // during rebinding are not sent to the active route.
            this.mSendActiveRouteSubselectionEvents = false;
        }

        private void HandleBindingComplete(object sender, EventArgs e)
        {
            this.mSendActiveRouteSubselectionEvents = true;
        }

        private void UpdateActiveRouteSubselection()
        {
            Native.Detach_t detach = null;
            int[] waypoints = null;
            // Nothing is sent while no active route is known.
            if (Module1.GetActiveDataInstance().ActiveRouteIsKnown())
            {
                // The Detach_t object is built with the event source, the event name and this
                // control's sub-selection handler, and it is disposed after the controller call.
                // On failure the finally block disposes it before the exception leaves.
                Native.Detach_t newDetach = new Native.Detach_t(Module1.GetActiveDataInstance().Events(), "ActiveRouteSubSelectionChanged", new bc.ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged));
                bool completed = false;
                try
                {
                    detach = newDetach;
                    waypoints = this.GetSelectedWaypointArray();
                    this.mController.UpdateActiveRouteSubselection(waypoints);
                    completed = true;
                }
                finally
                {
                    if ((completed == false))
                    {
                        ((System.IDisposable)(detach)).Dispose();
                    }
                }
                ((System.IDisposable)(detach)).Dispose();
            }
        }

        private int[] GetSelectedWaypointArray()
        {
            int[] waypoints = null;
            // Selected legs become the stops they cover: each leg index, plus one more stop after
            // the last selected leg. Example: legs 2 and 3 give [2, 3, 4]. With nothing selected
            // the result is the single element [0].
            int count = (this.mLegsList.SelectedIndices.Count + 1);
            waypoints = new int[count];
            if ((count > 1))
            {
                for (int i = 0; i < this.mLegsList.SelectedIndices.Count; i++)
                {
                    waypoints[i] = this.mLegsList.SelectedIndices[i];
                }
                waypoints[this.mLegsList.SelectedIndices.Count] = (this.mLegsList.SelectedIndices[(this.mLegsList.SelectedIndices.Count - 1)] + 1);
            }
            return waypoints;
        }

        private void HandleMenuOpening(object aSender, System.ComponentModel.CancelEventArgs aArgs)
        {
            this.mEditMenuItem.Enabled = this.CanEdit();
            byte notRunning;
            // Show on Map is enabled only while the animator is not running; Edit follows CanEdit
            // and Playback follows the editor.
            if ((Module1.GetAnimator().IsRunning() == false))
            {
                notRunning = 1;
            }
            else
            {
                notRunning = 0;
            }
            this.mShowOnMapMenuItem.Enabled = (notRunning != 0);
            this.mPlaybackMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
        }

        private void HandleSelectAllClicked(object aSender, EventArgs aArgs)
        {
            this.OnSelectAll();
        }

        private void HandleEditClicked(object aSender, EventArgs aArgs)
        {
            this.OnEdit();
        }

        private void HandlePlaybackClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetAnimator().Start();
        }

        private void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
        {
            this.ZoomToSelection();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool CanEdit()
        {
            int canEdit;
            // Edit needs both that the editor allows changes and exactly one selected leg.
            if (((Module1.GetUserDataEditor().CanModifyData() != false) 
                        && (this.mLegsList.SelectedItems.Count == 1)))
            {
                canEdit = 1;
            }
            else
            {
                canEdit = 0;
            }
            bool result = (canEdit != 0);
            return result;
        }

        private void OnEdit()
        {
            RoutePlanningLeg_t leg = null;
            if (Module1.GetUserDataEditor().CanModifyData())
            {
                // The position is saved and restored because a change to the stops during the
                // update makes HandleStopsChanged replace the data source. Restoring it keeps the
                // same row current.
                int position = this.mLegsBindingSource.Position;
                leg = (this.mLegsBindingSource.Current as RoutePlanningLeg_t);
                if ((leg != null))
                {
                    this.mController.UpdateWaypointInfo(leg);
                }
                this.mLegsBindingSource.Position = position;
            }
        }

        private void OnSelectAll()
        {
            System.Collections.IEnumerator enumerator = null;
            System.IDisposable disposable;
            ListViewItem item = null;
            // Focus comes first and BeginUpdate and EndUpdate batch the redraw of the rows.
            this.mLegsList.Focus();
            this.mLegsList.BeginUpdate();
            enumerator = this.mLegsList.Items.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    item = ((ListViewItem)(enumerator.Current));
                    item.Selected = true;
                }
            }
            finally
            {
                disposable = (enumerator as System.IDisposable);
                if ((disposable != null))
                {
                    disposable.Dispose();
                }
            }
            this.mLegsList.EndUpdate();
        }

        private void SetupContextMenu()
        {
            ToolStripItem[] items;
            ContextMenuStrip menu = null;
            menu = new ContextMenuStrip(this.components);
            System.Drawing.Size menuSize = new System.Drawing.Size(128, 214);
            menu.Size = menuSize;
            menu.ImageList = this.mMenuItemImageList;
            menu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
            this.mEditMenuItem = this.MakeMenuItem(Module1.GetResManager2().GetString("Edit"), this.HandleEditClicked);
            this.mSelectAllMenuItem = this.MakeMenuItem(Module1.GetResManager2().GetString("Select All"), this.HandleSelectAllClicked);
            // Only Playback gets an image: index 0 of the image list, set up in
            // InitializeComponent. The other items pass -1 and show none.
            this.mPlaybackMenuItem = this.MakeMenuItem(Module1.GetResManager2().GetString("Playback"), this.HandlePlaybackClicked, 0);
            this.mShowOnMapMenuItem = this.MakeMenuItem(Module1.GetResManager().GetString("Show on Map"), this.HandleShowOnMapClicked);
            // Menu order is Edit, separator, Select All, separator, Playback, Show on Map.
            items = new ToolStripItem[6];
            items[0] = this.mEditMenuItem;
            items[1] = new ToolStripSeparator();
            items[2] = this.mSelectAllMenuItem;
            items[3] = new ToolStripSeparator();
            items[4] = this.mPlaybackMenuItem;
            items[5] = this.mShowOnMapMenuItem;
            menu.Items.AddRange(items);
            // The menu is made with this.components, so it is disposed when those components are.
            this.mLegsList.ContextMenuStrip = menu;
        }

        private ToolStripMenuItem MakeMenuItem(string aName, EventHandler aHandler)
        {
            // The index -1 means the item has no image.
            ToolStripMenuItem item = this.MakeMenuItem(aName, aHandler, -1);
            return item;
        }

        private ToolStripMenuItem MakeMenuItem(string aName, EventHandler aHandler, int aImageIndex)
        {
            ToolStripMenuItem item = null;
            item = new ToolStripMenuItem();
            // Module1.MenuItemCount is a shared counter. Each menu item name gets a new number, so names
            // stay unique across all menus built with it.
            Module1.MenuItemCount = (Module1.MenuItemCount + 1);
            item.Name = string.Format("MenuItem_{0}", Module1.MenuItemCount);
            System.Drawing.Size itemSize = new System.Drawing.Size(127, 22);
            item.Size = itemSize;
            item.Text = aName;
            item.ImageIndex = aImageIndex;
            item.Click += aHandler;
            return item;
        }

        private int[] GetSelectedIndexArray()
        {
            int[] indices = null;
            // Copies the current selected row indices in the order SelectedIndices gives them.
            indices = new int[this.mLegsList.SelectedIndices.Count];
            this.mLegsList.SelectedIndices.CopyTo(indices, 0);
            return indices;
        }

        /// <summary>
        /// With disposing true, DetachMarineRoutePlanningTab runs first and base.Dispose(true) is in a finally block, so
        /// the base cleanup still runs if DetachMarineRoutePlanningTab throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if ((disposing == false))
            {
                // Without disposing, only the base cleanup runs and the event subscriptions are
                // left alone.
                base.Dispose(false);
            }
            else
            {
                try
                {
                    this.DetachMarineRoutePlanningTab();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
        }
    
        /// <summary>
        /// The chosen value is passed to the constructor and kept in mPlanView.
        /// </summary>
        public enum PlanView_t
        {
            eFuelView = 0,
            eTripView = 1,
            eTimeView = 2,
        }
    }
}
