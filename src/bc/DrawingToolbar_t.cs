/*
 * Toolbar with three feature buttons (waypoint, route, track) and four action buttons (insert,
 * move point, erase, divide) that both drives and mirrors a DrawingToolController_t. Each button's
 * Tag holds the enum value it stands for. One click handler per group casts that Tag and writes
 * CreateFeatureType or ActionType on the controller. The controller's change events come back into
 * handlers that set each button's Enabled and Checked state from the controller. Initialize must
 * run before any click, since every handler reads mController, and disposing removes those
 * subscriptions before the base toolbar is released.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Drawing toolbar.
	/// </summary>
	internal partial class DrawingToolbar_t : Native.ClickThroughToolStrip_t
	{
		#region Fields

		/// <summary>
		/// The controller 
		/// </summary>
		private DrawingToolController_t mController;

		private ToolStripButton mWaypointButton;

		private ToolStripButton mRouteButton;

		private ToolStripButton mTrackButton;

		private ToolStripButton mInsertButton;

		private ToolStripButton mMovePointButton;

		private ToolStripButton mEraseButton;

		private ToolStripButton mDivideButton;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		public DrawingToolbar_t()
		{
			// If InitializeComponent or the image load throws, the partly built toolbar is
			// disposed before the exception is rethrown. The track image is set here because
			// InitializeComponent gives mTrackButton none.
			try
			{
				// Required for Windows.Forms Class Composition Designer support
				InitializeComponent();

				// Create the icons.
				mTrackButton.Image = Module1.GetResManager().Image( "Track" );
			}
			catch
			{
				// Calls the base Dispose directly; no controller is attached yet, so there is
				// nothing of this class to undo.
				base.Dispose( true );
				throw;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initialize the UI.
		/// </summary>
		public void Initialize( DrawingToolController_t aController )
		{
			// Stored first because the tag, subscribe and state-update steps below all read the
			// controller.
			mController = aController;

			// Tag the buttons.
			mWaypointButton.Tag = DrawingToolController_t.FeatureType_t.eWaypoint;
			mRouteButton.Tag = DrawingToolController_t.FeatureType_t.eRoute;
			mTrackButton.Tag = DrawingToolController_t.FeatureType_t.eTrack;

			// Action buttons carry ActionType_t values and feature buttons carry FeatureType_t
			// values, matching the casts in HandleToolButtonClick and HandleFeatureTypeClick.
			mInsertButton.Tag = DrawingToolController_t.ActionType_t.eInsert;
			mMovePointButton.Tag = DrawingToolController_t.ActionType_t.eMovePoint;
			mEraseButton.Tag = DrawingToolController_t.ActionType_t.eErase;
			mDivideButton.Tag = DrawingToolController_t.ActionType_t.eDivide;

			// Register for notifications.
			mController.ActionTypeChanged += HandleActionTypeChanged;
			// Every subscription here is removed again in DestroyManaged; a new one added here
			// needs a matching removal there.
			mController.CreateFeatureTypeChanged += HandleCreateFeatureTypeChanged;
			mController.CreateToolEnabledChanged += HandleCreateToolEnabledChanged;
			mController.DivideToolEnabledChanged += HandleDivideToolEnabledChanged;
			mController.EraseToolEnabledChanged += HandleEraseToolEnabledChanged;
			mController.InsertToolEnabledChanged += HandleInsertToolEnabledChanged;
			mController.MovePointToolEnabledChanged += HandleMovePointToolEnabledChanged;

			// Update the state.
			this.HandleCreateToolEnabledChanged();
			this.HandleDivideToolEnabledChanged();
			this.HandleEraseToolEnabledChanged();
			this.HandleInsertToolEnabledChanged();
			this.HandleMovePointToolEnabledChanged();

			// Runs last so the check marks reflect the current action and feature type.
			this.HandleActionTypeChanged();
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DrawingToolbar_t));
			this.mWaypointButton = new ToolStripButton();
			this.mRouteButton = new ToolStripButton();
			this.mTrackButton = new ToolStripButton();
			this.mInsertButton = new ToolStripButton();
			this.mMovePointButton = new ToolStripButton();
			this.mEraseButton = new ToolStripButton();
			this.mDivideButton = new ToolStripButton();
			ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
			this.SuspendLayout();
			// 
			// mWaypointButton
			// 
			this.mWaypointButton.Image = ((System.Drawing.Image)(resources.GetObject("mWaypointMenuItem.Image")));
			this.mWaypointButton.Name = "mWaypointButton";
			this.mWaypointButton.Size = new System.Drawing.Size(152, 22);
			this.mWaypointButton.ToolTipText = Module1.GetResManager2().GetString("New Waypoint");
			this.mWaypointButton.Click += new EventHandler(this.HandleFeatureTypeClick);
			// 
			// mRouteButton
			// 
			this.mRouteButton.Image = ((System.Drawing.Image)(resources.GetObject("mRouteMenuItem.Image")));
			this.mRouteButton.Name = "mRouteButton";
			this.mRouteButton.Size = new System.Drawing.Size(152, 22);
			this.mRouteButton.ToolTipText = Module1.GetResManager2().GetString("New Route");
			this.mRouteButton.Click += new EventHandler(this.HandleFeatureTypeClick);
			// 
			// mTrackButton
			// 
			this.mTrackButton.Name = "mTrackButton";
			this.mTrackButton.Size = new System.Drawing.Size(152, 22);
			this.mTrackButton.ToolTipText = Module1.GetResManager2().GetString("New Track");
			this.mTrackButton.Click += new EventHandler(this.HandleFeatureTypeClick);
			// 
			// mInsertButton
			// 
			this.mInsertButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.mInsertButton.Image = ((System.Drawing.Image)(resources.GetObject("mInsertButton.Image")));
			this.mInsertButton.Name = "mInsertButton";
			this.mInsertButton.Size = new System.Drawing.Size(32, 20);
			this.mInsertButton.ToolTipText = Module1.GetResManager2().GetString("Insert");
			this.mInsertButton.Click += new EventHandler(this.HandleToolButtonClick);
			// 
			// mMovePointButton
			// 
			this.mMovePointButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.mMovePointButton.Image = ((System.Drawing.Image)(resources.GetObject("mMovePointButton.Image")));
			this.mMovePointButton.Name = "mMovePointButton";
			this.mMovePointButton.Size = new System.Drawing.Size(32, 20);
			this.mMovePointButton.ToolTipText = Module1.GetResManager2().GetString("Move Point");
			this.mMovePointButton.Click += new EventHandler(this.HandleToolButtonClick);
			// 
			// mEraseButton
			// 
			this.mEraseButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.mEraseButton.Image = ((System.Drawing.Image)(resources.GetObject("mEraseButton.Image")));
			this.mEraseButton.Name = "mEraseButton";
			this.mEraseButton.Size = new System.Drawing.Size(32, 20);
			this.mEraseButton.ToolTipText = Module1.GetResManager2().GetString("Erase");
			this.mEraseButton.Click += new EventHandler(this.HandleToolButtonClick);
			// 
			// mDivideButton
			// 
			this.mDivideButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.mDivideButton.Image = ((System.Drawing.Image)(resources.GetObject("mDivideButton.Image")));
			this.mDivideButton.Name = "mDivideButton";
			this.mDivideButton.Size = new System.Drawing.Size(32, 20);
			this.mDivideButton.ToolTipText = Module1.GetResManager2().GetString("Divide");
			this.mDivideButton.Click += new EventHandler(this.HandleToolButtonClick);
			// 
			// DrawingToolbar_t
			// 
			this.Dock = System.Windows.Forms.DockStyle.None;
			ToolStripItem[] array = new ToolStripItem[8];
			array[0] = mWaypointButton;
			array[1] = mRouteButton;
			array[2] = mTrackButton;
			array[3] = toolStripSeparator1;
			array[4] = mInsertButton;
			array[5] = mMovePointButton;
			array[6] = mEraseButton;
			array[7] = mDivideButton;
			this.Items.AddRange(array);
			this.Size = new System.Drawing.Size(58, 25);
			this.ImageScalingSize = new System.Drawing.Size(19, 19);
			this.TabIndex = 5;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Handler for feature type buttons.
		/// </summary>
		private void HandleFeatureTypeClick(object sender, EventArgs e)
		{
			ToolStripItem button = null;

			button = (ToolStripItem)sender;

			// sender is the clicked feature button, and its Tag, set in Initialize, is the feature
			// type to create.
			mController.CreateFeatureType = (DrawingToolController_t.FeatureType_t)button.Tag;
		}


		private void HandleToolButtonClick(object sender, EventArgs e)
		{
			ToolStripItem button = null;

			button = (ToolStripItem)sender;
			// Only the four action buttons are wired to this handler, so Tag is always the
			// ActionType_t set in Initialize.
			mController.ActionType = (DrawingToolController_t.ActionType_t)button.Tag;
		}


		private void HandleActionTypeChanged()
		{
			// All seven buttons are cleared first, so at most one ends up checked.
			mInsertButton.Checked = false;
			mMovePointButton.Checked = false;
			mEraseButton.Checked = false;
			mDivideButton.Checked = false;
			mWaypointButton.Checked = false;
			mRouteButton.Checked = false;
			mTrackButton.Checked = false;

			switch( mController.ActionType )
			{
				// Create mode has no button of its own. The checked button is the feature being
				// created, so a route being drawn checks mRouteButton.
				case DrawingToolController_t.ActionType_t.eCreate:
					this.HandleCreateFeatureTypeChanged();
					break;

				case DrawingToolController_t.ActionType_t.eInsert:
					mInsertButton.Checked = true;
					break;

				case DrawingToolController_t.ActionType_t.eMovePoint:
					mMovePointButton.Checked = true;
					break;

				case DrawingToolController_t.ActionType_t.eErase:
					mEraseButton.Checked = true;
					break;

				case DrawingToolController_t.ActionType_t.eDivide:
					mDivideButton.Checked = true;
					break;
			}
		}


		private void HandleCreateToolEnabledChanged()
		{
			// A single controller flag enables or disables all three feature buttons together.
			mWaypointButton.Enabled = mController.CreateToolEnabled;
			mRouteButton.Enabled = mController.CreateToolEnabled;
			mTrackButton.Enabled = mController.CreateToolEnabled;
		}


		private void HandleCreateFeatureTypeChanged()
		{
			mWaypointButton.Checked = false;
			mRouteButton.Checked = false;
			mTrackButton.Checked = false;

			// A feature type other than these three leaves every feature button unchecked.
			switch( mController.CreateFeatureType )
			{
				case DrawingToolController_t.FeatureType_t.eWaypoint:
					mWaypointButton.Checked = true;
					break;

				case DrawingToolController_t.FeatureType_t.eRoute:
					mRouteButton.Checked = true;
					break;

				case DrawingToolController_t.FeatureType_t.eTrack:
					mTrackButton.Checked = true;
					break;
			}
		}


		/// <summary>
		/// Each of these small handlers copies one controller flag onto its own action button.
		/// </summary>
		private void HandleDivideToolEnabledChanged()
		{
			mDivideButton.Enabled = mController.DivideToolEnabled;
		}


		private void HandleEraseToolEnabledChanged()
		{
			mEraseButton.Enabled = mController.EraseToolEnabled;
		}


		private void HandleInsertToolEnabledChanged()
		{
			mInsertButton.Enabled = mController.InsertToolEnabled;
		}


		private void HandleMovePointToolEnabledChanged()
		{
			mMovePointButton.Enabled = mController.MovePointToolEnabled;
		}

		#endregion


		#region Dispose

		/// <summary>
		/// Removes the controller notifications that Initialize registered, then releases the
		/// designer's components.
		/// </summary>
		private void DestroyManaged()
		{
			// mController is null when Initialize never ran, so there is nothing to unsubscribe.
			if( mController != null )
			{
				mController.ActionTypeChanged -= HandleActionTypeChanged;
				mController.CreateFeatureTypeChanged -= HandleCreateFeatureTypeChanged;
				mController.CreateToolEnabledChanged -= HandleCreateToolEnabledChanged;
				mController.DivideToolEnabledChanged -= HandleDivideToolEnabledChanged;
				mController.EraseToolEnabledChanged -= HandleEraseToolEnabledChanged;
				mController.InsertToolEnabledChanged -= HandleInsertToolEnabledChanged;
				mController.MovePointToolEnabledChanged -= HandleMovePointToolEnabledChanged;
				// Clearing the reference makes a second Dispose skip the removals.
				mController = null;
			}
			if( components != null )
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool aIsManaged )
		{
			if( aIsManaged )
			{
				// The finally makes sure the base toolbar is released even if unsubscribing
				// throws.
				try
				{
					DestroyManaged();
				}
				finally
				{
					// Call the base class.
					base.Dispose( true );
				}
			}
			else
			{
				// On the finalizer path only the base runs, and the controller and components are
				// not touched.
				base.Dispose( false );
			}
		}

		#endregion
	}
}
