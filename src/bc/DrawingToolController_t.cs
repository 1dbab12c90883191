/*
 * Keeps the drawing tool state in step with the application's tool belt and active data. That
 * state is the current action (create, insert, move point, erase, divide), the feature kind being
 * created or edited, and one enabled flag per tool. Setting ActionType or CreateFeatureType turns
 * the action/feature pair into a tool through Module1.GetToolType and selects it on the belt.
 * HandleToolChanged goes the other way, deriving the pair from whatever tool the belt reports. The
 * constructor subscribes to tool, active-data and display-group events and runs each handler once
 * so the state starts out current. Dispose removes those subscriptions.
 */
namespace bc
{
	using bc;
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// Owns no drawing logic itself; it stores state, pushes tool selections to the belt and raises
	/// one parameterless change event per property.
	/// </summary>
	internal class DrawingToolController_t : IDisposable
	{
		/// <summary>
		/// eUnknown marks that the selected belt tool is not one of the drawing actions; the
		/// ActionType setter skips tool selection in that case.
		/// </summary>
		public enum ActionType_t
		{
			eDivide = 4,
			eErase = 3,
			eMovePoint = 2,
			eInsert = 1,
			eCreate = 0,
			eUnknown = 5
		}

		/// <summary>
		/// eNone means no feature kind applies, for example when the current tool is not a create
		/// tool or no editable item is active.
		/// </summary>
		public enum FeatureType_t
		{
			eBirdsEyeImagery = 3,
			eRoute = 1,
			eWaypoint = 0,
			eNone = 4,
			eTrack = 2
		}

		/// <summary>
		/// One multicast delegate per event; each stays null until a handler is added and is
		/// rebuilt by the synchronized add/remove accessors below.
		/// </summary>
		private DrawingToolsHandler_t mActionTypeChangedHandlers;

		private DrawingToolsHandler_t mCreateFeatureTypeChangedHandlers;

		private DrawingToolsHandler_t mCreateToolEnabledChangedHandlers;

		private DrawingToolsHandler_t mDivideToolEnabledChangedHandlers;

		private DrawingToolsHandler_t mEraseToolEnabledChangedHandlers;

		private DrawingToolsHandler_t mInsertToolEnabledChangedHandlers;

		private DrawingToolsHandler_t mMovePointToolEnabledChangedHandlers;

		/// <summary>
		/// Until HandleToolChanged runs in the constructor this holds the enum default 0, which is
		/// eWaypoint; after that it is eNone whenever the belt tool is not a create tool.
		/// </summary>
		private DrawingToolController_t.FeatureType_t mCreateFeatureType;

		/// <summary>
		/// Kind of the active data item, set by HandleActiveDataChanged; used to pick the tool for
		/// every non-create action.
		/// </summary>
		private DrawingToolController_t.FeatureType_t mEditFeatureType;

		/// <summary>
		/// Written directly by HandleToolChanged and CreateFeatureType, bypassing the ActionType
		/// setter so those paths do not push a second tool selection.
		/// </summary>
		private DrawingToolController_t.ActionType_t mActionType;

		private bool mCreateToolEnabled;

		private bool mDivideToolEnabled;

		private bool mEraseToolEnabled;

		private bool mInsertToolEnabled;

		private bool mMovePointToolEnabled;

		public DrawingToolController_t.ActionType_t ActionType
		{
			get
			{
				DrawingToolController_t.ActionType_t eUnknown = mActionType;
				return eUnknown;
			}
			// The event fires only on a real change, but the tool is reselected on every set other
			// than eUnknown, so assigning the same action again still reselects its tool.
			set
			{
				if (mActionType != value)
				{
					mActionType = value;
					raise_ActionTypeChanged();
				}
				if (mActionType != DrawingToolController_t.ActionType_t.eUnknown)
				{
					DrawingToolController_t.FeatureType_t mEditFeatureType = this.mEditFeatureType;
					// Create actions pair with the create feature type and all others with the
					// edit feature type; e.g. eErase with mEditFeatureType eRoute asks
					// GetToolType(eRoute, eErase).
					if (mActionType == DrawingToolController_t.ActionType_t.eCreate)
					{
						mEditFeatureType = this.mCreateFeatureType;
					}
					ToolBelt_t.ToolType_t tmp = Module1.GetToolType(mEditFeatureType, this.mActionType);
					Module1.GetToolBelt().SelectedType = tmp;
				}
			}
		}

