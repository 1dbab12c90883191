/*
 * Adds a panning tool that creates a video waypoint where a left click lands. Each panel
 * registered with the tool gets a click handler and its own PopupList_t, built from that panel's
 * target. Unregistering a panel removes both. A click creates nothing when the panel is inhibited,
 * has no target, or its controller cannot turn the click point into a position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    class VideoWaypointCreateTool_t : PanningTool_t
    {
        public VideoWaypointCreateTool_t()
            : base()
        {
            mCursor = Module1.GetCursorFactory().WaypointToolCreate();
            mPopupLists = new Dictionary<Panel, PopupList_t>();
        }

		protected override void RegisterHandlers(Panel aControl)
		{
			PopupList_t tPopupList;

			base.RegisterHandlers(aControl);
			aControl.MouseClick += HandleMouseClick;
			
			tPopupList = new PopupList_t (mTargets [aControl]);
			tPopupList.Initialize ();

			// If a panel is registered again, its earlier popup list is disposed before the new
			// one replaces it, so each panel holds at most one.
			if (mPopupLists.ContainsKey (aControl))
			{
				if (mPopupLists [aControl] != null)
				{
					mPopupLists [aControl].Dispose ();
				}
			}

			mPopupLists [aControl] = tPopupList;
		}

		protected override void UnregisterHandlers(Panel aControl)
		{
			base.UnregisterHandlers(aControl);
			aControl.MouseClick -= HandleMouseClick;

			if (mPopupLists.ContainsKey (aControl))
			{
				if (mPopupLists [aControl] != null)
				{
					mPopupLists [aControl].Dispose ();
				}
				mPopupLists.Remove (aControl);
			}
		}

		/// <summary>
		/// A left click that does not pan creates a video waypoint where it landed.
		/// </summary>
		private unsafe void HandleMouseClick (object sender, MouseEventArgs e)
		{
			Panel panel = (Panel)sender;
			geo.Position_t position;
			// ContainsKey is checked before the indexer so that a panel with no target is skipped
			// rather than throwing. The position is only used when PositionAt returns true.
			if (e.Button == MouseButtons.Left && !IsInhibited (panel)
				&& mTargets.ContainsKey (panel) && mTargets [panel].Controller.PositionAt (e.Location, &position))
			{
				Module1.CreateVideoWaypointAt (&position);
			}
		}

		protected override void SetCursor (Panel aControl)
		{
			aControl.Cursor = mCursor;
		}

        private Cursor mCursor;
		private Dictionary<Panel, PopupList_t> mPopupLists;

		#region IDisposable Members

		private void ReleaseResources()
		{
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					// The base disposal sits in finally so that it still runs if ReleaseResources
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		#endregion IDisposable Members
	}
}
