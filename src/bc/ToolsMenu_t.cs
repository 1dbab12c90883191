/*
 * Builds a drop-down of map tools in three separator-divided groups: view tools, feature-creation
 * tools and point-editing tools. Clicks go two ways. View tools and the photo waypoint are forced
 * onto the tool belt, while creation and editing items set CreateFeatureType or ActionType on the
 * drawing tool controller passed to Initialize. Enabled states follow the controller's five
 * enabled-changed events, and check marks are recomputed from the tool belt's selected type each
 * time the drop-down opens. Initialize must run before any creation or editing click, since those
 * handlers use the controller directly.
 */
namespace bc {

	internal partial class ToolsMenu_t
		: System.Windows.Forms.ToolStripMenuItem {
		public ToolsMenu_t() {
			try {
				InitializeComponent();

				// The track image comes from Module1's resource manager after InitializeComponent,
				// so it replaces any image the resource file applied; a failure in either step
				// disposes the item and rethrows.
				mTrackToolMenuItem.Image = Module1.GetResManager().Image( "Track_16" );
			}
			catch {
				base.Dispose( true );
				throw;
			}
		}

		public void Initialize( DrawingToolController_t aController ) {
			mController = aController;
			// All five events are subscribed before each handler is called once, so the items
			// match the controller's current flags at once instead of waiting for the first
			// change.
			mController.CreateToolEnabledChanged += new DrawingToolsHandler_t(HandleCreateToolEnabledChanged);
			mController.DivideToolEnabledChanged += new DrawingToolsHandler_t(HandleDivideToolEnabledChanged);
			mController.EraseToolEnabledChanged += new DrawingToolsHandler_t(HandleEraseToolEnabledChanged);
			mController.InsertToolEnabledChanged += new DrawingToolsHandler_t(HandleInsertToolEnabledChanged);
			mController.MovePointToolEnabledChanged += new DrawingToolsHandler_t(HandleMovePointToolEnabledChanged);

			HandleCreateToolEnabledChanged();
			HandleDivideToolEnabledChanged();
			HandleEraseToolEnabledChanged();
			HandleInsertToolEnabledChanged();
			HandleMovePointToolEnabledChanged();
		}

		/// <summary>
		/// The order of the item array is the menu order. The menu's own resources are applied
		/// after the items are added, and DropDownOpening is hooked last so that check marks are
		/// refreshed on every open.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.ToolStripItem[] lItems = null;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolsMenu_t));
			this.mPanToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mZoomToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSelectToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMeasureToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mWaypointToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mRouteToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mTrackToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mBirdsEyeToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mPhotoWaypointToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMovePointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mInsertToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mEraseToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mDivideToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripSeparator theToolsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator theToolsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			// 
			// theToolsSeparator1
			// 
			theToolsSeparator1.Name = "theToolsSeparator1";
			resources.ApplyResources( theToolsSeparator1, "theToolsSeparator1" );
			// 
			// theToolsSeparator2
			// 
			theToolsSeparator2.Name = "theToolsSeparator2";
			resources.ApplyResources( theToolsSeparator2, "theToolsSeparator2" );
			// 
			// mPanToolMenuItem
			// 
			resources.ApplyResources( this.mPanToolMenuItem, "mPanToolMenuItem" );
			this.mPanToolMenuItem.Name = "mPanToolMenuItem";
			this.mPanToolMenuItem.Click += new System.EventHandler( this.HandlePanToolMenuItemClick );
			// 
			// mZoomToolMenuItem
			// 
			resources.ApplyResources( this.mZoomToolMenuItem, "mZoomToolMenuItem" );
			this.mZoomToolMenuItem.Name = "mZoomToolMenuItem";
			this.mZoomToolMenuItem.Click += new System.EventHandler( this.HandleZoomToolMenuItemClick );
			// 
			// mSelectToolMenuItem
			// 
			resources.ApplyResources( this.mSelectToolMenuItem, "mSelectToolMenuItem" );
			this.mSelectToolMenuItem.Name = "mSelectToolMenuItem";
			this.mSelectToolMenuItem.Click += new System.EventHandler( this.HandleSelectToolMenuItemClick );
			// 
			// mMeasureToolMenuItem
			// 
			resources.ApplyResources( this.mMeasureToolMenuItem, "mMeasureToolMenuItem" );
			this.mMeasureToolMenuItem.Name = "mMeasureToolMenuItem";
			this.mMeasureToolMenuItem.Click += new System.EventHandler( this.HandleMeasureToolMenuItemClick );
			// 
			// mWaypointToolMenuItem
			// 
			resources.ApplyResources( this.mWaypointToolMenuItem, "mWaypointToolMenuItem" );
			this.mWaypointToolMenuItem.Name = "mWaypointToolMenuItem";
			this.mWaypointToolMenuItem.Click += new System.EventHandler( this.HandleWaypointToolMenuItemClick );
			// 
			// mRouteToolMenuItem
			// 
			resources.ApplyResources( this.mRouteToolMenuItem, "mRouteToolMenuItem" );
			this.mRouteToolMenuItem.Name = "mRouteToolMenuItem";
			this.mRouteToolMenuItem.Click += new System.EventHandler( this.HandleRouteToolMenuItemClick );
			// 
			// mTrackToolMenuItem
			// 
			this.mTrackToolMenuItem.Name = "mTrackToolMenuItem";
			resources.ApplyResources( this.mTrackToolMenuItem, "mTrackToolMenuItem" );
			this.mTrackToolMenuItem.Click += new System.EventHandler( this.HandleTrackToolMenuItemClick );
			// 
			// mBirdsEyeToolMenuItem
			// 
			resources.ApplyResources( this.mBirdsEyeToolMenuItem, "mBirdsEyeToolMenuItem" );
			this.mBirdsEyeToolMenuItem.Name = "mBirdsEyeToolMenuItem";
			this.mBirdsEyeToolMenuItem.Click += new System.EventHandler( this.HandleBirdsToolMenuItemClick );
			// 
			// mPhotoWaypointToolMenuItem
			// 
			resources.ApplyResources( this.mPhotoWaypointToolMenuItem, "mPhotoWaypointToolMenuItem" );
			this.mPhotoWaypointToolMenuItem.Name = "mPhotoWaypointToolMenuItem";
			this.mPhotoWaypointToolMenuItem.Click += new System.EventHandler( this.HandlePhotoWaypointToolMenuItemClick );
			// 
			// mMovePointMenuItem
			// 
			resources.ApplyResources( this.mMovePointMenuItem, "mMovePointMenuItem" );
			this.mMovePointMenuItem.Name = "mMovePointMenuItem";
			this.mMovePointMenuItem.Click += new System.EventHandler( this.HandleMovePointToolMenuItemClick );
			// 
			// mInsertToolMenuItem
			// 
			resources.ApplyResources( this.mInsertToolMenuItem, "mInsertToolMenuItem" );
			this.mInsertToolMenuItem.Name = "mInsertToolMenuItem";
			this.mInsertToolMenuItem.Click += new System.EventHandler( this.HandleInsertToolMenuItemClick );
			// 
			// mEraseToolMenuItem
			// 
			resources.ApplyResources( this.mEraseToolMenuItem, "mEraseToolMenuItem" );
			this.mEraseToolMenuItem.Name = "mEraseToolMenuItem";
			this.mEraseToolMenuItem.Click += new System.EventHandler( this.HandleEraseToolMenuItemClick );
			// 
			// mDivideToolMenuItem
			// 
			resources.ApplyResources( this.mDivideToolMenuItem, "mDivideToolMenuItem" );
			this.mDivideToolMenuItem.Name = "mDivideToolMenuItem";
			this.mDivideToolMenuItem.Click += new System.EventHandler( this.HandleDivideToolMenuItemClick );
			// 
			// $this
			// 
			lItems = new System.Windows.Forms.ToolStripItem[] {
				this.mPanToolMenuItem,
				this.mZoomToolMenuItem,
				this.mSelectToolMenuItem,
				this.mMeasureToolMenuItem,
				theToolsSeparator1,
				this.mWaypointToolMenuItem,
				this.mRouteToolMenuItem,
				this.mTrackToolMenuItem,
				this.mBirdsEyeToolMenuItem,
				this.mPhotoWaypointToolMenuItem,
				theToolsSeparator2,
				this.mMovePointMenuItem,
				this.mInsertToolMenuItem,
				this.mEraseToolMenuItem,
				this.mDivideToolMenuItem
			};
			this.DropDownItems.AddRange( lItems );
			resources.ApplyResources( this, "$this" );
			this.DropDownOpening += new System.EventHandler(this.HandleMenuOpening);
		}

