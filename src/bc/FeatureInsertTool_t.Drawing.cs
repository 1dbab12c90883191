using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Globals;
using Native;

namespace bc
{
	/// <summary>
	/// Drawing with the insert tool: a left click starts the feature at the clicked point (the
	/// feature editor's Start), each further click adds a point (AddPoints), and a rubber band
	/// runs from the last point to the pointer; a double click completes the feature (Finish),
	/// Escape aborts it.
	/// </summary>
	internal partial class FeatureInsertTool_t
	{
		/// <summary>
		/// The width of the tool's rubber bands and polyline, in pixels (as the ruler's).
		/// </summary>
		private const int cLineWidth = 2;

		public unsafe FeatureInsertTool_t(FeatureInsertIntf_t aFeatureInsert)
		{
			mFeatureInsert = aFeatureInsert;
			// The start and end anchors are optional positions (a position pointer at word 0).
			mStartPosition = new AfgHandle((GlobalStateUnit*)Module1.NewZeroedBlock((uint)sizeof(GlobalStateUnit)));
			mEndPosition = new AfgHandle((GlobalStateUnit*)Module1.NewZeroedBlock((uint)sizeof(GlobalStateUnit)));
			// The marker image of the insert points: the engine draws none here.
			mMarker = new DibSectionHandle((gdi.DibSection_t*)null);
		}

		/// <summary>
		/// Starts drawing at the point clicked (the map's "Start Route" context item).
		/// </summary>
		public void StartDraw(Panel aControl, MouseEventArgs aMouseEventArgs)
		{
			if (!mTargets.ContainsKey(aControl))
			{
				return;
			}
			MouseEventArgs lClick = new MouseEventArgs(MouseButtons.Left, 1, aMouseEventArgs.X, aMouseEventArgs.Y, 0);
			HandleMouseDown(aControl, lClick);
			HandleMouseUp(aControl, lClick);
		}

		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			mLastMousePosition = e.Location;
		}

		private void HandleMouseDown(object sender, MouseEventArgs e)
		{
			Panel lPanel = (Panel)sender;
			if (!IsSelected() || IsInhibited(lPanel) || e.Button != MouseButtons.Left)
			{
				return;
			}
			mHaveMouseDown = true;
			mLastMousePosition = e.Location;
		}

		/// <summary>
		/// A left click places a point where the view's projection puts the pointer: the first
		/// one starts the feature, the others are added to it; a point the projection cannot place
		/// does nothing.
		/// </summary>
		private unsafe void HandleMouseUp(object sender, MouseEventArgs e)
		{
			Panel lPanel = (Panel)sender;
			if (!mHaveMouseDown || e.Button != MouseButtons.Left)
			{
				return;
			}
			mHaveMouseDown = false;
			if (!IsSelected() || IsInhibited(lPanel))
			{
				return;
			}
			Tool_t.ToolTarget_t lTarget = mTargets[lPanel];
			geo.Position_t lPosition;
			if (!lTarget.Controller.PositionAt(e.Location, &lPosition))
			{
				return;
			}
			geo.Polyline_t* lPoint = Module1.NewSinglePointPolyline(&lPosition);
			try
			{
				bool lPlaced;
				if (!mStarted)
				{
					lPlaced = mFeatureInsert.Start(lPoint, lTarget);
					mStarted = lPlaced;
					if (lPlaced)
					{
						Module1.SetPositionValue(mStartPosition.op_MemberSelection(), &lPosition);
					}
				}
				else
				{
					lPlaced = mFeatureInsert.AddPoints(lPoint, lTarget);
				}
				if (lPlaced)
				{
					DestroyRubberBand();
					CreateRubberBand(&lPosition);
				}
			}
			finally
			{
				Module1.DeletePolyline(lPoint);
			}
		}

		/// <summary>
		/// Completes the feature drawn so far: the editor finishes it and the bands go.
		/// </summary>
		private void CompleteDrawing()
		{
			if (mStarted)
			{
				mFeatureInsert.Finish();
				mStarted = false;
			}
			AbortDrawing();
		}

		/// <summary>
		/// The hover list of the objects under the pointer on the target's view, as the hand tool
		/// shows it; a list made earlier for the view is replaced.
		/// </summary>
		private void CreatePopupList(Tool_t.ToolTarget_t aTarget)
		{
			PopupList_t lPopupList = new PopupList_t(aTarget);
			lPopupList.DoubleClickProperty = false;
			lPopupList.HoverTimeOut = 500;
			lPopupList.Initialize();
			PopupList_t lOld;
			if (mPopupLists.TryGetValue(aTarget.Control, out lOld) && lOld != null)
			{
				lOld.Dispose();
			}
			mPopupLists[aTarget.Control] = lPopupList;
		}

		/// <summary>
		/// Every view's rubber band goes.
		/// </summary>
		private void DestroyRubberBand()
		{
			foreach (RubberBandIntf_t lBand in mRubberBands.Values)
			{
				IDisposable lDisposable = lBand as IDisposable;
				if (lDisposable != null)
				{
					lDisposable.Dispose();
				}
			}
			mRubberBands.Clear();
		}
	}
}
