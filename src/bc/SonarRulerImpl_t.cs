/*
 * Ruler behaviour for sonar views that stops rubber banding on deselect, on Escape, on a double
 * click and when the playback's sonar image animator starts. Key and double-click input is ignored
 * while that animator runs. The constructor subscribes to the animator; only Dispose(true) does
 * work, since there is no finalizer.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	partial class SonarRulerImpl_t : RulerImplIntf_t, IDisposable
	{
		public Ruler_t mParentTool;
		public Tool_t.ToolTarget_t mTarget;
		
		public Native.SonarRubberBandIntf_t mSonarRubberBand;
		public bool mDrawing;

		public unsafe SonarRulerImpl_t(Ruler_t aTool)
		{
			mParentTool = aTool;
			mTarget = null;

			mSonarRubberBand = null;
			mDrawing = false;

			Module1.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorStarted += HandleAnimatorStarted;
		}

		public virtual void Deselect()
		{
			StopRubberBanding();
		}

		public virtual unsafe void HandleKeyUp(object sender, KeyEventArgs e)
		{
			// Escape counts only while the parent tool is selected and the animator is idle.
			if (!mParentTool.IsSelected() ||
				Module1.IsAnimatorRunning(Module1.GetPlaybackController().SonarImageAnimator))
				return;
					
			switch (e.KeyCode)
			{
				case Keys.Escape: 
					// Escape during a measurement cancels it; otherwise it ends rubber banding.
					if (mDrawing)
						CancelMeasurement();
					else
						StopRubberBanding();
					break;
			}
		}

		public virtual unsafe void HandleMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The cast throws if the sender is not a Panel, so this handler must be attached only
			// to panels.
			Panel panel = (Panel)sender;

			if (mParentTool.IsInhibited(panel) ||
				Module1.IsAnimatorRunning(Module1.GetPlaybackController().SonarImageAnimator))
				return;

			// Both buttons have the same effect here.
			if (e.Button == MouseButtons.Right)
			{
				StopRubberBanding();
			}
			else if (e.Button == MouseButtons.Left)
			{
				StopRubberBanding();
			}
		}

		public virtual void HandleMouseMove(object sender, MouseEventArgs e)
		{
		}	    

		private void HandleAnimatorStarted()
		{
			StopRubberBanding();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