		public DrawingToolController_t.FeatureType_t CreateFeatureType
		{
			get
			{
				DrawingToolController_t.FeatureType_t eNone = mCreateFeatureType;
				return eNone;
			}
			// Selecting a feature to create also switches the action to eCreate.
			// CreateFeatureTypeChanged fires before ActionTypeChanged, and the tool is selected
			// even when neither value changed.
			set
			{
				if (mCreateFeatureType != value)
				{
					mCreateFeatureType = value;
					raise_CreateFeatureTypeChanged();
				}
				if (mActionType != DrawingToolController_t.ActionType_t.eCreate)
				{
					mActionType = DrawingToolController_t.ActionType_t.eCreate;
					raise_ActionTypeChanged();
				}
				ToolBelt_t.ToolType_t tmp = Module1.GetToolType(mCreateFeatureType, mActionType);
				Module1.GetToolBelt().SelectedType = tmp;
			}
		}

		public DrawingToolController_t.FeatureType_t EditFeatureType
		{
			get
			{
				DrawingToolController_t.FeatureType_t eNone = mEditFeatureType;
				return eNone;
			}
			// There is no event for this property. The tool is only adjusted while a map edit tool
			// is selected, so changing the edited kind never takes the belt off an unrelated tool.
			set
			{
				if (mEditFeatureType != value)
				{
					mEditFeatureType = value;
					if (Module1.IsMapEditTool(Module1.GetToolBelt().SelectedType))
					{
						// When the new kind cannot take the current action, the action becomes
						// eUnknown and the belt falls back to its default tool rather than holding
						// a mismatched edit tool.
						if (!Module1.IsValidToolCombination(mEditFeatureType, mActionType))
						{
							mActionType = DrawingToolController_t.ActionType_t.eUnknown;
							raise_ActionTypeChanged();
							Module1.GetToolBelt().SelectedType = ToolBelt_t.DefaultType;
						}
						else
						{
							ToolBelt_t.ToolType_t tmp = Module1.GetToolType(mEditFeatureType, mActionType);
							// Assigning only on a difference avoids a redundant selection on the
							// belt.
							if (tmp != Module1.GetToolBelt().SelectedType)
							{
								Module1.GetToolBelt().SelectedType = tmp;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The enabled properties share one pattern: the MarshalAs U1 attributes marshal the bool
		/// as a single byte, and each setter raises its own event only when the flag actually
		/// flips.
		/// </summary>
		public bool CreateToolEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool mCreateToolEnabled = this.mCreateToolEnabled;
				return mCreateToolEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mCreateToolEnabled != value)
				{
					mCreateToolEnabled = value;
					raise_CreateToolEnabledChanged();
				}
			}
		}

		public bool DivideToolEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool mDivideToolEnabled = this.mDivideToolEnabled;
				return mDivideToolEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mDivideToolEnabled != value)
				{
					mDivideToolEnabled = value;
					raise_DivideToolEnabledChanged();
				}
			}
		}

