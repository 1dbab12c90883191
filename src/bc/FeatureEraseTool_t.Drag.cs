using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Erasing with the erase tool: pressing the left button starts a drag at the pointer's map
	/// position; while dragging, the part of the feature an erase between the start and the
	/// pointer would take is asked of the feature editor (EraseSegment) and marked; releasing
	/// erases it (HandleMouseUp).
	///
	/// The editor writes the segment it finds into the result the tool hands it: a polyline
	/// pointer in the result's first word (0: none), which the tool then owns.
	/// </summary>
	internal partial class FeatureEraseTool_t
	{
		public unsafe FeatureEraseTool_t(FeatureEraseIntf_t aFeatureErase)
		{
			mFeatureErase = aFeatureErase;
			mEraseSegment = new Native.PolylineHandle();
			mOverlays = new List<Native.OverlayIntf_t>();
			// The marker image of the part to erase: the engine draws none here.
			mRemoveMarker = new Native.DibSectionHandle((gdi.DibSection_t*)null);
			mLastStartPosition = new Native.NativePositionHolder();
			mLastStopPosition = new Native.NativePositionHolder();
		}

		private unsafe void HandleMouseDown(object sender, MouseEventArgs e)
		{
			Panel lPanel = (Panel)sender;
			if (!IsSelected() || IsInhibited(lPanel) || e.Button != MouseButtons.Left)
			{
				return;
			}
			geo.Position_t lPosition;
			if (!mTargets[lPanel].Controller.PositionAt(e.Location, &lPosition))
			{
				return;
			}
			mLastStartPosition.Reset(CopyPosition(&lPosition));
			mLastStopPosition.Reset();
			mLastMousePosition = e.Location;
			mDragging = true;
		}

		private unsafe void HandleMouseMove(object sender, MouseEventArgs e)
		{
			Panel lPanel = (Panel)sender;
			if (!mDragging || IsInhibited(lPanel) || e.Location == mLastMousePosition)
			{
				return;
			}
			mLastMousePosition = e.Location;
			Tool_t.ToolTarget_t lTarget = mTargets[lPanel];
			geo.Position_t lPosition;
			if (!lTarget.Controller.PositionAt(e.Location, &lPosition))
			{
				return;
			}
			mLastStopPosition.Reset(CopyPosition(&lPosition));
			RemoveOverlayMarker();
			ulong lResult = 0;
			mFeatureErase.EraseSegment((Globals.EraseSegmentResult*)&lResult,
				Native.NativePositionHolder.op_PointerDereference(mLastStartPosition),
				Native.NativePositionHolder.op_PointerDereference(mLastStopPosition),
				lTarget);
			geo.Polyline_t* lSegment = *(geo.Polyline_t**)&lResult;
			if (lSegment != null)
			{
				mEraseSegment.Reset(lSegment);
				mOverlays.Add(lTarget.Overlay.CreateOverlay(e.Location, Native.DibSectionHandle.op_PointerDereference(mRemoveMarker)));
			}
		}

		private static unsafe geo.Position_t* CopyPosition(geo.Position_t* aPosition)
		{
			geo.Position_t* lCopy = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
			*lCopy = *aPosition;
			return lCopy;
		}

		/// <summary>
		/// The tool's own state goes before the base's: the drag ends and its marks go.
		/// </summary>
		private void Destruct()
		{
			mDragging = false;
			RemoveOverlayMarker();
		}
	}
}
