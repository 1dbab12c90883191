/*
 * Keeps one map tool per ToolType_t, tracks which one is selected, and switches between them from
 * key releases over tool targets and from a right-click context menu. Every selection change goes
 * through Select, which deselects the old tool before selecting the new one and then raises
 * ToolChanged and ToolSelected. The selected tool must already be in mToolDictionary when
 * AddToolTarget or a switching Select runs, so the default tool has to be added first. ShowMenu
 * stores the clicked control and mouse event in mRightClickData. HandleMenuOpening then rebuilds
 * the menu items from that data and the current selection, and the click-point item handlers use
 * the data and then clear it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using bh;

namespace bc
{
	internal partial class ToolBelt_t : Native.Singleton_t<ToolBelt_t>
	{
		/// <summary>
		/// Each value is a key into mToolDictionary, and a type has effect only after a tool is
		/// added under it. HandleKeyUp uses eUnknown to mean that no key matched.
		/// </summary>
		public enum ToolType_t
		{
			eUnknown = 27,
			eNone = 26,                    // Used for telling tool to not draw anything
		
			eMarkerMovePoint = 25,

			eVideoWaypointCreate = 24,
			ePhotoWaypointCreate = 23,      // Drops a waypoint given a marker position
			eAnnotationCreate = 22,
			eBirdsEyeImageryDraw = 21,
			eBirdsEyeImageryCreate = 20,
			eRuler = 19,

			eWaypointMovePoint = 18,       // Moves a point to a new location
			eWaypointCreate = 17,       // Creates a new point
			eMarineRouteMovePoint = 16,    // Moves point to new location and recalculates route
			eMarineRouteErase = 15,        // Removes a point from a free-form route
			eMarineRouteDivide = 14,       // Divides a route at a given point
			eMarineRouteInsert = 13,       // Inserts a point in a free-form route
			eMarineRouteCreate = 12,       // Creates a new route

			eAutoRouteErase = 11,          // Removes a point from a follow path route
			eAutoRouteDivide = 10,       // Divides a route at a given point
			eAutoRouteInsert = 9,         // Inserts a point in a follow path route
			eAutoRouteCreate = 8,         // Creates a new route
			
			eTrackMovePoint = 7,          // Moves tracks point to a new location
			eTrackErase = 6,              // Erases a point from a track
			eTrackDivide = 5,           // Divides a track at a given point
			eTrackInsert = 4,           // Inserts a point in a tracks
			eTrackCreate = 3,             // Creates a new track
			
			eZoom = 2,
			eHand = 1,
			ePointer = 0
		};

		// Definitions for the exposed events
		public delegate void ToolChangedHandler_t(ToolType_t aNewType);
		public delegate void ToolSelectedHandler_t(ToolType_t aSelectedType);

		// Events for external objects to subscribe to
		public event ToolChangedHandler_t ToolChanged;
		/// <summary>
		/// The delegate is copied to a local before the null check, so that a subscriber removed
		/// between the check and the call cannot leave a null delegate to invoke. Only Select
		/// raises this event, and only when the type actually changes.
		/// </summary>
		protected void raise_ToolChanged(ToolType_t value0)
		{
			ToolChangedHandler_t handler = null;
			
			handler = ToolChanged;
			if (handler != null)
			{
				handler.Invoke( value0 );
			}
		}

		public event ToolSelectedHandler_t ToolSelected;
		/// <summary>
		/// Select raises this after every call that gets past its guard, whether it switched tools
		/// or reselected the current one.
		/// </summary>
		protected void raise_ToolSelected(ToolType_t value0)
		{
			ToolSelectedHandler_t handler = null;
			
			handler = ToolSelected;
			if (handler != null)
			{
				handler.Invoke( value0 );
			}
		}

		// returns the default tool type
		public static ToolType_t DefaultType
		{
			// The constructor starts with this type, and the SelectedType setter falls back to it.
			get
			{ 
				return ToolType_t.eHand; 
			}
		}

		// Type of the currently selected tool.
		// Setting the currently selected Type selects the default tool instead,
		// except for route and photo waypoint creation, which are selected again.
		public ToolType_t SelectedType
		{
			get
			{ 
				return mSelectedType;
			}
			// Example: with eRuler selected, setting eRuler gives Select(eHand), so a repeated key
			// toggles back to the hand. With eAutoRouteCreate selected, setting eAutoRouteCreate
			// gives Select(eAutoRouteCreate), which reselects it. With eHand selected, setting
			// eHand also reaches Select(eHand) and reselects.
			set
			{
				if ((value != mSelectedType) || ((value == ToolType_t.eAutoRouteCreate) || (value == ToolType_t.ePhotoWaypointCreate)))
				{
					Select( value );
				}
				else
				{
					Select( DefaultType );
				}
			}
		}

		/// <summary>
		/// Returns without raising any event if no tool is registered for the type or if the belt
		/// is disabled. A switch looks up the current mSelectedType, so that entry must exist in
		/// the dictionary.
		/// </summary>
		private void Select( ToolType_t aToolType )
		{
			if ( ToolExists( aToolType ) == false
				|| mEnabled == false )
				return;

			// Deselect the current tool
			if ( aToolType != mSelectedType )
			{
				// The old tool is deselected before mSelectedType changes, and the new tool is
				// selected before ToolChanged fires, so handlers see the new tool already active.
				mToolDictionary[ mSelectedType ].Deselect();
				mSelectedType = aToolType;
				mToolDictionary[ mSelectedType ].Select();
				raise_ToolChanged( mSelectedType );
			}
			else
			{
				// Choosing the type already selected calls Reselect instead of a Deselect/Select
				// pair, and ToolChanged is not raised.
				mToolDictionary[ mSelectedType ].Reselect();
			}

			raise_ToolSelected(mSelectedType);

		}

		// The one belt is made by Singleton_t: no tools yet, the default type selected, disabled
		// until the main window enables it.
		private ToolBelt_t()
		{
			// The context menu and its handlers are built before the dictionary exists. mEnabled
			// keeps its default of false until Enable is called.
			InitializeComponent();
			mToolDictionary = new Dictionary<ToolType_t, Tool_t>();
			mSelectedType = DefaultType;
		}

		// adds a tool to our belt
		public void AddTool(ToolType_t aType, Tool_t aTool)
		{
			// Dictionary.Add throws ArgumentException on a duplicate type. A tool added after
			// AddToolTarget does not receive the targets registered earlier, because AddToolTarget
			// only walks the tools present at that time.
			mToolDictionary.Add(aType, aTool);
		}

		// adds a control on which we apply tools
		public unsafe void AddToolTarget(Panel aControl, Native.ToolOverlayIntf_t aOverlay, ViewController_t aController, map.NearestSearchIntf_t* aNearestSearch, ToolStripStatusLabel aStatusBar)
		{
			// Subscribes once per call, so registering the same panel twice makes HandleKeyUp run
			// twice for each key release.
			aControl.KeyUp += new KeyEventHandler( HandleKeyUp );

			// Sets the target for all loaded tools
			Tool_t.ToolTarget_t toolTarget = new Tool_t.ToolTarget_t( aControl, aOverlay, aController, aNearestSearch, aStatusBar );
			// One ToolTarget_t instance is shared by every tool registered so far.
			Dictionary<ToolType_t, Tool_t>.ValueCollection.Enumerator enumerator = mToolDictionary.Values.GetEnumerator();
			while( enumerator.MoveNext() == true )
			{
				enumerator.Current.AddTarget( toolTarget );
			}

			// now reselect the existing tool. This will cause the selected tool to erase itself from
			// the current overlay and then display itself once again on the same overlay
			mToolDictionary[ mSelectedType ].Deselect();
			// Bypasses Select, so this runs even while disabled and raises no events. It throws
			// KeyNotFoundException if the selected type has no tool.
			mToolDictionary[ mSelectedType ].Select();
		}

		// Force an immediate selection event with no change response for the same tool selected.
		public void ForceSelect(ToolType_t aToolType)
		{
			// Unlike the SelectedType setter, choosing the current type here reselects it instead
			// of falling back to the default. It is still a no-op when disabled or when the type
			// has no tool.
			Select(aToolType);
		}

		// Called to cause the belt to shutdown.
		public void Shutdown()
		{
			// get rid of ourselves to prevent any more messages from being dispatched
			mToolDictionary[ mSelectedType ].Deselect();
			// The selected tool is deselected first, while it can still be looked up.
			// mSelectedType then becomes eUnknown.
			Module1.ClearDictionary<ToolType_t, Tool_t>(mToolDictionary);
			mSelectedType = ToolType_t.eUnknown;
		}

		/// <summary>
		/// Returns null for a type with no registered tool, so callers that cast the result need
		/// the tool to be present.
		/// </summary>
		public Tool_t GetTool(ToolType_t aToolType)
		{
			Tool_t toolReturned = null;
			if (ToolExists(aToolType))
			{
				toolReturned = mToolDictionary[aToolType];
			}
			return toolReturned;
		}

		// turns on the ability to act on mouse click events
		public void Enable()
		{
			// The flag gates Select and HandleKeyUp only. AddToolTarget and the context menu do
			// not check it.
			mEnabled = true;
		}
		// turns off the ability to act on mouse click events
		public void Disable()
		{
			mEnabled = false;
		}

		// Displays a context menu that is dependent
		// upon the current tool.
		public void ShowMenu(Panel aControl, MouseEventArgs aMouseEvent)
		{
			// The control and mouse event are kept because HandleMenuOpening and the menu item
			// handlers only receive sender and EventArgs. A null mRightClickData means no click is
			// pending.
			RightClickData_t rightClickData = new RightClickData_t();
			rightClickData.mControl = aControl;
			rightClickData.mMouseEvent = aMouseEvent;
			mRightClickData = rightClickData;

			Cursor current = Cursor.Current;
			Point location = Cursor.Position;
			current = Cursor.Current;
			Point cursorPos = Cursor.Position;

			// The menu is placed at the current screen cursor position. The click coordinates stay
			// in mRightClickData for the handlers.
			mContextMenu.Show( cursorPos.X, location.Y );
		}

		/// <summary>
		/// One tool per type; both the key handler and the menu item handlers select tools from
		/// this dictionary.
		/// </summary>
		private Dictionary<ToolType_t, Tool_t> mToolDictionary;
		/// <summary>
		/// Changes only inside Select (to a type that has a tool), in the constructor and in
		/// Shutdown.
		/// </summary>
		private ToolType_t mSelectedType;
		private bool mEnabled;
		private ContextMenuStrip mContextMenu;
		private ToolStripMenuItem mDeleteMenuItem;
		private ToolStripMenuItem mAdvancedMenuItem;
		private ToolStripMenuItem mAdvancedJoinSelectedRoutesMenuItem;
		private ToolStripMenuItem mAdvancedCreateRouteUsingSelectedWaypointMenuItem;
		private ToolStripMenuItem mAdvancedInvertRouteMenuItem;
		private ToolStripMenuItem mAdvancedRecalculateRouteMenuItem;
		private ToolStripMenuItem mAdvancedJoinSelectedTracksMenuItem;
		private ToolStripMenuItem mAdvancedInvertTrackMenuItem;
		private ToolStripMenuItem mAdvancedFilterTrackMenuItem;
		private ToolStripMenuItem mAdvancedCreateDirectRouteMenuItem;
		private ToolStripMenuItem mAdvancedSetTrackToMapElevationMenuItem;
		private ToolStripMenuItem mCreateAdventureMenuItem;
		private ToolStripMenuItem mCreateTrackFromRouteMenuItem;
		private ToolStripMenuItem mUpdateGeoCache;
		private ToolStripMenuItem mConvertToOccGeoCacheMenuItem;
		private ToolStripMenuItem mMarkAsFoundMenuItem;
		private ToolStripMenuItem mSortByMenuItem;
		private ToolStripMenuItem mCreateBirdsEyeImageryMenuItem;
		private ToolStripMenuItem mRemoveMenuItem;
		private ToolStripMenuItem mPrintMenuItem;
		private ToolStripMenuItem mOpen;
		private ToolStripMenuItem mAnimate;
		
		private ToolStripMenuItem mGeoTagPhotosMenuItem;
		private ToolStripMenuItem mSharePhotosMenuItem;

		private ToolStripMenuItem mSendToItem;
		private ToolStripMenuItem mCreateWaypointItem;
		private ToolStripMenuItem mStartMeasurementItem;
		private ToolStripMenuItem mFindNearestPlacesItem;
		private ToolStripMenuItem mStartRouteItem;
		private ToolStripMenuItem mSendMapErrorMenuItem;

		/// <summary>
		/// Set by ShowMenu and cleared by the handlers that act at the click point. Other handlers
		/// leave it set.
		/// </summary>
		private object mRightClickData;

		private ImageList mMenuImages;
		private IContainer components;

		private bool ToolExists(ToolType_t aToolType)
		{
			bool toolPresent = mToolDictionary.ContainsKey(aToolType);
			return toolPresent;
		}

		///<summary>
		/// Called when a key is released over a tool target, so we can determine which
		/// tool to use. Note that we have to use raw keyboard events gathered by the
		/// overlay rather than the global events since some derived classes have focus.
		///</summary>
		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			// Only process targeted tools when no other modifier keys are pressed
			if ( e.Modifiers != Keys.None
				|| mEnabled == false )
				return;

			// Keys not listed in the switch, or refused below, leave eUnknown, and the final
			// ToolExists check then ignores the key unless a tool was registered under eUnknown.
			ToolType_t tool_used = ToolType_t.eUnknown;
			// Editing tools (B, E, I, M, R, T, W, X) need this permission. D, H, S and Z select
			// their tools regardless.
			bool createAllowed = Module1.GetUserDataEditor().CanModifyData();

			// Based on key value chosen, and whatever else might be selected, we select a specific tool
			switch (e.KeyCode)
			{
				case Keys.B:
					if (createAllowed == true)
						tool_used = ToolType_t.eBirdsEyeImageryCreate;
					break;
				case Keys.D:
					tool_used = ToolType_t.eRuler;
					break;
				// An active route takes priority over an active track, and the feature flag
				// chooses between the auto and marine variants. Example: an active route with the
				// auto-route tool displayed gives eAutoRouteErase. With neither a route nor a
				// track active, nothing is chosen.
				case Keys.E:
					if (createAllowed == true)
					{
						if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() )
						{
							if (Module1.GetApplicationFeatures().DisplayAutoRouteTool() == true)
								tool_used = ToolType_t.eAutoRouteErase;
							else
								tool_used = ToolType_t.eMarineRouteErase;
						}
						else if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() )
								tool_used = ToolType_t.eTrackErase;
					}
					break;
				case Keys.H:
					tool_used = ToolType_t.eHand;
					break;
				case Keys.I:
					if (createAllowed == true)
					{
						if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() )
						{
							if ( Module1.GetApplicationFeatures().DisplayAutoRouteTool() == true )
								tool_used = ToolType_t.eAutoRouteInsert;
							else
								tool_used = ToolType_t.eMarineRouteInsert;
						}
						else if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() )
							tool_used = ToolType_t.eTrackInsert;
					}
					break;
				// An active waypoint is checked first. With an active route, the auto-route
				// feature yields eWaypointMovePoint, and otherwise eMarineRouteMovePoint.
				case Keys.M:
					if (createAllowed == true)
					{
						if ( Module1.GetActiveDataInstance().ActiveWaypointIsKnown() )
							tool_used = ToolType_t.eWaypointMovePoint;
						else if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() )
						{
							if ( Module1.GetApplicationFeatures().DisplayAutoRouteTool() == true )
								tool_used = ToolType_t.eWaypointMovePoint;
							else
								tool_used = ToolType_t.eMarineRouteMovePoint;
						}
						else if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() )
							tool_used = ToolType_t.eTrackMovePoint;
					}
					break;
				// If neither route feature flag is on, R selects nothing.
				case Keys.R:
						if (createAllowed == true)
						{
							if (Module1.GetApplicationFeatures().DisplayAutoRouteTool() == true)
								tool_used = ToolType_t.eAutoRouteCreate;
							else if ( Module1.GetApplicationFeatures().DisplayMarineRouteTool() == true)
								tool_used = ToolType_t.eMarineRouteCreate;
						}
					break;
				case Keys.S:
					tool_used = ToolType_t.ePointer;
					break;
				case Keys.T:
					if (createAllowed == true)
						tool_used = ToolType_t.eTrackCreate;
					break;
				case Keys.W:
					if (createAllowed == true)
						tool_used = ToolType_t.eWaypointCreate;
					break;
				case Keys.X:
					if (createAllowed == true)
					{
						if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() )
						{
							if ( Module1.GetApplicationFeatures().DisplayAutoRouteTool() == true )
								tool_used = ToolType_t.eAutoRouteDivide;
							else 
								tool_used = ToolType_t.eMarineRouteDivide;
						}
						else if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() )
							tool_used = ToolType_t.eTrackDivide;
					}
					break;
				case Keys.Z:
					tool_used = ToolType_t.eZoom;
					break;
			}

			// Only do things if we chose a tool, and can select it and perform with it
			if ( ToolExists( tool_used ) == true )
			{
				// The key is marked handled only when a registered tool matched. Otherwise it
				// passes on to other handlers.
				e.Handled = true;

				// Goes through the SelectedType setter, so pressing a tool's key while that tool
				// is selected returns to eHand. Example: D then D gives the ruler, then the hand.
				SelectedType = tool_used;

				// The test is on the key's tool, not on the resulting selection. So B pressed
				// while birds-eye creation is already selected switches to the hand tool and still
				// starts CreateBirdsEyeImagery.
				if ( tool_used == ToolType_t.eBirdsEyeImageryCreate )
					Module1.GetUserDataEditor().CreateBirdsEyeImagery();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolBelt_t));
			this.components = new Container();
			this.mContextMenu = new ContextMenuStrip(this.components);
			this.mMenuImages = new ImageList(this.components);
			this.mDeleteMenuItem = new ToolStripMenuItem();
			this.mRemoveMenuItem = new ToolStripMenuItem();
			this.mAnimate = new ToolStripMenuItem();
			this.mAdvancedCreateRouteUsingSelectedWaypointMenuItem = new ToolStripMenuItem();
			this.mAdvancedCreateDirectRouteMenuItem = new ToolStripMenuItem();
			this.mCreateAdventureMenuItem = new ToolStripMenuItem();
			this.mCreateTrackFromRouteMenuItem = new ToolStripMenuItem();
			this.mUpdateGeoCache = new ToolStripMenuItem();
			this.mConvertToOccGeoCacheMenuItem = new ToolStripMenuItem();
			this.mMarkAsFoundMenuItem = new ToolStripMenuItem();
			this.mAdvancedMenuItem = new ToolStripMenuItem();
			this.mCreateBirdsEyeImageryMenuItem = new ToolStripMenuItem();
			this.mSortByMenuItem = new ToolStripMenuItem();
			this.mSendToItem = new ToolStripMenuItem();
			this.mCreateWaypointItem = new ToolStripMenuItem();
			this.mStartMeasurementItem = new ToolStripMenuItem();
			this.mFindNearestPlacesItem = new ToolStripMenuItem();
			this.mStartRouteItem = new ToolStripMenuItem();
			this.mGeoTagPhotosMenuItem = new ToolStripMenuItem();
			this.mSharePhotosMenuItem = new ToolStripMenuItem();
			this.mPrintMenuItem = new ToolStripMenuItem();
			this.mOpen = new ToolStripMenuItem();
			this.mAdvancedJoinSelectedRoutesMenuItem = new ToolStripMenuItem();
			this.mAdvancedInvertRouteMenuItem = new ToolStripMenuItem();
			this.mAdvancedRecalculateRouteMenuItem = new ToolStripMenuItem();
			this.mAdvancedJoinSelectedTracksMenuItem = new ToolStripMenuItem();
			this.mAdvancedInvertTrackMenuItem = new ToolStripMenuItem();
			this.mAdvancedFilterTrackMenuItem = new ToolStripMenuItem();
			this.mAdvancedSetTrackToMapElevationMenuItem = new ToolStripMenuItem();
			this.mSendMapErrorMenuItem = new ToolStripMenuItem();
			this.mContextMenu.SuspendLayout();
			// 
			// mContextMenu
			// 
			this.mContextMenu.ImageList = this.mMenuImages;
			this.mContextMenu.Name = "mContextMenu";
			this.mContextMenu.Size = new Size(68, 666);
			this.mContextMenu.Opening += new CancelEventHandler( HandleMenuOpening );
			// 
			// mMenuImages
			// 
			this.mMenuImages.ImageStream = (ImageListStreamer)resources.GetObject("mMenuImages.ImageStream");
			this.mMenuImages.TransparentColor = Color.Transparent;
			this.mMenuImages.Images.SetKeyName(0, "DeleteItem.png");
			this.mMenuImages.Images.SetKeyName(1, "RenameItem.png");
			this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
			this.mMenuImages.Images.SetKeyName(3, "CutItem.png");
			this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
			this.mMenuImages.Images.SetKeyName(5, "PasteItem.png");
			this.mMenuImages.Images.SetKeyName(6, "PropertiesItem.png");
			this.mMenuImages.Images.SetKeyName(7, "BirdsEyeItem.png");
			this.mMenuImages.Images.SetKeyName(8, "RouteItem.png");
			this.mMenuImages.Images.SetKeyName(9, "Download.png");
			this.mMenuImages.Images.SetKeyName(10, "Pause.png");
			this.mMenuImages.Images.SetKeyName(11, "Redownload.png");
			this.mMenuImages.Images.SetKeyName(12, "ShowOnMap.png");
			this.mMenuImages.Images.SetKeyName(13, "RedownloadFailed.png");
			this.mMenuImages.Images.SetKeyName(14, "GeoTagPhoto.png");
			this.mMenuImages.Images.SetKeyName(15, "Print.png");
			this.mMenuImages.Images.SetKeyName(16, "TrackItem.png");
			this.mMenuImages.Images.SetKeyName(17, "GeocacheQuery.png");
			this.mMenuImages.Images.SetKeyName(18, "SortBy.png");
			this.mMenuImages.Images.SetKeyName(19, "PhotoShare.png");
			this.mMenuImages.Images.SetKeyName(20, "geocache.png");
			this.mMenuImages.Images.SetKeyName(21, "WaypointItem.png");
			this.mMenuImages.Images.SetKeyName(22, "Adventure.png");
			this.mMenuImages.Images.SetKeyName(23, "Find.png");
			this.mMenuImages.Images.SetKeyName(24, "RulerTool.png");
			// 
			// mDeleteMenuItem
			// 
			this.mDeleteMenuItem.Name = "mDeleteMenuItem";
			this.mDeleteMenuItem.Size = new Size(67, 22);
			this.mDeleteMenuItem.Click += new EventHandler( HandleDeleteClicked );
			// 
			// mRemoveMenuItem
			// 
			this.mRemoveMenuItem.Name = "mRemoveMenuItem";
			this.mRemoveMenuItem.Size = new Size(67, 22);
			this.mRemoveMenuItem.Click += new EventHandler( HandleRemoveClicked );
			// 
			// mAnimate
			// 
			this.mAnimate.Name = "mAnimate";
			this.mAnimate.Size = new Size(67, 22);
			this.mAnimate.Click += new EventHandler( HandleAnimateClicked );
			// 
			// mAdvancedCreateRouteUsingSelectedWaypointMenuItem
			// 
			this.mAdvancedCreateRouteUsingSelectedWaypointMenuItem.Name = "mAdvancedCreateRouteUsingSelectedWaypointMenuItem";
			this.mAdvancedCreateRouteUsingSelectedWaypointMenuItem.Size = new Size(67, 22);
			this.mAdvancedCreateRouteUsingSelectedWaypointMenuItem.Click += new EventHandler( HandleAdvancedCreateRouteUsingSelectedWaypointClicked );
			// 
			// mAdvancedCreateDirectRouteMenuItem
			// 
			this.mAdvancedCreateDirectRouteMenuItem.Name = "mAdvancedCreateDirectRouteMenuItem";
			this.mAdvancedCreateDirectRouteMenuItem.Size = new Size(67, 22);
			this.mAdvancedCreateDirectRouteMenuItem.Click += new EventHandler( HandleAdvancedCreateDirectRouteClicked );
			// 
			// mCreateAdventureMenuItem
			// 
			this.mCreateAdventureMenuItem.Name = "mCreateAdventureMenuItem";
			this.mCreateAdventureMenuItem.Size = new Size(67, 22);
			this.mCreateAdventureMenuItem.Click += new EventHandler( HandleCreateAdventureClicked );
			// 
			// mCreateTrackFromRouteMenuItem
			// 
			this.mCreateTrackFromRouteMenuItem.Name = "mCreateTrackFromRouteMenuItem";
			this.mCreateTrackFromRouteMenuItem.Size = new Size(67, 22);
			this.mCreateTrackFromRouteMenuItem.Click += new EventHandler( HandleCreateTrackFromRouteClicked );
			// 
			// mUpdateGeoCache
			// 
			this.mUpdateGeoCache.Name = "mUpdateGeoCache";
			this.mUpdateGeoCache.Size = new Size(32, 19);
			// 
			// mConvertToOccGeoCacheMenuItem
			// 
			this.mConvertToOccGeoCacheMenuItem.Name = "mConvertToOccGeoCacheMenuItem";
			this.mConvertToOccGeoCacheMenuItem.Size = new Size(67, 22);
			this.mConvertToOccGeoCacheMenuItem.Click += new EventHandler( HandleConvertToOccGeoCacheClicked );
			// 
			// mMarkAsFoundMenuItem
			// 
			this.mMarkAsFoundMenuItem.Name = "mMarkAsFoundMenuItem";
			this.mMarkAsFoundMenuItem.Size = new Size(32, 19);
			// 
			// mAdvancedMenuItem
			// 
			this.mAdvancedMenuItem.Name = "mAdvancedMenuItem";
			this.mAdvancedMenuItem.Size = new Size(67, 22);
			// 
			// mCreateBirdsEyeImageryMenuItem
			// 
			this.mCreateBirdsEyeImageryMenuItem.Name = "mCreateBirdsEyeImageryMenuItem";
			this.mCreateBirdsEyeImageryMenuItem.Size = new Size(67, 22);
			this.mCreateBirdsEyeImageryMenuItem.Click += new EventHandler( HandleCreateBirdsEyeImageryClicked );
			// 
			// mSortByMenuItem
			// 
			this.mSortByMenuItem.Name = "mSortByMenuItem";
			this.mSortByMenuItem.Size = new Size(32, 19);
			// 
			// mSendToItem
			// 
			this.mSendToItem.Name = "mSendToItem";
			this.mSendToItem.Size = new Size(67, 22);
			this.mSendToItem.Click += new EventHandler( HandleSendToItemClicked );
			// 
			// mCreateWaypointItem
			// 
			this.mCreateWaypointItem.Name = "mCreateWaypointItem";
			this.mCreateWaypointItem.Size = new Size(67, 22);
			this.mCreateWaypointItem.Click += new EventHandler( HandleCreateWaypointClicked );
			// 
			// mStartMeasurementItem
			// 
			this.mStartMeasurementItem.Name = "mStartMeasurementItem";
			this.mStartMeasurementItem.Size = new Size(67, 22);
			this.mStartMeasurementItem.Click += new EventHandler( HandleStartMeasurementClicked );
			// 
			// mFindNearestPlacesItem
			// 
			this.mFindNearestPlacesItem.Name = "mFindNearestPlacesItem";
			this.mFindNearestPlacesItem.Size = new Size(67, 22);
			this.mFindNearestPlacesItem.Click += new EventHandler( HandleFindNearestPlacesClicked );
			// 
			// mStartRouteItem
			// 
			this.mStartRouteItem.Name = "mStartRouteItem";
			this.mStartRouteItem.Size = new Size(67, 22);
			this.mStartRouteItem.Click += new EventHandler( HandleStartRouteClicked );
			// 
			// mGeoTagPhotosMenuItem
			// 
			this.mGeoTagPhotosMenuItem.Name = "mGeoTagPhotosMenuItem";
			this.mGeoTagPhotosMenuItem.Size = new Size(67, 22);
			this.mGeoTagPhotosMenuItem.Click += new EventHandler( HandleGeoTagClicked );
			// 
			// mSharePhotosMenuItem
			// 
			this.mSharePhotosMenuItem.Name = "mSharePhotosMenuItem";
			this.mSharePhotosMenuItem.Size = new Size(67, 22);
			this.mSharePhotosMenuItem.Click += new EventHandler( HandleSharePhotosClicked );
			// 
			// mPrintMenuItem
			// 
			this.mPrintMenuItem.Name = "mPrintMenuItem";
			this.mPrintMenuItem.Size = new Size(67, 22);
			this.mPrintMenuItem.Click += new EventHandler( HandlePrintClicked );
			// 
			// mOpen
			// 
			this.mOpen.Name = "mOpen";
			this.mOpen.Size = new Size(67, 22);
			this.mOpen.Click += new EventHandler( HandleOpenClicked );
			// 
			// mAdvancedJoinSelectedRoutesMenuItem
			// 
			this.mAdvancedJoinSelectedRoutesMenuItem.Name = "mAdvancedJoinSelectedRoutesMenuItem";
			this.mAdvancedJoinSelectedRoutesMenuItem.Size = new Size(127, 22);
			this.mAdvancedJoinSelectedRoutesMenuItem.Click += new EventHandler( HandleAdvancedJoinSelectedRoutesClicked );
			// 
			// mAdvancedInvertRouteMenuItem
			// 
			this.mAdvancedInvertRouteMenuItem.Name = "mAdvancedInvertRouteMenuItem";
			this.mAdvancedInvertRouteMenuItem.Size = new Size(127, 22);
			this.mAdvancedInvertRouteMenuItem.Click += new EventHandler( HandleAdvancedInvertRouteClicked );
			// 
			// mAdvancedRecalculateRouteMenuItem
			// 
			this.mAdvancedRecalculateRouteMenuItem.Name = "mAdvancedRecalculateRouteMenuItem";
			this.mAdvancedRecalculateRouteMenuItem.Size = new Size(127, 22);
			this.mAdvancedRecalculateRouteMenuItem.Click += new EventHandler( HandleAdvancedRecalculateRouteClicked );
			// 
			// mAdvancedJoinSelectedTracksMenuItem
			// 
			this.mAdvancedJoinSelectedTracksMenuItem.Name = "mAdvancedJoinSelectedTracksMenuItem";
			this.mAdvancedJoinSelectedTracksMenuItem.Size = new Size(127, 22);
			this.mAdvancedJoinSelectedTracksMenuItem.Click += new EventHandler( HandleAdvancedJoinSelectedTracksClicked );
			// 
			// mAdvancedInvertTrackMenuItem
			// 
			this.mAdvancedInvertTrackMenuItem.Name = "mAdvancedInvertTrackMenuItem";
			this.mAdvancedInvertTrackMenuItem.Size = new Size(127, 22);
			this.mAdvancedInvertTrackMenuItem.Click += new EventHandler( HandleAdvancedInvertTrackMenuItemClicked );
			// 
			// mAdvancedFilterTrackMenuItem
			// 
			this.mAdvancedFilterTrackMenuItem.Name = "mAdvancedFilterTrackMenuItem";
			this.mAdvancedFilterTrackMenuItem.Size = new Size(127, 22);
			this.mAdvancedFilterTrackMenuItem.Click += new EventHandler( HandleAdvancedFilterTrackMenuItemClicked );
			// 
			// mAdvancedSetTrackToMapElevationMenuItem
			// 
			this.mAdvancedSetTrackToMapElevationMenuItem.Name = "mAdvancedSetTrackToMapElevationMenuItem";
			this.mAdvancedSetTrackToMapElevationMenuItem.Size = new Size(152, 22);
			this.mAdvancedSetTrackToMapElevationMenuItem.Click += new EventHandler( HandleAdvancedSetTrackToMapElevationClicked );
			// 
			// mSendMapErrorMenuItem
			// 
			this.mSendMapErrorMenuItem.Name = "mSendMapErrorMenuItem";
			this.mSendMapErrorMenuItem.Size = new Size(127, 22);
			this.mSendMapErrorMenuItem.Click += new EventHandler( HandleSendMapErrorMenuItemClicked );
			// The menu items' texts come from the resources, as the data list's do.
			foreach (ToolStripMenuItem menuItem in new ToolStripMenuItem[] {
					mDeleteMenuItem, mRemoveMenuItem, mAnimate,
					mAdvancedCreateRouteUsingSelectedWaypointMenuItem, mAdvancedCreateDirectRouteMenuItem, mCreateAdventureMenuItem,
					mCreateTrackFromRouteMenuItem, mUpdateGeoCache, mConvertToOccGeoCacheMenuItem,
					mMarkAsFoundMenuItem, mAdvancedMenuItem, mCreateBirdsEyeImageryMenuItem,
					mSortByMenuItem, mSendToItem, mCreateWaypointItem,
					mStartMeasurementItem, mFindNearestPlacesItem, mStartRouteItem,
					mGeoTagPhotosMenuItem, mSharePhotosMenuItem, mPrintMenuItem,
					mOpen, mAdvancedJoinSelectedRoutesMenuItem, mAdvancedInvertRouteMenuItem,
					mAdvancedRecalculateRouteMenuItem, mAdvancedJoinSelectedTracksMenuItem, mAdvancedInvertTrackMenuItem,
					mAdvancedFilterTrackMenuItem, mAdvancedSetTrackToMapElevationMenuItem, mSendMapErrorMenuItem })
			{
				resources.ApplyResources(menuItem, menuItem.Name);
			}
			this.mContextMenu.ResumeLayout(false);

		}

		/// <summary>
		/// Rebuilds the Advanced submenu on each opening. It compares the selection's size with
		/// counts read from its route and track parts: when the sizes match it offers route items
		/// first, then track items. When both comparisons fail, or nothing is selected, the
		/// Advanced item is not added.
		/// </summary>
		private unsafe void InitializeAdvancedMenuItem()
		{
			ToolStripItem[] newDropDownItems = null;

			// The same item objects are reused on every opening, so the drop-down is cleared first
			// to keep entries from piling up.
			mAdvancedMenuItem.DropDownItems.Clear();

			// Routes
			if (!Module1.GetSelection().Empty()) // ROUTES
			{
				if ( Module1.GetSelection().size() == Module1.GetIndexCountB((boost.multi_index.detail.IndexB*)((byte*)Module1.GetSelection().Rtes() + 9)) )
				{
					newDropDownItems = new ToolStripItem[3];
					newDropDownItems[0] = mAdvancedJoinSelectedRoutesMenuItem;
					newDropDownItems[1] = mAdvancedInvertRouteMenuItem;
					newDropDownItems[2] = mAdvancedRecalculateRouteMenuItem;
					mAdvancedMenuItem.DropDownItems.AddRange(newDropDownItems);

					// Set various menu items
					this.mAdvancedJoinSelectedRoutesMenuItem.Enabled = Module1.GetUserDataEditor().IsJoinRoutesAllowed();
					this.mAdvancedInvertRouteMenuItem.Enabled = Module1.GetUserDataEditor().InvertRouteEnabled();
					this.mAdvancedRecalculateRouteMenuItem.Enabled = Module1.GetUserDataEditor().RecalculateRouteEnabled();

					// show or hide recalculate option as needed
					this.mAdvancedRecalculateRouteMenuItem.Visible = Module1.GetApplicationFeatures().AllowRouteRecalc();

					// Appended at the current end of the menu, so its position depends on what
					// HandleMenuOpening added before calling this.
					this.mContextMenu.Items.Add(this.mAdvancedMenuItem);
				}

				// Tracks
				else if ( Module1.GetSelection().size() == Module1.GetIndexCountC((boost.multi_index.detail.IndexC*)((byte*)Module1.GetSelection().Trks() + 9)) )
				{
					newDropDownItems = new ToolStripItem[4];
					newDropDownItems[0] = mAdvancedJoinSelectedTracksMenuItem;
					newDropDownItems[1] = mAdvancedInvertTrackMenuItem;
					newDropDownItems[2] = mAdvancedFilterTrackMenuItem;
					newDropDownItems[3] = mAdvancedSetTrackToMapElevationMenuItem;
					mAdvancedMenuItem.DropDownItems.AddRange(newDropDownItems);

					// Set various menu items
					this.mAdvancedJoinSelectedTracksMenuItem.Enabled = Module1.GetUserDataEditor().IsJoinTracksAllowed();
					this.mAdvancedInvertTrackMenuItem.Enabled = Module1.GetUserDataEditor().InvertTrackEnabled();
					this.mAdvancedFilterTrackMenuItem.Enabled = Module1.GetUserDataEditor().FilterTrackEnabled();
					this.mAdvancedSetTrackToMapElevationMenuItem.Enabled = Module1.GetUserDataEditor().SetTrackToMapElevationEnabled();

					this.mContextMenu.Items.Add(this.mAdvancedMenuItem);
				}
			}
		}

		/// <summary>
		/// Rebuilds the menu from scratch on every opening. A map view gets the full menu, built
		/// from editor and selection state. A sonar view gets only Create Waypoint, and only while
		/// data can be created and the sonar animator is not running.
		/// </summary>
		private unsafe void HandleMenuOpening(object sender, CancelEventArgs e) 
		{

			// Without stored click data, the items and Cancel are left as they are.
			if (mRightClickData == null)
				return;

			RightClickData_t rightClickData = (RightClickData_t)mRightClickData;
			SonarView_t sv = null;
			// The as-cast yields null for controls that do not implement MapViewIntf_t, which
			// sends them to the sonar branch.
			MapViewIntf_t mapView = ((object)rightClickData.mControl) as MapViewIntf_t;

			mContextMenu.Items.Clear(); 

			if ( mapView != null )
			{
				if (Module1.GetUserDataEditor().PropertiesEnabled())
					this.mContextMenu.Items.Add(this.mOpen);
				if ( Module1.GetUserDataEditor().PlaybackEnabled())
					this.mContextMenu.Items.Add(this.mAnimate);
				if ( Module1.GetUserDataEditor().GeoTagEnabled())
					this.mContextMenu.Items.Add(this.mGeoTagPhotosMenuItem);
				if ( Module1.GetUserDataEditor().ShareSelectedPhotosEnabled())
					this.mContextMenu.Items.Add(this.mSharePhotosMenuItem);
				Module1.AddTrailingSeparator(mContextMenu);

				
				if (Module1.GetSelection().SelectedDisplayGroup().IsReady)
					InitializeAdvancedMenuItem();

				Module1.AddTrailingSeparator(mContextMenu);
				Module1.AddTrailingSeparator(mContextMenu);
				// Send To needs editor permission, a display database that is not fully empty, and
				// a selection that is not empty.
				if (Module1.GetUserDataEditor().CanSendGroup() == true
					&& !Module1.IsDatabaseFullyEmpty(Module1.GetSelection().DisplayDatabase()) 
					&& !Module1.GetSelection().Empty())
				{
					this.mContextMenu.Items.Add(this.mSendToItem);
				}
				// Create Waypoint is offered only when nothing is selected.
				if (Module1.GetUserDataEditor().CanCreateData() == true
					&& Module1.GetSelection().Empty() == true)
				{
					this.mContextMenu.Items.Add(this.mCreateWaypointItem);
				}
				// Find Nearest Places and Start Measurement are added for every map view without
				// any check. Start Route needs create permission.
				this.mContextMenu.Items.Add(this.mFindNearestPlacesItem);
				Module1.AddTrailingSeparator(mContextMenu);
				this.mContextMenu.Items.Add(this.mStartMeasurementItem);
				if (Module1.GetUserDataEditor().CanCreateData())
                    this.mContextMenu.Items.Add(this.mStartRouteItem);

				Module1.AddTrailingSeparator(mContextMenu);
				if (Module1.GetUserDataEditor().DeleteEnabled())
					this.mContextMenu.Items.Add(this.mDeleteMenuItem);
				if (Module1.GetUserDataEditor().RemoveEnabled())
				{
					// The text is reformatted on every opening, with the selection's group name
					// filling the {0} placeholder of the localized format.
					this.mRemoveMenuItem.Text = String.Format(Module1.GetResManager2().GetString("Remove from {0}"), (object)Module1.GetSelection().GroupName());
					this.mContextMenu.Items.Add(this.mRemoveMenuItem);
				}

				Module1.AddTrailingSeparator(mContextMenu);
				if (Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypointEnabled())
					this.mContextMenu.Items.Add(this.mAdvancedCreateRouteUsingSelectedWaypointMenuItem);
				if (Module1.GetUserDataEditor().CreateDirectRouteEnabled())
					this.mContextMenu.Items.Add(this.mAdvancedCreateDirectRouteMenuItem);
				if (Module1.GetUserDataEditor().CreateTrackFromRouteEnabled())
					this.mContextMenu.Items.Add(this.mCreateTrackFromRouteMenuItem);
				if (Module1.GetUserDataEditor().ConvertToOccGeoCacheEnabled())
					this.mContextMenu.Items.Add(this.mConvertToOccGeoCacheMenuItem);
				if (Module1.GetUserDataEditor().CreateBirdsEyeImageryEnabled())
					this.mContextMenu.Items.Add(this.mCreateBirdsEyeImageryMenuItem);

				// Report Map Error is always added last for map views.
				this.mContextMenu.Items.Add(this.mSendMapErrorMenuItem);
				Module1.RemoveTrailingSeparator(mContextMenu);
			}
			else if (((sv = ((object)rightClickData.mControl) as SonarView_t) != null) 
				&& Module1.GetUserDataEditor().CanCreateData() == true
				&& !Module1.IsAnimatorRunning(Module1.GetPlaybackController().SonarImageAnimator))
			{
				this.mContextMenu.Items.Add(this.mCreateWaypointItem);
			}
			
			// Cancelling an empty menu keeps a blank popup from appearing, for example on a sonar
			// view while its animator runs.
			if (mContextMenu.Items.Count == 0)
				e.Cancel = true;
			else
				e.Cancel = false;
		}
		
		private void HandleDeleteClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().DeleteSelectedData();   
		}

		private void HandleRemoveClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().RemoveSelectedData();   
		}

		private void HandleAdvancedInvertTrackMenuItemClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().InvertTrack();   
		}

		private void HandleAdvancedFilterTrackMenuItemClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().FilterSelectedTrack();   
		}

		private void HandleAdvancedCreateRouteUsingSelectedWaypointClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypoint();   
		}

		private unsafe void HandleAdvancedJoinSelectedRoutesClicked(object sender, EventArgs e)   
		{      
			// this is safe as long as everything selected is a route
			Module1.GetUserDataEditor().JoinRoutes(Module1.GetSelection().Rtes());   
		}

		private void HandleAdvancedInvertRouteClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().InvertRoute();   
		}

		private void HandleAdvancedRecalculateRouteClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().RecalculateRoutes();   
		}

		private unsafe void HandleAdvancedJoinSelectedTracksClicked(object sender, EventArgs e)   
		{      
			// this is safe as long as everything selected is a track
			Module1.GetUserDataEditor().JoinTracks(Module1.GetSelection().Trks());   
		}

		private void HandleAdvancedCreateDirectRouteClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().CreateDirectRoute();   
		}

		private void HandleCreateAdventureClicked(object sender, EventArgs e)   
		{      

		}

		private void HandleCreateTrackFromRouteClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().CreateTrackFromRoute();   
		}

		private void HandleConvertToOccGeoCacheClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().ConvertToOccGeoCache();
		}

		private void HandleCreateBirdsEyeImageryClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelection( Module1.GetSelection().GroupName() );   
		}

		private void HandlePrintClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().PrintSelection();   
		}

		private void HandleOpenClicked(object sender, EventArgs e)   
		{      
			Module1.GetUserDataEditor().ShowProperties();   
		}

		private void HandleAnimateClicked(object sender, EventArgs e)   
		{      
			// Starts the animator returned by GetAnimator. The menu offers this item only when
			// PlaybackEnabled is true.
			Module1.GetAnimator().Start();   
		}

		private void HandleSharePhotosClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().ShareSelectedPhotos();
		}

		private void HandleSendToItemClicked(object sender, EventArgs e)   
		{      
			// The dialog is shown modally and disposed when it closes, through the using block.
			using (DisplayGroupSelectionDialog_t dialog = new DisplayGroupSelectionDialog_t(DisplayGroupSelectionDialog_t.Mode_t.eSendDataToGroup))
			{
				dialog.ShowDialog();
			}
		}

		private void HandleAdvancedSetTrackToMapElevationClicked(object sender, EventArgs e)
		{
			// The wait cursor lasts exactly as long as the elevation update, and the using block
			// ends it even if the update throws.
			using (Native.WaitCursor_t wait = new Native.WaitCursor_t())
			{
				Module1.GetUserDataEditor().SetTrackToMapElevation();
			}
		}

		/// <summary>
		/// Selects the ruler through ForceSelect before fetching it, so it is the active tool when
		/// the measurement starts at the right-click point. Clearing the data afterwards makes a
		/// later click with no new right-click return early.
		/// </summary>
		private void HandleStartMeasurementClicked(object sender, EventArgs e)
		{
			if (mRightClickData == null)
				return;

			// save the current data because the tool override will clear it.
			Module1.GetToolBelt().ForceSelect(ToolType_t.eRuler);
			RightClickData_t rightClickData = (RightClickData_t)mRightClickData;
			Ruler_t ruler = (Ruler_t)Module1.GetToolBelt().GetTool(ToolType_t.eRuler);
			ruler.StartRulerMeasurement(rightClickData.mControl, rightClickData.mMouseEvent);
			mRightClickData = null;
		}

		private void HandleStartRouteClicked(object sender, EventArgs e)
		{
			if (mRightClickData == null)
				return;

			// save the current data because the tool override will clear it.
			ToolType_t toolTypeNeeded = Module1.GetApplicationFeatures().DisplayAutoRouteTool() ? 
				ToolType_t.eAutoRouteCreate : ToolType_t.eMarineRouteCreate;
			Module1.GetToolBelt().ForceSelect(toolTypeNeeded);
			RightClickData_t rightClickData = (RightClickData_t)mRightClickData;
			FeatureDrawTool_t route = (FeatureDrawTool_t)Module1.GetToolBelt().GetTool(toolTypeNeeded);
			// The drawing starts at the stored right-click point instead of waiting for a new
			// click.
			route.StartDraw(rightClickData.mControl, rightClickData.mMouseEvent);
			mRightClickData = null;
		}

		private void HandleGeoTagClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().GeoTagPhotos();
		}

		/// <summary>
		/// Creates a waypoint at the point clicked, with the waypoint tool, as the measurement and
		/// route items start their tools at the click.
		/// </summary>
		private void HandleCreateWaypointClicked(object sender, EventArgs e)
		{
			if (mRightClickData == null)
				return;

			Module1.GetToolBelt().ForceSelect(ToolType_t.eWaypointCreate);
			RightClickData_t rightClickData = (RightClickData_t)mRightClickData;
			WaypointCreateTool_t tool = (WaypointCreateTool_t)Module1.GetToolBelt().GetTool(ToolType_t.eWaypointCreate);
			tool.CreateWaypoint(rightClickData.mControl, rightClickData.mMouseEvent);
			mRightClickData = null;
		}

		/// <summary>
		/// Finds the places nearest to the point clicked on the map.
		/// </summary>
		private unsafe void HandleFindNearestPlacesClicked(object sender, EventArgs e)
		{
			if (mRightClickData == null)
				return;

			RightClickData_t rightClickData = (RightClickData_t)mRightClickData;
			MapViewIntf_t mapView = ((object)rightClickData.mControl) as MapViewIntf_t;
			geo.Position_t position;
			if (mapView != null
				&& Module1.ProjectScreenPoint(mapView.Projector(), rightClickData.mMouseEvent.X, rightClickData.mMouseEvent.Y, &position))
			{
				// position is a local variable, so the pointer passed here is valid only until
				// this method returns.
				Module1.GetFindControllerInstance().FindNear(new FindFilter_t(SearchType_t.ePoint), &position);
			}
			mRightClickData = null;
		}

		/// <summary>
		/// Reports an error in the map at the point clicked.
		/// </summary>
		private unsafe void HandleSendMapErrorMenuItemClicked(object sender, EventArgs e)
		{
			if (mRightClickData == null)
				return;

			RightClickData_t rightClickData = (RightClickData_t)mRightClickData;
			MapViewIntf_t mapView = ((object)rightClickData.mControl) as MapViewIntf_t;
			geo.Position_t position;
			if (mapView != null
				&& Module1.ProjectScreenPoint(mapView.Projector(), rightClickData.mMouseEvent.X, rightClickData.mMouseEvent.Y, &position))
			{
				Module1.ReportMapError(&position);
			}
			mRightClickData = null;
		}

		#endregion
	}
}
