using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The ruler on a sonar view: a left click starts a measurement line at the sonar point
	/// clicked, which follows the pointer (the sonar rubber band); further clicks add points, a
	/// double click or Escape ends it, and starting the playback or deselecting the tool drops it.
	/// Nothing is measured while the playback runs.
	/// </summary>
	partial class SonarRulerImpl_t
	{
		private const int cLineWidth = 2;

		/// <summary>
		/// The bytes a sonar point takes on the stack (a time and a depth: two doubles).
		/// </summary>
		private const int cSonarPointSize = 16;

		public virtual void AddTarget(Tool_t.ToolTarget_t aTarget)
		{
			mTarget = aTarget;
		}

		public virtual bool HasTarget(Panel aTarget)
		{
			return mTarget != null && mTarget.Control == aTarget;
		}

		public virtual unsafe void StartRulerMeasurement(Panel aControl, MouseEventArgs aMouseEventArgs)
		{
			if (!HasTarget(aControl))
			{
				return;
			}
			byte* lPoint = stackalloc byte[cSonarPointSize];
			if (!SonarPointAt(aControl, aMouseEventArgs.Location, (snr.SonarPoint_t*)lPoint))
			{
				return;
			}
			StopRubberBanding();
			mSonarRubberBand = mTarget.Overlay.CreateSonarRubberBand((snr.SonarPoint_t*)lPoint, cLineWidth);
			mSonarRubberBand.TrackMouseMovement(true);
			mSonarRubberBand.Active(true);
			mDrawing = true;
		}

		/// <summary>
		/// Drops the line being drawn.
		/// </summary>
		public virtual void CancelMeasurement()
		{
			StopRubberBanding();
		}

		public virtual void HandleMouseEnter(object sender, EventArgs e)
		{
			if (mSonarRubberBand != null && HasTarget(sender as Panel))
			{
				mSonarRubberBand.Active(true);
			}
		}

		public virtual void HandleMouseLeave(object sender, EventArgs e)
		{
			if (mSonarRubberBand != null && HasTarget(sender as Panel))
			{
				mSonarRubberBand.Active(false);
			}
		}

		/// <summary>
		/// The first click starts the line; later clicks add a point there.
		/// </summary>
		public virtual unsafe void HandleMouseDown(object sender, MouseEventArgs e)
		{
			Panel lPanel = (Panel)sender;
			if (!mParentTool.IsSelected() || mParentTool.IsInhibited(lPanel) || e.Button != MouseButtons.Left ||
				Module1.IsAnimatorRunning(Module1.GetPlaybackController().SonarImageAnimator))
			{
				return;
			}
			if (!mDrawing)
			{
				StartRulerMeasurement(lPanel, e);
				return;
			}
			byte* lPoint = stackalloc byte[cSonarPointSize];
			if (SonarPointAt(lPanel, e.Location, (snr.SonarPoint_t*)lPoint))
			{
				mSonarRubberBand.AddSonarPoint((snr.SonarPoint_t*)lPoint);
			}
		}

		/// <summary>
		/// Takes the line off the view and ends the drawing.
		/// </summary>
		private void StopRubberBanding()
		{
			IDisposable lRubberBand = mSonarRubberBand as IDisposable;
			if (lRubberBand != null)
			{
				lRubberBand.Dispose();
			}
			mSonarRubberBand = null;
			mDrawing = false;
		}

		/// <summary>
		/// The sonar point under aLocation of the view, through the view's sonar display.
		/// </summary>
		private unsafe bool SonarPointAt(Panel aControl, System.Drawing.Point aLocation, snr.SonarPoint_t* aPoint)
		{
			SonarView_t lView = aControl as SonarView_t;
			return lView != null && lView.Display() != null && Module1.SonarPointAt(lView.Display(), aLocation.X, aLocation.Y, aPoint);
		}

		/// <summary>
		/// The line goes, and the ruler stops listening to the animator.
		/// </summary>
		private void ReleaseResources()
		{
			StopRubberBanding();
			Module1.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorStarted -= HandleAnimatorStarted;
			mTarget = null;
		}
	}
}
