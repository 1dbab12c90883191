/*
 * Drives interactive feature insertion on a set of panels. While mStarted is true, each panel has
 * a rubber band from the current position, and at most one panel has a rubber polyline, tracked
 * together with mRubberPolylineControl. mEndPosition holds an optional end anchor that is applied
 * to every new band or polyline. When Deselect is called during an insert, the bands are kept but
 * made inactive and mPendingDeselect is set; the next Select reactivates them instead of selecting
 * mFeatureInsert again, and AbortDrawing carries out the deferred Deselect. Pressing Escape or
 * calling AbortDrawing ends the insert.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Globals;
using Native;

namespace bc
{
	internal partial class FeatureInsertTool_t : PanningTool_t
	{
		private void DisposeUnusedSymbols()
		{
		}

		/// <summary>
		/// When there is a polyline, the popup list on its panel is restored and the polyline is
		/// removed. The bands are always destroyed. Bands are only rebuilt from aPosition when an
		/// insert is running, after aEndAnchor has been copied into mEndPosition.
		/// </summary>
		public unsafe void ReAnchor(geo.Position_t* aPosition, GlobalStateUnit* aEndAnchor)
		{
			if (this.mRubberPolyline != null)
			{
				// A popup list is recreated only when dragging is supported, annotated bands are
				// off and popup lists are wanted.
				if (this.mFeatureInsert.SupportsDragging() && !this.mFeatureInsert.DisplayAnnotatedRubberBand() && this.mFeatureInsert.DisplayPopupList())
				{
					// mRubberPolylineControl is set and cleared together with mRubberPolyline, so
					// this lookup finds the panel the polyline was drawn on.
					this.CreatePopupList(this.mTargets[this.mRubberPolylineControl]);
				}
				this.DestroyRubberPolyline();
			}
			this.DestroyRubberBand();
			if (this.mStarted)
			{
				Module1.AssignPositionHolderCopy(AfgHandle.op_PointerDereference(this.mEndPosition), aEndAnchor);
				this.CreateRubberBand(aPosition);
			}
		}

		/// <summary>
		/// The branches make sure a polyline and the bands are not both torn down here: with a
		/// polyline, only the polyline is destroyed.
		/// </summary>
		public unsafe void AbortDrawing()
		{
			if (this.mRubberPolyline != null)
			{
				if (this.mFeatureInsert.SupportsDragging() && !this.mFeatureInsert.DisplayAnnotatedRubberBand() && this.mFeatureInsert.DisplayPopupList())
				{
					this.CreatePopupList(this.mTargets[this.mRubberPolylineControl]);
				}
				this.DestroyRubberPolyline();
			}
			else
			{
				this.DestroyRubberBand();
			}
			if (this.mStarted)
			{
				// mStarted is cleared right after Finish, so a later abort or Escape does not
				// finish the same feature twice.
				this.mFeatureInsert.Finish();
				this.mStarted = false;
			}
			// The end anchor is cleared in every case, so bands created later have no anchored
			// end.
			Module1.ClearPositionValue(this.mEndPosition.op_MemberSelection());
			if (this.mPendingDeselect)
			{
				this.mFeatureInsert.Deselect();
				this.mPendingDeselect = false;
			}
		}

		public override void Select()
		{
			Tool_t.ToolTarget_t toolTarget = null;
			RubberBandIntf_t rubberBandIntf = null;
			base.Select();
			// A deferred deselect is undone by reactivating the kept bands; mFeatureInsert.Select
			// is called only when no deselect is pending.
			if (this.mPendingDeselect)
			{
				Dictionary<System.Windows.Forms.Panel, RubberBandIntf_t>.ValueCollection valueCollection = this.mRubberBands.Values;
				Dictionary<System.Windows.Forms.Panel, RubberBandIntf_t>.ValueCollection.Enumerator enumerator = valueCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					rubberBandIntf = enumerator.Current;
					rubberBandIntf.Active(true);
				}
				this.mPendingDeselect = false;
			}
			else
			{
				this.mFeatureInsert.Select();
			}
			// Popup lists are made for every target, but only when bands are not annotated and
			// popup lists are wanted.
			if (!this.mFeatureInsert.DisplayAnnotatedRubberBand() && this.mFeatureInsert.DisplayPopupList())
			{
				Dictionary<System.Windows.Forms.Panel, Tool_t.ToolTarget_t>.ValueCollection valueCollection2 = this.mTargets.Values;
				Dictionary<System.Windows.Forms.Panel, Tool_t.ToolTarget_t>.ValueCollection.Enumerator enumerator2 = valueCollection2.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					toolTarget = enumerator2.Current;
					this.CreatePopupList(toolTarget);
				}
			}
		}

		public unsafe override void Deselect()
		{
			RubberBandIntf_t rubberBandIntf = null;
			base.Deselect();
			// During an insert the drawing is preserved: a polyline is replaced by bands starting
			// at its first position, the bands are made inactive, and the feature's deselect is
			// deferred to Select or AbortDrawing.
			if (this.mStarted)
			{
				if (this.mRubberPolyline != null)
				{
					// This has to come before DestroyRubberPolyline below, because it reads the
					// first position from the polyline.
					this.CreateRubberBand(Module1.PolylineFirstPosition(this.mRubberPolyline.Polyline()));
				}
				Dictionary<System.Windows.Forms.Panel, RubberBandIntf_t>.ValueCollection valueCollection = this.mRubberBands.Values;
				Dictionary<System.Windows.Forms.Panel, RubberBandIntf_t>.ValueCollection.Enumerator enumerator = valueCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					rubberBandIntf = enumerator.Current;
					rubberBandIntf.Active(false);
				}
				this.mPendingDeselect = true;
			}
			else
			{
				this.mFeatureInsert.Deselect();
			}
			// The polyline and every popup list are removed whichever branch ran.
			this.DestroyRubberPolyline();
			Module1.DeleteIntrinsicList<System.Windows.Forms.Panel, PopupList_t>(this.mPopupLists);
		}

		/// <summary>
		/// Eight handlers are attached here, and UnregisterHandlers detaches the same eight; method
		/// group conversions give equal delegates, so each -= removes its match.
		/// </summary>
		protected override void RegisterHandlers(System.Windows.Forms.Panel aControl)
		{
			base.RegisterHandlers(aControl);
			aControl.MouseEnter += this.HandleMouseEnter;
			aControl.MouseLeave += this.HandleMouseLeave;
			aControl.MouseMove += this.HandleMouseMove;
			aControl.MouseDown += this.HandleMouseDown;
			aControl.MouseUp += this.HandleMouseUp;
			aControl.DoubleClick += this.HandleDoubleClick;
			aControl.KeyUp += this.HandleKeyUp;
			aControl.LostFocus += this.HandleLostFocus;
		}

		protected override void UnregisterHandlers(System.Windows.Forms.Panel aControl)
		{
			base.UnregisterHandlers(aControl);
			aControl.MouseEnter -= this.HandleMouseEnter;
			aControl.MouseLeave -= this.HandleMouseLeave;
			aControl.MouseMove -= this.HandleMouseMove;
			aControl.MouseDown -= this.HandleMouseDown;
			aControl.MouseUp -= this.HandleMouseUp;
			aControl.DoubleClick -= this.HandleDoubleClick;
			aControl.KeyUp -= this.HandleKeyUp;
			aControl.LostFocus -= this.HandleLostFocus;
		}

		protected override void SetCursor(System.Windows.Forms.Panel aControl)
		{
			aControl.Cursor = Module1.GetCursorFactory().FeatureInsertTool();
		}

		private void HandleMouseEnter(object sender, EventArgs e)
		{
			System.Windows.Forms.Panel panel = null;
			panel = (System.Windows.Forms.Panel)sender;
			if (this.mRubberBands.ContainsKey(panel))
			{
				this.mRubberBands[panel].TrackMouseMovement(true);
			}
		}

		private void HandleMouseLeave(object sender, EventArgs e)
		{
			System.Windows.Forms.Panel panel = null;
			panel = (System.Windows.Forms.Panel)sender;
			if (this.mRubberBands.ContainsKey(panel))
			{
				this.mRubberBands[panel].TrackMouseMovement(false);
			}
		}

		private void HandleDoubleClick(object sender, EventArgs e)
		{
			System.Windows.Forms.Panel panel = null;
			panel = (System.Windows.Forms.Panel)sender;
			// A double-click does nothing when the tool is not selected or is inhibited on this
			// panel; otherwise it clears the mouse-down flag and completes the drawing.
			if (!this.IsSelected() || this.IsInhibited(panel))
			{
				return;
			}
			this.mHaveMouseDown = false;
			this.CompleteDrawing();
		}

		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			if (!this.IsSelected())
			{
				return;
			}
			Keys keys = e.KeyCode;
			// Only Escape is handled; all other keys return right away.
			if (keys != Keys.Escape)
			{
				return;
			}
			// Finishing and clearing mStarted here means AbortDrawing sees no running insert and
			// does not call Finish again.
			if (this.mStarted)
			{
				this.mFeatureInsert.Finish();
				this.mStarted = false;
			}
			this.AbortDrawing();
		}

		private void HandleLostFocus(object sender, EventArgs e)
		{
			this.IsSelected();
		}

		/// <summary>
		/// Creates one band per target panel, annotated or plain as mFeatureInsert asks, all with
		/// width cLineWidth, and replaces whatever entry that panel had in mRubberBands.
		/// </summary>
		private unsafe void CreateRubberBand(geo.Position_t* aPosition)
		{
			Dictionary<System.Windows.Forms.Panel, Tool_t.ToolTarget_t>.KeyCollection keyCollection = this.mTargets.Keys;
			Dictionary<System.Windows.Forms.Panel, Tool_t.ToolTarget_t>.KeyCollection.Enumerator enumerator = keyCollection.GetEnumerator();
			while (enumerator.MoveNext())
			{
				System.Windows.Forms.Panel panel = enumerator.Current;
				Tool_t.ToolTarget_t toolTarget = this.mTargets[panel];
				RubberBandIntf_t rubberBandIntf;
				if (this.mFeatureInsert.DisplayAnnotatedRubberBand())
				{
					rubberBandIntf = toolTarget.Overlay.CreateAnnotatedRubberBand(aPosition, cLineWidth);
				}
				else
				{
					rubberBandIntf = toolTarget.Overlay.CreateRubberBand(aPosition, cLineWidth);
				}
				// The band's end is anchored only when mEndPosition holds a value.
				if (Module1.HasPositionValue(this.mEndPosition.op_MemberSelection()))
				{
					rubberBandIntf.AnchorEnd(Module1.GetPositionValue(this.mEndPosition.op_MemberSelection()));
				}
				this.mRubberBands[panel] = rubberBandIntf;
			}
		}

		private unsafe void CreateRubberPolyline(geo.Position_t* aPosition, System.Windows.Forms.Panel aControl)
		{
			// Only one polyline may exist: an earlier one is disposed, and both fields are
			// cleared, before the new one is made.
			if (this.mRubberPolyline != null)
			{
				IDisposable disposable = this.mRubberPolyline as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				this.mRubberPolyline = null;
				this.mRubberPolylineControl = null;
			}
			// The panel takes focus so its key events, Escape among them, reach HandleKeyUp.
			aControl.Focus();
			this.mRubberPolylineControl = aControl;
			// aControl must be a key of mTargets, or the indexer throws.
			Tool_t.ToolTarget_t toolTarget = this.mTargets[aControl];
			this.mRubberPolyline = toolTarget.Overlay.CreateRubberPolyline(aPosition, cLineWidth);
			if (Module1.HasPositionValue(this.mEndPosition.op_MemberSelection()))
			{
				this.mRubberPolyline.AnchorEnd(Module1.GetPositionValue(this.mEndPosition.op_MemberSelection()));
			}
		}

		/// <summary>
		/// Both fields are cleared together to keep the polyline and its panel paired; a polyline
		/// that is not IDisposable is only dropped.
		/// </summary>
		private void DestroyRubberPolyline()
		{
			if (this.mRubberPolyline != null)
			{
				IDisposable disposable = this.mRubberPolyline as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				this.mRubberPolyline = null;
				this.mRubberPolylineControl = null;
			}
		}

		private unsafe void CreateOverlayMarker(geo.Position_t* aPoint, Tool_t.ToolTarget_t aTarget)
		{
			// Each call adds one more overlay at aPoint using the mMarker image;
			// RemoveOverlayMarker disposes every overlay and empties the list.
			this.mOverlays.Add(aTarget.Overlay.CreateWorldOverlay(aPoint, DibSectionHandle.op_PointerDereference(this.mMarker)));
		}

		private void RemoveOverlayMarker()
		{
			Module1.DisposeAndClearList<WorldOverlayIntf_t>(this.mOverlays);
		}

		/// <summary>
		/// On explicit disposal the steps run in order: DisposeUnusedSymbols, the base class,
		/// mMarker, mEndPosition, then mStartPosition. The nested finally blocks make each later
		/// step run even if an earlier one throws. The finalizer path only reaches the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeUnusedSymbols();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							this.mMarker.Dispose();
						}
						finally
						{
							try
							{
								this.mEndPosition.Dispose();
							}
							finally
							{
								this.mStartPosition.Dispose();
							}
						}
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private Dictionary<System.Windows.Forms.Panel, PopupList_t> mPopupLists = new Dictionary<System.Windows.Forms.Panel, PopupList_t>(4);

		private Dictionary<System.Windows.Forms.Panel, RubberBandIntf_t> mRubberBands = new Dictionary<System.Windows.Forms.Panel, RubberBandIntf_t>(4);

		private RubberPolylineIntf_t mRubberPolyline = null;

		/// <summary>
		/// Non-null exactly when mRubberPolyline is non-null.
		/// </summary>
		private System.Windows.Forms.Panel mRubberPolylineControl = null;

		private RubberBandIntf_t mInsertLine = null;

		/// <summary>
		/// True between a Deselect during an insert and the next Select or AbortDrawing.
		/// </summary>
		private bool mPendingDeselect = false;

		private bool mHaveMouseDown = false;

		private bool mCanInsert = false;

		/// <summary>
		/// True while mFeatureInsert has an insert that is not yet finished.
		/// </summary>
		private bool mStarted = false;

		private readonly AfgHandle mStartPosition;

		/// <summary>
		/// The optional end anchor; ReAnchor sets it, AbortDrawing clears it, and new bands and
		/// polylines read it.
		/// </summary>
		private readonly AfgHandle mEndPosition;

		private FeatureInsertIntf_t mFeatureInsert = null;

		private System.Drawing.Point mLastMousePosition = default(System.Drawing.Point);

		private List<WorldOverlayIntf_t> mOverlays = new List<WorldOverlayIntf_t>();

		private readonly DibSectionHandle mMarker;
	}
}
