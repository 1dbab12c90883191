/*
 * Lists a route's turn directions as selectable lines and ties the selection to the map and the
 * clipboard. ShowProperties stores the route, hooks the active-data, units and geo-settings
 * events, and fills the list from the route's turn directions. Those events refill it, and
 * HideProperties unhooks them and empties it. The positions of the selected lines drive
 * CenterOnSelection and ZoomToSelection, while keys, double-click and the context menu act on the
 * selection. mUpdatingSelection keeps the list from reacting to the selection changes it makes
 * itself, and Dispose goes through HideProperties.
 */
namespace bc {
	internal partial class SimpleRouteDirectionsList_t : System.Windows.Forms.ListBox {

		public unsafe SimpleRouteDirectionsList_t() {
			// mRouteLines starts empty so FillList can dispose and clear it on the first fill.
			mRouteLines = new System.Collections.Generic.List<RouteLineItem_t>();
			mDirectionImages = Module1.GetDirectionImages(Module1.GetImageBroadcaster());
			mUpdatingSelection = false;
			mAutoCenterMap = false;

			// A failing InitializeComponent leaves ok false, and the finally disposes the list
			// box.
			bool ok = false;
			try {
				InitializeComponent();

				ok = true;
			}
			finally {
				if (!ok) {
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// Subscribes to the route, units and geo-settings events once: a handler left from an
		/// earlier call without HideProperties in between is removed first.
		/// </summary>
		public void ShowProperties(RouteTag_t aRteKey) {
			if (mRoute != aRteKey) {
				mRoute = aRteKey;
			}

			// Without the removals, each extra call would add another copy of every handler, and
			// one event would then run FillList once per copy.
			Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
			Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
			Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
			Module1.GetActiveDataInstance().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);

			// The list is filled at once instead of waiting for a route update event.
			FillList();
		}

		public void HideProperties() {
			// With no route set this does nothing, so a second call leaves the handlers and items
			// alone.
			if (null != mRoute) {
				mRoute = null;

				Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
				Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
				Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
				Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);

				// BeginUpdate and EndUpdate bracket the clear so the list box repaints once.
				BeginUpdate();

				Items.Clear();

				EndUpdate();
			}
		}

		public bool AutoCenterMap {
			get { return mAutoCenterMap; }
			set {
				mAutoCenterMap = value;
				// Turning the property on centers the map at once, but only while the list is
				// visible. Turning it off leaves the map as it is.
				if (mAutoCenterMap && Visible) {
					CenterOnSelection();
				}
			}
		}

		protected override void OnDoubleClick(System.EventArgs aArgs) {
			if (SelectedItems.Count > 0) {
				ZoomToSelection();
			}

			base.OnDoubleClick(aArgs);
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs aKeyData) {
			// Ctrl+C copies only when lines are selected, Ctrl+A selects all, and Escape deselects
			// every line inside one update. base.OnKeyDown runs afterwards in every case, so
			// KeyDown subscribers still see the key.
			if ((aKeyData.KeyCode == System.Windows.Forms.Keys.C) && aKeyData.Control) {
				if (CanCopy()) {
					OnCopy();
				}
			}
			else if ((aKeyData.KeyCode == System.Windows.Forms.Keys.A) && aKeyData.Control) {
				OnSelectAll();
			}
			else if (aKeyData.KeyCode == System.Windows.Forms.Keys.Escape) {
				BeginUpdate();

				for (int i = 0; i < Items.Count; ++i) {
					SetSelected(i, false);
				}

				EndUpdate();
			}

			base.OnKeyDown(aKeyData);
		}

		bool CanCopy() {
			return SelectedItems.Count > 0;
		}

		string GetSelectedText() {
			System.Text.StringBuilder lStringBuilder = null;

			lStringBuilder = new System.Text.StringBuilder();

			foreach (RouteLineItem_t lItem in SelectedItems) {
				lStringBuilder.AppendLine(lItem.Text);
			}

			return lStringBuilder.ToString();
		}

		string GetDirectionText(RouteLineItem_t aTag) {
			string lString = null;

			lString = string.Empty;

			// Without a leg length the text stays empty even if a leg time exists. With both, e.g.
			// "2 km" and "3 min", the result is the length, the localized delimiter, then the
			// time.
			if (!string.IsNullOrEmpty(aTag.LegLengthString)) {
				lString = aTag.LegLengthString;

				if (!string.IsNullOrEmpty(aTag.LegTimeString)) {
					lString += Module1.GetResManager2().GetString("List Delimeter") + aTag.LegTimeString;
				}
			}

			return lString;
		}

		private void InitializeComponent() {
			System.Windows.Forms.ToolStripItem[] lItems = null;
			System.ComponentModel.ComponentResourceManager resources = null;

			mComponents = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleRouteDirectionsList_t));
			this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.mComponents);
			this.mSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mAnimateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuImages = new System.Windows.Forms.ImageList(this.mComponents);
			this.mContextMenu.SuspendLayout();
			// 
			// mContextMenu
			// 
			this.mContextMenu.ImageList = this.mMenuImages;
			lItems = new System.Windows.Forms.ToolStripItem[] {mShowOnMapMenuItem, mAnimateMenuItem, this.mToolStripSeparator1, this.mCopyMenuItem, this.mToolStripSeparator2, this.mSelectAllMenuItem};
			this.mContextMenu.Items.AddRange(lItems);
			this.mContextMenu.Name = "mContextMenu";
			this.mContextMenu.Size = new System.Drawing.Size(128, 214);
			this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
			// 
			// mSelectAllMenuItem
			// 
			mSelectAllMenuItem.Name = "mSelectAllMenuItem";
			mSelectAllMenuItem.Size = new System.Drawing.Size(127, 22);
			mSelectAllMenuItem.Text = Module1.GetResManager2().GetString("Select All");
			mSelectAllMenuItem.Click += new System.EventHandler(this.HandleSelectAllClicked);
			// 
			// mCopyMenuItem
			// 
			mCopyMenuItem.ImageIndex = 4;
			mCopyMenuItem.Name = "mCopyMenuItem";
			mCopyMenuItem.Size = new System.Drawing.Size(127, 22);
			mCopyMenuItem.Text = Module1.GetResManager2().GetString("Copy");
			mCopyMenuItem.Click += new System.EventHandler(this.HandleCopyClicked);
			// 
			// mToolStripSeparator1
			// 
			mToolStripSeparator1.Name = "mToolStripSeparator1";
			mToolStripSeparator1.Size = new System.Drawing.Size(124, 6);
			// 
			// mAnimateMenuItem
			// 
			mAnimateMenuItem.ImageIndex = 2;
			mAnimateMenuItem.Name = "mAnimateMenuItem";
			mAnimateMenuItem.Size = new System.Drawing.Size(127, 22);
			mAnimateMenuItem.Text = Module1.GetResManager2().GetString("Playback");
			mAnimateMenuItem.Click += new System.EventHandler(this.HandleAnimateClicked);
			// 
			// mShowOnMapMenuItem
			// 
			mShowOnMapMenuItem.ImageIndex = 7;
			mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
			mShowOnMapMenuItem.Size = new System.Drawing.Size(127, 22);
			mShowOnMapMenuItem.Text = Module1.GetResManager().GetString("Show on Map");
			mShowOnMapMenuItem.Click += new System.EventHandler(this.HandleShowOnMapClicked);
			mShowOnMapMenuItem.Font = new System.Drawing.Font(mContextMenu.Font.Name, mContextMenu.Font.Size, System.Drawing.FontStyle.Bold);
			// 
			// mMenuImages
			// 
			this.mMenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
			this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
			this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
			this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
			this.mMenuImages.Images.SetKeyName(7, "ShowOnMap.png");
			// 
			// $this
			// 
			this.ContextMenuStrip = mContextMenu;
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.FormattingEnabled = true;
			this.IntegralHeight = false;
			this.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.mContextMenu.PerformLayout();
			this.mContextMenu.ResumeLayout(false);

		}

		void OnSelectAll() {
			Focus();

			BeginUpdate();

			// All items are selected between BeginUpdate and EndUpdate. The MultiExtended
			// selection mode set in InitializeComponent allows every item to be selected at once.
			for (int i = 0; i < Items.Count; ++i) {
				SetSelected( i, true );
			}

			EndUpdate();
		}

		private void FillList() {
			System.Collections.Generic.IEnumerator<RouteLineItem_t> lEnumerator = null;
			RouteLineItem_t lTag = null;

			BeginUpdate();

			Items.Clear();

			if (null != mRoute) {
				// The old line items are disposed before the route's new turn directions replace
				// them. They were removed from Items just above, so no displayed item is disposed.
				// With no route, the list is emptied but mRouteLines is kept.
				Module1.DisposeAndClearList<RouteLineItem_t>(mRouteLines);
				mRouteLines = mRoute.GetTurnDirections();
				lEnumerator = mRouteLines.GetEnumerator();
				try {
					while (lEnumerator.MoveNext()) {
						lTag = lEnumerator.Current;
						Items.Add(lTag);
					}
				}
				finally {
					if (lEnumerator != null) lEnumerator.Dispose();
				}
			}

			EndUpdate();
		}

		/// <summary>
		/// Puts the selected lines' text on the clipboard.
		/// </summary>
		void OnCopy() {
			string lText = GetSelectedText();
			if (!string.IsNullOrEmpty(lText)) {
				System.Windows.Forms.Clipboard.SetText(lText);
			}
		}

		/// <summary>
		/// The positions of the selected lines.
		/// </summary>
		System.Collections.Generic.List<PositionTag_t> SelectedPositions() {
			System.Collections.Generic.List<PositionTag_t> lPositions = new System.Collections.Generic.List<PositionTag_t>();
			// Lines without a position, or with an invalid one, are skipped. An empty result makes
			// CenterOnSelection and ZoomToSelection do nothing.
			foreach (RouteLineItem_t lItem in SelectedItems) {
				if (lItem.Position != null && lItem.Position.IsValid) {
					lPositions.Add(lItem.Position);
				}
			}
			return lPositions;
		}

		/// <summary>
		/// Moves the map to the selected lines, keeping its scale.
		/// </summary>
		void CenterOnSelection() {
			System.Collections.Generic.List<PositionTag_t> lPositions = SelectedPositions();
			if (lPositions.Count > 0) {
				Module1.ShowPositionsOnMap(lPositions, false);
			}
		}

		/// <summary>
		/// Zooms the map to show the selected lines.
		/// </summary>
		void ZoomToSelection() {
			System.Collections.Generic.List<PositionTag_t> lPositions = SelectedPositions();
			if (lPositions.Count > 0) {
				Module1.ShowPositionsOnMap(lPositions, true);
			}
		}

		/// <summary>
		/// A route sub-selection made elsewhere is shown here: without one, no line stays selected.
		/// While this list itself updates the selection nothing is done.
		/// </summary>
		void HandleActiveRouteSubSelectionChanged() {
			// The flag is true only while this handler clears the selection itself, so the guard
			// stops any nested call that the clearing raises.
			if (mUpdatingSelection) {
				return;
			}
			if (!Module1.GetActiveDataInstance().RouteHasSubSelection()) {
				mUpdatingSelection = true;
				try {
					ClearSelected();
				}
				finally {
					mUpdatingSelection = false;
				}
			}
			// Centering runs whether or not the selection was just cleared. With nothing selected,
			// SelectedPositions is empty and the map stays put.
			if (mAutoCenterMap && Visible) {
				CenterOnSelection();
			}
		}

		/// <summary>
		/// Unhooks what ShowProperties hooked (HideProperties does it while a route is shown).
		/// </summary>
		void RemoveEventHandlers() {
			HideProperties();
		}

		void HandleAnimateClicked(object aSender, System.EventArgs aArgs) {
			Module1.GetAnimator().Start();
		}

		void HandleCopyClicked(object aSender, System.EventArgs aArgs) {
			OnCopy();
		}

		void HandleMenuOpening(object aSender, System.ComponentModel.CancelEventArgs aArgs) {
			// The items are set each time the menu opens. Copy needs a selection, Show on Map is
			// off while the animator runs, and Playback follows the editor's setting.
			mCopyMenuItem.Enabled = CanCopy();
			mShowOnMapMenuItem.Enabled = !Module1.GetAnimator().IsRunning();
			mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
		}

		void HandleActiveRouteDataUpdated() {
			// With no route set, the refill is skipped and the list stays as it is.
			if (null != mRoute) {
				FillList();
			}
		}

		void HandleSelectAllClicked(object aSender, System.EventArgs aArgs) {
			OnSelectAll();
		}

		void HandleShowOnMapClicked(object aSender, System.EventArgs aArgs) {
			ZoomToSelection();
		}

		void HandleUnitsUpdated() {
			// A units change refills the list, so the lines are rebuilt by GetTurnDirections under
			// the new units.
			if (null != mRoute) {
				FillList();
			}
		}

		void HandleGeoSettingsChanged() {
			if (null != mRoute) {
				FillList();
			}
		}

		protected override void Dispose( bool aDisposing ) {
			// Only a disposing call unhooks. The finally makes the base dispose run even if
			// unhooking throws.
			if (aDisposing) {
				try {
					RemoveEventHandlers();
				}
				finally {
					base.Dispose( true );
				}
			}
			else {
				base.Dispose( false );
			}
		}

		private RouteTag_t mRoute;
		private System.Collections.Generic.IList<RouteLineItem_t> mRouteLines;
		private System.ComponentModel.Container mComponents;
		private System.Windows.Forms.ContextMenuStrip mContextMenu;
		private System.Windows.Forms.ToolStripMenuItem mAnimateMenuItem;
		private System.Windows.Forms.ToolStripSeparator mToolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mCopyMenuItem;
		private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mSelectAllMenuItem;
		private System.Windows.Forms.ImageList mMenuImages;
		private unsafe Database.DirectionImages_t* mDirectionImages;
		private bool mUpdatingSelection;
		private System.Windows.Forms.ToolStripMenuItem mShowOnMapMenuItem;
		private bool mAutoCenterMap;
	}
}