		public bool EraseToolEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool mEraseToolEnabled = this.mEraseToolEnabled;
				return mEraseToolEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mEraseToolEnabled != value)
				{
					mEraseToolEnabled = value;
					raise_EraseToolEnabledChanged();
				}
			}
		}

		public bool InsertToolEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool mInsertToolEnabled = this.mInsertToolEnabled;
				return mInsertToolEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mInsertToolEnabled != value)
				{
					mInsertToolEnabled = value;
					raise_InsertToolEnabledChanged();
				}
			}
		}

		public bool MovePointToolEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool mMovePointToolEnabled = this.mMovePointToolEnabled;
				return mMovePointToolEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mMovePointToolEnabled != value)
				{
					mMovePointToolEnabled = value;
					raise_MovePointToolEnabledChanged();
				}
			}
		}

		/// <summary>
		/// The custom accessors lock the instance while combining or removing, so concurrent
		/// subscriptions cannot lose one another.
		/// </summary>
		public event DrawingToolsHandler_t ActionTypeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mActionTypeChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mActionTypeChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mActionTypeChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mActionTypeChangedHandlers, value);
			}
		}

		public event DrawingToolsHandler_t CreateFeatureTypeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mCreateFeatureTypeChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mCreateFeatureTypeChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mCreateFeatureTypeChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mCreateFeatureTypeChangedHandlers, value);
			}
		}

		public event DrawingToolsHandler_t CreateToolEnabledChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mCreateToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mCreateToolEnabledChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mCreateToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mCreateToolEnabledChangedHandlers, value);
			}
		}

		public event DrawingToolsHandler_t DivideToolEnabledChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mDivideToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mDivideToolEnabledChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mDivideToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mDivideToolEnabledChangedHandlers, value);
			}
		}

		public event DrawingToolsHandler_t EraseToolEnabledChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mEraseToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mEraseToolEnabledChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mEraseToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mEraseToolEnabledChangedHandlers, value);
			}
		}

		public event DrawingToolsHandler_t InsertToolEnabledChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mInsertToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mInsertToolEnabledChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mInsertToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mInsertToolEnabledChangedHandlers, value);
			}
		}

		public event DrawingToolsHandler_t MovePointToolEnabledChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mMovePointToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Combine(mMovePointToolEnabledChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mMovePointToolEnabledChangedHandlers = (DrawingToolsHandler_t)Delegate.Remove(mMovePointToolEnabledChangedHandlers, value);
			}
		}

		/// <summary>
		/// Fields are set before subscribing. The three handlers are then called directly because
		/// the sources raise nothing for state that already exists. Active data runs first, since
		/// setting EditFeatureType may move the belt to its default tool. HandleToolChanged runs
		/// last and reads the belt's final tool. The events raised during construction reach no
		/// one, because no handler can be attached yet.
		/// </summary>
		public DrawingToolController_t()
		{
			mEditFeatureType = DrawingToolController_t.FeatureType_t.eWaypoint;
			mActionType = DrawingToolController_t.ActionType_t.eUnknown;
			mCreateToolEnabled = false;
			mDivideToolEnabled = false;
			mEraseToolEnabled = false;
			mInsertToolEnabled = false;
			mMovePointToolEnabled = false;
			Module1.GetToolBelt().ToolChanged += HandleToolChanged;
			Module1.GetActiveDataInstance().Events().ActiveDataChanged += HandleActiveDataChanged;
			Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleDisplayGroupChanged;
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged += HandleDisplayGroupReadyStateChanged;
			HandleActiveDataChanged();
			HandleDisplayGroupChanged(Module1.GetSelection().SelectedDisplayGroup());
			HandleToolChanged(Module1.GetToolBelt().SelectedType);
		}

		[SpecialName]
		protected void raise_ActionTypeChanged()
		{
			// The handler field is read once into a local, so a remove on another thread between
			// the null check and the call cannot leave a null delegate to invoke.
			DrawingToolsHandler_t actionTypeChanged = null;
			actionTypeChanged = mActionTypeChangedHandlers;
			if (actionTypeChanged != null)
			{
				actionTypeChanged();
			}
		}

		[SpecialName]
		protected void raise_CreateFeatureTypeChanged()
		{
			DrawingToolsHandler_t createFeatureTypeChanged = null;
			createFeatureTypeChanged = mCreateFeatureTypeChangedHandlers;
			if (createFeatureTypeChanged != null)
			{
				createFeatureTypeChanged();
			}
		}

		[SpecialName]
		protected void raise_CreateToolEnabledChanged()
		{
			DrawingToolsHandler_t drawingToolsHandlerT = null;
			drawingToolsHandlerT = mCreateToolEnabledChangedHandlers;
			if (drawingToolsHandlerT != null)
			{
				drawingToolsHandlerT();
			}
		}

		[SpecialName]
		protected void raise_DivideToolEnabledChanged()
		{
			DrawingToolsHandler_t divideToolEnabledChanged = null;
			divideToolEnabledChanged = mDivideToolEnabledChangedHandlers;
			if (divideToolEnabledChanged != null)
			{
				divideToolEnabledChanged();
			}
		}

		[SpecialName]
		protected void raise_EraseToolEnabledChanged()
		{
			DrawingToolsHandler_t eraseToolEnabledChanged = null;
			eraseToolEnabledChanged = mEraseToolEnabledChangedHandlers;
			if (eraseToolEnabledChanged != null)
			{
				eraseToolEnabledChanged();
			}
		}

		[SpecialName]
		protected void raise_InsertToolEnabledChanged()
		{
			DrawingToolsHandler_t insertToolEnabledChanged = null;
			insertToolEnabledChanged = mInsertToolEnabledChangedHandlers;
			if (insertToolEnabledChanged != null)
			{
				insertToolEnabledChanged();
			}
		}

		[SpecialName]
		protected void raise_MovePointToolEnabledChanged()
		{
			DrawingToolsHandler_t movePointToolEnabledChanged = null;
			movePointToolEnabledChanged = mMovePointToolEnabledChangedHandlers;
			if (movePointToolEnabledChanged != null)
			{
				movePointToolEnabledChanged();
			}
		}

		/// <summary>
		/// Mirrors the four subscriptions in the constructor; while they remain, the global sources
		/// keep this instance reachable and keep calling its handlers.
		/// </summary>
		private void UnsubscribeEvents()
		{
			Module1.GetToolBelt().ToolChanged -= HandleToolChanged;
			Module1.GetActiveDataInstance().Events().ActiveDataChanged -= HandleActiveDataChanged;
			Module1.GetSelection().Events().DisplayGroupSelectionChanged -= HandleDisplayGroupChanged;
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged -= HandleDisplayGroupReadyStateChanged;
		}

		/// <summary>
		/// Translates a belt tool back into action and create-feature state. Old values are
		/// snapshotted first so that events fire only for fields that really changed.
		/// </summary>
		private void HandleToolChanged(ToolBelt_t.ToolType_t aTool)
		{
			ToolBelt_t.ToolType_t tool;
			DrawingToolController_t.ActionType_t mActionType = this.mActionType;
			DrawingToolController_t.FeatureType_t mCreateFeatureType = this.mCreateFeatureType;
			// Reset first so that only the create cases below set a create feature type; every
			// edit tool leaves it at eNone.
			this.mCreateFeatureType = DrawingToolController_t.FeatureType_t.eNone;
			tool = aTool;
			// Auto and marine route tools share route cases. Any tool not listed, including
			// non-drawing tools, leaves the action at eUnknown.
			switch (tool)
			{
				case ToolBelt_t.ToolType_t.eTrackCreate:
				{
					this.mCreateFeatureType = DrawingToolController_t.FeatureType_t.eTrack;
					this.mActionType = DrawingToolController_t.ActionType_t.eCreate;
					break;
				}
				case ToolBelt_t.ToolType_t.eTrackInsert:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eInsert;
					break;
				}
				case ToolBelt_t.ToolType_t.eTrackDivide:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eDivide;
					break;
				}
				case ToolBelt_t.ToolType_t.eTrackErase:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eErase;
					break;
				}
				case ToolBelt_t.ToolType_t.eTrackMovePoint:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eMovePoint;
					break;
				}
				case ToolBelt_t.ToolType_t.eAutoRouteCreate:
				case ToolBelt_t.ToolType_t.eMarineRouteCreate:
				{
					this.mCreateFeatureType = DrawingToolController_t.FeatureType_t.eRoute;
					this.mActionType = DrawingToolController_t.ActionType_t.eCreate;
					break;
				}
				case ToolBelt_t.ToolType_t.eAutoRouteInsert:
				case ToolBelt_t.ToolType_t.eMarineRouteInsert:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eInsert;
					break;
				}
				case ToolBelt_t.ToolType_t.eAutoRouteDivide:
				case ToolBelt_t.ToolType_t.eMarineRouteDivide:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eDivide;
					break;
				}
				case ToolBelt_t.ToolType_t.eAutoRouteErase:
				case ToolBelt_t.ToolType_t.eMarineRouteErase:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eErase;
					break;
				}
				case ToolBelt_t.ToolType_t.eMarineRouteMovePoint:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eMovePoint;
					break;
				}
				case ToolBelt_t.ToolType_t.eWaypointCreate:
				{
					this.mCreateFeatureType = DrawingToolController_t.FeatureType_t.eWaypoint;
					this.mActionType = DrawingToolController_t.ActionType_t.eCreate;
					break;
				}
				case ToolBelt_t.ToolType_t.eWaypointMovePoint:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eMovePoint;
					break;
				}
				case ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate:
				{
					this.mCreateFeatureType = DrawingToolController_t.FeatureType_t.eBirdsEyeImagery;
					this.mActionType = DrawingToolController_t.ActionType_t.eCreate;
					break;
				}
				default:
				{
					this.mActionType = DrawingToolController_t.ActionType_t.eUnknown;
					break;
				}
			}
			// Example: moving from eWaypointCreate to eTrackErase changes the create type
			// eWaypoint→eNone and the action eCreate→eErase, so both events fire, the create
			// feature event first.
			if (this.mCreateFeatureType != mCreateFeatureType)
			{
				raise_CreateFeatureTypeChanged();
			}
			if (this.mActionType != mActionType)
			{
				raise_ActionTypeChanged();
			}
		}

		/// <summary>
		/// flag stays true until a branch enables some edit tools; if data cannot be modified,
		/// EditFeatureType keeps its last value but all four edit tools are switched off below. The
		/// create tool is not touched here.
		/// </summary>
		private unsafe void HandleActiveDataChanged()
		{
			bool flag = true;
			if (Module1.GetUserDataEditor().CanModifyData())
			{
				// A waypoint takes precedence over a route, and a route over a track, when more
				// than one is active.
				if (Module1.GetActiveDataInstance().ActiveWaypointIsKnown())
				{
					EditFeatureType = DrawingToolController_t.FeatureType_t.eWaypoint;
					flag = false;
					DivideToolEnabled = false;
					EraseToolEnabled = false;
					InsertToolEnabled = false;
					// num is 1 when the active waypoint is not a start waypoint, so a start
					// waypoint cannot be moved while the other edit tools stay off for waypoints.
					byte num = (byte)(!Module1.IsStartWaypoint(Module1.GetWaypointType(Module1.GetActiveDataInstance().ActiveWaypointId())) ? 1 : 0);
					MovePointToolEnabled = num != 0;
				}
				else if (Module1.GetActiveDataInstance().ActiveRouteIsKnown())
				{
					EditFeatureType = DrawingToolController_t.FeatureType_t.eRoute;
					flag = false;
					DivideToolEnabled = true;
					EraseToolEnabled = true;
					InsertToolEnabled = true;
					MovePointToolEnabled = true;
				}
				else if (!Module1.GetActiveDataInstance().ActiveTrackIsKnown() || Module1.IsTrackReadOnly(Module1.GetActiveDataInstance().ActiveTrackId()))
				{
					EditFeatureType = DrawingToolController_t.FeatureType_t.eNone;
					if (Module1.IsMapEditTool(Module1.GetToolBelt().SelectedType))
					{
						Module1.GetToolBelt().SelectedType = ToolBelt_t.DefaultType;
					}
				}
				else
				{
					EditFeatureType = DrawingToolController_t.FeatureType_t.eTrack;
					flag = false;
					DivideToolEnabled = true;
					EraseToolEnabled = true;
					InsertToolEnabled = true;
					MovePointToolEnabled = true;
				}
			}
			// Reached when modification is not allowed or the last branch found nothing editable;
			// all four edit tools are disabled.
			if (flag)
			{
				DivideToolEnabled = false;
				EraseToolEnabled = false;
				InsertToolEnabled = false;
				MovePointToolEnabled = false;
			}
		}

		/// <summary>
		/// aGroup is not used; the create permission is read from the user data editor. If create
		/// becomes disabled while a selection tool is active, the belt is forced to the default
		/// tool.
		/// </summary>
		private void HandleDisplayGroupChanged(DisplayGroup_t aGroup)
		{
			CreateToolEnabled = Module1.GetUserDataEditor().CanCreateData();
			if (Module1.IsSelectionTool(Module1.GetToolBelt().SelectedType) && !CreateToolEnabled)
			{
				Module1.GetToolBelt().ForceSelect(ToolBelt_t.DefaultType);
			}
		}

		/// <summary>
		/// Readiness changes of display groups other than the selected one are ignored. For the
		/// selected group, the create permission is recomputed exactly as on a selection change.
		/// </summary>
		private void HandleDisplayGroupReadyStateChanged(DisplayGroup_t aGroup)
		{
			if (Module1.GetSelection().SelectedDisplayGroup() == aGroup)
			{
				CreateToolEnabled = Module1.GetUserDataEditor().CanCreateData();
				if (Module1.IsSelectionTool(Module1.GetToolBelt().SelectedType) && !CreateToolEnabled)
				{
					Module1.GetToolBelt().ForceSelect(ToolBelt_t.DefaultType);
				}
			}
		}

		/// <summary>
		/// Unsubscribing touches other objects, so it only happens on the disposing path.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				UnsubscribeEvents();
			}
		}

		/// <summary>
		/// Runs the disposing path, then tells the GC that no finalization is needed.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
