/*
 * A WinForms user control that shows the stops of one route plan in a bound list view and lets the
 * user reorder, edit, cut, copy, paste, delete, insert, divide at, play back and show them.
 * Display binds the list to the controller's waypoint collection and subscribes to active route
 * subselection changes. Clear undoes both, and Dispose reaches Clear through SmartDispose.
 * Selection flows both ways: list selection changes are pushed to the controller, and subselection
 * changes made elsewhere, such as on the map, are pulled into the list with the push flag switched
 * off so they are not echoed back. Most handlers use mController without a null check, so Display
 * must run before the user acts; ReadOnly gates every changing action and drag-and-drop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
	partial class MarineRouteStopsPanel_t : UserControl
	{
		private System.Windows.Forms.Button mDownButton;
		private System.Windows.Forms.Button mUpButton;
		private System.Windows.Forms.Button mInsertWaypointButton;
		private Native.BindingListView_t mRouteStopsList;
		private System.Windows.Forms.BindingSource mRouteStopsBindingSource;
		private System.Windows.Forms.ToolTip mToolTip;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Rectangle of the system drag size centred on the last mouse-down over an item. A
		/// left-button move outside it starts a drag; Rectangle.Empty means no drag may start.
		/// </summary>
		private Rectangle mDragDropBox;
		private System.Windows.Forms.ImageList mMenuItemImages;
		private System.Windows.Forms.ContextMenuStrip mContextMenu;
		private System.Windows.Forms.ToolStripMenuItem mSelectAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mCutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mCopyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mPasteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mDeleteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mDivideMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mEditMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mPlaybackMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mShowOnMapMenuItem;

		private RouteTag_t mRoute = null;
		/// <summary>
		/// When true, moving, cutting, deleting, editing, pasting, dividing and dropping are
		/// refused; copying and selecting still work.
		/// </summary>
		private bool mReadOnly = false;
		/// <summary>
		/// Set by Display and cleared by Clear; nearly every action goes through its RoutePlan.
		/// </summary>
		private MarineRoutePlanningController_t mController = null;
		/// <summary>
		/// Gates HandleSelectedIndexChanged from pushing the list selection to the controller. It
		/// is false while data is bound and while GetActiveRouteSubselection applies a selection
		/// that came from outside, which keeps the two directions from feeding each other.
		/// </summary>
		private bool mSendActiveRouteSubselectionEvents = false;

		public MarineRouteStopsPanel_t()
		{
			// Stays true until every setup step has finished, so if any of them throws, the
			// finally block disposes the half-built control.
			bool DisposeControl = true;

			try
			{
				InitializeComponent();

				// Overrides the designer's AllowDrop = true: drag-and-drop, which draws a list
				// view insertion mark, is only offered when the OS major version is above 5 and
				// themes are present.
				mRouteStopsList.AllowDrop = (Environment.OSVersion.Version.Major > 5) && (OSFeature.Feature.IsPresent(OSFeature.Themes));

				// Must exist before SetupRouteStopList, which hands it to the list as its
				// DataSource; created after that call, the list would be bound to null.
				mRouteStopsBindingSource = new BindingSource();

				SetupRouteStopList();
				SetupContextMenu();

				DisposeControl = false;
			}
			finally
			{
				if (DisposeControl)
					base.Dispose(true);
			}
		}

		public bool ReadOnly {
			get {
				return mReadOnly;
			}
			set {
				// Button states are recomputed only when the value really changes.
				if (mReadOnly != value) {
					mReadOnly = value;
					SetButtonStates();
				}
			}
		}

		public void Display(MarineRoutePlanningController_t aController)
		{
			//Set this flag to false so we won't draw any subselection handles while
			//	the data is loading.
			mSendActiveRouteSubselectionEvents = false;
			// Rebinding the source swaps the rows shown; aController and its RoutePlan must not be
			// null.
			mController = aController;
			mRouteStopsBindingSource.DataSource = mController.RoutePlan.RoutePlanningWaypointCollection;
			mSendActiveRouteSubselectionEvents = true;
			SetButtonStates();

			//Add a handler so the route stops list items will be selected even if the change
			//	is from somewhere else, as in the case of selecting a waypoint directly on the
			//	map.
			Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
			// Each call subscribes the handler again, while Clear removes one subscription, so
			// Display and Clear are meant to be paired.
			mSendActiveRouteSubselectionEvents = true;
		}

		public void Clear()
		{
			// Removing with a new delegate works because delegates compare equal when their target
			// and method match.
			Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
			mRouteStopsBindingSource.DataSource = null;
			mController = null;
		}

		/// <summary>
		/// Designer-style setup. The tooltip and image list belong to components, which
		/// SmartDispose disposes. The image keys are set in the order 0 playback, 1 copy, 2 cut, 3
		/// delete, 4 paste, 5 divide, and MakeMenuItem relies on exactly these indices.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources=null;
			components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(MarineRouteStopsPanel_t));
			this.mUpButton = new System.Windows.Forms.Button();
			this.mDownButton = new System.Windows.Forms.Button();
			this.mRouteStopsList = new Native.BindingListView_t();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mInsertWaypointButton = new System.Windows.Forms.Button();
			this.mMenuItemImages = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// mUpButton
			// 
			resources.ApplyResources(this.mUpButton, "mUpButton");
			this.mUpButton.Name = "mUpButton";
			this.mToolTip.SetToolTip(this.mUpButton, resources.GetString("mUpButton.ToolTip"));
			this.mUpButton.UseVisualStyleBackColor = true;
			this.mUpButton.Click += HandleUpClicked;
			// 
			// mDownButton
			// 
			resources.ApplyResources(this.mDownButton, "mDownButton");
			this.mDownButton.Name = "mDownButton";
			this.mToolTip.SetToolTip(this.mDownButton, resources.GetString("mDownButton.ToolTip"));
			this.mDownButton.UseVisualStyleBackColor = true;
			this.mDownButton.Click += HandleDownClicked;
			// 
			// mRouteStopsList
			// 
			this.mRouteStopsList.AllowDrop = true;
			resources.ApplyResources(this.mRouteStopsList, "mRouteStopsList");
			this.mRouteStopsList.FullRowSelect = true;
			this.mRouteStopsList.HideSelection = false;
			this.mRouteStopsList.Name = "mRouteStopsList";
			this.mRouteStopsList.UseCompatibleStateImageBehavior = false;
			this.mRouteStopsList.SelectedIndexChanged += HandleSelectedIndexChanged;
			this.mRouteStopsList.MouseDoubleClick += HandleListDoubleClick;
			this.mRouteStopsList.KeyDown += HandleKeyDown;
			this.mRouteStopsList.DragOver += HandleDragOver;
			this.mRouteStopsList.DragDrop += HandleDragDrop;
			this.mRouteStopsList.MouseDown += HandleMouseDown;
			this.mRouteStopsList.MouseMove += HandleMouseMove;
			this.mRouteStopsList.MouseUp += HandleMouseUp;
			this.mRouteStopsList.DragLeave += HandleDragLeave;
			// 
			// mInsertWaypointButton
			// 
			resources.ApplyResources(this.mInsertWaypointButton, "mInsertWaypointButton");
			this.mInsertWaypointButton.Name = "mInsertWaypointButton";
			this.mToolTip.SetToolTip(this.mInsertWaypointButton, resources.GetString("mInsertWaypointButton.ToolTip"));
			this.mInsertWaypointButton.UseVisualStyleBackColor = true;
			this.mInsertWaypointButton.Click += HandleInsertWaypointClicked;
			// 
			// mMenuItemImages
			// 
			this.mMenuItemImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuItemImages.ImageStream"));
			this.mMenuItemImages.TransparentColor = System.Drawing.Color.Transparent;
			this.mMenuItemImages.Images.SetKeyName(0, "AnimateItem.png");
			this.mMenuItemImages.Images.SetKeyName(1, "CopyItem.png");
			this.mMenuItemImages.Images.SetKeyName(2, "CutItem.png");
			this.mMenuItemImages.Images.SetKeyName(3, "DeleteItem.png");
			this.mMenuItemImages.Images.SetKeyName(4, "PasteItem.png");
			this.mMenuItemImages.Images.SetKeyName(5, "DivideTool.png");
			// 
			// MarineRouteStopsPanel_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mInsertWaypointButton);
			this.Controls.Add(this.mRouteStopsList);
			this.Controls.Add(this.mDownButton);
			this.Controls.Add(this.mUpButton);
			this.Name = "MarineRouteStopsPanel_t";
			this.ResumeLayout(false);

		}

		void SetButtonStates()
		{
			// With nothing selected both move buttons are off, whether or not ReadOnly is set.
			if ((mRouteStopsList == null) || (mRouteStopsList.SelectedIndices == null) || (mRouteStopsList.SelectedIndices.Count == 0)) {
				mDownButton.Enabled = false;
				mUpButton.Enabled = false;
			}
			else {
				// The selection is contiguous (see SetupRouteStopList), so the first and last
				// selected indices bound the block. Example: 5 rows with rows 1 and 2 selected
				// gives last selected 2, which is not 4, so Down is on, and first selected 1,
				// which is not 0, so Up is on.
				int BoundedSelected = mRouteStopsList.SelectedIndices.Count - 1;
				mDownButton.Enabled = (!ReadOnly) && (mRouteStopsList.SelectedIndices[BoundedSelected] != mRouteStopsList.Items.Count - 1);
				mUpButton.Enabled = (!ReadOnly) && (mRouteStopsList.SelectedIndices[0] != 0);
			}
		}

		void SetupRouteStopList()
		{
			//Need to set a few properties programmatically so that
			//	data will flow into the list view properly.
			mRouteStopsList.View = System.Windows.Forms.View.Details;
			mRouteStopsList.FullRowSelect = true;
			// Contiguous selection lets the move buttons and insert actions treat the selection as
			// one block starting at SelectedIndices[0].
			mRouteStopsList.ForceContiguousSelection = true;
			mRouteStopsList.ColumnResizeStyle = Native.BindingListView_t.ColumnResizeStyle_t.eHeaderAndContent;

			// These hooks are attached before the DataSource is assigned at the end, so any
			// binding that assignment starts already runs through them.
			mRouteStopsList.AddingListViewItem += HandleAddingItem;
			mRouteStopsList.AddingListViewSubItem += HandleAddingSubItem;
			mRouteStopsList.BindingStarting += HandleBindingStarting;

			// The controller defines the waypoint-view columns; HandleAddingSubItem then lets it
			// fill each cell.
			MarineRoutePlanningController_t.SetupListColumns(mRouteStopsList, MarineRoutePlanningController_t.ListColumnSet_t.eWaypointView);

			mRouteStopsList.DataSource = mRouteStopsBindingSource;
		}

		void SetupContextMenu()
		{
			System.Windows.Forms.ToolStripItem[] toolStripItems = null;
			mContextMenu = new ContextMenuStrip(components);
			mContextMenu.Size = new System.Drawing.Size(128, 214);
			mContextMenu.ImageList = mMenuItemImages;
			mContextMenu.Opening += HandleMenuOpening;

			// Edit, Select All and Show on Map get no image index (-1); the other numbers index
			// mMenuItemImages.
			mEditMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Edit"), HandleEditClicked);
			mCutMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Cut"), HandleCutClicked, 2);
			mCopyMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Copy"), HandleCopyClicked, 1);
			mPasteMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Paste"), HandlePasteClicked, 4);
			mDeleteMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Delete"), HandleDeleteClicked, 3);
			mDivideMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Divide"), HandleDivideClicked, 5);
			mSelectAllMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Select All"), HandleSelectAllClicked);
			mPlaybackMenuItem = MakeMenuItem(Module1.GetResManager2().GetString("Playback"), HandlePlaybackClicked, 0);
			mShowOnMapMenuItem = MakeMenuItem(Module1.GetResManager().GetString("Show on Map"), HandleShowOnMapClicked);

			// Twelve slots: nine menu items plus three separators that group editing, selection
			// and map actions.
			toolStripItems = new System.Windows.Forms.ToolStripItem[12];
			toolStripItems[0] = mEditMenuItem;
			toolStripItems[1] = new System.Windows.Forms.ToolStripSeparator();
			toolStripItems[2] = mCutMenuItem;
			toolStripItems[3] = mCopyMenuItem;
			toolStripItems[4] = mPasteMenuItem;
			toolStripItems[5] = mDeleteMenuItem;
			toolStripItems[6] = mDivideMenuItem;
			toolStripItems[7] = new System.Windows.Forms.ToolStripSeparator();
			toolStripItems[8] = mSelectAllMenuItem;
			toolStripItems[9] = new System.Windows.Forms.ToolStripSeparator();
			toolStripItems[10] = mPlaybackMenuItem;
			toolStripItems[11] = mShowOnMapMenuItem;

			mContextMenu.Items.AddRange(toolStripItems);
			mRouteStopsList.ContextMenuStrip = mContextMenu;
		}

		System.Windows.Forms.ToolStripMenuItem MakeMenuItem(string aName, EventHandler aHandler)
		{
			// An image index of -1 gives the item no image.
			return MakeMenuItem(aName, aHandler, -1);
		}

		System.Windows.Forms.ToolStripMenuItem MakeMenuItem(string aName, EventHandler aHandler, int aImageIndex)
		{
			System.Windows.Forms.ToolStripMenuItem Result = null;

			Result = new System.Windows.Forms.ToolStripMenuItem();
			// Module1.MenuItemCount is a shared counter incremented before use, so each item built
			// here gets the next number in its name.
			++Module1.MenuItemCount;
			Result.Name = String.Format("MenuItem_{0}", Module1.MenuItemCount);
			Result.Size = new System.Drawing.Size(127, 22);
			Result.Text = aName;
			Result.ImageIndex = aImageIndex;
			Result.Click += aHandler;

			return Result;
		}

		int[] GetSelectedIndexArray()
		{
			int[] Result = null;

			// A snapshot of the selection, so later selection changes do not alter it; empty when
			// nothing is selected.
			Result = new int[mRouteStopsList.SelectedIndices.Count];
			mRouteStopsList.SelectedIndices.CopyTo(Result, 0);
			return Result;
		}

		void AddRouteStopsData(RouteStopsDragDropData_t aRouteStopsData, int aSelectedLocation)
		{
			List<int> OriginalIndices = null;

			OriginalIndices = new List<int>();
			// The dragged items are rows of this list (MouseMove builds the payload from
			// SelectedItems), so Item.Index is each row's current position.
			foreach (ListViewItem Item in aRouteStopsData.Items)
				OriginalIndices.Add(Item.Index);

			if (OriginalIndices.Count > 0) {
				int[] IndexArray = OriginalIndices.ToArray();
				mController.RoutePlan.MoveWaypoints(IndexArray, aSelectedLocation);
				// The rows are reselected at the index numbers captured before the move.
				SelectSomeItems(IndexArray);
			}
		}

		void UpdateActiveRouteSubselection()
		{
			int[] SelectedIndices = null;

			// Nothing is pushed when no active route is known.
			if (Module1.GetActiveDataInstance().ActiveRouteIsKnown()) {
				// The controller update runs inside a Native.Detach_t scope built from the event
				// source, the event name and this panel's own handler.
				using (Native.Detach_t Detacher = new Native.Detach_t(Module1.GetActiveDataInstance().Events(), "ActiveRouteSubSelectionChanged", new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged))) {
					SelectedIndices = GetSelectedIndexArray();
					mController.UpdateActiveRouteSubselection(SelectedIndices);
				}
			}
		}

		private void SelectSomeItems(int[] aSelectedIndices)
		{
			// Each change to Selected can raise SelectedIndexChanged, and an index outside Items
			// throws, which is why GetActiveRouteSubselection filters indices first.
			mRouteStopsList.SelectedIndices.Clear();
			foreach (int CurrentIndex in aSelectedIndices)
				mRouteStopsList.Items[CurrentIndex].Selected = true;
		}

		void HandleDownClicked(object aSender, EventArgs aArgs)
		{
			int[] SelectedIndexArray = null;

			// The Down button is only enabled when the block does not end on the last row.
			SelectedIndexArray = GetSelectedIndexArray();
			mController.RoutePlan.MoveWaypointsDown(SelectedIndexArray);
			SelectSomeItems(SelectedIndexArray);
			SetButtonStates();
		}

		void HandleUpClicked(object aSender, EventArgs aArgs)
		{
			int[] SelectedIndexArray = null;

			SelectedIndexArray = GetSelectedIndexArray();
			mController.RoutePlan.MoveWaypointsUp(SelectedIndexArray);
			SelectSomeItems(SelectedIndexArray);
			SetButtonStates();
		}

		void HandleSelectedIndexChanged(object aSender, EventArgs aArgs)
		{
			// List changes push the subselection to the map only while the flag allows it; button
			// states are refreshed either way.
			if (mSendActiveRouteSubselectionEvents)
				UpdateActiveRouteSubselection();
			SetButtonStates();
		}

		private void HandleListDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-click goes straight to OnEdit without CanEdit, so it works with any number of
			// selected rows; OnEdit still refuses when ReadOnly.
			OnEdit();
		}

		private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			System.Collections.IEnumerator KeyEnumerator = null;
			ListViewItem Item = null;

			// Each shortcut checks its matching Can method, except Ctrl+A, because selecting
			// changes no data.
			if (e.KeyCode == Keys.Delete) {
				if (CanDelete())
					OnDelete();
			}
			else if (e.KeyCode == Keys.Return) {
				if (CanEdit())
					OnEdit();
			}
			else if ((e.KeyCode == Keys.C) && e.Control) {
				if (CanCopy())
					OnCopy();
			}
			else if ((e.KeyCode == Keys.V) && e.Control) {
				if (CanPaste())
					OnPaste();
			}
			else if ((e.KeyCode == Keys.X) && e.Control) {
				if (CanCut())
					OnCut();
			}
			else if ((e.KeyCode == Keys.A) && e.Control)
				OnSelectAll();
			else if (e.KeyCode == Keys.Escape) {
				// Escape clears the selection. BeginUpdate and EndUpdate bracket the loop so the
				// list is not redrawn once per row, and the enumerator is disposed in finally if
				// it is disposable.
				mRouteStopsList.BeginUpdate();
				KeyEnumerator = mRouteStopsList.SelectedItems.GetEnumerator();
				try {
					while (KeyEnumerator.MoveNext()) {
						Item = (ListViewItem)KeyEnumerator.Current;
						Item.Selected = false;
					}
				} finally {
					IDisposable KeyDisposable = KeyEnumerator as IDisposable;
					if (KeyDisposable != null)
						KeyDisposable.Dispose();
				}
				mRouteStopsList.EndUpdate();
			}
		}

		void HandleActiveRouteSubSelectionChanged()
		{
			// A change from elsewhere, such as a pick on the map, is pulled into the list.
			GetActiveRouteSubselection();
		}

		void HandleAddingSubItem(ListViewItem.ListViewSubItem aSubItem, object aObject)
		{
			RoutePlanningWaypoint_t RPW = null;
			RPW = aObject as RoutePlanningWaypoint_t;
			// Rows whose bound object is not a RoutePlanningWaypoint_t keep their default cell
			// text.
			if (RPW != null)
				mController.AdjustListViewSubItem(aSubItem, RPW);
		}

		void HandleAddingItem(ListViewItem aItem, object aObject)
		{
			RoutePlanningWaypoint_t RPW = null;
			RPW = aObject as RoutePlanningWaypoint_t;
			// Skipped until HandleBindingStarting has created the small image list the controller
			// draws into.
			if ((RPW != null) && (mRouteStopsList.SmallImageList != null))
				mController.AdjustListViewItem(aItem, RPW, mRouteStopsList.SmallImageList);
		}

		//Usually the BindingListView control would take care of creating a small image list for us.
		//	But, since we're using the control as a listview we'll need to add this step ourselves.
		void HandleBindingStarting(object a, EventArgs b)
		{
			ImageList SmallImageList = null;
			const int ImageListSize = 24;

			// Each binding pass replaces the image list with a new empty 24×24, 32-bit one, so
			// icons from an earlier binding are not kept.
			SmallImageList = new ImageList();
			SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
			SmallImageList.ImageSize = new Size(ImageListSize, ImageListSize);
			mRouteStopsList.SmallImageList = SmallImageList;
		}

		void HandleDragLeave(object sender, EventArgs e)
		{
			// Index -1 hides the insertion mark once the drag leaves the list.
			mRouteStopsList.InsertionMark.Index = -1;
		}

		void HandleDragOver(object sender, DragEventArgs e)
		{
			if (ReadOnly)
				e.Effect = DragDropEffects.None;
			else {
				int TargetIndex;
				bool ShouldMove;
				bool ShouldAddNew;
				bool ShouldAddData;
				Point DropPoint = new Point(e.X, e.Y);

				Point ListViewPoint = this.PointToClient(DropPoint);

				// Three payloads are accepted. Find results and display-group data are copied into
				// the route, while rows from this list are moved; when both kinds are present,
				// Copy wins. Any other payload leaves e.Effect unchanged and hides no mark.
				ShouldAddData = e.Data.GetDataPresent(typeof(FindResult_t));
				ShouldAddNew = e.Data.GetDataPresent(typeof(RouteStopsDragDropData_t));
				ShouldMove = e.Data.GetDataPresent(typeof(DisplayGroupDataDragDrop_t));
				if ((ShouldMove) || (ShouldAddNew) || (ShouldAddData)) {
					if (ShouldAddData || ShouldMove)
						e.Effect = DragDropEffects.Copy;
					else if (ShouldAddNew)
						e.Effect = DragDropEffects.Move;
					else
						e.Effect = DragDropEffects.None;

					//We need to do a little hit testing to determine whether the insert
					//	marker should be drawn before or after the item.
					TargetIndex = mRouteStopsList.InsertionMark.NearestIndex(ListViewPoint);
					// NearestIndex returns -1 when no row is near; that value is stored in the
					// mark below and hides it.
					if (TargetIndex > -1) {
						Rectangle ItemBounds = mRouteStopsList.GetItemRect(TargetIndex);
						// Example: a row with Top 40 and Height 20 has its midpoint at 50, so a
						// pointer at Y 52 puts the mark after that row, and Y 50 puts it before.
						if (ListViewPoint.Y > ItemBounds.Top + (ItemBounds.Height / 2))
							mRouteStopsList.InsertionMark.AppearsAfterItem = true;
						else
							mRouteStopsList.InsertionMark.AppearsAfterItem = false;
					}
					mRouteStopsList.InsertionMark.Index = TargetIndex;
				}
			}
		}

		unsafe void HandleDragDrop(object sender, DragEventArgs e)
		{
			int InsertionPoint;
			DisplayGroupDataDragDrop_t DispGroupData = null;
			FindResult_t FindResultData = null;
			RouteStopsDragDropData_t StopsData = null;

			if (!ReadOnly) {
				Point DropPoint = new Point(e.X, e.Y);
				Point ConvertedPoint = mRouteStopsList.PointToClient(DropPoint);

				// The drop goes where DragOver last drew the mark. Example: a mark after row 3
				// gives 3 + 1 = 4. With no mark shown, the index stays -1 and is passed on as is.
				InsertionPoint = mRouteStopsList.InsertionMark.Index;

				if (mRouteStopsList.InsertionMark.AppearsAfterItem)
					InsertionPoint += 1;

				// Payloads are tried in a fixed order: this list's rows, then find results, then
				// display-group data.
				StopsData = e.Data.GetData(typeof(RouteStopsDragDropData_t)) as RouteStopsDragDropData_t;
				if (StopsData != null)
					AddRouteStopsData(StopsData, InsertionPoint);
				else {
					FindResultData = e.Data.GetData(typeof(FindResult_t)) as FindResult_t;
					if (FindResultData != null)
						mController.AddFindResultsData(FindResultData, InsertionPoint);
					else {
						DispGroupData = e.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
						if (DispGroupData == null)
							DispGroupData = e.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;

						if (DispGroupData != null)
							mController.AddFolderDataListData(DispGroupData, InsertionPoint);
						// Runs whenever neither of the first two payload types was found, making
						// the route the current selection.
						Module1.GetSelection().Set(mController.RoutePlan.RouteTag.Id);
					}
				}
			}
		}

		void HandleMouseDown(object sender, MouseEventArgs e)
		{
			// A drag can start only from a row and only when editing is allowed.
			if ((!ReadOnly) && (mRouteStopsList.GetItemAt(e.X, e.Y) != null)) {
				Size DragSize = SystemInformation.DragSize;
				// Example: a 4×4 drag size and a click at (100, 50) give a box at (98, 48), 4 wide
				// and 4 high.
				Point DragLocation = new Point(e.X - (DragSize.Width / 2), e.Y - (DragSize.Height / 2));
				Rectangle TempDragRect = new Rectangle(DragLocation, DragSize);
				mDragDropBox = TempDragRect;
			}
			else
				mDragDropBox = Rectangle.Empty;
		}

		void HandleMouseMove(object sender, MouseEventArgs e)
		{
			RouteStopsDragDropData_t RouteStopsData = null;

			// A drag starts once the left button is held and the pointer leaves the box set on
			// mouse-down.
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (!mDragDropBox.IsEmpty) && (!mDragDropBox.Contains(e.X, e.Y))) {
				DragDropEffects DropEffect;
				Point Origin;

				Rectangle ScreenArea = SystemInformation.WorkingArea;
				Origin = ScreenArea.Location;

				DropEffect = DragDropEffects.Copy | DragDropEffects.Move;
				RouteStopsData = new RouteStopsDragDropData_t(mRouteStopsList.SelectedItems);

				// DoDragDrop does not return until the drop ends; a drop back onto this list
				// arrives in HandleDragDrop as RouteStopsDragDropData_t.
				mRouteStopsList.DoDragDrop(RouteStopsData, DropEffect);
			}
		}

		void HandleMouseUp(object sender, MouseEventArgs e)
		{
			mDragDropBox = Rectangle.Empty;
		}

		void HandleMenuOpening(object aSender, CancelEventArgs aArgs)
		{
			// Item states are recomputed each time the menu opens, so they follow the current
			// selection and ReadOnly.
			mCutMenuItem.Enabled = CanCut();
			mCopyMenuItem.Enabled = CanCopy();
			mDeleteMenuItem.Enabled = CanDelete();
			mDivideMenuItem.Enabled = CanDivide();
			mPasteMenuItem.Enabled = CanPaste();
			mEditMenuItem.Enabled = CanEdit();
			// Show on Map is disabled while the animator runs.
			mShowOnMapMenuItem.Enabled = (!Module1.GetAnimator().IsRunning());
			mPlaybackMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
		}

		void HandleSelectAllClicked(object aSender, EventArgs aArgs)
		{
			OnSelectAll();
		}

		void HandleCutClicked(object aSender, EventArgs aArgs)
		{
			OnCut();
		}

		void HandleCopyClicked(object aSender, EventArgs aArgs)
		{
			OnCopy();
		}

		void HandlePasteClicked(object aSender, EventArgs aArgs)
		{
			OnPaste();
		}

		void HandleDeleteClicked(object aSender, EventArgs aArgs)
		{
			OnDelete();
		}

		void HandleEditClicked(object aSender, EventArgs aArgs)
		{
			OnEdit();
		}

		void HandlePlaybackClicked(object aSender, EventArgs aArgs)
		{
			Module1.GetAnimator().Start();
		}

		void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
		{
			ZoomToSelection();
		}

		void HandleInsertWaypointClicked(object aSender, EventArgs aArgs)
		{
			WaypointListDialog_t WaypointDlg = null;
			List<WaypointTag_t> theNewtags = null;
			int InsertionPoint;

			using (WaypointDlg = new WaypointListDialog_t()) {

				if (WaypointDlg.ShowDialog() != DialogResult.OK)
					return;

				// Default is after the last via point. Example: 6 via points and none selected
				// gives 6; rows 2–3 selected gives 2.
				InsertionPoint = mController.RoutePlan.RouteTag.ViaPoints.Count;
				if (mRouteStopsList.SelectedIndices.Count > 0)
					InsertionPoint = mRouteStopsList.SelectedIndices[0] + 0;

				theNewtags = new List<WaypointTag_t>();
				theNewtags.Add(WaypointDlg.SelectedWaypointTag());
				mController.RoutePlan.InsertWaypointTags(theNewtags, InsertionPoint);
			}
		}

		bool CanCopy()
		{
			// Copying changes no data, so it is allowed in read-only mode.
			bool Result = (mRouteStopsList.SelectedItems.Count > 0);
			return Result;
		}

		bool CanCut()
		{
			bool Result = ((!mReadOnly) && (mRouteStopsList.SelectedItems.Count > 0));
			return Result;
		}

		bool CanDelete()
		{
			bool Result = ((!mReadOnly) && (mRouteStopsList.SelectedItems.Count > 0));
			return Result;
		}

		bool CanEdit()
		{
			// Editing through Return or the menu needs exactly one selected row.
			bool Result = ((!mReadOnly) && (mRouteStopsList.SelectedItems.Count == 1));
			return Result;
		}

		void OnCopy()
		{
			SetSelectionToClipboard();
		}

		void OnCut()
		{
			// The rows are deleted only when copying them succeeded, so a failed copy loses
			// nothing.
			if (SetSelectionToClipboard())
				OnDelete();
		}

		void OnDelete()
		{
			// This method checks neither ReadOnly nor the selection; its callers do this through
			// CanDelete or the menu state.
			int[] SelectedIndices = null;

			SelectedIndices = GetSelectedIndexArray();
			mController.RoutePlan.DeleteItems(SelectedIndices);
		}

		void OnEdit()
		{
			RoutePlanningWaypoint_t RPW = null;

			if (!mReadOnly) {
				// Position is saved before UpdateWaypointInfo and written back after it, so the
				// same index is current whatever that call does to the binding source.
				int ReestablishCurrentIndex = mRouteStopsBindingSource.Position;
				RPW = mRouteStopsBindingSource.Current as RoutePlanningWaypoint_t;
				if (RPW != null)
					mController.UpdateWaypointInfo(RPW);
				mRouteStopsBindingSource.Position = ReestablishCurrentIndex;
			}
		}

		void OnSelectAll()
		{
			System.Collections.IEnumerator SelectAllEnumerator = null;
			ListViewItem Item = null;

			// Focus moves to the list first. Each row set below can raise SelectedIndexChanged,
			// which pushes the growing subselection while the flag is on.
			mRouteStopsList.Focus();
			mRouteStopsList.BeginUpdate();
			SelectAllEnumerator = mRouteStopsList.Items.GetEnumerator();
			try {
				while (SelectAllEnumerator.MoveNext()) {
					Item = (ListViewItem)SelectAllEnumerator.Current;
					Item.Selected = true;
				}
			} finally {
				IDisposable SelectDisposable = SelectAllEnumerator as IDisposable;
				if (SelectDisposable != null)
					SelectDisposable.Dispose();
			}
			mRouteStopsList.EndUpdate();
		}

		bool CanPaste()
		{
			// Tests the system clipboard for the format named by List<WaypointTag_t>'s full type
			// name.
			bool Result = ((!mReadOnly) && Clipboard.ContainsData(typeof(List<WaypointTag_t>).FullName));
			return Result;
		}

		/// <summary>
		/// The waypoints on the clipboard (put there by Copy or Cut) go in before the first
		/// selected row, or at the end when none is selected.
		/// </summary>
		void OnPaste()
		{
			// The tags pasted are read from RoutePlan_t.CopiedWaypoints, not from the system
			// clipboard that CanPaste tests.
			List<WaypointTag_t> PastedTags = RoutePlan_t.CopiedWaypoints;
			int InsertionPoint = mController.RoutePlan.RouteTag.ViaPoints.Count;
			if (mRouteStopsList.SelectedIndices.Count > 0)
				InsertionPoint = mRouteStopsList.SelectedIndices[0];
			mController.RoutePlan.InsertWaypointTags(PastedTags, InsertionPoint);
		}

		/// <summary>
		/// A route divides at one selected stop that is neither its first nor its last.
		/// </summary>
		bool CanDivide()
		{
			// Example: with 5 rows, only a single selection on row 1, 2 or 3 qualifies.
			bool Result = ((!mReadOnly) && (mRouteStopsList.SelectedIndices.Count == 1) &&
				(mRouteStopsList.SelectedIndices[0] > 0) && (mRouteStopsList.SelectedIndices[0] < mRouteStopsList.Items.Count - 1));
			return Result;
		}

		unsafe void HandleDivideClicked(object aSender, EventArgs aArgs)
		{
			RoutePlanningWaypoint_t RPW = null;

			// Checked again because menu item states are only set when the menu opens.
			if (!CanDivide())
				return;
			// The list is bound to this collection, so a row index is also its waypoint index.
			RPW = mController.RoutePlan.RoutePlanningWaypointCollection[mRouteStopsList.SelectedIndices[0]];
			geo.Position_t DividePosition;
			// get_Position writes into the local DividePosition through its address, which is why
			// the method is unsafe.
			Module1.DivideActiveRouteAt(RPW.get_Position(&DividePosition));
		}

		/// <summary>
		/// Selects the rows of the active route's sub-selection, without pushing them back to the
		/// map.
		/// </summary>
		void GetActiveRouteSubselection()
		{
			// Does nothing before Display or after Clear.
			if (mController == null)
				return;
			// The flag is saved and restored in finally, so even if selecting throws, pushing to
			// the map resumes as before.
			bool SendEvents = mSendActiveRouteSubselectionEvents;
			mSendActiveRouteSubselectionEvents = false;
			try {
				List<int> Indices = new List<int>();
				// Indices outside the list are dropped because SelectSomeItems would throw on
				// them. Example: 4 rows and a subselection of {1, 5, -1} selects only row 1.
				foreach (int Index in mController.GetActiveRouteSubselection())
					if (Index >= 0 && Index < mRouteStopsList.Items.Count)
						Indices.Add(Index);
				SelectSomeItems(Indices.ToArray());
			}
			finally {
				mSendActiveRouteSubselectionEvents = SendEvents;
			}
			SetButtonStates();
		}

		/// <summary>
		/// Shows the route of the stops on the map.
		/// </summary>
		unsafe void ZoomToSelection()
		{
			// Does nothing before Display or after Clear; it selects the whole route, not only the
			// stops.
			if (mController == null)
				return;
			Module1.GetSelection().Set(mController.RoutePlan.RouteTag.Id);
			Module1.GetUserDataEditor().ZoomToSelection();
		}

		/// <summary>
		/// Stops following the active route and disposes the components the designer made.
		/// </summary>
		void SmartDispose()
		{
			// Clear runs only when Display has left a controller set, so the event subscription is
			// removed before the control goes away.
			if (mController != null)
				Clear();
			if (components != null)
				components.Dispose();
		}

		bool SetSelectionToClipboard()
		{
			int[] Selection = null;

			Selection = GetSelectedIndexArray();
			// OnCut relies on this result to decide whether it may delete.
			bool Result = mController.RoutePlan.CopyItemsToClipboard(Selection);
			return Result;
		}

		protected override void Dispose(bool aDisposing)
		{
			// On an explicit dispose, SmartDispose runs first and the base control is disposed
			// even if it throws; the finalizer path skips managed cleanup.
			if (aDisposing) {
				try {
					SmartDispose();
				}
				finally {
					base.Dispose(true);
				}
			} else
				base.Dispose(false);
		}
	}
}