		private void HandlePanToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			// The four view tools bypass the drawing controller and go straight to ForceSelect on
			// the tool belt.
			Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eHand);
		}

		private void HandleZoomToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eZoom);
		}

		private void HandleSelectToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.ePointer);
		}

		private void HandleMeasureToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eRuler);
		}

		private void HandleWaypointToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			// The assignment is skipped only when the feature type is eWaypoint and the action is
			// eCreate; for example, type eWaypoint with action eErase still assigns eWaypoint.
			if ( mController.CreateFeatureType != DrawingToolController_t.FeatureType_t.eWaypoint || 
				 mController.ActionType != DrawingToolController_t.ActionType_t.eCreate ) {
				mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eWaypoint;
			}
		}

		private void HandleRouteToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			// Unlike the waypoint, track and birds-eye handlers, this one assigns eRoute
			// unconditionally, even when routes are already being created.
			mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eRoute;
		}

		private void HandleTrackToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			if ( mController.CreateFeatureType != DrawingToolController_t.FeatureType_t.eTrack || 
				 mController.ActionType != DrawingToolController_t.ActionType_t.eCreate ) {
				mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eTrack;
			}
		}

		/// <summary>
		/// The photo waypoint tool is no feature type of the drawing controller: the tool belt
		/// selects it (again) itself, and it asks for the photo to place.
		/// </summary>
		private void HandlePhotoWaypointToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			Module1.GetToolBelt().ForceSelect( ToolBelt_t.ToolType_t.ePhotoWaypointCreate );
		}

		private void HandleBirdsToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			// The same rule as waypoint and track applies: the assignment is skipped only if
			// eBirdsEyeImagery is already paired with eCreate.
			if ( mController.CreateFeatureType != DrawingToolController_t.FeatureType_t.eBirdsEyeImagery || 
				 mController.ActionType != DrawingToolController_t.ActionType_t.eCreate ) {
				mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eBirdsEyeImagery;
			}
		}

		private void HandleMovePointToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			// Editing items change only ActionType and leave the feature type as it is; the
			// assignment is skipped when the action already matches.
			if ( mController.ActionType != DrawingToolController_t.ActionType_t.eMovePoint ) {
				mController.ActionType = DrawingToolController_t.ActionType_t.eMovePoint;
			}
		}

		private void HandleInsertToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			if ( mController.ActionType != DrawingToolController_t.ActionType_t.eInsert ) {
				mController.ActionType = DrawingToolController_t.ActionType_t.eInsert;
			}
		}

		private void HandleEraseToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			if ( mController.ActionType != DrawingToolController_t.ActionType_t.eErase ) {
				mController.ActionType = DrawingToolController_t.ActionType_t.eErase;
			}
		}

		private void HandleDivideToolMenuItemClick( System.Object sender, System.EventArgs e ) {
			if ( mController.ActionType != DrawingToolController_t.ActionType_t.eDivide ) {
				mController.ActionType = DrawingToolController_t.ActionType_t.eDivide;
			}
		}

		private void HandleMenuOpening( System.Object sender, System.EventArgs e ) {
			// All thirteen items are unchecked first, so at most one check mark remains after the
			// switch; a selected type not listed below leaves every item unchecked.
			mPanToolMenuItem.Checked = false;
			mZoomToolMenuItem.Checked = false;
			mSelectToolMenuItem.Checked = false;
			mMeasureToolMenuItem.Checked = false;
			mWaypointToolMenuItem.Checked = false;
			mRouteToolMenuItem.Checked = false;
			mTrackToolMenuItem.Checked = false;
			mBirdsEyeToolMenuItem.Checked = false;
			mPhotoWaypointToolMenuItem.Checked = false;
			mMovePointMenuItem.Checked = false;
			mInsertToolMenuItem.Checked = false;
			mEraseToolMenuItem.Checked = false;
			mDivideToolMenuItem.Checked = false;

			switch ( Module1.GetToolBelt().SelectedType ) {
				case ToolBelt_t.ToolType_t.ePointer:
					mSelectToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eHand:
					mPanToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eZoom:
					mZoomToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eTrackCreate:
					mTrackToolMenuItem.Checked = true;
					break;

				// Each editing item covers several tool belt types; for example, eTrackInsert,
				// eAutoRouteInsert and eMarineRouteInsert all check the single Insert item.
				case ToolBelt_t.ToolType_t.eTrackInsert:
				case ToolBelt_t.ToolType_t.eAutoRouteInsert:
				case ToolBelt_t.ToolType_t.eMarineRouteInsert:
					mInsertToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eTrackDivide:
				case ToolBelt_t.ToolType_t.eAutoRouteDivide:
				case ToolBelt_t.ToolType_t.eMarineRouteDivide:
					mDivideToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eTrackErase:
				case ToolBelt_t.ToolType_t.eAutoRouteErase:
				case ToolBelt_t.ToolType_t.eMarineRouteErase:
					mEraseToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eTrackMovePoint:
				case ToolBelt_t.ToolType_t.eMarineRouteMovePoint:
				case ToolBelt_t.ToolType_t.eWaypointMovePoint:
					mMovePointMenuItem.Checked = true;
					break;

				// Auto and marine route creation both check the one Route item.
				case ToolBelt_t.ToolType_t.eAutoRouteCreate:
				case ToolBelt_t.ToolType_t.eMarineRouteCreate:
					mRouteToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eWaypointCreate:
					mWaypointToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eRuler:
					mMeasureToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate:
					mBirdsEyeToolMenuItem.Checked = true;
					break;

				case ToolBelt_t.ToolType_t.ePhotoWaypointCreate:
					mPhotoWaypointToolMenuItem.Checked = true;
					break;
			}
		}

		/// <summary>
		/// One controller flag turns all five create items on or off together.
		/// </summary>
		private void HandleCreateToolEnabledChanged() {
			mWaypointToolMenuItem.Enabled = mController.CreateToolEnabled;
			mRouteToolMenuItem.Enabled = mController.CreateToolEnabled;
			mTrackToolMenuItem.Enabled = mController.CreateToolEnabled;
			mBirdsEyeToolMenuItem.Enabled = mController.CreateToolEnabled;
			mPhotoWaypointToolMenuItem.Enabled = mController.CreateToolEnabled;
		}

		/// <summary>
		/// Each of these four handlers copies one controller flag onto one item; they take no
		/// arguments, which matches DrawingToolsHandler_t as used in Initialize.
		/// </summary>
		private void HandleDivideToolEnabledChanged() {
			mDivideToolMenuItem.Enabled = mController.DivideToolEnabled;
		}

		private void HandleEraseToolEnabledChanged() {
			mEraseToolMenuItem.Enabled = mController.EraseToolEnabled;
		}

		private void HandleInsertToolEnabledChanged() {
			mInsertToolMenuItem.Enabled = mController.InsertToolEnabled;
		}

		private void HandleMovePointToolEnabledChanged() {
			mMovePointMenuItem.Enabled = mController.MovePointToolEnabled;
		}

		/// <summary>
		/// Unhooks what Initialize hooked on the drawing tool controller.
		/// </summary>
		private void ReleaseResources() {
			// The null check lets Dispose run on a menu that was never initialized, and clearing
			// mController after unhooking makes a second call do nothing.
			if ( mController != null ) {
				mController.CreateToolEnabledChanged -= new DrawingToolsHandler_t(HandleCreateToolEnabledChanged);
				mController.DivideToolEnabledChanged -= new DrawingToolsHandler_t(HandleDivideToolEnabledChanged);
				mController.EraseToolEnabledChanged -= new DrawingToolsHandler_t(HandleEraseToolEnabledChanged);
				mController.InsertToolEnabledChanged -= new DrawingToolsHandler_t(HandleInsertToolEnabledChanged);
				mController.MovePointToolEnabledChanged -= new DrawingToolsHandler_t(HandleMovePointToolEnabledChanged);
				mController = null;
			}
		}

		protected override void Dispose( bool disposing ) {
			// Handlers are unhooked before base disposal, and finally guarantees base disposal
			// even if unhooking throws.
			if ( disposing ) {
				try {
					ReleaseResources();
				} finally {
					base.Dispose( true );
				}
			}
			else {
				base.Dispose( false );
			}
		}

		/// <summary>
		/// Set only by Initialize and cleared by ReleaseResources; the creation and editing click
		/// handlers read it without checking for null.
		/// </summary>
		private DrawingToolController_t mController;
		private System.Windows.Forms.ToolStripMenuItem mPanToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mZoomToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSelectToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mMeasureToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mWaypointToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mRouteToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mTrackToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mBirdsEyeToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mPhotoWaypointToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mMovePointMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mInsertToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mEraseToolMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mDivideToolMenuItem;
	}
}
